/*
 * Lists course sections through one criteria-free procedure, mapping each row's name and guid onto
 * a generic ItemInfo.
 */
using System;
using System.Data;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Csla;

using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Nucleo.BL;



namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    public class ParaleloDao : GenericDaoBase
    {
        public ParaleloDao(IDatabase db) : base(db)
        {
            SetParameterPrefix("prl_");
            RegisterQuery("PKG_SGA_PARALELO.PRC_OBT_PARALELO");
        }

		private void LoadFields(SafeDataReader sdr, ItemInfo item)
		{
			item.Nombre = sdr.GetString("prl_nombre");
			// The guid column has no prl_ prefix. It is read as text and then converted with
			// UtilConvert.StringToGuid.
			item.Guid = UtilConvert.StringToGuid(sdr.GetString("guid"));
		}
    }
}
