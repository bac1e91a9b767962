using System;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla.Data;
using Csla;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// A read-only lookup of offered programmes. Fetching goes through the configured object
    /// factory.
    /// </summary>
    [Serializable()]
    [Csla.Server.ObjectFactory("Object=ProgramaAcademicoOfertadoLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ProgramaAcademicoOfertadoLookup : SyLookupBase<ProgramaAcademicoOfertadoLookup>
    {
        #region regiondesc Business Methods

        public static ProgramaAcademicoOfertadoLookup GetProgramaAcademicoOfertado()
        {
            return DataPortal.Fetch<ProgramaAcademicoOfertadoLookup>();
        }

        #endregion

        #region regiondesc Constructors

        private ProgramaAcademicoOfertadoLookup() { ; }

        #endregion
    }
}
