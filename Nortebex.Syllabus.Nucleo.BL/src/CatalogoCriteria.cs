using System;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Criterio de busqueda de catálogos, por página (Desde, Hasta)
    /// </summary>
    [Serializable]
    public class CatalogoCriteria : SyCriteriaBase<CatalogoCriteria>
    {
        #region Atributos
        private static PropertyInfo<string> CodigoProperty = RegisterProperty<string>(_ => _.Codigo);
        private static PropertyInfo<string> NombreProperty = RegisterProperty<string>(_ => _.Nombre);
        private static PropertyInfo<string> EstadoProperty = RegisterProperty<string>(_ => _.Estado);
        private static PropertyInfo<int> DesdeProperty = RegisterProperty<int>(_ => _.Desde);
        private static PropertyInfo<int> HastaProperty = RegisterProperty<int>(_ => _.Hasta);
        #endregion

        #region Propiedades

        /// <summary>
        /// Obtiene o establece el codigo del catálogo
        /// </summary>
        public string Codigo
        {
            get { return GetProperty(CodigoProperty); }
            set { SetProperty(CodigoProperty, value); }
        }

        /// <summary>
        /// Obtiene o establece el nombre del catálogo
        /// </summary>
        public string Nombre
        {
            get { return GetProperty(NombreProperty); }
            set { SetProperty(NombreProperty, value); }
        }

        /// <summary>
        /// Obtiene o establece el estado del catálogo
        /// </summary>
        public string Estado
        {
            get { return GetProperty(EstadoProperty); }
            set { SetProperty(EstadoProperty, value); }
        }

        /// <summary>
        /// Primer registro de la página
        /// </summary>
        public int Desde
        {
            get { return GetProperty(DesdeProperty); }
            set { SetProperty(DesdeProperty, value); }
        }

        /// <summary>
        /// Último registro de la página
        /// </summary>
        public int Hasta
        {
            get { return GetProperty(HastaProperty); }
            set { SetProperty(HastaProperty, value); }
        }
        #endregion

        public CatalogoCriteria()
        { }
    }
}
