using System;

using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Clase para agregar informacion de las unidades de titulacion (PAC) academica ofertadas en una combobox.
    /// </summary>
    [Serializable()]
    [ObjectFactory("Object=ProgramaAcademicoOfertadoEntPacLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ProgramaAcademicoOfertadoEntPacLookup : SyLookupBase<ProgramaAcademicoOfertadoEntPacLookup>
    {
        /// <summary>
        /// Método para obtener un NameValueList
        /// </summary>
        public static ProgramaAcademicoOfertadoEntPacLookup GetProgramaAcademicoOfertadoEntPacLookup(ProgramaAcademicoCriteria criteria)
        {
            // The criteria goes through as is, with no null or rule check before the portal call.
            return DataPortal.Fetch<ProgramaAcademicoOfertadoEntPacLookup>(criteria);
        }

        /// <summary>
        /// Constructor por defecto
        /// </summary>
        private ProgramaAcademicoOfertadoEntPacLookup()
        { /* Prevent direct creation */ }
    }
}
