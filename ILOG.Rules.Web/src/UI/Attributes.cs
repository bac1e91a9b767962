/*
 * Attributes whose description or display name text is looked up in WebStrings by resource id on
 * each read. The id is also passed to the base attribute as its stored value.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using ILOG.Rules.Web.UI.Resources;

namespace ILOG.Rules.Web.UI
{
    internal class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        String resourceID;

        internal LocalizedDescriptionAttribute(string resID) : base(resID)
        {
            resourceID = resID;
        }

        /// <summary>
        /// Looks up the text on every read, so the text follows the current culture.
        /// </summary>
        public override string Description
        {
            get
            {
                return WebStrings.ResourceManager.GetString(resourceID);
            }
        }

    }

    internal class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        String resourceID;

        internal LocalizedDisplayNameAttribute(string resID)
            : base(resID)
        {
            resourceID = resID;
        }

        public override string DisplayName
        {
            get
            {
                // Same lookup as LocalizedDescriptionAttribute, applied to DisplayName.
                return WebStrings.ResourceManager.GetString(resourceID);
            }
        }
    }
}
