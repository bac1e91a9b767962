/*
 * Turns JSON requests from the client rule editor into JSON responses: rule text is reparsed into
 * marked-up HTML with a problem list, completion predictions are computed at a cursor offset, and
 * fixed picture URLs, localized strings or a client value editor script are returned.
 * ProcessRequest picks the request type, deserializes the matching request class, calls the
 * matching Process method and serializes the result with the request encoding. The refresh and
 * prediction paths share one setup: they find the models either from a decision-table context
 * loaded by field and session ids or from a cached data context, then run a shared rule parser
 * under a lock. Any failure comes back as a response with a negative status code, not as an
 * exception.
 */
#region

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using ILOG.J2CsMapping.Collections;
using ILOG.Rules.BusinessModel;
using ILOG.Rules.BusinessModel.Value;
using ILOG.Rules.Vocabulary.Model;
using ILOG.Rules.Brl;
using ILOG.Rules.Brl.Brldf;
using ILOG.Rules.Brl.Parsing;
using ILOG.Rules.Brl.Web;
using ILOG.Rules.Model;
using ILOG.Rules.Parser;
using ILOG.Rules.Web.Dtx;
using ILOG.Rules.Web.Dtx.WebForms;
using ILOG.Rules.Web.UI;
using ILOG.Rules.Web.UI.WebControls;
using System.Diagnostics;
using System.Runtime.Serialization.Json;

#endregion

namespace ILOG.Rules.Web.Blx.WebForms
{
    /// <summary>
    /// Used to process requests from client editor to server.
    /// </summary>
    /// <remarks>
    /// The request processing for ASP.Net Ajax editors is quite similar 
    /// to the one for deprecated RuleEditor, with significant differences :
    ///    - output format is Json
    ///    - writing the text of the item at the offset is handled this time by the editor
    /// </remarks>
    internal class RuleEditorServerRequestProcessor
    {
        #region Constructor

        /// <summary>
        /// The constructor takes a page argument, which is the page containing the IlrRuleEditor control which is being "served".
        /// </summary>
        /// <param name="page"></param>
        public RuleEditorServerRequestProcessor(Page page)
        {
            // The page is used for web resource URLs of pictures and for rendering the problem
            // list, so it must be the page that hosts the editor.
            _page = page;
        }
		
        #endregion
		
		#region Public methods

        /// <summary>
        /// Process a request based on the RequestType, and write the content of the answer in the provided responseStream.
        /// </summary>
        /// <remarks>
        /// Currently, DIH supports the following RequestTypes :
        ///   - RefreshEditor : typically happens on each keypress
        ///     - request : RuleEditorServerRequest, containing the RuleText (most important part)
        ///     - response : RuleEditorServerResponse, containing the marked text, and the list of error messages if any
        ///     
        ///   - GetPredictions : when user has requested a list of prediction, for instance by pressing CTRL-SPACE
        ///     - request : RuleEditorServerRequestGetPredictions, containing the RuleText and the CursorPosition
        ///     - response : RuleEditorServerResponseGetPredictions, containing the list of WebPredictionItems. Each item is defined by :
        ///        - a CompletionText, for instance : "the customer  has no"
        ///        - a ReplacementText, for instance : "the customer has no"
        ///        - a ReplacementTextStartPosition, suggesting what we should cut in the current text before adding space in the middle
        ///        - a ReplacementTextEndPosition, indicates the end of the range in taken in consideration by ReplacementText in the current text
        ///        - a ValueEditorKey : for enum editor, etc
        ///
        ///   - GetPictures : get the list of images for the editor
        ///     - request : RuleEditorServerRequest
        ///     - response : RuleEditorServerResponseGetPictures, which contains only a list of urls to images
        ///     
        ///   - GetResources : get localized strings for the client, such as error messages, popup texts for the Clipboard, ...
        ///     - request : RuleEditorServerRequest
        ///     - response : RuleEditorServerResponseGetResources, which contains a list of resources
        ///     
        ///   - GetValueEditor : get the source and the type of the client side value editor associated to the provided ValueEditorKey         
        ///     - request : RuleEditorServerRequestGetValueEditor, containing the ValueEditorKey
        ///     - response : RuleEditorServerResponseGetValueEditor, which contains the following fields :
        ///        - ValueEditorId
        ///        - ScriptType, which can be ScriptUrl or FullScript
        ///        - Script : url or js source
        ///        - EntryPoint, which is the name of your client side value editor class
        /// </remarks>
        /// <param name="requestType"></param>
        /// <param name="requestStream"></param>
        /// <param name="responseStream"></param>
        /// <param name="requestEncoding"></param>
        /// <param name="dataContext"></param>
        /// <returns>contents of the responseStream</returns>
        public string ProcessRequest(RuleEditorServerRequestType requestType, Stream requestStream, Stream responseStream, Encoding requestEncoding, RuleEditorDataContext dataContext)
        {
            // Every failure inside this try, including the wrapped ones from the Process methods,
            // ends in the catch below and becomes a response with status -1 and the exception
            // message.
            try
            {
                // An unknown type is rejected at once; the outer catch still rereads the body to
                // echo the editor reference and time stamp.
                if (requestType == RuleEditorServerRequestType.Unknown)
                    throw new Exception("'RequestType' parameter not not found in HTTP Header or contains invalid value");

                // Stored in a field because DTContext.Load in both Process methods reads it, so
                // those methods depend on this assignment when reached through here.
                _requestEncoding = requestEncoding;

                // Declared as the base request type; each branch fills it with the concrete
                // subclass it deserializes.
                RuleEditorServerRequest req = null;

                /*
                 * Refresh part, for errors in particular
                 */
                if (requestType == RuleEditorServerRequestType.RequestTypeRefreshEditor)
                {
                    // The body is read as the refresh subclass so that RuleText, custom arguments
                    // and decision-table fields are all filled in.
                    DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(RuleEditorServerRequestRefreshEditor));
                    req = jsonSerializer.ReadObject(requestStream) as RuleEditorServerRequestRefreshEditor;

                    RuleEditorServerResponseRefreshEditor response = null;

                    try
                    {
                        // First launch the refresh request
                        response = (this.ProcessRefreshRequest(req as RuleEditorServerRequestRefreshEditor, dataContext) as RuleEditorServerResponseRefreshEditor);
                    }
                    catch (Exception e)
                    {
                        // Only the message is kept, so the final client message reads "Request
                        // processing failed : error while processing request : " followed by the
                        // inner message.
                        throw new Exception("error while processing request : " + e.Message);
                    }

                    // Serialize output answer back to requesting client
                    return SerializeJson(response, typeof(RuleEditorServerResponseRefreshEditor), requestEncoding);
                }

                /*
                 * Prediction
                 */
                else if (requestType == RuleEditorServerRequestType.RequestTypeGetPredictions)
                {
                    // Deserialized as the prediction subclass, which also carries the cursor
                    // offset and sentence completion flag.
                    DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(RuleEditorServerRequestGetPredictions));
                    req = jsonSerializer.ReadObject(requestStream) as RuleEditorServerRequestGetPredictions;

                    RuleEditorServerResponseGetPredictions response = null;

                    try
                    {
                        // First launch the refresh request
                        response = (this.ProcessGetPredictionsRequest(req as RuleEditorServerRequestGetPredictions, dataContext) as RuleEditorServerResponseGetPredictions);
                    }
                    catch (Exception e)
                    {
                        throw new Exception("error while processing request : " + e.Message);
                    }

                    // Serialize output answer back to requesting client
                    return SerializeJson(response, typeof(RuleEditorServerResponseGetPredictions), requestEncoding);
                }

