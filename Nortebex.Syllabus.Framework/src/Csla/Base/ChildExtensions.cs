/*
 * Extension methods that climb a child's Parent links, stepping only through parents that are
 * themselves IModifiableChild; both throw ArgumentNullException for a null child.
 */
using System;

namespace Nortebex.Syllabus.Framework.Csla.Base
{
    public static class ChildExtensions
    {
        /// <summary>
        /// Permite obtener el padre del tipo correspondiente dentro de la jerarquia de una clase hija.
        /// </summary>
        /// <typeparam name="TParent">Tipo del padre deseado</typeparam>
        /// <param name="child">Hijo en cuestión</param>
        public static TParent GetForeParent<TParent>(this IModifiableChild child) where TParent : global::Csla.Core.IParent
        {
            if (child == null)
            {
                throw new ArgumentNullException();
            }
            // A parent that is not IModifiableChild is still tested for TParent but never climbed
            // past, so the search then returns default.
            do
            {
                if (child.Parent is TParent)
                {
                    return (TParent) child.Parent;
                }
                child = child.Parent as IModifiableChild;
            }
            while (child != null && child.Parent != null);
            return default(TParent);
        }

        /// <summary>
        /// Returns the top of the chain, cast to IEntity. That is the first parent that is not
        /// IModifiableChild, or the last child whose Parent is null. Example: C under B
        /// (IModifiableChild) under A (not IModifiableChild) returns A.
        /// </summary>
        public static IEntity GetForeParent(this IModifiableChild child)
        {
            if (child == null)
            {
                throw new ArgumentNullException();
            }
            do
            {
                if (child.Parent == null)
                {
                    return (IEntity) child;
                }
                if (!(child.Parent is IModifiableChild))
                {
                    return (IEntity) child.Parent;
                }
                child = child.Parent as IModifiableChild;
            }
            while (child != null && child.Parent != null);
            return (IEntity) child;
        }
    }
}
