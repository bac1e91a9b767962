using System;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Modelo de datos de ProgramaAcademicoReconocimientoInfo (dynamic child read only).<br/>
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("Object=ProgramaAcademicoReconocimientoInfo;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ProgramaAcademicoReconocimientoInfo : SyReadOnlyChildBase<ProgramaAcademicoReconocimientoInfo>
    {
        #region Properties

        /// <summary>
        /// Obtiene identificador del programa academico con reconocimiento. 
        /// </summary>
        public int Id
        {
            // Id identifies the recognized program, while ProgramaAcademicoId below points to the
            // master program.
            get;
            internal set;
        }

        /// <summary>
        /// Unidad academica a la que pertenece el programa. 
        /// </summary>
        public String UnidadAcademica
        {
            get;
            internal set;
        }

        /// <summary>
        /// Obtiene el nombre del programa academico con reconocimiento. 
        /// </summary>
        public String Nombre
        {
            get;
            internal set;
        }

        /// <summary>
        /// Obtiene la modalidad con la que se dicta el programa.
        /// </summary>
        public String Modalidad
        {
            get;
            internal set;
        }

        /// <summary>
        /// Obtiene el sistema de estudios para el cursado del programa.
        /// </summary>
        public String SistemaEstudio
        {
            get;
            internal set;
        }

        /// <summary>
        /// Obtiene el identificador del programa académico maestro
        /// </summary>
        public int ProgramaAcademicoId
        {
            // Several recognized-program rows can share one ProgramaAcademicoId.
            get;
            internal set;
        }

        /// <summary>
        /// Obtiene el codigo del programa academico.
        /// </summary>
        public string Codigo
        {
            get;
            internal set;
        }

        /// <summary>
        /// Obtiene el identificador de una unidad académica.
        /// </summary>
        public int UnidadAcademicaId
        {
            get;
            internal set;
        }

        /// <summary>
        /// Obtiene el identificador del nivel academico de acuerdo a su configuración. Ejem. Posgrado
        /// </summary>
        public int NivelAcademicoId
        {
            get;
            internal set;
        }

        /// <summary>
        /// Obtiene el identificador de un catálogo de tipo modalidad de acuerdo a su configuración.
        /// </summary>
        public int ModalidadId
        {
            get;
            internal set;
        }
        #endregion

        #region Metodos
        /// <summary>
        /// Carga los datos de <see cref="ProgramaAcademicoReconocimientoInfo"/> desde un SafeDataReader.
        /// </summary>
        /// <param name="childData">SafeDataReader</param>
        /// <returns>Instancia de <see cref="ProgramaAcademicoReconocimientoInfo"/></returns>
        internal static ProgramaAcademicoReconocimientoInfo GetProgramaAcademicoReconocimientoInfo(SafeDataReader childData)
        {
            // The list fetch calls this once for each row of the reader.
            return DataPortal.FetchChild<ProgramaAcademicoReconocimientoInfo>(childData);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        private ProgramaAcademicoReconocimientoInfo()
        { /* empty constructor*/ }
        #endregion

    }
}