                /*
                 * Pictures
                 */
                else if (requestType == RuleEditorServerRequestType.RequestTypeGetPictures)
                {
                    // Fill content and return
                    List<string> picturesUrls = new List<string>();
                    // GetType() anchors the embedded resource lookup to this assembly. The
                    // response is a plain list of strings with no names, so the position of each
                    // URL in this sequence is what identifies it to the client.
                    picturesUrls.Add(this._page.ClientScript.GetWebResourceUrl(this.GetType(), "ILOG.Rules.Web.Blx.Resources.ajax-loader.gif"));
                    picturesUrls.Add(this._page.ClientScript.GetWebResourceUrl(this.GetType(), "ILOG.Rules.Web.Blx.Resources.ruleEditorProgressBar.gif"));

                    // predictions pictures
                    // the icon for a type is used in predictions, when only the type is proposed, but no attribute is selected
                    picturesUrls.Add(this._page.ClientScript.GetWebResourceUrl(this.GetType(), "ILOG.Rules.Web.Blx.Resources.ruleEditorTreeviewIconConcept.png"));
                    picturesUrls.Add(this._page.ClientScript.GetWebResourceUrl(this.GetType(), "ILOG.Rules.Web.Blx.Resources.ruleEditorTreeviewIconType.png"));
                    // treeview pictures
                    picturesUrls.Add(this._page.ClientScript.GetWebResourceUrl(this.GetType(), "ILOG.Rules.Web.Blx.Resources.ruleEditorTreeviewIconExpand.png"));
                    picturesUrls.Add(this._page.ClientScript.GetWebResourceUrl(this.GetType(), "ILOG.Rules.Web.Blx.Resources.ruleEditorTreeviewIconCollapse.png"));
                    // valueeditor linkbar icon
                    picturesUrls.Add(this._page.ClientScript.GetWebResourceUrl(this.GetType(), "ILOG.Rules.Web.Blx.Resources.ruleEditorTreeLink.png"));
                    // toggle treeview mode icon
                    picturesUrls.Add(this._page.ClientScript.GetWebResourceUrl(this.GetType(), "ILOG.Rules.Web.Blx.Resources.ruleEditorToggleTreeview.png"));
                    // search icon
                    picturesUrls.Add(this._page.ClientScript.GetWebResourceUrl(this.GetType(), "ILOG.Rules.Web.Blx.Resources.ruleEditorSearchIcon.png"));


                    // Status 0 with an empty message marks success; no editor reference or time
                    // stamp is echoed for this request type.
                    RuleEditorServerResponseGetPictures response = new RuleEditorServerResponseGetPictures(0, "", picturesUrls);

                    // Serialize output answer back to requesting client
                    return SerializeJson(response, typeof(RuleEditorServerResponseGetPictures), requestEncoding);
                }
                /*
                 * Resources
                 */
                else if (requestType == RuleEditorServerRequestType.RequestTypeGetResources)
                {
                    // Like the pictures, the strings go back as an unnamed list, so their order
                    // here is their identity on the client.
                    List<String> resources = new List<String>();

                    // Each localized string is HTML-encoded and its double quotes turned into
                    // &quot; before it is sent.
                    resources.Add(HttpUtility.HtmlEncode(global::ILOG.Rules.Web.UI.WebControls.Resources.WebStrings.RuleEditor_NoPrediction).Replace("\"", "&quot;"));
                    resources.Add(HttpUtility.HtmlEncode(global::ILOG.Rules.Web.UI.WebControls.Resources.WebStrings.RuleEditor_TogglePredictionsTreeviewMode).Replace("\"", "&quot;"));
                    resources.Add(HttpUtility.HtmlEncode(global::ILOG.Rules.Web.UI.WebControls.Resources.WebStrings.RuleEditor_TogglePredictionsSearchMode).Replace("\"", "&quot;"));
                    
                    resources.Add(HttpUtility.HtmlEncode(global::ILOG.Rules.Web.UI.WebControls.Resources.WebStrings.RuleEditor_ApplicationSetupError).Replace("\"", "&quot;"));
                    resources.Add(HttpUtility.HtmlEncode(global::ILOG.Rules.Web.UI.WebControls.Resources.WebStrings.RuleEditor_ApplicationSetupError).Replace("\"", "&quot;"));
                    resources.Add(HttpUtility.HtmlEncode(global::ILOG.Rules.Web.UI.WebControls.Resources.WebStrings.RuleEditor_MozillaDragAndDropError).Replace("\"", "&quot;"));
                    resources.Add(HttpUtility.HtmlEncode(global::ILOG.Rules.Web.UI.WebControls.Resources.WebStrings.RuleEditor_WaitMessage).Replace("\"", "&quot;"));
                    resources.Add(HttpUtility.HtmlEncode(global::ILOG.Rules.Web.UI.WebControls.Resources.WebStrings.RuleEditor_MozillaClipboardMessage2).Replace("\"", "&quot;"));
                    resources.Add(HttpUtility.HtmlEncode(global::ILOG.Rules.Web.UI.WebControls.Resources.WebStrings.RuleEditor_MozillaClipboardMessage3).Replace("\"", "&quot;"));
                    resources.Add(HttpUtility.HtmlEncode(global::ILOG.Rules.Web.UI.WebControls.Resources.WebStrings.RuleEditor_MozillaClipboardMessage4).Replace("\"", "&quot;"));
                    resources.Add(HttpUtility.HtmlEncode(global::ILOG.Rules.Web.UI.WebControls.Resources.WebStrings.RuleEditor_MozillaClipboardMessage5).Replace("\"", "&quot;"));
                    resources.Add(HttpUtility.HtmlEncode(global::ILOG.Rules.Web.UI.WebControls.Resources.WebStrings.RuleEditor_MozillaClipboardMessage7).Replace("\"", "&quot;"));

                    // Status 0 with an empty message marks success for the resource list.
                    RuleEditorServerResponseGetResources response = new RuleEditorServerResponseGetResources(0, "", resources);

                    // Serialize output answer back to requesting client
                    return SerializeJson(response, typeof(RuleEditorServerResponseGetResources), requestEncoding);
                }
                /*
                 * Get ValueEditor
                 */
                else if (requestType == RuleEditorServerRequestType.RequestTypeGetValueEditor)
                {
                    // Deserialized as the value editor subclass, whose key selects the editor.
                    DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(RuleEditorServerRequestGetValueEditor));
                    req = jsonSerializer.ReadObject(requestStream) as RuleEditorServerRequestGetValueEditor;

