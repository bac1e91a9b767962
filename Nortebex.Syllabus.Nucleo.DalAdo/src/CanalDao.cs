/*
 * Reads channel rows into CanalInfo items. The constructor takes its IDatabase from the service
 * locator under the key "SyllabusSecurity" instead of receiving it as an argument, sets the can_
 * prefix and registers the list procedure with no criteria type. LoadFields copies the code, name
 * and description, and converts the guid column's text to a Guid.
 */
using System;
using System.Data;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Framework.Common.Util;
using Csla.Data;

using Csla.Rules.CommonRules;
using Csla.Rules;
using CommonServiceLocator;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    public class CanalDao : GenericDaoBase
    {

        public CanalDao()
        : base(CommonServiceLocator.ServiceLocator.Current.GetInstance<IDatabase>("SyllabusSecurity"))
        {

            SetParameterPrefix("can_");
            RegisterQuery("PKG_SEG_CANAL.PRC_OBT_LIST_SEG_CANAL");
        }

        #region Load
        protected void LoadFields(SafeDataReader sdr, CanalInfo item)
        {
            item.Codigo = sdr.GetString("can_codigo");
            item.Nombre = sdr.GetString("can_nombre");
            item.Descripcion = sdr.GetString("can_descripcion");
            item.Guid = UtilConvert.StringToGuid(sdr.GetString("guid"));
                    
        }
        #endregion

    }
}
