namespace Nortebex.Syllabus.Nucleo.BL
{
    using System;

    using Csla;
    using Csla.Data;

    using Framework.Csla;
    using Framework.Csla.Base;
    using Framework.Dal;

    /// <summary>
    /// Payment type catalog. Both factories build this same class from different catalog codes, so
    /// the contents depend on which factory was used.
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("Object=TipoPagoLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class TipoPagoLookup : SyCatalogoLookupBase<TipoPagoLookup>
    {

        /// <summary>
        /// Los tipos de pago para aranceles - Prefectura
        /// </summary>
        public static TipoPagoLookup GetTipoPagoLookup()
        {
            return DataPortal.Fetch<TipoPagoLookup>(new LookupCriteria<TipoPagoLookup>("TIPREFPAG", true));
        }


        /// <summary>
        /// El tipo de pago para aranceles - Ingreso a Académico
        /// </summary>
        public static TipoPagoLookup GetTipoPagoRecaudacionLookup()
        {
            return DataPortal.Fetch<TipoPagoLookup>(new LookupCriteria<TipoPagoLookup>("TIPOPAGO", true));
        }

        /// <summary>
        /// Private so instances come only from the DataPortal factories.
        /// </summary>
        private TipoPagoLookup()
        {
        }
    }
}
