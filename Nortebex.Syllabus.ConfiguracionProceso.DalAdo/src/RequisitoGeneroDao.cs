/*
 * Holds two DAOs. RequisitoGeneroDao stores the gender entries of a requirement through the
 * PKG_SGA_REQ_GENERO insert, update and delete procedures, reading and writing a single int gender
 * id. ProcesoValidacionDao only reads: it registers PRC_OBT_PROC_VALIDACION with no type argument
 * and fills the name of a generic ItemInfo from pva_nombre.
 */
using System;
using System.Data;
using System.Data.Common;

using Csla;
using Csla.Data;

using Nortebex.Syllabus.Framework.Common;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ConfiguracionProceso.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.DalAdo
{
    public class RequisitoGeneroDao: GenericDaoBase
    {
        public RequisitoGeneroDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("rge_");

            SetAddProcedureName("PKG_SGA_REQ_GENERO.PRC_INS_REQ_GENERO");
            SetUpdateProcedureName("PKG_SGA_REQ_GENERO.PRC_ACT_REQ_GENERO");
            SetDeleteProcedureName("PKG_SGA_REQ_GENERO.PRC_ELI_REQ_GENERO");

            RegisterQuery<RequisitoGenero>("PKG_SGA_REQ_GENERO.PRC_OBT_REQ_GENEROS");
        }

        private void LoadFields(SafeDataReader sdr, RequisitoGenero item)
        {
            // The gender id is converted from the untyped value GetValue returns.
            // CommonSaveParameters sends the same property back as en_genero.
            item.GeneroId = Convert.ToInt32(sdr.GetValue("rge_genero"));
        }

        private void CommonSaveParameters(RequisitoGenero obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_genero", obj.GeneroId);
        }
    }
}

namespace Nortebex.Syllabus.ConfiguracionProceso.DalAdo
{
    public class ProcesoValidacionDao: GenericDaoBase
    {
        public ProcesoValidacionDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("pva_");

            RegisterQuery("PKG_SGA_PROCESO_VALIDACION.PRC_OBT_PROC_VALIDACION");
        }

        /// <summary>
        /// Only Nombre is set from the row.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, Framework.Csla.Base.ItemInfo item)
        {
            item.Nombre = sdr.GetString("pva_nombre");
        }
    }
}
