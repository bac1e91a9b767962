using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Web;
using Csla;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Recursos.BL;
using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Nucleo.BL.Entes;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Read-only basic data of a student, fetched by the object factory named in the attribute.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=EstudianteSimpleInfo;Assembly=Nortebex.Syllabus.Nucleo.BL")]
	public class EstudianteSimpleInfo : SyReadOnlyRootBase<EstudianteSimpleInfo>, IEnteInfo
    {

        #region Properties
        /// <summary>
        /// Identificador único del tipo de identificación.
        /// </summary>
        public int TipoIdentificacionId { get; internal set; }

        /// <summary>
        /// Identificación del ente.
        /// </summary>
        public string Identificacion { get; internal set; }

        /// <summary>
        /// Primer nombre del ente.
        /// </summary>
        public string PrimerNombre { get; internal set; }

        /// <summary>
        ///Segundo nombre del ente.
        /// </summary>
        public string SegundoNombre { get; internal set; }

        /// <summary>
        /// Primer Apellido del ente.
        /// </summary>
        public string PrimerApellido { get; internal set; }

        /// <summary>
        /// Segundo Apellido del ente.
        /// </summary>
        public string SegundoApellido { get; internal set; }

        /// <summary>
        /// Indica si el ente ha sido encontrado en el repositorio de información .
        /// </summary>
        public bool Encontrado { get; internal set; }

        /// <summary>
        /// Order is surnames first, then given names, separated by single spaces; a null part
        /// leaves an extra space, e.g. "PEREZ  ANA " when the second surname and second name are
        /// null.
        /// </summary>
        public string NombreCompleto
        {
            get { return string.Format("{0} {1} {2} {3}", PrimerApellido, SegundoApellido, PrimerNombre, SegundoNombre); }
        }

        /// <summary>
        /// Lets lists and drop-downs show the full name without extra binding.
        /// </summary>
        public override string ToString()
        {
            return NombreCompleto;
        }

        #endregion

        #region Factory Methods
        /// <summary>
        /// Buscar los datos  basicos de  un Estudiante a partir de sus criterios.
        /// </summary>
        public static EstudianteSimpleInfo GetDatosBasicos(PersonaCriterioBasico criteria)
        {
            // Both checks run before the fetch, so invalid criteria never reach the data portal
            // and the broken rules come back as the exception message.
            if (criteria == null)
                throw new ArgumentNullException(Nortebex.Syllabus.Recursos.BL.Mensajes.CriteriaNula);

            if (!((PersonaCriterioBasico)criteria).IsValid)
                throw new ArgumentException(((PersonaCriterioBasico)criteria).BrokenRulesCollection.ToString());

            return DataPortal.Fetch<EstudianteSimpleInfo>(criteria);
        }

        /// <summary>
        /// Looks up a student by identifier, always with the role code of the student item in the
        /// user-type catalogue.
        /// </summary>
        public static EstudianteSimpleInfo GetDatosBasicos(int identificador)
        {
            var criteria = PersonaCriterioRol.Nuevo();
            criteria.Identificacion = identificador;
            // Costs one extra server round trip before the fetch.
            criteria.CodigoRolPersona = GetIdItemCmd.Execute("ESTUDIANTE", "TIPOUSR");
            if (criteria == null)
                throw new ArgumentNullException(Nortebex.Syllabus.Recursos.BL.Mensajes.CriteriaNula);

            if (!criteria.IsValid)
                throw new ArgumentException(criteria.BrokenRulesCollection.ToString());

            return DataPortal.Fetch<EstudianteSimpleInfo>(criteria);
        }



        /// <summary>
        /// Used when a parent reader already holds the student row, so no new query is made.
        /// </summary>
        internal static EstudianteSimpleInfo GetReadOnlyChild(SafeDataReader dataReader)
        {
            return DataPortal.FetchChild<EstudianteSimpleInfo>(dataReader);
        }
        #endregion
    }

}
