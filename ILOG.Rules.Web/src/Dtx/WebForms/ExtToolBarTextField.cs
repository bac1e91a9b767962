/*
 * Toolbar text-field item for data-contract serialization; only members marked DataMember are
 * serialized, and the constructor sets the item kind.
 */
namespace ILOG.Rules.Web.Dtx.WebForms
{
    using System;
    using System.Runtime.Serialization;

    [DataContract()]
    internal class ExtToolBarTextField : ExtToolBarInteractiveItem
    {
        [DataMember]
        public string ClientId;

        [DataMember]
        public string EmptyText;

        public ExtToolBarTextField()
        {
            // Each constructed instance starts with the text-field kind without callers setting
            // it.
            Type = ExtToolBarEnum.Textfield;
        }
    }
}
