using System;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// ProgramaAcademicoOfertadoMatOnlineInfo (dynamic child read only).<br/>
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("Object=ProgramaAcademicoOfertadoMatOnlineInfo;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ProgramaAcademicoOfertadoMatOnlineInfo : SyReadOnlyChildBase<ProgramaAcademicoOfertadoMatOnlineInfo>
    {
        #region Propiedades

        /// <summary>
        /// Obtiene el codigo de la modalidad. 
        /// </summary>
        /// <value>String con el codigo de la modalidad</value>
        public string Modalidad { get; internal set; }

        /// <summary>
        /// Obtiene el nombre del nivel del programa academico. 
        /// </summary>
        /// <value>String el nombre del nivel del programa academico</value>
        public String NivelAcademicoNombre { get; internal set; }

        /// <summary>
        /// Obtiene el codigo del programa academico. 
        /// </summary>
        /// <value>String con el codigo del programa</value>
        public String ProgramaAcademicoCodigo { get; internal set; }

        /// <summary>
        /// Obtiene el nombre del programa academico. 
        /// </summary>
        /// <value>String el nombre del programa academico</value>
        public String ProgramaAcademicoNombre { get; internal set; }

        /// <summary>
        /// Obtiene el nombre del título. 
        /// </summary>
        /// <value>String con el nombre del título</value>
        public string TituloNombre { get; internal set; }

        /// <summary>
        /// Obtiene el numero de período. 
        /// </summary>
        /// <value>Entero con el número de periodo</value>
        public int NumeroPeriodo { get; internal set; }

        /// <summary>
        /// Obtiene el identificador del modalidad. 
        /// </summary>
        /// <value>Entero identificador de modalidad</value>
        public int ModalidadId { get; internal set; }

        /// <summary>
        /// Obtiene el identificador de la unidad académica. 
        /// </summary>
        /// <value>Entero identificador de la unidad academica</value>
        public int UnidadAcademicaId { get; internal set; }

        /// <summary>
        /// Obtiene el nombre del sistema de estudios. 
        /// </summary>
        /// <value>String con el nombre del sistema de estudios</value>
        public string SistemaEstudioNombre { get; internal set; }

        /// <summary>
        /// Obtiene el identificador del sistema de estudios. 
        /// </summary>
        /// <value>Entero identificador del sistema de estudios</value>
        public int SistemaEstudiosId { get; internal set; }

        /// <summary>
        /// Obtiene el codigo del sistema de estudios. 
        /// </summary>
        /// <value>String con el codigo del sistema de estudios</value>
        public string SistemaEstudiosCodigo { get; internal set; }

        /// <summary>
        /// Obtiene el nombre del periodo académico. 
        /// </summary>
        /// <value>String con el nombre del periodo académico</value>
        public string PeriodoAcademicoNombre { get; internal set; }

        /// <summary>
        /// Obtiene el identificador de la variación
        /// </summary>
        /// <value>Entero con el identificador de la variación</value>
        public int VariacionId { get; internal set; }

        /// <summary>
        /// Obtiene el nombre de la variación
        /// </summary>
        /// <value>String con el nombre de la variación</value>
        public string VariacionNombre { get; internal set; }

        /// <summary>
        /// Obtiene la versión del registro.
        /// </summary>
        /// <value>Entero con el identificador de la versión del registro</value>
        public int OfertaVariacionVerRegistro { get; internal set; }

        /// <summary>
        /// Obtiene el nombre del centro universitario en al que se dicta un 
        /// programa académico.
        /// </summary>
        /// <value>String con el nombre del centro universitario</value>
        public string CentroNombre { get; internal set; }

        /// <summary>
        /// Obtiene el identificador del ente.
        /// </summary>
        /// <value>String con el identificador del ente</value>
        public string enteId { get; internal set; }

        /// <summary>
        /// Obtiene el nombre del coordinador del programa académico.
        /// </summary>
        /// <value>String con el nombre del coordinador</value>
        public string PersonaNombre { get; internal set; }

        /// <summary>
        /// Obtiene el nombre de la unidad academica.
        /// </summary>
        /// <value>String con el nombre de la unidad académica</value>
        public string UnidadAcademicaNombre { get; internal set; }

        /// <summary>
        /// Obtiene el periodo de la oferta
        /// </summary>
        /// <value>Periodo académico</value>
        public string ProgramaPeriodo { get; internal set; }

        /// <summary>
        /// Obtiene la cantidad de períodos académicos para culminar el programa
        /// </summary>
        /// <value>Entero con los períodos</value>
        public int ProgramaNumeroPeriodo { get; internal set; }

        /// <summary>
        /// Obtiene el identificador de la entidad ProgramaAcademico
        /// </summary>
        public Guid ProgramaAcademicoGuid { get; internal set; }

        /// <summary>
        /// Obtiene el identificador de la entidad Modalidad
        /// </summary>
        public Guid ModalidadGuid { get; internal set; }

        /// <summary>
        /// Obtiene el identificador de la entidad NivelAcademico
        /// </summary>
        public Guid NivelAcademicoGuid { get; internal set; }

        /// <summary>
        /// Obtiene el identificador de la entidad UnidadAcademica
        /// </summary>
        public Guid UnidadAcademicaGuid { get; internal set; }

        /// <summary>
        /// Obtiene el identificador de la entidad CentroEstudioEjecucion
        /// </summary>
        public Guid CentroEstudioEjecucionGuid { get; internal set; }

        /// <summary>
        /// Obtiene el identificador de la entidad SistemaEstudio
        /// </summary>
        public Guid SistemaEstudioGuid { get; internal set; }

        /// <summary>
        /// Obtiene el identificador de la entidad CentroUniversitario
        /// </summary>
        public Guid CentroUniversitarioGuid { get; internal set; }

        /// <summary>
        /// Obtiene el identificador de la entidad Variacion
        /// </summary>
        public Guid VariacionGuid { get; internal set; }

        /// <summary>
        /// Obtiene el identificador de la entidad PeriodoAcademico
        /// </summary>
        public Guid PeriodoGuid { get; internal set; }

        /// <summary>
        /// Obtiene el número de versión
        /// </summary>
        public int VersionRegistro { get; internal set; }

        #endregion

        #region Constructores

        /// <summary>
        /// Constructor
        /// </summary>
        private ProgramaAcademicoOfertadoMatOnlineInfo()
        { /* empty constructor*/ }

        /// <summary>
        /// Loads a <see cref="ProgramaAcademicoOfertadoMatOnlineInfo"/> object from the given rIdr.	
        /// </summary>
        internal static ProgramaAcademicoOfertadoMatOnlineInfo GetProgramaAcademicoOfertadoMatOnlineInfo(SafeDataReader childData)
        {
            // Every row of the paged reader becomes one child through this call.
            return DataPortal.FetchChild<ProgramaAcademicoOfertadoMatOnlineInfo>(childData);
        }
        #endregion

    }
}
