/*
 * Reads the items of one catalog, picked by code, into ItemInfo objects. The constructor sets the
 * itc_ prefix and registers a selector that chooses between two catalog procedures for each
 * criteria instance; AddCriteriaParameters then supplies the catalog code, and LoadFields copies
 * each row's itc_ columns onto an item.
 */
using System.Data;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Csla;
using Csla.Data;

namespace Nortebex.Syllabus.Framework.Core.DalAdo
{
    public class CatalogoLookupDao : GenericDaoBase
    {
        public CatalogoLookupDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("itc_");

            // The selector runs for each criteria object. SinNoDefinido true chooses
            // PRC_OBT_ITEMS_CATALOGO_SIN_ND and false chooses PRC_OBT_ITEMS_CATALOGO. The cast
            // throws InvalidCastException if the object does not implement ILookupCriteria.
            RegisterQuery(typeof(LookupCriteria<>), criteria => ((ILookupCriteria)criteria).SinNoDefinido
                ? ConstantesDal.PRC_OBT_ITEMS_CATALOGO_SIN_ND
                : ConstantesDal.PRC_OBT_ITEMS_CATALOGO);
        }

        #region Métodos privados

        private void AddCriteriaParameters(ICriteria criteria, IDbCommand command)
        {
            var lkpCriteria = criteria as ILookupCriteria;
            if (lkpCriteria != null)
            {
                Database.AddParameterWithValue(command, "ec_cat_codigo", lkpCriteria.Codigo);
            }
            else
            {
                // Any criteria that is not an ILookupCriteria is rejected here, and its runtime
                // type goes into the message.
                throw new System.NotSupportedException(string.Format("El tipo de criteria {0} no es soportado",
                    criteria.GetType()));
            }
        }

        private void LoadFields(SafeDataReader sdr, ItemInfo item)
        {
            item.Codigo = sdr.GetString("itc_codigo");
            item.Nombre = sdr.GetString("itc_nombre");
            item.Descripcion = sdr.GetString("itc_descripcion");
            // The guid column is text and is converted with UtilConvert.StringToGuid.
            item.Guid = Common.Util.UtilConvert.StringToGuid(sdr.GetString("itc_guid"));
        }
        #endregion
    }
}
