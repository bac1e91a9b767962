using System;

namespace Nortebex.Syllabus.Nucleo.BL
{
using System;
using System.ComponentModel;
using System.Reflection;
using Csla;

    /// <summary>
    /// GrupoInfo (read only object).<br/>
    /// This is a generated <see cref="GrupoInfo"/> business object.
    /// </summary>
    [Serializable]
    public class GrupoInfo : ReadOnlyBase<GrupoInfo>
    {
        #region Business Methods

        /// <summary>
        /// Maintains metadata about <see cref="Id"/> property.
        /// </summary>
        private static PropertyInfo<System.Int32> IdProperty = RegisterProperty<System.Int32>(new PropertyInfo<System.Int32>("Id", "Id"));
        /// <summary>
        /// Gets the Id.
        /// </summary>
        /// <value>The Id.</value>

        [DataObjectField(true, true)]
        public int Id
        {
            // The Id property is marked as the primary key and identity for data-binding designers
            // through the DataObjectField attribute.
            get { return GetProperty(IdProperty); }
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Loads a <see cref="GrupoInfo"/> object, based on given parameters.
        /// </summary>
        /// <param name="id">The Id parameter of the GrupoInfo to fetch.</param>
        /// <returns>A reference to the fetched <see cref="GrupoInfo"/> object.</returns>
        public static GrupoInfo GetGrupoInfo(int id)
        {
            // Fetch by a single integer key. The portal decides whether this runs locally or on
            // the application server.
            return DataPortal.Fetch<GrupoInfo>(new SingleCriteria<GrupoInfo, System.Int32>(id));
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Private so that instances are only ever created through the factory method and the data
        /// portal.
        /// </summary>
        private GrupoInfo()
        { /* require use of factory method */ }

        #endregion
    }
}
