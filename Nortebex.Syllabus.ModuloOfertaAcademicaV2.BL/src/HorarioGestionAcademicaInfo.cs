using System;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloOfertaAcademicaV2.BL
{
    /// <summary>
    /// Horario que la gestión académica asignó a una parte de un paralelo: docente, aula, centro y
    /// el horario del docente.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=HorarioGestionAcademicaInfo;Assembly=Nortebex.Syllabus.ModuloOfertaAcademicaV2.BL")]
    public class HorarioGestionAcademicaInfo : SyReadOnlyChildBase<HorarioGestionAcademicaInfo>
    {
        /// <summary>
        /// Horario del docente; null si aún no lo tiene.
        /// </summary>
        public DocenteHorarioInfo Horario { get; internal set; }
        public string DocenteNombres { get; internal set; }
        public string AulaNombre { get; internal set; }
        public string CentroUniversitarioNombre { get; internal set; }

        private HorarioGestionAcademicaInfo()
        { /* Require use of factory methods */ }
    }
}
