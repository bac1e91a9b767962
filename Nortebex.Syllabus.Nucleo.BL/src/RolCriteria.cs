using Csla.Core;
using Csla.Rules;
using System;
using System.ComponentModel.DataAnnotations;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Criterio de busqueda de la entidad Rol
    /// </summary>
    [Serializable]
    public class RolCriteria : SyCriteriaBase<RolCriteria>
    {
        #region Atributos
        /// <summary>
        /// All criteria fields are optional filters; null strings are allowed.
        /// </summary>
        private static PropertyInfo<string> CodigoProperty = RegisterProperty<string>(_ => _.Codigo);
        private static PropertyInfo<string> NombreProperty = RegisterProperty<string>(_ => _.Nombre);
        /// <summary>
        /// SistemaId is nullable so the search can run without a system filter; when set it must
        /// pass the integer identifier validation.
        /// </summary>
        private static PropertyInfo<int?> SistemaIdProperty = RegisterProperty<int?>(_ => _.SistemaId);
        #endregion

        #region Propiedades

        /// <summary>
        /// Obtiene o establece el codigo del rol
        /// </summary>
        public string Codigo
        {
            get { return GetProperty(CodigoProperty); }
            set { SetProperty(CodigoProperty, value); }
        }

        /// <summary>
        /// Obtiene o establece el nombre del rol
        /// </summary>
        public string Nombre
        {
            get { return GetProperty(NombreProperty); }
            set { SetProperty(NombreProperty, value); }
        }

        /// <summary>
        /// Obtiene o establece el Id del sistema del rol
        /// </summary>
        [IdentificadorEnteroValido]
        public int? SistemaId
        {
            get { return GetProperty(SistemaIdProperty); }
            set { SetProperty(SistemaIdProperty, value); }
        }
        #endregion

        /// <summary>
        /// Método que se encarga de crear una instancia de la entidad RolCriteria.
        /// </summary>
        /// <returns>Instancia de la clase RolCriteria</returns>
        public static RolCriteria New()
        {
            // Created through the data portal so the criteria is initialized and its rules are
            // run, unlike the public constructor.
            return DataPortal.Create<RolCriteria>();
        }

        /// <summary>
        /// Public constructor kept for serialization and the data portal; it skips the data portal
        /// create.
        /// </summary>
        public RolCriteria()
        { }
    }
}
