/*
 * Renders a zone as a table row with one cell whose id is ContainerId. The cell holds the child
 * renderings only when the zone is visible and has children; otherwise it is written empty.
 * Visibility also picks the cell's CSS class.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;

namespace ILOG.Rules.Web.Dtx.WebForms
{
    class Zone : HRow, IRendering
    {
        private List<IRendering> _children;

        public bool Visible { get; set; }

        public string ContainerId { get; set; }

        /// <summary>
        /// Created on first read; Render checks the field directly, so rendering never creates it.
        /// </summary>
        public List<IRendering> Children
        {
            get
            {
                if (_children == null)
                {
                    _children = new List<IRendering>();
                }
                return _children;
            }
        }

        #region IRendering Members

        public void Render(HtmlTextWriter writer, Page page)
        {
            PrintStart(writer);
            HCell zone = new HCell()
                             {
                                 Id = ContainerId,
                                 CssClass = Visible ? "ilrn_dfcell" : "ilrn_zonecell"
                             };

            if (Visible && _children != null && _children.Count > 0)
            {
                zone.PrintStart(writer);
                // The children are rendered from a copy of the list.
                Utilities.Render(_children.ToList(), writer, page);
                zone.PrintEnd(writer);
            }
            else
            {
                zone.PrintRaw(writer);
            }

            PrintEnd(writer);
        }

        #endregion
    }
}
