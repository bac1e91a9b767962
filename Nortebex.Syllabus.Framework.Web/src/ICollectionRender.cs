using Ext.Net;

namespace Nortebex.Syllabus.Framework.Web
{
    /// <summary>
    /// Renderer that turns a collection object into an Ext.NET component.
    /// </summary>
    public interface ICollectionRender : IRender
    {
        /// <summary>
        /// Renderiza la colección.
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        Component RenderComponent(object list);
    }
}
