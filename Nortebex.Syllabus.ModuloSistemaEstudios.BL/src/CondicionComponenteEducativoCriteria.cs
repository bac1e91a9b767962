using System;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.BL
{
    /// <summary>
    /// Criterio de búsqueda paginada de los componentes educativos que cumplen una condición.
    /// </summary>
    [Serializable]
    public class CondicionComponenteEducativoCriteria : SyCriteriaBase<CondicionComponenteEducativoCriteria>
    {
        private static readonly PropertyInfo<string> CondicionProperty =
            RegisterProperty<string>(new PropertyInfo<string>("Condicion", "Condición de la forma de selección", string.Empty));
        /// <summary>
        /// Condición con sus variables ya reemplazadas.
        /// </summary>
        public string Condicion
        {
            get { return GetProperty<string>(CondicionProperty); }
            set { SetProperty<string>(CondicionProperty, value); }
        }

        public static CondicionComponenteEducativoCriteria NewCondicionComponenteEducativoCriteria()
        {
            return DataPortal.Create<CondicionComponenteEducativoCriteria>();
        }

        private CondicionComponenteEducativoCriteria()
        {
        }
    }
}
