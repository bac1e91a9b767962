/*
 * Reads operating units three ways: a criteria-free list of names, a list filtered by an integer
 * type id, and a single unit's full info. Generic items get the raw name. UnidadAcademicaInfo gets
 * an uppercased name plus a description, a training-area id and name, and two guids converted from
 * text.
 */
using System;
using System.Data;
using System.Data.Common;
using Csla;

using Csla.Data;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Csla;

using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.ConfiguracionProceso.BL;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    public class UnidadAcademicaDao : GenericDaoBase
    {
        public UnidadAcademicaDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("uop_");
            RegisterQuery("PKG_SGA_UNIDAD_OPERATIVA.PRC_OBT_UNIDADES_OPERATIVAS");
            RegisterQuery<SingleCriteria<UnidadAcademicaList, int>>("PKG_SGA_UNIDAD_OPERATIVA.PRC_OBT_UNID_OPERATIVAS_TIPO");

            // This query is registered under UnidadAcademicaInfo itself, while the id overload of
            // AddCriteriaParameters takes SingleCriteria<UnidadAcademicaInfo, int>, a different
            // type.
            RegisterQuery<UnidadAcademicaInfo>("PKG_SGA_UNIDAD_OPERATIVA.PRC_OBT_UNIDAD_OPERATIVA");
        }

        #region LoadFields

        private void LoadFields(SafeDataReader sdr, ItemInfo item)
        {
            item.Nombre = sdr.GetString("uop_nombre");
        }

        private void LoadFields(SafeDataReader sdr, UnidadAcademicaInfo item)
        {
            // The name is uppercased here but not in the ItemInfo overload, so the same unit's
            // name can differ in case between list and detail.
            item.Nombre = sdr.GetString("uop_nombre").ToUpper();
            item.AreaFormacionId = Convert.ToInt32(sdr.GetValue("uop_area_formacion"));
            item.Guid = UtilConvert.StringToGuid(sdr.GetString("uop_guid"));
            item.Descripcion = sdr.GetString("uop_descr");
            item.AreaFormacionGuid = UtilConvert.StringToGuid(sdr.GetString("uop_area_formacion_guid"));
            item.AreaFormacion = sdr.GetString("uop_area_formacion_nombre");
        }

        #endregion

        private void AddCriteriaParameters(SingleCriteria<UnidadAcademicaInfo, int> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_id", criteria.Value);
        }

        /// <summary>
        /// Sends the type id as en_tipo_id, whereas the info overload sends en_id. The two
        /// overloads differ only by criteria type.
        /// </summary>
        private void AddCriteriaParameters(SingleCriteria<UnidadAcademicaList, int> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_tipo_id", criteria.Value);
        }

    }
}
