/*
 * Read-only data-type item filled from one catalog row; TipoDatoList calls GetTipoDatoInfo once
 * per row of the catalog it queries, and Child_Fetch copies the row's id, name and code into the
 * registered properties, upper-casing the texts.
 */
using System;
using System.Data;
using System.ComponentModel;
using Nortebex.Syllabus.Framework.Dal;
using Csla;
using Csla.Data;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Represents the TipoDato item of the TipoDatoList collection.
    /// </summary>
    [Serializable()]
    public class TipoDatoInfo : ReadOnlyBase<TipoDatoInfo>
    {

        #region Atributos

        private static PropertyInfo<int> IdProperty = RegisterProperty<int>(c => c.Id);
        private static PropertyInfo<string> NombreProperty = RegisterProperty<string>(c => c.Nombre);
        private static PropertyInfo<string> CodigoProperty = RegisterProperty<string>(c => c.Codigo);

        #endregion

        #region Propiedades

        /// <summary>
        /// Gets the value of the Identificacion property.
        /// </summary>
        [DataObjectField(true, true)]
        public int Id
        {
            get { return GetProperty(IdProperty); }
        }

        public string Nombre
        {
            get { return GetProperty(NombreProperty); }
        }
        public string Codigo
        {
            get { return GetProperty(CodigoProperty); }
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// The reader must already sit on a row; the list advances it between calls.
        /// </summary>
        internal static TipoDatoInfo GetTipoDatoInfo(SafeDataReader childData)
        {
            return DataPortal.FetchChild<TipoDatoInfo>(childData);
        }

        /// <summary>
        /// Constructor by default
        /// </summary>
        private TipoDatoInfo()
        { /* Prevent direct creation */ }

        /// <summary>
        /// Loads the object from the dataReader parameter
        /// </summary>
        private void Child_Fetch(SafeDataReader childData)
        {
            // Convert.ToInt32 takes the provider's numeric type, so for example a decimal 7
            // becomes 7.
            LoadProperty(IdProperty, Convert.ToInt32(childData.GetValue("itc_id")));
            // Names and codes are stored upper-cased with the current culture, so "Texto" becomes
            // "TEXTO", and comparisons against Codigo should use upper-case values.
            LoadProperty(NombreProperty, childData.GetString("itc_nombre").ToUpper());
            LoadProperty(CodigoProperty, childData.GetString("itc_codigo").ToUpper());
        }
        #endregion
    }
}
