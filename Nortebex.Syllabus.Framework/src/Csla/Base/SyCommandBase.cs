/*
 * Command base whose AddObjectAuthorizationRules resolves the registered
 * IAplicarReglasAutorizacion from the service locator and applies it to the concrete command type
 * T.
 */
using System;
using Csla;
using Csla.Serialization;
using CommonServiceLocator;

namespace Nortebex.Syllabus.Framework.Csla.Base
{
    [Serializable]
    public class SyCommandBase<T> : CommandBase, ICommand
        where T : SyCommandBase<T>
    {
        protected static void AddObjectAuthorizationRules()
        {
            IAplicarReglasAutorizacion aplicarReglasAutorizacion =
                ServiceLocator.Current.GetInstance<IAplicarReglasAutorizacion>();
            aplicarReglasAutorizacion.Aplicar<T>();
        }
    }
}
