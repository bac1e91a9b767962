/*
 * Read-only child row that links an academic program to a student. It holds ids paired with
 * display names for the program, level, modality and centre.
 * ExpedienteProgramaAcademicoOfertadoList holds items of this type. Instances are made only by the
 * data portal from a reader row, and the ObjectFactory attribute names the factory that fills
 * them.
 */
namespace Nortebex.Syllabus.Nucleo.BL
{
    using System;
    using Framework.Csla.Base;
    using Csla;
    using Csla.Server;
    using Csla.Data;

    [Serializable()]
    [ObjectFactory("Object=ExpedienteProgramaAcademicoOfertadoInfo;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ExpedienteProgramaAcademicoOfertadoInfo : SyReadOnlyChildBase<ExpedienteProgramaAcademicoOfertadoInfo>
    {
        #region [ Propiedades ]

        /// <summary>
        /// Programa Academico Id
        /// </summary>
        public Int32 ProgramaAcademicoId { get; internal set; }

        /// <summary>
        /// The student this program row belongs to.
        /// </summary>
        public Int32 EstudianteId { get; internal set; }

        public String ProgramaAcademicoNombre { get; internal set; }

        /// <summary>
        /// Nivel Academico Id
        /// </summary>
        public Int32 NivelAcademicoId { get; internal set; }

        public String NivelAcademicoNombre { get; internal set; }

        /// <summary>
        /// Modalidad Id
        /// </summary>
        public Int32 ModalidadId { get; internal set; }

        public String ModalidadNombre { get; internal set; }

        /// <summary>
        /// Centro Id
        /// </summary>
        public Int32 CentroId { get; internal set; }

        /// <summary>
        /// Centro Nombre
        /// </summary>
        public String CentroNombre { get; internal set; }

        #endregion

        #region [ Factory Methods ]

        /// <summary>
        /// Builds one item from the reader's current row. The caller advances and disposes the
        /// reader.
        /// </summary>
        internal static ExpedienteProgramaAcademicoOfertadoInfo GetExpedienteProgramaAcademicoOfertadoInfo(SafeDataReader childData)
        {
            return DataPortal.FetchChild<ExpedienteProgramaAcademicoOfertadoInfo>(childData);
        }

        #endregion

        #region [ Constructors ]


        /// <summary>
        /// Private, so callers must go through the factory method and the data portal.
        /// </summary>
        private ExpedienteProgramaAcademicoOfertadoInfo()
        { /* Require use of Factory methods */ }

        #endregion
    }
}
