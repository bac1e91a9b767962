using System;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{

    /// <summary>
    /// ProgramaAcademicoInternoInfo (dynamic child read only).<br/>
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("Object=ProgramaAcademicoInternoInfo;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ProgramaAcademicoInternoInfo : SyReadOnlyChildBase<ProgramaAcademicoInternoInfo>
    {
        #region Propiedades

        /// <summary>
        /// Nombre del programa
        /// </summary>
        public String Nombre
        {
            // The setter is internal, so only code in this assembly, such as the child fetch, can
            // fill the value; callers outside only read it.
            get;
            internal set;
        }

        /// <summary>
        /// Identificador de Sistema estudio
        /// </summary>
        public int SistemaEstudioId
        {
            // This id is paired with the SistemaEstudio name below, and both are filled from the
            // same row.
            get;
            internal set;
        }

        /// <summary>
        /// Nombre Sistema estudio
        /// </summary>
        public String SistemaEstudio
        {
            get;
            internal set;
        }

        /// <summary>
        /// Identificador de Modalidad
        /// </summary>
        public int ModalidadId
        {
            // This id is paired with the Modalidad name below.
            get;
            internal set;
        }

        /// <summary>
        /// Nombre Modalidad
        /// </summary>
        public String Modalidad
        {
            get;
            internal set;
        }
        #endregion

        #region Metodos
        /// <summary>
        /// Loads a <see cref="ProgramaAcademicoInternoInfo"/> object from the given rIdr.
        /// </summary>
        /// <param name="childData">The rIdr reference.</param>
        internal static ProgramaAcademicoInternoInfo GetProgramaAcademicoInternoInfo(
            SafeDataReader childData)
        {
            // The object factory attribute on this class names ProgramaAcademicoInternoList, so
            // the list factory handles this child fetch too.
            return DataPortal.FetchChild<ProgramaAcademicoInternoInfo>(childData);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        private ProgramaAcademicoInternoInfo()
        { /* empty constructor*/ }
        #endregion

    }
}
