namespace Nortebex.Syllabus.Nucleo.BL
{
    using System;
    using Framework.Csla.Base;
    using Csla;
    using Csla.Data;

    /// <summary>
    /// ItemsCatalogoInfo (read only object).<br/>
    /// This is a generated <see cref="ItemsCatalogoInfo"/> business object.
    /// </summary>
    [Serializable]    
    public class ItemsCatalogoInfo : SyReadOnlyBase<ItemsCatalogoInfo>
    {
        #region [ Propiedades ]

        /// <summary>
        /// Public setters allow any caller to change an item after it is loaded. Only Child_Fetch
        /// is meant to fill these values.
        /// </summary>
        public int Id { get; set; }
        public string Nombre { get; set; }
        public string Descripcion { get; set; }
        public string Codigo { get; set; }
        public int PadreId { get; set; }
        public string Estado { get; set; }
        public string Localidad { get; set; }

        #endregion

        #region [ Factory Methods ]

        /// <summary>
        /// Factory method. Loads a <see cref="ItemsCatalogoInfo"/> object from the current row of the reader.
        /// </summary>
        /// <param name="childData">The data to load object</param>
        internal static ItemsCatalogoInfo GetItemsCatalogoInfo(SafeDataReader childData)
        {
            // Builds one item from the reader's current row. The reader stays owned by the calling
            // list, which advances and disposes it.
            return DataPortal.FetchChild<ItemsCatalogoInfo>(childData);            
        }

        #endregion

        #region [ Constructors ]

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemsCatalogoInfo"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private ItemsCatalogoInfo()
        { 
            /* Require use of factory methods */ 
        }
        #endregion

        #region Data Access Portal

        #region Fetch

        /// <summary>
        /// Loads a <see cref="ItemsCatalogoInfo"/> object from the <see cref="SafeDataReader"/>.
        /// </summary>
        private void Child_Fetch(SafeDataReader sdr)
        {
            // Convert.ToInt32 accepts the numeric type the provider returns, such as decimal. A
            // DBNull in itc_id or itc_id_padre would throw, so rows need both.
            Id = Convert.ToInt32(sdr.GetValue("itc_id"));
            // SafeDataReader.GetString returns an empty string instead of null for a DBNull
            // column.
            Nombre = sdr.GetString("itc_nombre");
            Descripcion = sdr.GetString("itc_descripcion");
            Codigo = sdr.GetString("itc_codigo");
            PadreId = Convert.ToInt32(sdr.GetValue("itc_id_padre"));
            Estado = sdr.GetString("itc_estado");
            Localidad = sdr.GetString("itc_localidad");
        }

        #endregion

        #endregion
    }
}
