/*
 * An editable root for one entity's socio-economic record, keyed by EnteId. It owns an InfSEItems
 * list and an InfSEVivienda child, and each one loads on first read of its property. For a new
 * root each child is created empty. Otherwise the items are fetched with this root's EnteId and
 * the housing data with EnteId. EnteId must therefore hold its final value before a fetched root
 * first reads Items or InfoVivienda, because the value at that moment picks the rows. Roots come
 * from NewInfSocioEconomica or GetInfSocioEconomica(id).
 */
using System;
using Csla;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Csla.Data;
using Csla.Server;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [ObjectFactory("Object=InfSocioEconomica;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class InfSocioEconomica : SyEditableRootBase<InfSocioEconomica>
    {
        
        #region Propiedades
        private static readonly PropertyInfo<int> EnteIdProperty = RegisterProperty<int>(p => p.EnteId);
        [IdentificadorEnteroValido]
        public int EnteId
        {
            get { return GetProperty<int>(EnteIdProperty); }
            set { SetProperty(EnteIdProperty, value); }
        }

        private static PropertyInfo<InfSEItems> ItemsProperty = RegisterProperty<InfSEItems>(p => p.Items);
        public InfSEItems Items
        {
            get
            {
                // The FieldExists check makes the load happen only once. LoadProperty stores the
                // child without the change tracking that SetProperty does.
                if (!FieldManager.FieldExists(ItemsProperty))
                    LoadProperty<InfSEItems>(ItemsProperty, IsNew ? InfSEItems.NewInfSEItems() : InfSEItems.GetInfSEItems(this));
                return GetProperty<InfSEItems>(ItemsProperty);
            }
        }

        private static PropertyInfo<InfSEVivienda> InfoViviendaProperty = RegisterProperty<InfSEVivienda>(p => p.InfoVivienda);

        public InfSEVivienda InfoVivienda
        {
            get { 
                // Same lazy load as Items. Unlike Items, this child can be replaced through the
                // setter, which goes through SetProperty.
                if(!FieldManager.FieldExists(InfoViviendaProperty))
                    LoadProperty<InfSEVivienda>(InfoViviendaProperty, IsNew ? InfSEVivienda.NewInfSEVivienda() : InfSEVivienda.GetInfSEVivienda(this.EnteId));
                return GetProperty(InfoViviendaProperty);
            }
            set { SetProperty(InfoViviendaProperty, value); }
        }
        

        #endregion

        #region ctr

        private InfSocioEconomica() { /* require use of factory methods */ }

        #endregion

        #region Factory Methods

        public static InfSocioEconomica NewInfSocioEconomica()
        {

            return Csla.DataPortal.Create<InfSocioEconomica>();
        }

        public static InfSocioEconomica GetInfSocioEconomica(int id)
        {
            // The id is sent to the factory wrapped in a SingleCriteria.
            return Csla.DataPortal.Fetch<InfSocioEconomica>(new SingleCriteria<InfSocioEconomica, int>(id));
        }
        #endregion
    }
}
