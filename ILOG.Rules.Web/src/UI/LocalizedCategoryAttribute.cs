namespace ILOG.Rules.Web.UI
{
    using System.ComponentModel;
	using System.Text;
    using ILOG.Rules.Web.UI.Resources;


    /// <summary>
    /// Internationalized property category attribute. Allows localization of categories.
	/// </summary>
    /// <seealso cref="System.ComponentModel.CategoryAttribute"/>
    class LocalizedCategoryAttribute : CategoryAttribute
    {
		/// <summary>
		/// Kept separately because GetLocalizedString looks up this key rather than the value it is
		/// given.
		/// </summary>
		private string resourceID;

        /// <summary>
        /// Constructor.
		/// </summary>
		/// <param name="resID">Resource ID.</param>
        internal LocalizedCategoryAttribute(string resID) : base(resID)
		{
			this.resourceID = resID;
		}
		
		/// <summary>
		/// Implementation of parent function. Will call the ResourceManager to retrieve the correct label.
		/// </summary>
		/// <param name="value">Current object for which we have to find a localized string.</param>
        /// <returns>Localized string corresponding to the requested object.</returns>
		protected override string GetLocalizedString(string value)
		{
			// The lookup uses the current UI culture; a missing key yields null.
			return WebCategory.ResourceManager.GetString(this.resourceID);
		}
    }
}
