/*
 * Answers decision-table editor requests over HTTP. The request body is parsed into a Request,
 * turned into one command or a macro of several commands, run against a DTContext loaded by the
 * request's Guid and session Guid, and answered as serialized JSON. ProcessRequest is the HTTP
 * entry point, while HandleRequest can also be called directly with a page and a data source.
 * Commands that change the context run under the context's writer lock and all others under its
 * reader lock. Undoable commands go onto the context's undo stack before they run. If the context
 * cannot be loaded, a cache-lost reply is sent instead, except for the two resume commands, which
 * are still executed.
 */
namespace ILOG.Rules.Web.Dtx.WebForms
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Web;
    using System.Web.UI;

    using ILOG.Rules.Web.Blx.WebForms;
    using ILOG.Rules.Web.Dtx.WebForms.Commands;
    using ILOG.Rules.Web.Dtx.WebForms.Commands.ContextReading;
    using ILOG.Rules.Web.UI;
    using static ILOG.Rules.Web.UI.Utilities;
    using ILOG.Rules.Web.UI.WebControls;

    /// <summary>
    /// A Page that also implements IHttpHandler, so it can serve the handler URL directly.
    /// </summary>
    internal class Handler : Page, IHttpHandler
    {
        /// <summary>
        /// Anchor URL to appear in the browser address bar.
        /// </summary>
        internal const string HandlerReference = "IlogDTEditorHandler.ashx";

        // Recommended entry point when another HTTP handler invokes this synchronous HTTP handler. 
        // The process also can be viewed as the dispatcher, we dispatch the request here to proper method,				 
        public override void ProcessRequest(HttpContext context)
        {
            // Stays false unless a JSON reply is written below; otherwise the localized anchor
            // text is sent.
            bool processed = false;
            Request input = Utilities.GetRequest(context.Request.InputStream);

            // An unparsed body, an empty Guid or a context-menu click skips command handling and
            // falls through to the anchor reply.
            if (input != null && input.Guid != Guid.Empty && input.CommandType != CommandEnum.ContextMenuClick)
            {
                Encoding encoding = context.Request.ContentEncoding;
                // No data source is passed here, so any Save or Resume command built for this
                // request receives null.
                string output = HandleRequest(input, encoding, this, null);
                if (!string.IsNullOrEmpty(output))
                {
                    processed = true;
                    context.Response.ContentEncoding = encoding;
                    new HttpResponseWriter().WriteJsonResponse(output, context.Request, context.Response, true);
                }
            }

            if (!processed)
            {
                // Fallback body for every request that was not answered with JSON above.
                context.Response.Write(Localisation.AnchorToHandler);
            }
        }

        /// <summary>
        /// IdentifyCallbackRequest fills requestType and arguments by reference; if it leaves them
        /// untouched, the processor receives Unknown and an empty string.
        /// </summary>
        internal static string HandleRuleEditorRequest(string input, Encoding encoding, Page page)
        {
            // Detect sub command
            RuleEditorServerRequestType requestType = RuleEditorServerRequestType.Unknown;
            string arguments = string.Empty;
            RuleEditor.IdentifyCallbackRequest(input, encoding, ref requestType, ref arguments);

            RuleEditorServerRequestProcessor processor = new RuleEditorServerRequestProcessor(page);
            string output = processor.ProcessRequest(requestType, arguments, encoding, null);
            return output;
        }

        /// <summary>
        /// Loads the context, runs the command under the matching lock, saves the context and
        /// returns the JSON text. Errors raised while the command runs are turned into an
        /// InternalError reply. Errors from building the command are not caught here, so they reach
        /// the caller.
        /// </summary>
        internal static string HandleRequest(Request request, Encoding encoding, Page page, RuleDataSource rds)
        {
            string output = null;
            DTContext context = new DTContext();

            // A failed load is tolerated only for the two resume commands; every other command
            // gets a cache-lost reply and is never created.
            if (!context.Load(request.Guid, request.SessionGuid, encoding)
                && request.CommandType != CommandEnum.ResumeRuleEditorContext
                && request.CommandType != CommandEnum.ResumeDecisionTableContext)
            {
                // we use this list to allow user-friendly anticipation of future improvements 
                var responses = new List<BaseResponse>();
                // The reply is still a list, matching the shape of normal replies.
                responses.Add(new CacheLostResponse());
                output = Utilities.SerializeJson(responses, encoding);
            }
            else
            {
                // Thrown exceptions here, such as an unknown command type or a bad argument,
                // happen before any lock is taken.
                IWebDTCommand command = CreateCommands(request, rds);
                if (command != null)
                {
                    try
                    {
                        if (command.ChangeContext)
                        {
                            context.AcquireWriterLock();
                            // Records the lock's writer sequence number on the context once the
                            // writer lock is held.
                            context.WriterSequence = context.Lock.WriterSeqNum;
                        }
                        else
                        {
                            context.AcquireReaderLock();
                        }

                        if (command.CanUndo)
                        {
                            // The command is pushed before it runs, and any new undoable action
                            // wipes the redo history.
                            context.Data.UndoStack.Push(command);
                            context.Data.RedoStack.Clear();
                        }
                        // A command that reports failure is taken back off the undo stack. If
                        // Execute throws instead, the catch runs without popping or saving.
                        if (!command.Execute(context, page) && command.CanUndo)
                        {
                            context.Data.UndoStack.Pop();
                        }
                        // The reply is serialized before Save, and Save runs even when Execute
                        // returned false.
                        output = Utilities.SerializeJson(context.Response, encoding);
                        context.Save();
                    }
                    catch (Exception ex)
                    {
                        // The full exception text is sent back in the reply, next to the localized
                        // message.
                        UpdateResponse response = new UpdateResponse() { Message = Localisation.InternalError, Exception = ex.ToString() };
                        output = Utilities.SerializeJson(new List<BaseResponse> { response }, encoding);
                    }
                    finally
                    {
                        // ChangeContext is read again to choose which lock to release, so it must
                        // give the same answer as when the lock was taken.
                        if (command.ChangeContext)
                        {
                            context.ReleaseWriterLock();
                        }
                        else
                        {
                            context.ReleaseReaderLock();
                        }
                        // If this is the end, release all the parser token before dispatching response (to allow concurrent user to parse rules)
                        if (context.Environment != null)
                        {
                            // The parser is released only after the lock, and only when an
                            // environment exists.
                            context.Environment.ReleaseParser();
                        }
                    }
                }
                if (string.IsNullOrEmpty(output))
                {
                    // Any path that leaves output empty ends in this exception rather than an
                    // empty reply.
                    throw new InvalidOperationException("Request has no output");
                }
            }
            return output;
        }

        bool IHttpHandler.IsReusable
        {
            get
            {
                // Returning false makes ASP.NET use a new handler instance for each request.
                return false;
            }
        }

        void IHttpHandler.ProcessRequest(HttpContext context)
        {
            // The explicit interface member forwards to the public override, so both entry points
            // behave the same.
            this.ProcessRequest(context);
        }

        /// <summary>
        /// The first switch builds standalone commands and returns them at once. The second switch
        /// builds macros for the remaining types. Any type matched by neither switch throws
        /// ArgumentOutOfRangeException, so null is never returned.
        /// </summary>
        private static IWebDTCommand CreateCommands(Request input, RuleDataSource dataSource)
        {
            IWebDTCommand cmd = null;
            MacroCommand macroCmd;
            UIEnum panel;
            CommandEnum input_CommandType = input.CommandType;

            switch (input_CommandType)
            {
                case CommandEnum.Redo:
                    cmd = new RedoCommand();
                    break;
                case CommandEnum.Undo:
                    cmd = new UndoCommand();
                    break;
                case CommandEnum.Save:
                    cmd = new Commands.ContextWriting.SaveCommand(dataSource);
                    break;
                case CommandEnum.Search:
                    cmd = new Commands.ContextWriting.SearchCommand(input.Selection, input.commandArgument);
                    break;
                case CommandEnum.SearchNext:
                    cmd = new Commands.ContextWriting.SearchNextCommand(input.Selection, input.commandArgument);
                    break;
                case CommandEnum.SearchPrevious:
                    cmd = new Commands.ContextWriting.SearchPreviousCommand(input.Selection, input.commandArgument);
                    break;
                case CommandEnum.ContextMenuActivateOtherwise:
                    cmd = new Commands.ContextReading.ContextMenuActivateOtherwiseCommand(input.Selection);
                    break;
                case CommandEnum.StandardValues:
                    cmd = new Commands.ContextReading.GetStandardValuesCommand(input.Selection);
                    break;
                case CommandEnum.RuleEditorCallback:
                    cmd = new Commands.ContextReading.RuleEditorCommand(input.commandArgument);
                    break;
            }
            if (cmd != null)
            {
                return cmd;
            }

            switch (input.CommandType)
            {
                case CommandEnum.CollapsePanel:
                case CommandEnum.ExpandPanel:
                case CommandEnum.ClosePanel:
                case CommandEnum.ShowPanel:
                    // Toolbuttons panels are double flags, we need to set "both" as the corresponding panel has been updated
                    panel = (UIEnum)(((short)(UIEnum)Enum.Parse(typeof(UIEnum), input.commandArgument)) | 1);
                    macroCmd = new MacroCommand() {
                            new Commands.ContextWriting.PanelCommand(input.CommandType, panel),
                            new Commands.ContextReading.ZoneUpdateCommand(input.Selection, panel),
                            new Commands.ContextReading.ServerInfoCommand() };
                    // Panel changes are undoable.
                    macroCmd.CanUndo = true;
                    break;
                case CommandEnum.EditBarValidate:
                    // Unlike a plain MacroCommand, this variant also receives the client's current
                    // selection.
                    macroCmd = new PersistentSelectionMacroCommand(input.currentSelection) {
                            new Commands.ContextWriting.EditBarSaveCommand(input.commandArgument, input.Selection),
                            new Commands.ContextReading.ZoneUpdateCommand(input.Selection, UIEnum.EditBar | UIEnum.Table | UIEnum.ProblemList),
                            new Commands.ContextReading.ServerInfoCommand() }; // Refresh writer sequence server-side
                    // This macro also sends the writer sequence back to the client.
                    macroCmd.SendWriterSeq = true;
                    macroCmd.CanUndo = true;
                    break;
                case CommandEnum.ResumeRuleEditorContext:
                    macroCmd = new PersistentSelectionMacroCommand(input.currentSelection) {
                            new Commands.ContextWriting.ResumeContextCommand(dataSource, input.commandArgument),
                            new ResumeCommand() };
                    macroCmd.SendWriterSeq = true;
                    // Resume commands are never pushed on the undo stack, so they cannot be
                    // undone.
                    macroCmd.CanUndo = false;
                    break;
                case CommandEnum.ResumeDecisionTableContext:
                    macroCmd = new PersistentSelectionMacroCommand(input.currentSelection) {
                            new Commands.ContextWriting.ResumeContextCommand(dataSource, input.commandArgument),
                            new Commands.ContextReading.ZoneUpdateCommand(input.Selection, UIEnum.Table),
                            new ResumeCommand() };
                    macroCmd.SendWriterSeq = true;
                    macroCmd.CanUndo = false;
                    break;
                case CommandEnum.PreConditionsValidate:
                    macroCmd = new MacroCommand() {
                            new Commands.ContextWriting.PreConditionsSaveCommand(input.commandArgument),
                            new Commands.ContextReading.ZoneUpdateCommand(input.Selection, UIEnum.PreConditions | UIEnum.RuleView | UIEnum.ProblemList),
                            new Commands.ContextReading.ServerInfoCommand() }; // Refresh writer sequence server-side
                    macroCmd.SendWriterSeq = true;
                    macroCmd.CanUndo = true;
                    break;
                case CommandEnum.SelectionChanged:
                    // SelectionChanged and the paging commands below leave CanUndo and
                    // SendWriterSeq at MacroCommand's own initial values.
                    macroCmd = new MacroCommand() {
                            new Commands.ContextReading.GetEditValueCommand(input.Selection),
                            new Commands.ContextReading.ZoneUpdateCommand(input.Selection, UIEnum.EditBar | UIEnum.PropertyGrid | UIEnum.RuleView) };
                    break;
                case CommandEnum.AllowPaging:
                    macroCmd = new PersistentSelectionMacroCommand(input.currentSelection) {
                            new Commands.ContextWriting.AllowPagingCommand(bool.Parse(input.commandArgument)),
                            new Commands.ContextReading.ServerInfoCommand(),
                            new Commands.ContextReading.ZoneUpdateCommand(input.Selection, UIEnum.ToolBar | UIEnum.Table | UIEnum.Pager) };
                    macroCmd.CanUndo = true;
                    break;
                case CommandEnum.GoToPage:
                    macroCmd = new MacroCommand() {
                            new Commands.ContextWriting.GoToPageCommand(input.commandArgument),
                            new Commands.ContextReading.ZoneUpdateCommand(input.Selection, UIEnum.ToolBar | UIEnum.Table | UIEnum.Pager),
                            new Commands.ContextReading.ServerInfoCommand() };
                    break;
                case CommandEnum.GoTo:
                    // GoTo reuses GoToPageCommand by prefixing "desc:". The unprefixed argument is
                    // then parsed into a descriptor for the final selection change.
                    macroCmd = new MacroCommand() {
                            new Commands.ContextWriting.GoToPageCommand("desc:" + input.commandArgument),
                            new Commands.ContextReading.ZoneUpdateCommand(input.Selection, UIEnum.ToolBar | UIEnum.Table | UIEnum.Pager),
                            new Commands.ContextReading.ServerInfoCommand(),
                            new Commands.ContextReading.SelectionChangeCommand(input.Selection, ILOG.Rules.Dtx.RuleTeamServer.DTGridDescriptorUtilities.GetDescriptorFromString(input.commandArgument)) };
                    break;
                case CommandEnum.ContextMenuClick:
                    // This macro is reachable only through direct HandleRequest calls, because
                    // ProcessRequest filters context-menu clicks out.
                    macroCmd = new PersistentSelectionMacroCommand(input.currentSelection) {
                            new Commands.ContextWriting.ContextMenuClickCommmand(input.commandArgument, input.Selection),
                            new Commands.ContextReading.ZoneUpdateCommand(input.Selection, UIEnum.Table | UIEnum.ProblemList | UIEnum.Pager),
                            new Commands.ContextReading.ServerInfoCommand() };
                    macroCmd.SendWriterSeq = true;
                    macroCmd.CanUndo = true;
                    break;
                case CommandEnum.ChangeValue:
                    macroCmd = new MacroCommand() {
                            new Commands.ContextWriting.ValueUpdateCommand(input.Selection, input.commandArgument),
                            new Commands.ContextReading.ServerInfoCommand(),
                            new Commands.ContextReading.ZoneUpdateCommand(input.Selection, UIEnum.ProblemList) };
                    macroCmd.SendWriterSeq = true;
                    macroCmd.CanUndo = true;
                    break;
                case CommandEnum.InitInfo:
                    macroCmd = new MacroCommand() {
                            new Commands.ContextReading.StaticDataInitCommand(),
                            new Commands.ContextReading.ServerInfoCommand(false),
                            new Commands.ContextReading.ZoneModelInitCommand(input.Selection),
                            new Commands.ContextReading.ZoneUpdateCommand(null, UIEnum.ProblemList) };
                    break;
                case CommandEnum.PropertySubmitValue:
                    macroCmd = new PersistentSelectionMacroCommand(input.currentSelection) {
                            new Commands.ContextWriting.UpdatePropertyCommand(input.Selection, input.commandArgument),
                            new Commands.ContextReading.ZoneUpdateCommand(input.Selection, UIEnum.Table | UIEnum.PropertyGrid | UIEnum.ProblemList),
                            new Commands.ContextReading.ServerInfoCommand() }; // Refresh writer sequence server-side
                    macroCmd.SendWriterSeq = true;
                    macroCmd.CanUndo = true;
                    break;
                default:
                    // The parameter name given is "input", the Request argument.
                    throw new ArgumentOutOfRangeException("input");
            }
            // Every case that reaches this point has assigned macroCmd.
            return macroCmd;
        }
    }
}
