/*
 * Marker attribute: AplicarReglasAutorizacion registers no rules for types carrying it, including
 * types that inherit it.
 */
namespace Nortebex.Syllabus.Framework
{
    using System;

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface, Inherited = true, AllowMultiple = false)]
    public class NotAuthorizeAttribute:Attribute
    {
    }
}
