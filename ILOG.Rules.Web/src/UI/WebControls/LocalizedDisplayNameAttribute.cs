using System.ComponentModel;

using ILOG.Rules.Web.UI.WebControls.Resources;

namespace ILOG.Rules.Web.UI.WebControls
{
	/// <summary>
	/// Localized display name attribute.
	/// </summary>
	/// <remarks>
	/// This specific implementation is provided to enable the automatic localization
	/// of the design-time attributes in the Visual Studio 'property grid'. For it to work,
	/// the client application needs to provide the resource managers for the localised 
	/// strings (the attribute is not automatically refreshed, it is just used to provide the
	/// attribute name at run-time).
	/// </remarks>
	internal class LocalizedDisplayNameAttribute : DisplayNameAttribute
	{
		/// <summary>
		/// The resource key is kept, so the text is looked up each time DisplayName is read, in the
		/// current UI culture.
		/// </summary>
		private string resourceID;

		internal LocalizedDisplayNameAttribute(string resID) : base(resID)
		{
			resourceID = resID;
		}

		/// <summary>
		/// Gets the display name for the property, event or public void method that 
		/// this attribute is bound to.
		/// </summary>
		/// <remarks>
		/// Part of the standard attribute mechanism to store metadata, used
		/// by the visual designers.
		/// </remarks>
		public override string DisplayName
		{
			get
			{
				// Returns null when the resource manager has no entry for the key.
				return WebStrings.ResourceManager.GetString(resourceID);
			}
		}
	}
}
