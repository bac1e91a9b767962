/*
 * These classes expose the table-wide settings to the web property grid. WebDTDescriptor passes
 * paging straight through to the DTContext shared data, and passes width and height to Utilities.
 * WebDTResources supplies the display names and descriptions that the attributes look up by key.
 * The setters change only the context's shared data. It is DTContext.SaveResources that copies the
 * paging values into the table's resources.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ILOG.Rules.ComponentModel;
using ILOG.Rules.Dtx.Forms;
using ILOG.Rules.Dtx.RuleTeamServer;

namespace ILOG.Rules.Web.Dtx.WebForms.Architecture
{
    /// <summary>
    /// The properties of the whole decision table in the web property grid: the size of the
    /// table area and the paging of the editor.
    /// </summary>
    internal class WebDTDescriptor : DTableComponent
    {
        private readonly DTContext _context;
        private readonly PropertyTable _table;

        public WebDTDescriptor(DTContext context, PropertyTable table)
        {
            _context = context;
            _table = table;
        }

        public PropertyTable Table
        {
            get { return _table; }
        }

        /// <summary>
        /// The DefaultValue attributes only tell the property grid which value counts as the
        /// default. They set nothing, because the real values always come from the context.
        /// </summary>
        [LocalizedDisplayName("Table.Width.DisplayName", typeof(WebDTResources))]
        [LocalizedDescription("Table.Width.Description", typeof(WebDTResources))]
        [DefaultValue("720px")]
        public string Width
        {
            get { return Utilities.GetOverflowWidth(_context); }
            set { Utilities.SetOverflowWidth(_context, value); }
        }

        [LocalizedDisplayName("Table.Height.DisplayName", typeof(WebDTResources))]
        [LocalizedDescription("Table.Height.Description", typeof(WebDTResources))]
        [DefaultValue("400px")]
        public string Height
        {
            get { return Utilities.GetOverflowHeight(_context); }
            set { Utilities.SetOverflowHeight(_context, value); }
        }

        [LocalizedDisplayName("Table.AllowPaging.DisplayName", typeof(WebDTResources))]
        [LocalizedDescription("Table.AllowPaging.Description", typeof(WebDTResources))]
        [DefaultValue(true)]
        public bool AllowPaging
        {
            get { return _context.AllowPaging; }
            set { _context.AllowPaging = value; }
        }

        [LocalizedDisplayName("Table.PageSize.DisplayName", typeof(WebDTResources))]
        [LocalizedDescription("Table.PageSize.Description", typeof(WebDTResources))]
        [DefaultValue(10)]
        public int PageSize
        {
            get { return _context.PageSize; }
            set
            {
                // Page sizes below 1 are rejected, which matches LoadResources ignoring a stored
                // size that is not positive. For example, 0 throws, and PageSize keeps its
                // previous value.
                if (value < 1)
                {
                    throw new System.ArgumentOutOfRangeException("value");
                }
                _context.PageSize = value;
            }
        }
    }

    /// <summary>
    /// Texts of the table properties.
    /// </summary>
    internal class WebDTResources : IResourceProvider
    {
        /// <summary>
        /// The keys must equal the arguments of LocalizedDisplayName and LocalizedDescription
        /// above. The two paging names reuse Localisation texts.
        /// </summary>
        private static readonly Dictionary<string, string> _texts = new Dictionary<string, string>
        {
            { "Table.Width.DisplayName", "Ancho" },
            { "Table.Width.Description", "Ancho del área de la tabla (por ejemplo 800px)." },
            { "Table.Height.DisplayName", "Alto" },
            { "Table.Height.Description", "Alto del área de la tabla (por ejemplo 400px)." },
            { "Table.AllowPaging.DisplayName", Localisation.AllowPaging },
            { "Table.AllowPaging.Description", "Muestra las filas por páginas." },
            { "Table.PageSize.DisplayName", Localisation.Page },
            { "Table.PageSize.Description", "Número de filas por página." }
        };

        public string GetResourceString(string name)
        {
            string text;
            // An unknown key returns the key itself. A missing entry therefore shows as, for
            // example, "Table.Width.DisplayName" instead of failing.
            return _texts.TryGetValue(name, out text) ? text : name;
        }
    }
}
