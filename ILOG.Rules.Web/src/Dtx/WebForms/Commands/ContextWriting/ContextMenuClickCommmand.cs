/*
 * Turns a decision table context menu choice into an undoable edit of the table. Execute resolves
 * the selection to a cell or column descriptor and matches the parsed action to a row or column
 * command. Before running that command, it saves a gzip-compressed snapshot of the whole document.
 * Undo does not reverse the commands one by one. It clears the context and reloads that snapshot,
 * so one undo removes every change made in that Execute.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Web.UI;
using ILOG.Rules.Dtx;
using ILOG.Rules.Dtx.RuleTeamServer;

namespace ILOG.Rules.Web.Dtx.WebForms.Commands.ContextWriting
{
    internal class ContextMenuClickCommmand : WebDTCommand
    {
        /// <summary>
        /// Action name as received. It is converted to ContextMenuActions only when Action is first
        /// read.
        /// </summary>
        readonly string _strAction;
        readonly DTGridDescriptor _selection;
        /// <summary>
        /// Compressed document captured by Execute. It stays null when no command was chosen, and
        /// Undo then does nothing.
        /// </summary>
        byte[] _oldDocument;
        ContextMenuActions _action;

        public ContextMenuClickCommmand(string action, DTGridDescriptor selection)
        {
            _strAction = action;
            _selection = selection;
        }

        public override bool CanUndo { get { return true; } }

        /// <summary>
        /// Parses _strAction on first use and caches the result. While the cached value equals
        /// None, each read parses again. A name that is not a ContextMenuActions member makes
        /// Enum.Parse throw.
        /// </summary>
        ContextMenuActions Action
        {
            get
            {
                if (ContextMenuActions.None == _action) { _action = (ContextMenuActions)Enum.Parse(typeof(ContextMenuActions), _strAction); }
                return _action;
            }
        }

        public override bool Execute(DTContext dtContext, Page page)
        {
            // Maps the client's selection onto the current document, so the switch below works on
            // the descriptor returned here rather than on the raw selection.
            DTGridDescriptor matrixDescriptor = Utilities.GetMatrixDescriptor(_selection, dtContext);

            Command cmd = null;
            var additionalCmd = (Command)null;
            var cellDes = matrixDescriptor as DTCellDescriptor;
            // Only the four row actions are handled for a cell. Any other action leaves cmd null,
            // and the column branch may then handle it.
            if (cellDes != null)
            {
                var des = cellDes;
                switch (Action)
                {
                    case ContextMenuActions.AddRowAbove:
                        {
                            cmd = new AddRowBeforeCommand(des);
                            break;
                        }
                    case ContextMenuActions.AddRowAfter:
                        {
                            cmd = new AddRowAfterCommand(des);
                            break;
                        }
                    case ContextMenuActions.AddElseRow:
                        {
                            cmd = new AddRowElseCommand(des);
                            break;
                        }
                    case ContextMenuActions.DeleteRow:
                        {
                            // A row delete from an action cell or a whole-row cell is turned into
                            // a condition cell on the same row in the last condition column. For
                            // example, with 3 conditions and row 5, the descriptor becomes
                            // HCondition, row 5, column 2.
                            if (des.ElementType == DTGridType.HAction || des.ElementType == DTGridType.HAll)
                            {
                                cmd = new DeleteRowCommand(new DTCellDescriptor(DTGridType.HCondition, des.RowIndex, dtContext.Document.ConditionDefinitions.Count - 1));
                            }
                            else
                            {
                                cmd = new DeleteRowCommand(des);
                            }
                            break;
                        }
                }
             }

             // Runs only if the cell branch chose nothing. A column action that arrives on a cell
             // selection reaches this branch only when the matrix descriptor is also a
             // DTColumnDescriptor.
             if (cmd == null && matrixDescriptor is DTColumnDescriptor)
             {
                 var descriptor = (DTColumnDescriptor)matrixDescriptor;
                 // A column in HGrid becomes a condition cell; any other grid type becomes an
                 // action cell. Row 0 is used, and the column index is kept.
                 var descriptor2 = new DTCellDescriptor((descriptor.ElementType == DTGridType.HGrid
                         ? DTGridType.HCondition
                         : DTGridType.HAction), 0, descriptor.ColumnIndex);
                 switch (Action)
                 {
                     // Whether a condition or an action column is inserted depends on
                     // descriptor2's grid type, not on which of the paired menu actions was
                     // chosen.
                     case ContextMenuActions.InsertConditionBefore:
                     case ContextMenuActions.InsertActionBefore:
                         {
                             cmd = new AddColumnBeforeCommand(descriptor2);
                             break;
                         }
                     case ContextMenuActions.InsertConditionAfter:
                     case ContextMenuActions.InsertActionAfter:
                         {
                             cmd = new AddColumnAfterCommand(descriptor2);
                             break;
                         }
                     case ContextMenuActions.DeleteConditionColumn:
                     case ContextMenuActions.DeleteActionColumn:
                         {
                             if (descriptor2.ElementType == DTGridType.HAction || descriptor2.ElementType == DTGridType.HAll)
                             {
                                 cmd = new DeleteColumnCommand(descriptor2);
                                 // Deleting the only action column would leave none, so an extra
                                 // action column is first added after column 0. Count 1 goes to 2
                                 // and then back to 1.
                                 if (dtContext.Document.ActionDefinitions.Count == 1)
                                 {
                                     additionalCmd = new AddColumnAfterCommand(new DTCellDescriptor(DTGridType.HAction, 0, 0));
                                 }
                             }
                             else
                             {
                                 cmd = new DeleteColumnCommand(descriptor2);
                                 if (dtContext.Document.ConditionDefinitions.Count == 1)
                                 {
                                     additionalCmd = new AddColumnAfterCommand(new DTCellDescriptor(DTGridType.HCondition, 0, 0));
                                 }
                             }
                             break;
                         }
                     case ContextMenuActions.SortUp:
                         {
                             // Sorting takes the original column descriptor, not the cell rebuilt
                             // from it; true means up.
                             cmd = new SortConditionCommand(descriptor,true);
                             break;
                         }
                    case ContextMenuActions.SortDown:
                         {
                             cmd = new SortConditionCommand(descriptor,false);
                             break;
                         }
                    default:
                         // Every action not matched for a column ends here, row actions included.
                         throw new ArgumentOutOfRangeException();
                 }
             }

             if (cmd != null)
             {

                 // The snapshot is taken before any command runs. Resources are saved into the
                 // document first so the snapshot includes them.
                 using (var memoryStream = new System.IO.MemoryStream())
                 {
                     using (var zip = new System.IO.Compression.GZipStream(memoryStream, System.IO.Compression.CompressionMode.Compress))
                     {
                         dtContext.SaveResources();
                         dtContext.Document.Save(zip);
                     }
                     // The GZipStream has already been disposed at this point, so all compressed
                     // data has been written into the memory stream before its buffer is read.
                     _oldDocument = memoryStream.GetBuffer();
                 }

                 // The extra column is added before the delete runs, so the table never has zero
                 // columns of that kind.
                 if (additionalCmd != null)
                 {
                     dtContext.Matrix.Execute(additionalCmd);
                     dtContext.ResetDTEdit();
                 }
                 dtContext.Matrix.Execute(cmd);
                 if(Action != ContextMenuActions.None) dtContext.ResetDTEdit();                
             }

            return true;
        }

        /// <summary>
        /// Edit state and the document are cleared before loading. Resources are loaded after the
        /// document, which mirrors Execute, where they were saved before it.
        /// </summary>
        public override void Undo(DTContext dtContext, Page page)
        {
            if (_oldDocument != null)
            {
                dtContext.ResetDTEdit();
                dtContext.ResetDocument();

                using (var memoryStream = new System.IO.MemoryStream(_oldDocument))
                using (var zip = new System.IO.Compression.GZipStream(memoryStream, System.IO.Compression.CompressionMode.Decompress))
                {

                    dtContext.LoadDocument(zip);
                }
                dtContext.LoadResources();
            }
        }

        public override bool ChangeContext { get { return true; } }
    }
}
