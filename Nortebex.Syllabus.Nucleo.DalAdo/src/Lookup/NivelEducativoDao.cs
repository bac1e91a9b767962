/*
 * Loads the educational levels lookup into ItemInfo items, using the stored procedure registered
 * in the constructor. Only each row's code and name are copied.
 */
using Csla.Data;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;

namespace Nortebex.Syllabus.Nucleo.DalAdo.Lookup
{
    /// <summary>
    /// Educational levels lookup (the levels of instruction), with code and name.
    /// </summary>
    public class NivelEducativoDao : GenericDaoBase
    {
        public NivelEducativoDao(IDatabase db)
            : base(db)
        {
            // The itc_ prefix matches the column names that LoadFields reads.
            SetParameterPrefix("itc_");
            RegisterQuery("PKG_ADM_CATALOGO.PRC_OBT_NIVELES_EDUCATIVOS");
        }

        private void LoadFields(SafeDataReader sdr, ItemInfo item)
        {
            item.Codigo = sdr.GetString("itc_codigo");
            item.Nombre = sdr.GetString("itc_nombre");
        }
    }
}
