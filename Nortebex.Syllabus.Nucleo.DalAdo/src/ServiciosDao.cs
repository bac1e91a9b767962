/*
 * Reads services two ways from one procedure: with no criteria for a generic list, and with a Guid
 * criteria for a single ServiciosInfo. The Guid is sent as text in en_guid_id. Both LoadFields
 * overloads read the same code, name, description and ser_guid columns.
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
    public class ServiciosDao : GenericDaoBase
    {

        public ServiciosDao(IDatabase db)
            : base(db)
        {


            SetParameterPrefix("ser_");

            RegisterQuery("PKG_SGA_SERVICIO.PRC_OBT_SERVICIOS");
            // Both registrations name the same procedure. Only the Guid-keyed one has an
            // AddCriteriaParameters overload to supply an input.
            RegisterQuery<SingleCriteria<ServiciosInfo, Guid>>("PKG_SGA_SERVICIO.PRC_OBT_SERVICIOS");
        }


        private void LoadFields(SafeDataReader sdr, ItemInfo item)
        {
            item.Nombre = sdr.GetString("ser_nombre");
            item.Guid = UtilConvert.StringToGuid(sdr.GetString("ser_guid"));
            item.Codigo = sdr.GetString("ser_codigo");
            item.Descripcion = sdr.GetString("ser_descripcion");
        }



        private void AddCriteriaParameters(SingleCriteria<ServiciosInfo, Guid> criteria, IDbCommand comando)
        {
            // GuidToString is the counterpart of the StringToGuid used on ser_guid when reading.
            _db.AddParameterWithValue(comando, "en_guid_id", UtilConvert.GuidToString(criteria.Value));
        }

		private void LoadFields(SafeDataReader sdr, ServiciosInfo obj)
		{
			obj.Codigo = sdr.GetString("ser_codigo");
			obj.Nombre = sdr.GetString("ser_nombre");
			obj.Descripcion = sdr.GetString("ser_descripcion");
            obj.Guid = UtilConvert.StringToGuid(sdr.GetString("ser_guid"));
		}

    }
}
