/*
 * Registers CSLA per-type authorization rules for T, naming each allowed role as the type's simple
 * name, a dot and an action letter. Only types that implement IAuthorized and do not carry
 * NotAuthorizeAttribute get rules. Editable roots and editable root lists get create, get, edit
 * and delete rules. Any other IAuthorized type gets one edit rule with the execute letter.
 */
namespace Nortebex.Syllabus.Framework.Csla.Base
{
    using System;
    using global::Csla.Security;
    using Extensions;

    public class AplicarReglasAutorizacion : IAplicarReglasAutorizacion
    {
        /// <summary>
        /// Returns true when rules were registered and false when T was skipped.
        /// </summary>
        public bool Aplicar<T>()
        {
            bool noTiene = false;
            var tipo = typeof(T);
            // The attribute lookup includes inheritance, so the attribute on a base class such as
            // SyEditableRootSharedBase also exempts T.
            noTiene = tipo.GetCustomAttributes(typeof(NotAuthorizeAttribute), true).Length > 0;
            if (typeof(T).Implements<IAuthorized>())
            {
                if (tipo.Implements<IEditableRoot>() && !noTiene)
                {
                    // Example: an editable root named Order gets roles Order.C, Order.O, Order.A
                    // and Order.E for create, get, edit and delete.
                    AuthorizationRules.AllowCreate(typeof(T),
                                                   String.Format("{0}.{1}", typeof(T).Name, ActionCreate.Instance.Letter));
                    AuthorizationRules.AllowGet(typeof(T),
                                                String.Format("{0}.{1}", typeof(T).Name, ActionRead.Instance.Letter));
                    AuthorizationRules.AllowEdit(typeof(T),
                                                 String.Format("{0}.{1}", typeof(T).Name, ActionUpdate.Instance.Letter));
                    AuthorizationRules.AllowDelete(typeof(T),
                                                   String.Format("{0}.{1}", typeof(T).Name, ActionDelete.Instance.Letter));
                    return true;
                }

                if (tipo.Implements(typeof(IEditableRootList<,>)) && !noTiene)
                {
                    AuthorizationRules.AllowCreate(typeof(T),
                                                   String.Format("{0}.{1}", typeof(T).Name, ActionCreate.Instance.Letter));
                    AuthorizationRules.AllowGet(typeof(T),
                                                String.Format("{0}.{1}", typeof(T).Name, ActionRead.Instance.Letter));
                    AuthorizationRules.AllowEdit(typeof(T),
                                                 String.Format("{0}.{1}", typeof(T).Name, ActionUpdate.Instance.Letter));
                    AuthorizationRules.AllowDelete(typeof(T),
                                                   String.Format("{0}.{1}", typeof(T).Name, ActionDelete.Instance.Letter));
                    return true;
                }
                if (!noTiene)
                {
                    // For a type named Order this registers only Order.X as the edit role.
                    AuthorizationRules.AllowEdit(typeof(T), String.Format("{0}.{1}", typeof(T).Name,
                                                                          ActionExecute.Instance.Letter));
                    return true;
                }
            }
            return false;
        }
    }
}
