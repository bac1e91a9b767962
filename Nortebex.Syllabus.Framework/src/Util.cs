/*
 * Static helpers that find the root of an editable entity graph and join two URL parts. The three
 * root helpers share one rule: an object whose type implements IEditableRoot is its own root. Any
 * other object is treated as IModifiableChild, and GetForeParent supplies its root.
 */
namespace Nortebex.Syllabus.Framework
{
    using Csla.Base;
    using Extensions;

    public class Util
    {
        public static string GetNameRootClass(IEditableEntity obj)
        {
            if (obj.GetType().Implements<IEditableRoot>())
            {
                return string.Concat(obj.GetType().Name);
            }

            var objChild = obj as IModifiableChild;
            var root = objChild.GetForeParent();
                
            var type = root.GetType();

            return string.Concat(type.Name);
        }

        public static System.Type GetTypeRootClass(IEditableEntity obj)
        {
            if (obj.GetType().Implements<IEditableRoot>())
            {
                return obj.GetType();
            }

            var objChild = obj as IModifiableChild;
            var root = objChild.GetForeParent();

            var type = root.GetType();

            return type;
        }

        public static IEntity GetRoot(IEditableEntity obj)
        {
            if (obj.GetType().Implements<IEditableRoot>())
            {
                return obj;
            }

            var objChild = obj as IModifiableChild;
            var root = objChild.GetForeParent();

            return root;
        }

        public static string UrlCombine(string url1, string url2)
        {
            // Backslashes become forward slashes, so Windows-style path fragments combine like
            // URLs.
            url1 = url1 == null ? null : url1.Replace("\\", "/");
            url2 = url2 == null ? null : url2.Replace("\\", "/");

            // An empty or whitespace-only second part gives an empty string, even when url1 has a
            // value.
            if (url2 == null || url2.Trim() == string.Empty)
            {
                return string.Empty;
            }

            if (!string.IsNullOrEmpty(url1))
            {
                url1 = url1.TrimEnd('/');
            }

            url2 = url2.TrimStart('/');
            return string.Format("{0}/{1}", url1, url2);
        }
    }

}
