/*
 * Holds a culture's name, its date and time format patterns, and its month and day names as a data
 * contract, so RuleEditorClientInputParameters can serialize them with its other fields.
 */
namespace ILOG.Rules.Web.UI.WebControls
{
    using System.Runtime.Serialization;

    [DataContract]
    internal class CultureInformation {
        [DataMember]
        internal string Culture;

        [DataMember]
        internal string DatePattern;

        [DataMember]
        internal string FullDatePattern;

        [DataMember]
        internal string UniversalDatePattern;

        [DataMember]
        internal string FullDatePatternWithoutTime;

        [DataMember]
        internal string UniversalDatePatternWithoutTime;

        [DataMember]
        internal string FullTimePattern;

        [DataMember]
        internal string UniversalTimePattern;

        /// <summary>
        /// The array fields may be null, since nothing here fills them.
        /// </summary>
        [DataMember]
        internal string[] MonthNames;

        [DataMember]
        internal string[] DayNames;            
    }
}
