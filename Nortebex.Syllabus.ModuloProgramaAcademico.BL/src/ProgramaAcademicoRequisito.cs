/*
 * Represents one requisito attached to a programa académico as an editable CSLA child. The ids,
 * the name, the Obligatorio flag and VersionRegistro are managed properties, so edits go through
 * SetProperty and its change tracking. New items come from DataPortal.Create and stored ones from
 * a SafeDataReader row through FetchChild; the private constructor blocks any other way to create
 * one. ProgramaAcademicoRequisitos refuses a second item whose RequisitoId is already in the
 * parent program's Requisitos.
 */
using System;
using Csla;
using Csla.Server;
using Csla.Data;
using Nortebex.Syllabus.Recursos.BL;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloProgramaAcademico.BL
{
    [Serializable]
    [ObjectFactory("Object=ProgramaAcademicoRequisito;Assembly=Nortebex.Syllabus.ModuloProgramaAcademico.BL")]
    public class ProgramaAcademicoRequisito : SyEditableChildBase<ProgramaAcademicoRequisito>, IVersionable
    {
        #region Propiedades del Negocio

        /// <summary>
        /// Id del curso padre
        /// </summary>
        private static readonly PropertyInfo<int> ProgramaAcademicoIdProperty = RegisterProperty<int>(new PropertyInfo<int>("ProgramaAcademicoId", "Id del curso padre"));
        /// <summary>
        /// Id del programa académico
        /// </summary>
        public int ProgramaAcademicoId
        {
            get { return GetProperty<int>(ProgramaAcademicoIdProperty); }
            set { SetProperty<int>(ProgramaAcademicoIdProperty, value); }
        }

        /// <summary>
        /// Id del requisito agregado
        /// </summary>
        private static readonly PropertyInfo<int> RequisitoIdProperty = RegisterProperty<int>(new PropertyInfo<int>("RequisitoId", "Id de la Resolución agregada"));
        /// <summary>
        /// Id Requisito
        /// </summary>
        [IdentificadorEnteroValido]
        public int RequisitoId
        {
            // RequisitoId is the key that ProgramaAcademicoRequisitos.CanAdd matches on, so the
            // same requisito cannot be listed twice for one program. Broken-rule messages for it
            // use the friendly name registered above.
            get { return GetProperty<int>(RequisitoIdProperty); }
            set { SetProperty<int>(RequisitoIdProperty, value); }
        }

        /// <summary>
        /// Nombre del Requisito
        /// </summary>
        private static readonly PropertyInfo<string> RequisitoNombreProperty = RegisterProperty<string>(new PropertyInfo<string>("RequisitoNombre", "Nombre del Requisito"));        
        public string RequisitoNombre
        {
            get { return GetProperty<string>(RequisitoNombreProperty); }
            set { SetProperty<string>(RequisitoNombreProperty, value); }
        }

        /// <summary>
        /// Determina si es obligatorio o no
        /// </summary>
        private static readonly PropertyInfo<bool> ObligatorioProperty = RegisterProperty<bool>(new PropertyInfo<bool>("Obligatorio", "Determina si es obligatorio o no"));
        /// <summary>
        /// Obligatorio
        /// </summary>
        public bool Obligatorio
        {
            // Until it is set, Obligatorio reads false, the default for bool, because its
            // PropertyInfo gives no default value.
            get { return GetProperty<bool>(ObligatorioProperty); }
            set { SetProperty<bool>(ObligatorioProperty, value); }
        }

        /// <summary>
        /// El guid guarda el Id recibido
        /// </summary>
        public Guid Requisito_Guid { get; internal set; }

        /// <summary>
        /// version registro
        /// </summary>
        private static readonly PropertyInfo<int> VersionRegistroProperty = RegisterProperty<int>(new PropertyInfo<int>("VersionRegistro", "version"));
        /// <summary>
        /// Unlike in ProgramaAcademicoCentro, the version here is a managed property, so assigning
        /// a different value raises PropertyChanged and marks the object dirty.
        /// </summary>
        public int VersionRegistro
        {
            get { return GetProperty<int>(VersionRegistroProperty); }
            set { SetProperty<int>(VersionRegistroProperty, value); }
        }

        #endregion

        #region Métodos de Negocio Base

        public override bool Equals(ProgramaAcademicoRequisito other)
        {
            return false;
        }
        public override int GetHashCode()
        {
            // The hash comes from the base Id, read through ReadProperty so that authorization
            // checks are bypassed.
            return this.ReadProperty(IdProperty).GetHashCode();
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Nuevo requisito
        /// </summary>
        /// <returns></returns>
        public static ProgramaAcademicoRequisito NewProgramaAcademicoRequisito()
        {
            // Creates through the data portal's Create, not CreateChild; the list's
            // NewProgramaAcademicoRequisitos uses CreateChild.
            return DataPortal.Create<ProgramaAcademicoRequisito>();
        }

        /// <summary>
        /// Recupera un requisito
        /// </summary>
        /// <param name="sdr"></param>
        /// <returns></returns>
        internal static ProgramaAcademicoRequisito GetProgramaAcademicoRequisito(SafeDataReader sdr)
        {
            // Fills the object from the row the reader currently points at.
            return DataPortal.FetchChild<ProgramaAcademicoRequisito>(sdr);
        }

        private ProgramaAcademicoRequisito()
        {
            /* Obligar al uso de los Factoy Method y la invocación a los mismos DataPortal.Create, DataPortal.Fetch */
        }

        #endregion

    }
}
