/*
 * Editable business object base that makes the child flag and the managed children public, and
 * wraps Save so rule checking is suppressed while the object is persisted.
 */
using System;
using System.Collections.Generic;
using Csla;
using Csla.Validation;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework.Extensions;

namespace Nortebex.Syllabus.Framework.Csla.Base
{
    /// <summary>
    ///   Se usa para representar objetos complejos a partir de la clase BusinessBase
    /// </summary>
    /// <typeparam name="T"> Tipo de objeto </typeparam>
    [Serializable]
    public abstract class SyBusinessBase<T> : BusinessBase<T>
        where T : SyBusinessBase<T>
    {
        public bool IsChild
        {
            get { return base.IsChild; }
        }

        public IList<object> GetChildren()
        {
            return FieldManager.GetChildren();
        }

        /// <summary>
        /// Defaults to true, so a bare call suppresses rule checking and passing false restores it.
        /// </summary>
        public void SuppressRules(bool sussped = true)
        {
            ValidationRules.SuppressRuleChecking = sussped;
        }

        public override T Save()
        {
            if (!IsValid && !IsDeleted)
            {
                throw new ValidationException(ReglasValidacion.BrokenRuleToString(this, "\n"));
            }
            try
            {
                SuppressRules();
                T objetoGuardado = base.Save();
                // The saved object may be a different instance from this one, so checking is
                // restored on both.
                objetoGuardado.SuppressRules(false);
                SuppressRules(false);
                return objetoGuardado;
            }
            finally
            {
                // Also runs when base.Save throws, so this object is not left with rules
                // suppressed.
                SuppressRules(false);
            }
        }
    }
}
