using System;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloOfertaAcademicaV2.BL
{
    /// <summary>
    /// Parte de un componente educativo en un paralelo (teoría, práctica...) con el horario que le
    /// asignó la gestión académica.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=ComponenteParaleloParteInfo;Assembly=Nortebex.Syllabus.ModuloOfertaAcademicaV2.BL")]
    public class ComponenteParaleloParteInfo : SyReadOnlyChildBase<ComponenteParaleloParteInfo>
    {
        public int ParteId { get; internal set; }
        public string ParteNombre { get; internal set; }
        /// <summary>
        /// Horario asignado; null si la parte aún no lo tiene.
        /// </summary>
        public HorarioGestionAcademicaInfo HorarioGestionAcademica { get; internal set; }

        private ComponenteParaleloParteInfo()
        { /* Require use of factory methods */ }
    }
}
