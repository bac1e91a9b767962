/*
 * Sets one property of the selected cells from a "name|value" argument. It goes through the type
 * descriptor that the property grid builds for the selection and through that property's type
 * converter. The value is parsed in the document's culture, while the old value is saved as an
 * invariant string so Undo can convert it back. An invalid value adds a format message and a
 * refreshed property grid to the response, and Execute returns false.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Web.UI;
using ILOG.Rules.ComponentModel;
using ILOG.Rules.Dtx.RuleTeamServer;

namespace ILOG.Rules.Web.Dtx.WebForms.Commands.ContextWriting
{
    class UpdatePropertyCommand : WebDTCommand
    {
        private readonly DTGridDescriptor _selection;
        private readonly string _name;
        private readonly string _value;
        private string _oldValue;
        
        public UpdatePropertyCommand(
            DTGridDescriptor selection,
            string argument)
        {
            _selection = selection;
            // Split at the first '|': "Priority|5" gives name "Priority" and value "5", and any
            // later '|' characters stay in the value. An argument without '|' makes Substring
            // throw.
            int splittingIndex = argument.IndexOf("|");
            _name = argument.Substring(0, splittingIndex);
            _value = argument.Substring(splittingIndex + 1);
        }

        public override bool CanUndo
        {
            get { return true; }
        }

        public override bool Execute(DTContext dtContext, Page page)
        {
            // An empty value counts as success and changes nothing.
            if (_value == "")
                return true;      

            bool isValid = TrySetValue(dtContext, _value, false);
            if (!isValid)
            {
                dtContext.Response.Add(new UpdateResponse()
                                           {
                                               Message = Localisation.InvalidFormat
                                           });
                dtContext.Response.Add(dtContext.ZoneManager.CreateContent(UIEnum.PropertyGrid, this._selection).Update(page));
            }

            return isValid;
        }

        /// <summary>
        /// The undo flag picks the parsing culture and skips capturing the old value, so undoing
        /// does not overwrite the value it is restoring.
        /// </summary>
        private bool TrySetValue(DTContext context, string value, bool undo)
        {
            bool executed = true;
            PropertyGrid propertyGrid = new PropertyGrid(context, _selection);
            LocalizedTypeDescriptor deploymentDescriptor = propertyGrid.GetSelectedCellsDescriptors();
            PropertyDescriptorCollection descriptors = deploymentDescriptor != null ? deploymentDescriptor.GetProperties() : null;
            // With no descriptor or no properties, nothing is set and true is returned.
            if (descriptors != null && descriptors.Count > 0)
            {
                // First sits outside the try, so an unknown property name throws out of this
                // method instead of returning false.
                PropertyDescriptor descriptor = descriptors.Cast<PropertyDescriptor>().Where(
                    currentDescriptor => currentDescriptor.Name == _name).First();
                try
                {
                    if (!undo)
                    {
                        object oldValue = descriptor.GetValue(deploymentDescriptor);
                        _oldValue = oldValue != null
                            ? descriptor.Converter.ConvertToInvariantString(oldValue)
                            : null;
                    }

                    // The new value is parsed in the document's culture, whereas the old value was
                    // saved invariantly and is parsed invariantly on undo.
                    descriptor.SetValue(deploymentDescriptor, 
                        descriptor.Converter.ConvertFrom(
                        propertyGrid.GetContext(deploymentDescriptor, descriptor),
                        undo ? CultureInfo.InvariantCulture : context.Document.Culture, value));
                }
                catch (Exception)
                {
                    // Any failure while reading the old value, converting or setting is reported
                    // as an invalid value.
                    executed = false;
                }
            }
            return executed;
        }
        public override void Undo(DTContext dtContext, Page page)
        {
            TrySetValue(dtContext, this._oldValue, true);         
        }
        
        public override bool ChangeContext
        {
            get { return true; }
        }
    }
}
