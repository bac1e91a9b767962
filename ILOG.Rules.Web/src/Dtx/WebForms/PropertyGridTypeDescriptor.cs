/*
 * Filters the properties that a decision-table element's type descriptor shows in a property grid.
 * GetProperties takes the base descriptor's collection and drops properties marked non-browsable,
 * except one named "Width". When the owner object is a DTColumnDescriptor, it also drops
 * properties whose display name matches one of six localized column names. The remaining
 * properties keep their base order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using ILOG.Rules.ComponentModel;
using ILOG.Rules.BusinessView;
using ILOG.Rules.Dtx.Forms;
using ILOG.Rules.Dtx.RuleTeamServer;

namespace ILOG.Rules.Web.Dtx.WebForms
{
    class PropertyGridTypeDescriptor : DTableElementDescriptor
    {
        public PropertyGridTypeDescriptor(DTableComponent component, string componentKey) : base(component, componentKey) { }
        public override PropertyDescriptorCollection GetProperties(System.Attribute[] attributes)
        {

            // Properties are never added, only removed from this base set.
            PropertyDescriptorCollection pdc = base.GetProperties(attributes);
            List<PropertyDescriptor> list = new List<PropertyDescriptor>();
            foreach (PropertyDescriptor existing in pdc)
            {
                if (CheckBrowsable(existing))
                {
                    // The column filter runs only for column owners; every other element keeps all
                    // browsable properties.
                    if (OwnerObject is DTColumnDescriptor)
                    {
                        if (IsColumnBrowsable(existing))
                        {
                            list.Add(existing);
                        }
                    }
                    else
                    {
                        list.Add(existing);
                    }
                }
            }
            // If every property is filtered out, the grid gets an empty collection.
            return new PropertyDescriptorCollection(list.ToArray());
        }
        static bool CheckBrowsable(PropertyDescriptor desc)
        {
            bool result = true;
            // "Width" stays visible even if its BrowsableAttribute is false.
            if (desc.Name == "Width") { return true; }
            BrowsableAttribute displayNames = desc.Attributes[typeof(BrowsableAttribute)] as BrowsableAttribute;
            // A property with no BrowsableAttribute counts as visible.
            if (displayNames != null) { result = displayNames.Browsable; }
            return result;
        }
        static bool IsColumnBrowsable(PropertyDescriptor desc)
        {
            bool result = true;
            // Only properties with this attribute can be hidden here, and the names come from the
            // attribute's own resource provider.
            LocalizedDisplayNameAttribute displayNames = desc.Attributes[typeof(LocalizedDisplayNameAttribute)] as LocalizedDisplayNameAttribute;
            if (displayNames != null)
            {

                ILOG.Rules.ComponentModel.IResourceProvider rp = displayNames.ResourceProvider;
                String display = desc.DisplayName;
                // The check uses exact, case-sensitive equality between the display name and each
                // resource string.
                if (display.Equals(rp.GetResourceString("DTColumn.Font.DisplayName")) ||
                    display.Equals(rp.GetResourceString("DTColumn.BackColor.DisplayName")) ||
                    display.Equals(rp.GetResourceString("DTColumn.ForeColor.DisplayName")) ||
                    display.Equals( rp.GetResourceString("DTColumn.Predicate.DisplayName")) ||
                    display.Equals(rp.GetResourceString("DTColumn.ParameterFormats.DisplayName")) ||
                    display.Equals(rp.GetResourceString("DTColumn.Statement.DisplayName")))
                {
                    result = false;
                }
            }
            return result;
        }
    }
}
