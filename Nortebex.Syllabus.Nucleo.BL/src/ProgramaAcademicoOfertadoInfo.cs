namespace Nortebex.Syllabus.Nucleo.BL
{
    using System;
    using Nortebex.Syllabus.Framework.Csla.Base;
    using Csla;
    using Csla.Data;
    using Csla.Server;

    /// <summary>
    /// ProgramaAcademicoOfertado (read only object).<br/>
    /// This is a generated <see cref="ProgramaAcademicoOfertadoInfo"/> business object.
    /// </summary>
    [Serializable()]
    [ObjectFactory("Object=ProgramaAcademicoOfertadoInfo;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ProgramaAcademicoOfertadoInfo : SyReadOnlyChildBase<ProgramaAcademicoOfertadoInfo>
    {
        #region [ Propiedades ]

        /// <summary>
        /// Internal setters let only this assembly fill the values. Loading is done by the factory
        /// named in ObjectFactory.
        /// </summary>
        public string UnidadAcademica { get; internal set; }

        public string Nombre { get; internal set; }

        public string Modalidad { get; internal set; }

        public string SistemaEstudio { get; internal set; }

        public string Codigo { get; internal set; }

        public int UnidadAcademicaId { get; internal set; }

        public int ModalidadId { get; internal set; }

        /// <summary>
        /// The lowercase property name "guid" is part of the public surface. Renaming it would
        /// break binding by name.
        /// </summary>
        public Guid guid { get; internal set; }

        public Guid ModalidadGuid { get; internal set; }

        public string NivelAcademicoNombre { get; internal set; }

        public Guid NivelAcademicoGuid { get; internal set; }

        public int NumeroPeriodo { get; internal set; }

        public Guid SistemaEstudioGuid { get; internal set; }

        public string TituloNombre { get; internal set; }

        public string Periodo { get; internal set; }

        public Guid PeriodoGuid { get; internal set; }

        /// <summary>
        /// VersionRegistro carries the row version that is read with the record.
        /// </summary>
        public int VersionRegistro { get; internal set; }

        #endregion

        #region [ Factory Methods ]

        /// <summary>
        /// Factory method. Loads a <see cref="ProgramaAcademicoOfertadoInfo" /> object from the current row in the
        /// <see cref="SafeDataReader" />.
        /// </summary>
        /// <returns>A reference to the fetched object.</returns>
        internal static ProgramaAcademicoOfertadoInfo GetProgramaAcademicoOfertadoInfo(SafeDataReader childData)
        {
            // The parent list advances the reader. This call reads only the current row.
            return DataPortal.FetchChild<ProgramaAcademicoOfertadoInfo>(childData);
        }

        #endregion

        #region [ Constructors ]

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgramaAcademicoOfertadoInfo"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private ProgramaAcademicoOfertadoInfo()
        { /* Require use of Factory methods */ }

        #endregion
    }
}
