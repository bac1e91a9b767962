/*
 * Read-only root list of ParametroNewInfo items. GetParametroNewList calls DataPortal.Fetch
 * without criteria, so the whole list is loaded in one call by the object factory named in the
 * attribute. The private constructor makes that the only entry point.
 */
namespace Nortebex.Syllabus.Nucleo.BL
{
    #region

    using System;

    using Csla;
    using Csla.Data;

    using Framework.Csla;
    using Framework.Csla.Base;
    using Framework.Dal;

    #endregion

    [Serializable]
    [Csla.Server.ObjectFactory("Object=ParametroNewList;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ParametroNewList : SyReadOnlyRootListBase<ParametroNewList, ParametroNewInfo>
    {
        #region Factory Methods

        private ParametroNewList()
        {
            /* require use of factory methods */
        }

        public static ParametroNewList GetParametroNewList()
        {
            return DataPortal.Fetch<ParametroNewList>();
        }


        #endregion
    }
}
