/*
 * Groups commands into one. Execute runs them in list order and stops at the first that returns
 * false, and Undo undoes, in the same list order, each one that reports CanUndo. After either,
 * when SendWriterSeq is set and any member changes context, the current writer sequence is added
 * to the response.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using ILOG.J2CsMapping.Collections;

namespace ILOG.Rules.Web.Dtx.WebForms.Commands
{
    class MacroCommand : List<IWebDTCommand>, IWebDTCommand
    {

        #region IWebDTCommand Members

        public bool ChangeContext
        {
            get
            {
                // True when at least one member changes context; an empty macro gives false.
                return (this.Where((command) => command.ChangeContext).Count()) > 0;
            }
        }

        public bool SendWriterSeq
        {
            get;
            set;
        }

        /// <summary>
        /// Set by whoever builds the macro; it is not derived from the members.
        /// </summary>
        public bool CanUndo
        {
            get;
            set;
        }

        public virtual bool Execute(DTContext dtContext, Page page)
        {
            bool executed = true;
            foreach (IWebDTCommand command in this)
            {
                if (!command.Execute(dtContext, page))
                {
                    executed = false;
                    break; 
                }
            }
            // Sent even when execution stopped early at a failing command.
            if (this.ChangeContext && this.SendWriterSeq)
            {
                dtContext.Response.Add(new UpdateResponse()
                {
                    WriterSeq = dtContext.WriterSequence
                });
            }
            return executed;
        }

        public virtual void Undo(DTContext dtContext, Page page)
        {
            foreach (IWebDTCommand command in this)
            {
                if (command.CanUndo)
                {
                    command.Undo(dtContext, page);
                }
            }
            if (this.ChangeContext && this.SendWriterSeq)
            {
                dtContext.Response.Add(new UpdateResponse()
                                          {
                                              WriterSeq = dtContext.WriterSequence
                                          });
            }
        }
        #endregion
    }
}
