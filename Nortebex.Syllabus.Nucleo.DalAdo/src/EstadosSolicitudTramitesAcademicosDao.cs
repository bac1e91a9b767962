/*
 * Lists academic request states through one criteria-free registered procedure, with LoadFields
 * copying each row's code, name and description onto a generic ItemInfo.
 */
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
	public class EstadosSolicitudTramitesAcademicosDao : GenericDaoBase
	{
		public EstadosSolicitudTramitesAcademicosDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("tae_");

			// The procedure is registered without a criteria type, and the class defines no
			// AddCriteriaParameters to supply inputs.
			RegisterQuery("PKG_SGA_TAC_ESTADO.PRC_LIST_TAC_ESTADO");
        }

		private void LoadFields(SafeDataReader sdr, ItemInfo item)
		{
			item.Codigo = sdr.GetString("tae_codigo");
			item.Nombre = sdr.GetString("tae_nombre");
			item.Descripcion = sdr.GetString("tae_descripcion");
		}


    }
}
