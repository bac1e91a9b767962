using System;
using Csla;
using Csla.DataPortalClient;
using Csla.Reflection;
using Csla.Security;
using Csla.Serialization;
using Csla.Validation;

namespace Nortebex.Syllabus.Framework.Csla.Base
{
    /// <summary>
    /// Clase base de la cual deben heredar todas las listas de objetos de negocio de la solución.
    /// </summary>
    /// <typeparam name="TLista">Tipo del objeto lista que se está creando</typeparam>
    /// <typeparam name="THija">Tipo abstracto de los objetos hijos que contiene la lista</typeparam>
    [Serializable]
    public abstract class SyBusinessListBase<TLista, THija> : BusinessListBase<TLista, THija>
        where TLista : BusinessListBase<TLista, THija>
        where THija : global::Csla.Core.IEditableBusinessObject
    {
        /// <summary>
        /// Protected, so only derived list types create instances.
        /// </summary>
        protected SyBusinessListBase()
        {
        }
    }
}
