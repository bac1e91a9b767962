/*
 * Represents one gender entry in a requisito's gender list: an editable child with a gender id and
 * a record version. New entries come from New. Saved ones are built by Get from a data reader row
 * through the data portal child fetch.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Server;
using System.Data.SqlClient;
using System.Reflection;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    [ObjectFactory("Object=RequisitoGenero;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class RequisitoGenero : SyEditableChildBase<RequisitoGenero>, IVersionable
    {
        #region PropertyInfo

        /// <summary>
        /// The friendly name is the label that messages about this property show.
        /// </summary>
        private static PropertyInfo<int> GeneroIdProperty = RegisterProperty<int>(new PropertyInfo<int>("GeneroId", "Tipo de Estudiante"));
        public int GeneroId 
        {
            get { return GetProperty<int>(GeneroIdProperty); }
            set { SetProperty<int>(GeneroIdProperty, value); }
        }

        private static PropertyInfo<int> VersionRegistroProperty = RegisterProperty<int>(new PropertyInfo<int>("VersionRegistro", "VersionRegistro"));
        public int VersionRegistro
        {
            get { return GetProperty<int>(VersionRegistroProperty); }
            set { SetProperty<int>(VersionRegistroProperty, value); }
        }
        #endregion

        #region Metodos

        public Requisito GetParent()
        {
            // Looks up the owning Requisito through GetForeParent on every call. Nothing is
            // cached.
            return this.GetForeParent<Requisito>();
        }
        #endregion

        /// <summary>
        /// Only two new items compare equal, and only when the gender matches, so two unsaved
        /// entries for one gender count as duplicates.
        /// </summary>
        public override bool Equals(RequisitoGenero other)
        {
            // Example: two new entries with GeneroId 2 are equal. If either has been saved (IsNew
            // false), the result is false even with matching ids, and a saved entry is not equal
            // even to itself.
            return this.IsNew && other.IsNew && GeneroId == other.GeneroId;
        }

        public override int GetHashCode()
        {
            // Hashes by the inherited Id only, so GeneroId plays no part in the hash.
            return Id;
        }
        #region Factory Methods

        public static RequisitoGenero New()
        {
            return DataPortal.Create<RequisitoGenero>();
        }
        /// <summary>
        /// Internal, so only code in this assembly can build an entry from a reader.
        /// </summary>
        internal static RequisitoGenero Get(SafeDataReader sdr)
        {
            return DataPortal.FetchChild<RequisitoGenero>(sdr);
        }

        #endregion

        #region Constructors

        private RequisitoGenero()
        {
            // require use of factory methods
        }

        #endregion

    }
}