                    RuleEditorServerResponseGetValueEditor response = null;

                    try
                    {
                        // First launch the refresh request
                        response = (this.ProcessGetValueEditorRequest(req as RuleEditorServerRequestGetValueEditor));
                    }
                    catch (Exception e)
                    {
                        throw new Exception("error while processing request : " + e.Message);
                    }

                    // Serialize output answer back to requesting client
                    return SerializeJson(response, typeof(RuleEditorServerResponseGetValueEditor), requestEncoding);
                }
                /*
                 * Unknown request type
                 */
                else
                {
                    // Reached only for a type that is neither Unknown nor one of the four handled
                    // ones; the body is read as the base request just to echo its reference and
                    // time stamp.
                    DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(RuleEditorServerRequest));
                    RuleEditorServerRequest originalRequest = jsonSerializer.ReadObject(requestStream) as RuleEditorServerRequest;

                    // Status -1 with a fixed message tells the client the type is not handled,
                    // while still matching the reply to the editor and request.
                    RuleEditorServerResponse response = new RuleEditorServerResponse(-1, "Unsupported request type", originalRequest.EditorControlReference, originalRequest.TimeStamp);
                    
                    // Serialize output answer back to requesting client
                    return SerializeJson(response, typeof(RuleEditorServerResponse), requestEncoding);
                }
            }
            catch (Exception ex)
            {
                // The failing branch may already have consumed the stream, so the body is read
                // again from the start as the base request.
                DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(RuleEditorServerRequest));
                // Rewinding needs a seekable stream, such as the MemoryStream built by the string
                // overload; an exception thrown by this reread or by the line after it is not
                // caught by this method.
                requestStream.Position = 0;
                RuleEditorServerRequest originalRequest = jsonSerializer.ReadObject(requestStream) as RuleEditorServerRequest;

                // The message carries the exception text, and the reference and time stamp let the
                // client tie the error to its request.
                RuleEditorServerResponse response = new RuleEditorServerResponse(-1, "Request processing failed : " + ex.Message, originalRequest.EditorControlReference, originalRequest.TimeStamp);
                
                // Serialize output answer back to requesting client
                return SerializeJson(response, typeof(RuleEditorServerResponse), requestEncoding);
            }
        }

        /// <summary>
        /// String overload: wraps the request text in a MemoryStream so the stream overload can
        /// read it and rewind it in its catch; no response stream is passed.
        /// </summary>
        public string ProcessRequest(RuleEditorServerRequestType requestType, string request, Encoding requestEncoding, RuleEditorDataContext dataContext)
        {
            // The text is encoded with the same encoding that is later handed on for JSON output
            // and for DTContext.Load.
            MemoryStream requestStream = new MemoryStream(requestEncoding.GetBytes(request));
            requestStream.Position = 0;

            string response = this.ProcessRequest(requestType, requestStream, null, requestEncoding, dataContext);

            response.Replace("\n", "\\n");

            // The memory stream is closed once the response string has been produced.
            requestStream.Close();

            return response;
        }

        /// <summary>
        /// Process a refresh request
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public RuleEditorServerResponse ProcessRefreshRequest(RuleEditorServerRequestRefreshEditor request, RuleEditorDataContext dataContext)
        {
            // First find the artifactId
            String artifactUid = null;
            // The first custom argument must be a two-element array whose second element is the
            // artifact uid; the uid builds the data context cache key. This throw happens before
            // the try below, so ProcessRequest turns it into a -1 response.
            if (request.CustomArgs != null && request.CustomArgs.Count > 0 && request.CustomArgs[0].Length == 2)
            {
                artifactUid = (request.CustomArgs[0])[1];
            }
            else
                throw new Exception("Missing artefact Uid");

            // Get text from request
            String ruleText = request.RuleText;

            // First deal with problematic characters in the provided text.
            List<Char> textCharList = new List<char>(ruleText.ToCharArray());
            // The list is rebuilt only when a non-breaking space or a soft hyphen is present, so
            // plain text skips the per-character copy.
            if (textCharList.Contains('\u00a0') || textCharList.Contains('\u00AD'))
            {
                string newRuleText = "";
                foreach (char chr in textCharList.ToArray())
                {
                    int test = (int)chr;
                    // Code 160 is U+00A0, the non-breaking space checked above; it becomes an
                    // ordinary space so the parser sees a word break.
                    if (chr == ' ' || test == 160)
                    {
                        newRuleText = newRuleText + " ";
                    }
                    else if (test == 173)
                    {
                        newRuleText = newRuleText + "";
                    }
                    else
                    {
                        newRuleText = newRuleText + chr;
                    }
                }
                // Reset ruleText for the rest of the function.
                ruleText = newRuleText;
            }

            // A tab becomes three spaces before parsing, so parser offsets match the three &nbsp;
            // the markup later uses for an escaped tab.
            ruleText = ruleText.Replace("\t", "   ");

            // These locals are filled by one of two sources below: a decision-table context when
            // field id and edition context are both sent, otherwise a rule editor data context.
            IlrBRLDefinition brlDef = null;
            RuleModel ruleModel = null;
            BomModel bomModel = null;
            CultureInfo locale = CultureInfo.InvariantCulture;
            string[] categories = null;
            RuleParser parserAsObject = null;
            DTContext dtContext = null;
            // RuleView is the default configuration, kept when no decision-table edition context
            // is sent.
            RuleEditorConfig config = RuleEditorConfig.RuleView;
            string dataSourceDescriptor = request.DtDescriptor;
            try
            {
                if (request.DtFieldId != null && request.DtEditionContext != null)
                {
                    // The edition context is turned into its enum name and parsed back, so a value
                    // with no matching name throws and ends as the -2 response.
                    config = (RuleEditorConfig)Enum.Parse(typeof(RuleEditorConfig), request.DtEditionContext.ToString());
                    dtContext = new DTContext();
                    // new Guid throws on a malformed id, which the catch below turns into a -2
                    // response; a false return means the stored context was not found and gives
                    // -3.
                    bool exists = dtContext.Load(new Guid((string)request.DtFieldId), new Guid((string)request.DtSessionId), this._requestEncoding);
                    if (!exists)
                    {
                        RuleEditorServerResponseRefreshEditor response = new RuleEditorServerResponseRefreshEditor(-3, "", request.EditorControlReference, request.TimeStamp, "", "", null, true);
                        return response;
                    }
                    // In the decision-table path the culture, parser, models and BRL definition
                    // all come from the loaded document and its environment.
                    locale = dtContext.Document.Culture;
                    parserAsObject = dtContext.Document.Environment.GetRuleParser(locale);
                    ruleModel = dtContext.RuleModel;
                    bomModel = dtContext.BomModel;
                    brlDef = parserAsObject.BrlParser.GetDefinition();
                    String artifactId = dtContext.ArtifactId.ToString();
                    // Categories are read from the artifact's "Categories" property only when the
                    // environment model holds the artifact; otherwise they stay null and no
                    // category filter is applied.
                    if (dtContext.Environment.RuleModel != null && dtContext.Environment.RuleModel.AllArtifacts != null && dtContext.Environment.RuleModel.AllArtifacts[dtContext.ArtifactId] != null)
                    {
                        categories = dtContext.Environment.RuleModel.AllArtifacts[dtContext.ArtifactId].Properties["Categories"] as String[];
                    }
                }
                else
                {
                    // If dataContext isn't provided, try to get it from the cache.
                    if (dataContext == null)
                        dataContext = ILOG.Rules.Web.UI.Utilities.GetObjectFromWebCache("DataContext_" + artifactUid, request.DataCacheEnabled) as RuleEditorDataContext;

                    if (dataContext == null)
                        throw new Exception("Rule editor cache was lost");

                    locale = dataContext.Culture;
                    bomModel = dataContext.BomModel;
                    brlDef = dataContext.BRLDefinition;
                    ruleModel = dataContext.RuleModel;
                    categories = dataContext.Categories;
                }
                // A missing BOM, definition or rule model throws here and the catch returns a -2
                // response, so the parse below always has all three.
                if (bomModel == null)
                    throw new System.Exception("BOM not found in HTTP cache.");
                if (brlDef == null)
                    throw new System.Exception("Definition not found in HTTP cache.");
                if (ruleModel == null)
                    throw new System.Exception("Rule Model not found in HTTP cache.");
            }
            catch
            {
                // Any setup failure answers -2 with empty markup and problems instead of
                // propagating, so the client can tell setup failures from parse failures (-1).
                RuleEditorServerResponseRefreshEditor response = new RuleEditorServerResponseRefreshEditor(-2, "", request.EditorControlReference, request.TimeStamp, "", "", null, true);
                return response;
            }

            LoaderEnvironment parserPool = null;

            // Only the cached data context path leaves the parser null; there dataContext is known
            // non-null, and its pool gives a parser for the locale and the named grammar.
            if (object.Equals(parserAsObject, null))
            {
                parserPool = dataContext.ParserPool;
                parserAsObject = parserPool.GetRuleParser(locale, "ILOG/Rules/Brl/Bal60/bal");
            }

            String[] frozenRegions = request.FrozenRegions;

            // The parser can come from a pool or a document environment and be reached by other
            // requests, so the lock keeps two requests from driving the same parser instance at
            // once.
            lock (parserAsObject)
            {
                IlrBRLHtmlParser parser = new IlrBRLHtmlParser(parserAsObject.BrlParser);
                IlrBRLParserInput input = null;

                IlrBRLMutableParserConfiguration configuration = null;

                // With a decision-table context, a data source is bound first and then given the
                // text, and it supplies both the parser input and its own configuration.
                if (dtContext != null)
                {
                    // Use the server-side data source.
                    RuleEditorDataSource source = new RuleEditorDataSource(dtContext, config, dataSourceDescriptor);
                    source.DataBind();
                    source.Text = ruleText;
                    input = source.GetParserInput();
                    configuration = source.GetParserConfiguration();
                }

                // Without a data source, a default input is built from the text, locale and BRL
                // definition.
                if (input == null)
                {
                    // Use an empty server-side data source.
                    input = new IlrBRLDefaultParserInput(ruleText, locale, brlDef);
                }

                // The category filter is set only when the input type is mutable; any other input
                // keeps its own filter.
                if (categories != null)
                {
                    ISet categorySet = parserAsObject.CreateCategorySet(categories);
                    IlrBRLMutableParserInput mutableInput = input as IlrBRLMutableParserInput;
                    if (mutableInput != null)
                    {
                        mutableInput.SetCategoryFilter(categorySet);
                    }
                }


                // A default configuration is used when the data source gave none, and the three
                // settings below are applied to either one.
                if (configuration == null)
                {
                    configuration = new IlrBRLDefaultParserConfiguration();
                }

                // Automatic variables, error reporting and rule set parameters as variables make
                // the parser accept and report on the same names the rule set defines.
                configuration.UseAutomaticVariables(true);
                configuration.SetReportingErrors(true);
                configuration.SetVariableProvider(new RuleSetParameterVariableProvider(ruleModel));

                // Add the frozen region parameter to the parse call based on the parser API
                IlrBRLHtmlParseResult htmlResult = null;
                if (configuration != null)
                {
                    htmlResult = frozenRegions == null ? parser.Parse(input, configuration) : parser.Parse(input, configuration, frozenRegions);
                }
                else
                {
                    htmlResult = frozenRegions == null ? parser.Parse(input, configuration) : parser.Parse(input, configuration, frozenRegions);
                }

                // When set, this flag sends the raw parser markup back without the cleanup below
                // and is also passed to the client in the response.
                bool hasOnlyVocabularyUnknownProblems = false;
                // if no result or no rule text, return a error message
                if (htmlResult == null || htmlResult.HtmlRule == null)
                {
                    // Only the first reported problem is checked; when its kind is 1 and severity
                    // 2 the flag is set and processing goes on instead of returning an error.
                    if (htmlResult.Problems != null && htmlResult.Problems.Length > 0)
                    {
                        IlrBRLMarker problem = htmlResult.Problems[0];
                        if (problem.GetKind() == 1 && problem.GetSeverity() == 2)
                            hasOnlyVocabularyUnknownProblems = true;
                    }
                    if (!hasOnlyVocabularyUnknownProblems)
                    {
                        // Status -1 reports an unusable parse result; the message ends with
                        // whether the HTML was null.
                        RuleEditorServerResponseRefreshEditor response = new RuleEditorServerResponseRefreshEditor(-1, "Invalid parsing result found on IlrBRLHtmlParser.ParseText() : " + (htmlResult.HtmlRule == null), request.EditorControlReference, request.TimeStamp, "", "", null, true);
                        return response;
                    }
                }

                string[] tooltips = htmlResult.GetTooltips();
                
                // Empty or whitespace-only markup becomes a placeholder span holding one
                // non-breaking space, so the editor always gets an element to render.
                string fragmentsHTML = htmlResult.HtmlRule; 
                if (string.IsNullOrEmpty(fragmentsHTML) || fragmentsHTML.Trim().Equals(""))
                    fragmentsHTML = "<span id='empty'>&nbsp;</span>";

                if (!hasOnlyVocabularyUnknownProblems)
                {
                    // Pairs of spaces become &nbsp;&nbsp; so the browser keeps them; with three
                    // spaces the result is "&nbsp;&nbsp; ", one plain space left over. Line breaks
                    // are removed and escaped tabs become three &nbsp;, matching the earlier
                    // three-space tab expansion.
                    fragmentsHTML = fragmentsHTML.Replace("  ", "&nbsp;&nbsp;");
                    fragmentsHTML = fragmentsHTML.Replace("\r\n", "");
                    fragmentsHTML = fragmentsHTML.Replace("\n", "");
                    fragmentsHTML = fragmentsHTML.Replace("&#9;", "&nbsp;&nbsp;&nbsp;");
                    fragmentsHTML = fragmentsHTML.Replace("&#13;", "");

                    // The four patterns wrap bare text that sits between <br/> and </span>
                    // boundaries into its own span, so every text run is an element.
                    string patternorigin = @"<br/>([^<]+)<br/>";
                    Regex reg = new Regex(patternorigin);
                    // The loop is needed because a match consumes its closing tag:
                    // "<br/>a<br/>b<br/>" first gives "<br/><span>a</span><br/>b<br/>", and only a
                    // second pass wraps b.
                    while (reg.IsMatch(fragmentsHTML))
                    {
                        fragmentsHTML = reg.Replace(fragmentsHTML, "<br/><span>$1</span><br/>");
                    }
                    patternorigin = @"</span>([^<]+)<br/>";
                    reg = new Regex(patternorigin);
                    while (reg.IsMatch(fragmentsHTML))
                    {
                        fragmentsHTML = reg.Replace(fragmentsHTML, "</span><span>$1</span><br/>");
                    }
                    patternorigin = @"<br/>([^<]+)<span";
                    reg = new Regex(patternorigin);
                    while (reg.IsMatch(fragmentsHTML))
                    {
                        fragmentsHTML = reg.Replace(fragmentsHTML, "<br/><span>$1</span><span");
                    }
                    patternorigin = @"</span>([^<]+)<span";
                    reg = new Regex(patternorigin);
                    while (reg.IsMatch(fragmentsHTML))
                    {
                        fragmentsHTML = reg.Replace(fragmentsHTML, "</span><span>$1</span><span");
                    }

                    // A span holding one plain space gets &nbsp; so it keeps its width instead of
                    // collapsing.
                    fragmentsHTML = Regex.Replace(fragmentsHTML, "<span> </span>", "<span>&nbsp;</span>", RegexOptions.IgnoreCase);
                    int startSpace = 0;
                    // Counts leading spaces of the markup; for "   <span>x" startSpace is 3 and
                    // the prefix becomes "<span>&nbsp;&nbsp;&nbsp;</span>".
                    for (int i = 0; i < fragmentsHTML.Length; i++)
                    {
                        if (fragmentsHTML[i] != ' ')
                            break;
                        startSpace++;
                    }
                    if (startSpace > 0)
                    {
                        string firstSpanReplacement = "<span>";
                        for (int i = 0; i < startSpace; i++)
                        {
                            firstSpanReplacement += "&nbsp;";
                        }
                        firstSpanReplacement += "</span>";
                        // When the markup is nothing but spaces, the span of &nbsp; replaces it
                        // entirely.
                        if (fragmentsHTML.Length > startSpace)
                            fragmentsHTML = firstSpanReplacement + fragmentsHTML.Substring(startSpace);
                        else
                            fragmentsHTML = firstSpanReplacement;
                    }


                    // Last charactere on newline, doesn't show the cursor
                    if (fragmentsHTML.ToUpper().EndsWith("BR/>"))
                    {
                        // ToUpper lets "<br/>" and "<BR/>" both match; the empty span gives the
                        // trailing line an element to hold the cursor.
                        fragmentsHTML += "<span></span>";
                    }
                }

                // Problems are rendered against the text after the soft hyphen, non-breaking space
                // and tab rewriting, the same text the parser saw.
                RuleEditorProblemList problemList = new RuleEditorProblemList(true, htmlResult.Problems, ruleText);
                if (!string.IsNullOrEmpty(request.EditorClientInstanceReference))
                    problemList.EditorReference = request.EditorClientInstanceReference;

                // The page renders the problem list to an HTML string that goes back next to the
                // marked rule.
                String problemListAsHtml = problemList.RenderErrorListAsString(_page); 

                // Create response object
                RuleEditorServerResponseRefreshEditor refreshResponse = new RuleEditorServerResponseRefreshEditor(0, "", request.EditorControlReference, request.TimeStamp, fragmentsHTML, problemListAsHtml, tooltips, hasOnlyVocabularyUnknownProblems);

                // Status 0 carries the markup, the rendered problems, the tooltips and the
                // vocabulary flag together.
                return refreshResponse;
            }
        }

        /// <summary>
        /// Computes completion proposals at the cursor, using the same model setup as the refresh
        /// and the same -3 and -2 codes, and turns each parser prediction into a WebPredictionItem
        /// with its replacement range.
        /// </summary>
        public RuleEditorServerResponse ProcessGetPredictionsRequest(RuleEditorServerRequestGetPredictions request, RuleEditorDataContext dataContext)
        {
            // First find the artifactId
            String artifactUid = null;
            // Same rule as the refresh: the second element of the first custom argument is the
            // artifact uid, and a missing one throws outside the try.
            if (request.CustomArgs != null && request.CustomArgs.Count > 0 && request.CustomArgs[0].Length == 2)
            {
                artifactUid = (request.CustomArgs[0])[1];
            }
            else
                throw new Exception("Missing artefact Uid");

            string ruleText = request.RuleText;
            // TextRangeStart serves as the cursor offset for the prediction.
            int cursorPosition = request.TextRangeStart;

            List<WebPredictionItem> predictionsList = new List<WebPredictionItem>();

            RuleParser parserAsObject = null;
            DTContext dh = null;
            RuleEditorConfig config = RuleEditorConfig.RuleView;

            string dataSourceDescriptor = request.DtDescriptor;

            IlrBRLDefinition brlDef = null;
            BomModel bomModel = null;
            RuleModel ruleModel = null;

            string[] categories = null;

            CultureInfo locale = CultureInfo.InvariantCulture;
            LoaderEnvironment parserPool = null;

            // Ready to predict
            try
            {
                // The decision-table path loads the stored context from the field and session ids;
                // a context that cannot be found returns -3.
                if (request.DtFieldId != null && request.DtEditionContext != null)
                {
                    config = (RuleEditorConfig)Enum.Parse(typeof(RuleEditorConfig), request.DtEditionContext.ToString());
                    dh = new DTContext();
                    bool exists = dh.Load(new Guid(request.DtFieldId as String), new Guid(request.DtSessionId as string), _requestEncoding);
                    if (!exists)
                    {
                        RuleEditorServerResponseGetPredictions response = new RuleEditorServerResponseGetPredictions(-3, "", request.TimeStamp, request.EditorControlReference, null);
                        return response;
                    }
                    locale = dh.Document.Culture;
                    parserAsObject = dh.Document.Environment.GetRuleParser(locale);
                    ruleModel = dh.RuleModel;
                    bomModel = dh.BomModel;
                    brlDef = parserAsObject.BrlParser.GetDefinition();
                    String artifactId = dh.ArtifactId.ToString();
                    if (dh.Environment.RuleModel != null && dh.Environment.RuleModel.AllArtifacts != null && dh.Environment.RuleModel.AllArtifacts[dh.ArtifactId] != null)
                    {
                        categories = dh.Environment.RuleModel.AllArtifacts[dh.ArtifactId].Properties["Categories"] as String[];
                    }
                }
                else
                {
                    // Unlike the refresh path, this branch leaves categories null, so no category
                    // filter applies to cached-context predictions.
                    if (dataContext == null)
                        dataContext = ILOG.Rules.Web.UI.Utilities.GetObjectFromWebCache("DataContext_" + artifactUid, request.DataCacheEnabled) as RuleEditorDataContext;

                    if (dataContext == null)
                        throw new Exception("Rule editor cache was lost");

                    bomModel = dataContext.BomModel;
                    brlDef = dataContext.BRLDefinition;
                    ruleModel = dataContext.RuleModel;
                    locale = dataContext.Culture;
                }
                // Any missing model throws into the catch below, which answers -2 with an empty
                // prediction list.
                if (bomModel == null)
                    throw new System.Exception("BOM not found in HTTP cache.");
                if (brlDef == null)
                    throw new System.Exception("Definition not found in HTTP cache.");
                if (ruleModel == null)
                    throw new System.Exception("Rule Model not found in HTTP cache.");
            }
            catch
            {
                RuleEditorServerResponseGetPredictions response = new RuleEditorServerResponseGetPredictions(-2, "", request.EditorControlReference, request.TimeStamp, new List<WebPredictionItem>());
                return response;
            }

            if (object.Equals(parserAsObject, null))
            {
                // As in the refresh, only the cached context path reaches this pool lookup, and
                // dataContext is non-null there.
                parserPool = dataContext.ParserPool;
                parserAsObject = parserPool.GetRuleParser(locale, "ILOG/Rules/Brl/Bal60/bal");
            }

            // Create parser input.
            IlrBRLParserInput input = null;
            IlrBRLMutableParserConfiguration configuration = null;
            IlrBRLMutablePredictionConfiguration pconfig = null;

            // With a decision-table context the data source gets the text and the prediction
            // offset, and provides the input, parser configuration and prediction configuration;
            // template mode is then switched on.
            if (dh != null)
            {
                // Create an server-side data source.
                RuleEditorDataSource source = new RuleEditorDataSource(dh, config, dataSourceDescriptor);
                source.DataBind();
                source.Text = ruleText;
                source.PredictionOffset = cursorPosition;
                input = source.GetParserInput();
                configuration = source.GetParserConfiguration();
                pconfig = source.GetPredictionConfiguration();
                pconfig.SetTemplateMode(true);
            }

            // The default input covers the cached-context path and a data source that returned no
            // input.
            if (input == null)
            {
                // Create an empty server-side data source.
                input = new IlrBRLDefaultParserInput(ruleText, locale, brlDef);
            }

            if (categories != null)
            {
                ISet categorySet = parserAsObject.CreateCategorySet(categories);
                IlrBRLMutableParserInput mutableInput = input as IlrBRLMutableParserInput;
                if (mutableInput != null)
                {
                    mutableInput.SetCategoryFilter(categorySet);
                }
            }
            // Same defaults and settings as the refresh parse, so both paths parse the text the
            // same way.
            if (configuration == null)
            {
                configuration = new IlrBRLDefaultParserConfiguration();
            }
            configuration.UseAutomaticVariables(true);
            configuration.SetReportingErrors(true);
            configuration.SetVariableProvider(new RuleSetParameterVariableProvider(ruleModel));

            // Create predictions configuration.
            if (pconfig == null)
            {
                // The default prediction configuration carries the cursor offset and the request's
                // sentence completion flag.
                pconfig = new IlrBRLDefaultPredictionConfiguration(cursorPosition, null, false, request.SentenceCompletion, false, false);
            }

            // Add the predictions to the configuration.
            IlrBRLPredictions predictions = new IlrBRLPredictions();
            // The predictions container is attached before the parse, which fills it.
            pconfig.SetPredictions(predictions);

            lock (parserAsObject)
            {
                // Creates a new html parser.
                IlrBRLHtmlParser parser = new IlrBRLHtmlParser(parserAsObject.BrlParser);

                // Launch the prediction.
                IlrBRLPredictResult result = null;
                String placeHolderConcept = null;
                // A placeholder concept is sent only for edition contexts other than PreConditions
                // and RuleView; in those two, and when no context is sent, it stays null.
                if (request.DtEditionContext != null && (RuleEditorConfig)request.DtEditionContext != RuleEditorConfig.PreConditions && (RuleEditorConfig)request.DtEditionContext != RuleEditorConfig.RuleView)
                {
                    placeHolderConcept = request.PlaceHolderConcept;
                }

                // The prediction runs under the same lock as the refresh parse, for the same
                // reason.
                result = parser.Predict(input, configuration, pconfig, placeHolderConcept);

                // Create a dynamic menu containing the predictions.
                if (result.Predictions.Length > 0)
                {
                    // Each prediction becomes one WebPredictionItem; when there are none the list
                    // stays empty and status 0 is still returned.
                    foreach (IlrBRLPredictResult.Prediction p in result.Predictions)
                    {
                        p.GetValueEditor();

                        int iconId = p.IconId;
                        String display = p.Display;
                        // A null proposal becomes an empty string so its length can be used below.
                        String proposal = p.Proposal == null ? "" : p.Proposal;
                        int predictionType = p.PredictionType;
                        string concept = p.GetConcept();
                        string valueEditor = p.GetValueEditor();
                        IlrBRLPredictResult.Selection selection = p.GetSelection();
                        // With a selection at offset 10 and length 4 and proposal "the customer"
                        // (12 chars), start is 10 and end is 12 + 4 = 16; with no selection both
                        // are null.
                        int? replacementStartPosition = selection == null ? null : (int?)selection.GetOffset();
                        int? replacementEndPosition = selection == null ? null : (int?)(proposal.Length + selection.GetLength());
                        predictionsList.Add(new WebPredictionItem(predictionType, iconId, display, proposal, concept, valueEditor, replacementStartPosition, replacementEndPosition));
                    }
                }
            }

            // Status 0 returns the list, possibly empty.
            return new RuleEditorServerResponseGetPredictions(0, "", request.TimeStamp, request.EditorControlReference, predictionsList);
        }

        /// <summary>
        /// Process a GetValueEditor request
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public RuleEditorServerResponseGetValueEditor ProcessGetValueEditorRequest(RuleEditorServerRequestGetValueEditor request)
        {
            // The key is echoed so the client can match the script to the editor it asked for.
            RuleEditorServerResponseGetValueEditor response = new RuleEditorServerResponseGetValueEditor();
            response.ValueEditorKey = request.ValueEditorKey;

            ValueEditorProvider vep = new ValueEditorProvider(RuleExtensionContext.Web);
            // A provider that is missing or not a client script provider gives null and ends in
            // the ArgumentException below, which ProcessRequest turns into a -1 response.
            IClientScriptValueEditorProvider ripVEditor = vep.GetValueEditor(request.ValueEditorKey, false) as IClientScriptValueEditorProvider;
            if (ripVEditor != null)
            {
                // An inline script block wins when it is non-empty; otherwise the include URL is
                // sent, and ScriptType tells the client which one Script holds.
                string valueEditorScript = ripVEditor.GetClientScriptBlock(CultureInfo.CurrentCulture, true);
                string valueEditorScriptUrl = ripVEditor.GetClientScriptInclude(CultureInfo.CurrentCulture);
                if (!String.IsNullOrEmpty(valueEditorScript))
                {
                    response.Script = valueEditorScript;
                    response.ScriptType = ValueEditorScriptType.FullScript;
                }
                else
                {
                    response.Script = valueEditorScriptUrl;
                    response.ScriptType = ValueEditorScriptType.ScriptUrl;
                }
                // The client class name tells the client which script class to instantiate.
                response.EntryPoint = ripVEditor.ClientScriptClassName;
            }
            else
            {
                throw new ArgumentException("The requested value editor could not be found or doesn't implement the appropriate interface");
            }

            return response;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Serialize an object as Json
        /// </summary>        
        private static string SerializeJson(Object collection, Type type, Encoding encoding)
        {
            String jsonData;
            using (MemoryStream ms = new MemoryStream())
            {
                // The serializer is built for the declared type passed in, not the runtime type of
                // the object.
                DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(type);
                jsonSerializer.WriteObject(ms, collection);
                // GetBuffer returns the whole underlying array, which can be longer than the data,
                // so only the bytes up to Position are decoded with the given encoding.
                jsonData = encoding.GetString(ms.GetBuffer(), 0, (int)ms.Position);
            }

            // Empty serializer output is returned as null rather than an empty string.
            if (String.IsNullOrEmpty(jsonData))
                return null;

            return jsonData;
        }

        #endregion

        #region Fields

        /// <summary>
        /// Set once by the constructor; used for web resource URLs and problem list rendering.
        /// </summary>
        private Page _page; // page associated to the control
        /// <summary>
        /// Assigned only by ProcessRequest and read by the DTContext.Load calls, so a Process
        /// method called directly before ProcessRequest sees it unset.
        /// </summary>
        private Encoding _requestEncoding;          // Encoding used to process stream

        #endregion
    }
}
