/*
 * Creates the editor's zone controls by UIEnum kind, gives each zone a container id from its
 * position in a fixed order, and decides from the context's flags which zones are shown. The
 * context passed to the constructor is shared with every control it creates.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using ILOG.Rules.Dtx.RuleTeamServer;

namespace ILOG.Rules.Web.Dtx.WebForms
{
    internal class ZoneManager
    {
        private readonly DTContext _context;

        /// <summary>
        /// A zone's position in this list is the number in its container id, so reordering entries
        /// changes the ids of every zone whose position shifts.
        /// </summary>
        private static readonly List<UIEnum> _defaultOrder = new List<UIEnum>
        {
            UIEnum.ToolBar,
            UIEnum.PreConditions,
            UIEnum.EditBar,
            UIEnum.Table,
            UIEnum.StatusBar,
            UIEnum.ProblemList,
            UIEnum.PropertyGrid,
            UIEnum.Loading,
            UIEnum.RuleView,
            UIEnum.Pager
        };


        public void Load(HttpCookieCollection cookies)
        {
        }

        public void Save(HttpCookieCollection cookies)
        {
        }

        public ZoneManager(DTContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Builds a new control on each call; each of the ten kinds in the default order has a
        /// case, and any other value throws. Only ToolBar, EditBar, PropertyGrid and RuleView
        /// receive the selection.
        /// </summary>
        public ZoneChild CreateContent(UIEnum controlType, DTGridDescriptor selection)
        {
            switch (controlType)
            {
                case UIEnum.ToolBar:
                    return new ToolBar(_context, selection);
                case UIEnum.EditBar:
                    return new EditBar(_context, selection);
                case UIEnum.Table:
                    return new TableCore(_context);
                case UIEnum.PropertyGrid:
                    return new PropertyGrid(_context, selection);
                case UIEnum.PreConditions:
                    return new PreConditions(_context);
                case UIEnum.RuleView:
                    return new RuleView(_context, selection);
                case UIEnum.ProblemList:
                    return new ProblemList(_context);
                case UIEnum.Pager:
                    return new Pager(_context);
                case UIEnum.Loading:
                    return new Loading(_context);
                case UIEnum.StatusBar:
                    return new StatusBar(_context);
                default:
                    throw new ArgumentOutOfRangeException("controlType");
            }
        }

        /// <summary>
        /// Joins the editor client id, _zid_ and the order index: with client id ed1, Table at
        /// position 3 gives ed1_zid_3.
        /// </summary>
        public string ContainerId(UIEnum controlType)
        {
            return CreateId(IndexOf(controlType));
        }

        public int IndexOf(UIEnum controlType)
        {
            // The zero value is rejected outright instead of being searched for.
            if (controlType == 0)
            {
                throw new ArgumentOutOfRangeException("controlType");
            }
            //BEWARE: 
            //this method can return -1
            return _defaultOrder.FindIndex(item => item == controlType);
        }

        private string CreateId(int position)
        {
            return _context.EditorClientId + "_zid_" + position;
        }

        /// <summary>
        /// Six zones are always shown; the others depend on context flags.
        /// </summary>
        public bool IsVisible(UIEnum controlType)
        {
            switch (controlType)
            {
                case UIEnum.ToolBar:
                case UIEnum.EditBar:
                case UIEnum.Table:
                case UIEnum.PropertyGrid:
                case UIEnum.Loading:
                case UIEnum.StatusBar:
                    return true;
                case UIEnum.PreConditions:
                    return _context.PreconditionsVisible;
                case UIEnum.RuleView:
                    return _context.RuleViewVisible;
                case UIEnum.Pager:
                    // The pager needs paging allowed and PageSize above 1; with PageSize 1 it
                    // stays hidden even when paging is allowed.
                    return _context.AllowPaging && (_context.PageSize > 1);
                case UIEnum.ProblemList:
                    return _context.ProblemListVisible;
            }
            throw new ArgumentOutOfRangeException("controlType");
        }
    }
}
