/*
 * Read-only identification type holding an id, a code and a name. Child_Fetch loads it from one
 * catalog row using the columns itc_id, itc_codigo and itc_nombre. The properties have getters
 * only, so LoadProperty in Child_Fetch is the only place values are set. TiposIdentificacionList
 * holds items of this type.
 */
using System;
using System.ComponentModel;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable()]
    public class TiposIdentificacionInfo : SyReadOnlyChildBase<TiposIdentificacionInfo>
    {
        #region [ Atributos ]

        /// <summary>
        /// These registrations give GetProperty and LoadProperty their storage slots.
        /// </summary>
        private static Csla.PropertyInfo<int> IdProperty = RegisterProperty<int>(c => c.Id);
        private static Csla.PropertyInfo<string> CodigoProperty = RegisterProperty<string>(c => c.Codigo);
        private static Csla.PropertyInfo<string> NombreProperty = RegisterProperty<string>(c => c.Nombre);
        
        #endregion

        #region [ Propiedades ]

        /// <summary>
        /// DataObjectField(true, true) marks Id as the primary key and an identity for data-binding
        /// tools.
        /// </summary>
        [DataObjectField(true, true)]
        public int Id
        {
            get { return GetProperty(IdProperty); }
        }

        public string Codigo
        {
            get { return GetProperty(CodigoProperty); }
        }

        public string Nombre
        {
            get { return GetProperty(NombreProperty); }
        }
        
        #endregion

        #region [ Factory Methods ]

        /// <summary>
        /// Factory method. Loads a <see cref="TiposIdentificacionInfo" /> object from the current row in the
        /// </summary>
        /// <returns>A reference to the fetched <see cref="TiposIdentificacionInfo"/> object.</returns>
        internal static TiposIdentificacionInfo GetTiposIdentificacionInfo(SafeDataReader childData)
        {
            // FetchChild calls the private Child_Fetch below with this same reader.
            return DataPortal.FetchChild<TiposIdentificacionInfo>(childData);
        }

        #endregion

        #region [ Constructors ]

        private TiposIdentificacionInfo()
        { /* require use of factory method */ }

        #endregion
        
        #region Data Access Portal

        private void Child_Fetch(SafeDataReader childData)
        {
            // Convert.ToInt32 accepts whatever numeric type the provider returns for the column.
            LoadProperty(IdProperty, Convert.ToInt32(childData.GetValue("itc_id")));
            // SafeDataReader.GetString returns an empty string for a database null, so Codigo and
            // Nombre are never null.
            LoadProperty(CodigoProperty, childData.GetString("itc_codigo"));
            LoadProperty(NombreProperty, childData.GetString("itc_nombre"));
        }

        #endregion
    }
}
