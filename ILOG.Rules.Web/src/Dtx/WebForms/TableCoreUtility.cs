/*
 * Maps TableCoreCss values to CSS class names and picks condition or action cell classes by column
 * position.
 */
namespace ILOG.Rules.Web.Dtx.WebForms
{
    internal static class TableCoreUtility
    {
        public static string Css(this TableCoreCss value)
        {
            // Reads the CssClassAttribute on the enum field; a member without one makes
            // attributes[0] throw.
            System.Reflection.FieldInfo fi = value.GetType().GetField(value.ToString());
            object[] attributes = fi.GetCustomAttributes(typeof(CssClassAttribute), false);
            return ((CssClassAttribute)attributes[0]).CssClass;
        }

        public static string HCss(int colIndex, int colCount)
        {
            // Columns before colCount are conditions: with 3 conditions, index 2 is a condition
            // and index 3 an action.
            if (colIndex < colCount)
            {
                return Css(TableCoreCss.HeaderCellCondition);
            }
            return Css(TableCoreCss.HeaderCellAction);
        }

        public static string Css(int colIndex, int colCount)
        {
            if (colIndex < colCount)
            {
                return Css(TableCoreCss.CellCondition);
            }
            return Css(TableCoreCss.CellAction);
        }
    }
}
