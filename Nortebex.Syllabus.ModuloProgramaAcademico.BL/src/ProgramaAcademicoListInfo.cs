/*
 * Carries one row of a programa académico list as a read-only CSLA child. Most values are plain
 * properties filled from a SafeDataReader row through FetchChild. The three child collections are
 * loaded lazily: Centros, Resoluciones and Requisitos each fetch their list by this object's Id
 * the first time they are read, and then keep it in the field manager. ProgramaAcademicoList
 * filters these objects on FechaAprobacion and FechaCaducidad to find the programs currently in
 * force.
 */
using System;
using System.Data.Objects.SqlClient;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.ModuloProgramaAcademico.BL
{
    /// <summary>
    /// Información del programa académico para la lista
    /// </summary>
    [Serializable]
    public class ProgramaAcademicoListInfo : SyReadOnlyChildBase<ProgramaAcademicoListInfo>, IProgramaAcademicoListInfo
    {
        #region Propiedades de Negocio

        private static readonly PropertyInfo<ProgramaAcademicoCentros> CentrosProperty = RegisterProperty<ProgramaAcademicoCentros>(new PropertyInfo<ProgramaAcademicoCentros>("Centros", "Centros donde se imparte el programa académico"));
        public ProgramaAcademicoCentros Centros
        {
            // The first read runs a data portal fetch by Id and stores the result with
            // LoadProperty; later reads find the field and reuse it. Reading Centros on every item
            // of a 50-row list therefore makes 50 separate fetches.
            get { if (!FieldManager.FieldExists(CentrosProperty)) LoadProperty(CentrosProperty, ProgramaAcademicoCentros.GetProgramaAcademicoCentros(Id)); return GetProperty(CentrosProperty); }
        }

        private static readonly PropertyInfo<ProgramaAcademicoResolucions> Resolucionesproperty = RegisterProperty<ProgramaAcademicoResolucions>(new PropertyInfo<ProgramaAcademicoResolucions>("Resoluciones", "Resoluciones", null));
        public ProgramaAcademicoResolucions Resoluciones
        {
            get
            {
                // Loaded on demand like Centros and keyed by this.Id, so Id must already be set
                // when the collection is first read.
                if (!FieldManager.FieldExists(Resolucionesproperty)) LoadProperty(Resolucionesproperty, ProgramaAcademicoResolucions.GetProgramaAcademicoResoluciones(this.Id));
                return GetProperty(Resolucionesproperty);
            }
        }

        private static readonly PropertyInfo<ProgramaAcademicoRequisitos> Requisitosproperty = RegisterProperty<ProgramaAcademicoRequisitos>(new PropertyInfo<ProgramaAcademicoRequisitos>("Requisitos", "Requisitos", null));
        public ProgramaAcademicoRequisitos Requisitos
        {
            get
            {
                // Loaded on demand like the other two lists. Reading it before Id is filled
                // fetches the requisitos for whatever value Id holds at that moment, and later
                // reads keep that result.
                if (!FieldManager.FieldExists(Requisitosproperty)) LoadProperty(Requisitosproperty, ProgramaAcademicoRequisitos.GetProgramaAcademicoRequisitos(this.Id));
                return GetProperty(Requisitosproperty);
            }
        }

        public string Codigo { get; internal set; }
        public string Nombre { get; internal set; }
        /// <summary>
        /// GetProgramaAcademicosVigentes treats DateTime.MinValue here as no expiry, so the program
        /// stays in force whatever the system date is.
        /// </summary>
        public DateTime FechaCaducidad { get; internal set; }
        public string TituloNombre { get; internal set; }
        public string NombreModalidad { get; internal set; }
        public string NombreUnidadAcademica { get; internal set; }
        public string NombreNivelAcademico { get; internal set; }
        public int TotalUnidadesAprobacion { get; internal set; }
        public DateTime FechaAprobacion { get; internal set; }

        /// <summary>
        /// These properties have public setters. Like the others below, they are plain
        /// auto-properties outside the field manager, so changing them raises no notification.
        /// </summary>
        public int ModalidadId { get; set; }
        public int NivelAcademicoId { get; set; }
        public int UnidadAcademicaId { get; set; }

        public int? AreaFormacionId { get; set; }
        public string AreaFormacion { get; set; }

        public int NumeroPeriodo { get; set; }

        public int SistemaEstudioId { get; set; }
        public string SistemaEstudioNombre { get; set; }
        public string SistemaEstudioCodigo { get; set; }

        public int FormaAprobacionId { get; set; }
        public string FormaAprobacionNombre { get; set; }
        public string FormaAprobacionCodigo { get; set; }

        public Guid Guid { get; set; }
        public Guid ModalidadGuid { get; set; }
        public Guid ResponsableGuid { get; set; }
        public Guid NivelAcademicoGuid { get; set; }
        public Guid SistemaEstudioGuid { get; set; }
        public Guid UnidadAcademicaGuid { get; set; }
        public string Compentencias { get; set; }
        public DateTime FechaInicioActivividades { get; set; }
        public string Perfil { get; set; }
        public double PorcetajeMinimoAsistencia { get; set; }
        public double PorcetajeMinimoCuantitativa { get; set; }
        public string ResponsableNombre { get; set; }
        public string Periodo { get; internal set; }
        public Guid PeriodoGuid { get; internal set; }
        public int VersionRegistro { get; internal set; }

        /// <summary>
        /// The explicit implementation lets code that holds only IProgramaAcademicoListInfo read
        /// and write the Id kept by the base class.
        /// </summary>
        int IProgramaAcademicoListInfo.Id
        {
            get { return base.Id; }
            set { base.Id = value; }
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Recupera el programa academico del reader
        /// </summary>
        /// <param name="childData"></param>
        /// <returns></returns>
        internal static ProgramaAcademicoListInfo GetProgramaAcademicoInfo(SafeDataReader childData)
        {
            // Hands the reader to the child fetch, which fills this object from the reader's
            // current row.
            return DataPortal.FetchChild<ProgramaAcademicoListInfo>(childData);
        }

        private ProgramaAcademicoListInfo()
        {
            /* Usar los factory methods */
        }

        #endregion
    }
}
