namespace ILOG.Rules.Web.Blx.WebForms
{
    /// <summary>
    /// Kind of request sent by the client rule editor; it travels as its number in the JSON body
    /// and as its name in the RequestType header.
    /// </summary>
    internal enum RuleEditorServerRequestType
    {
        /// <summary>
        /// No or an unrecognised request type.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Parse the rule text again: marked-up text and problems.
        /// </summary>
        RequestTypeRefreshEditor = 1,
        /// <summary>
        /// Completions at the cursor.
        /// </summary>
        RequestTypeGetPredictions = 2,
        /// <summary>
        /// Urls of the editor images.
        /// </summary>
        RequestTypeGetPictures = 3,
        /// <summary>
        /// Localized texts of the editor.
        /// </summary>
        RequestTypeGetResources = 4,
        /// <summary>
        /// Client script of a value editor.
        /// </summary>
        RequestTypeGetValueEditor = 5,
        /// <summary>
        /// Save the rule text.
        /// </summary>
        RequestTypeSave = 6
    }
}
