/*
 * Root read-only list of ExpedienteProgramaAcademicoOfertadoInfo rows for one integer filter. The
 * ObjectFactory attribute routes its fetch to the named factory.
 */
namespace Nortebex.Syllabus.Nucleo.BL
{
    using System;
    using Framework.Csla.Base;
    using Csla;
    using Csla.Server;

    [Serializable()]
    [ObjectFactory("Object=ExpedienteProgramaAcademicoOfertadoList;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ExpedienteProgramaAcademicoOfertadoList : SyReadOnlyRootListBase<ExpedienteProgramaAcademicoOfertadoList, ExpedienteProgramaAcademicoOfertadoInfo>
    {
        #region [ Constructors ]

        private ExpedienteProgramaAcademicoOfertadoList()
        { /* require use of factory method */ }

        #endregion

        #region [ Factory Methods ]

        /// <summary>
        /// The filter is wrapped unchanged in a SingleCriteria. What it is matched against is
        /// decided by the factory that handles the fetch.
        /// </summary>
        public static ExpedienteProgramaAcademicoOfertadoList GetExpedienteProgramaAcademicoOfertadoList(Int32 filter)
        {
            return DataPortal.Fetch<ExpedienteProgramaAcademicoOfertadoList>(new
                    SingleCriteria<ExpedienteProgramaAcademicoOfertadoList, Int32>(filter));

        }
        #endregion

    }
}
