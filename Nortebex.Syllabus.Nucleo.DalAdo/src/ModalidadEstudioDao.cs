/*
 * Reads study modalities for three uses. A criteria-free list and a ModalidadEstudioList share the
 * same listing procedure, an integer id selects modalities for a lookup, and a Guid selects one
 * modality's info. Two AddCriteriaParameters overloads supply the id or the Guid. Two LoadFields
 * overloads map rows either onto a generic item or onto full modality info.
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
    public class ModalidadEstudioDao : GenericDaoBase
    {
        public ModalidadEstudioDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("mod_");
            
            RegisterQuery("PKG_SGA_MODALIDAD.PRC_OBT_MODALIDADES");
            RegisterQuery<ModalidadEstudioList>("PKG_SGA_MODALIDAD.PRC_OBT_MODALIDADES");
            RegisterQuery<SingleCriteria<ModalidadEstudioLookup, Int32>>("PKG_SGA_MODALIDAD.PRC_OBT_MODALIDADES_ESTUDIO");
            RegisterQuery<SingleCriteria<ModalidadEstudioInfo, Guid>>("PKG_SGA_MODALIDAD.PRC_OBT_MOD_EST_GUID");
        }




        protected void AddCriteriaParameters(SingleCriteria<ModalidadEstudioLookup, int> criteria, IDbCommand command)
        {
            _db.AddParameterWithValue(command, "en_id", criteria.Value);
        }




        private void AddCriteriaParameters(Csla.SingleCriteria<ModalidadEstudioInfo, System.Guid> criteria, System.Data.IDbCommand comando)
        {
            // The Guid is sent as text through UtilConvert.GuidToString, and LoadFields turns the
            // guid column back into a Guid with StringToGuid.
            _db.AddParameterWithValue(comando, "ec_guid", UtilConvert.GuidToString(criteria.Value));
        }

		private void LoadFields(SafeDataReader sdr, ItemInfo item)
        {
			// Name and code are uppercased only for the generic item. The ModalidadEstudioInfo
			// overload keeps the stored case, so the same modality can differ in case between the
			// two.
			item.Nombre = sdr.GetString("mod_nombre").ToUpper();
			item.Codigo = sdr.GetString("mod_codigo").ToUpper();
		}



        private void LoadFields(SafeDataReader sdr, ModalidadEstudioInfo item)
        {
            item.Nombre = sdr.GetString("mod_nombre");
            item.Codigo = sdr.GetString("mod_codigo");
            item.Descripcion = sdr.GetString("mod_descripcion");
            item.FechaCreacion = sdr.GetDateTime("mod_fecha_creacion");
            item.Guid = UtilConvert.StringToGuid(sdr.GetString("guid"));


        }
    }
}
