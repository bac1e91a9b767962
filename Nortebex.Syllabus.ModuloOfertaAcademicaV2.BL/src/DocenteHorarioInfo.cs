/*
 * Read-only teacher schedule: a validity flag plus its list of day-and-hour details, both set by
 * the data layer through the internal setters.
 */
using System;
using System.Collections.Generic;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloOfertaAcademicaV2.BL
{
    /// <summary>
    /// Horario de un docente, con sus detalles (días y horas).
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=DocenteHorarioInfo;Assembly=Nortebex.Syllabus.ModuloOfertaAcademicaV2.BL")]
    public class DocenteHorarioInfo : SyReadOnlyChildBase<DocenteHorarioInfo>
    {
        public bool Vigente { get; internal set; }
        public List<DocenteHorarioDetalleInfo> DetallesHorario { get; internal set; }

        private DocenteHorarioInfo()
        {
            // Starts with an empty list so that a schedule built without details never exposes a
            // null DetallesHorario.
            DetallesHorario = new List<DocenteHorarioDetalleInfo>();
        }
    }
}
