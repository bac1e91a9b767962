using System;
using Csla;
using Csla.Server;
using Csla.Data;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloProgramaAcademico.BL
{
    /// <summary>
    /// Clase que maneja la informacion de ProgramaAcademicoResolucion
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=ProgramaAcademicoResolucion;Assembly=Nortebex.Syllabus.ModuloProgramaAcademico.BL")]
    public class ProgramaAcademicoResolucion : SyEditableChildBase<ProgramaAcademicoResolucion>, IVersionable
    {
        #region Propiedades del Negocio

        /// <summary>
        /// Propiedad que guarda el número de la resolución
        /// </summary>
        private static readonly PropertyInfo<string> NumeroResolucionProperty = RegisterProperty<string>(new PropertyInfo<string>("NumeroResolucion", "Numero de resolución"));
       
        /// <summary>
        /// Required, at most 25 characters.
        /// </summary>
        [Requerido]
        [MaximaLongitudCadena(25)]
        public string NumeroResolucion
        {
            get{return GetProperty<string>(NumeroResolucionProperty);}
            set {SetProperty<string>(NumeroResolucionProperty,value);}
        }

        /// <summary>
        /// Propiedad que almacena el iod de la organizacion a la cual pertenece la resolución
        /// </summary>
        private static readonly PropertyInfo<int> OrganizacionIdProperty = RegisterProperty<int>(new PropertyInfo<int>("OrganizacionId", "Id organizacion"));
        
        /// <summary>
        /// Required and must pass the valid integer id check.
        /// </summary>
        [IdentificadorEnteroValido]
        [Requerido]
        public int OrganizacionId
        {
            get{return GetProperty<int>(OrganizacionIdProperty);}
            set{SetProperty<int>(OrganizacionIdProperty,value);}
        }

        /// <summary>
        /// Contiene el guid de la organizacion a la cual pertenece la resolucion
        /// </summary>
        public Guid Organizacion_Guid { get; internal set; }

        /// <summary>
        /// Contiene el guid de la resolución
        /// </summary>
        public Guid Resolucion_Guid { get; internal set; }

       
        
        /// <summary>
        /// Versión del registro
        /// </summary>
        private static readonly PropertyInfo<int> VersionProperty = RegisterProperty<int>(new PropertyInfo<int>("Version", "version del registro"));
        public int VersionRegistro
        {
            get { return GetProperty<int>(VersionProperty); }
            set { SetProperty<int>(VersionProperty, value); }
        }

        /// <summary>
        /// Organización a la que pertenece la resolución
        /// </summary>
        private static readonly PropertyInfo<string> OrganizacionProperty = RegisterProperty<string>(new PropertyInfo<string>("Organizacion", "Nombre de la organización"));
        public string Organizacion
        {
            get { return GetProperty<string>(OrganizacionProperty); }
            set { SetProperty<string>(OrganizacionProperty, value); }
        }

        #endregion

        #region Métodos de Negocio Base

        /// <summary>
        /// Always false; duplicate detection relies on CanAdd comparing number and organization.
        /// </summary>
        public override bool Equals(ProgramaAcademicoResolucion other)
        {
            return false;
        }
        public override int GetHashCode()
        {
            // Hash comes from the Id property, so new unsaved items sharing the same Id also share
            // the same hash.
            return this.ReadProperty(IdProperty).GetHashCode();
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Crea una nueva instancia de la clase ProgramaAcademicoResolucion
        /// </summary>
        /// <returns></returns>
        public static ProgramaAcademicoResolucion NewProgramaAcademicoResolucion()
        {
            return DataPortal.Create<ProgramaAcademicoResolucion>();
        }

        /// <summary>
        /// Recupera una resolución de un programa academico
        /// </summary>
        /// <param name="sdr"></param>
        /// <returns></returns>
        internal static ProgramaAcademicoResolucion GetProgramaAcademicoResolucion(SafeDataReader sdr)
        {
            return DataPortal.FetchChild<ProgramaAcademicoResolucion>(sdr);
        }

        private ProgramaAcademicoResolucion()
        {
            /* Obligar al uso de los Factoy Method y la invocación a los mismos DataPortal.Create, DataPortal.Fetch */
        }

        #endregion

    }
}
