using System;

using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
using Nortebex.Syllabus.Framework.Validations;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Search criteria for user accounts by identification, names and system; every property is
    /// optional and defaults to null or 0.
    /// </summary>
    [Serializable]
    public class CuentaCriteria : SyCriteriaBase<CuentaCriteria>       
    {
        #region Propiedades

        private static PropertyInfo<string> IdentificacionProperty = RegisterProperty<string>(p => p.Identificacion);
        private static PropertyInfo<string> PrimerApellidoProperty = RegisterProperty<string>(p => p.PrimerApellido);
        private static PropertyInfo<string> SegundoApellidoProperty = RegisterProperty<string>(p => p.SegundoApellido);
        private static PropertyInfo<string> PrimerNombreProperty = RegisterProperty<string>(p => p.PrimerNombre);
        private static PropertyInfo<string> SegundoNombreProperty = RegisterProperty<string>(p => p.SegundoNombre);
        private static PropertyInfo<int> SistemaIdProperty = RegisterProperty<int>(p => p.SistemaId);

        /// <summary>
        /// Numero de Identificación de la Persona
        /// </summary>
        public String Identificacion
        {
            get { return GetProperty(IdentificacionProperty); }
            set { SetProperty(IdentificacionProperty, value); }
        }
        /// <summary>
        /// Primer apellido de la persona
        /// </summary>
        public String PrimerApellido
        {
            get { return GetProperty(PrimerApellidoProperty); }
            set { SetProperty(PrimerApellidoProperty, value); }
        }
        /// <summary>
        /// Segundo apellido de la persona
        /// </summary>
        public String SegundoApellido
        {
            get { return GetProperty(SegundoApellidoProperty); }
            set { SetProperty(SegundoApellidoProperty, value); }
        }
        /// <summary>
        /// Primer nombre a buscar
        /// </summary>
        public String PrimerNombre
        {
            get { return GetProperty(PrimerNombreProperty); }
            set { SetProperty(PrimerNombreProperty, value); }
        }
        /// <summary>
        /// Segundo nombre a buscar
        /// </summary>
        public String SegundoNombre
        {
            get { return GetProperty(SegundoNombreProperty); }
            set { SetProperty(SegundoNombreProperty, value); }
        }
        /// <summary>
        /// Identificador del sistema
        /// </summary>
        public int SistemaId
        {
            // SistemaId defaults to 0 when never set.
            get
            {
                return GetProperty(SistemaIdProperty);
            }
            set { SetProperty(SistemaIdProperty, value); }
        }
        #endregion
        #region Instanciamiento

        /// <summary>
        /// Factory para crear una nueva instancia ede la clase
        /// </summary>
        public static CuentaCriteria New()
        {
            // Created through the data portal so framework create logic runs; the public
            // constructor skips it.
            return DataPortal.Create<CuentaCriteria>();
        }

        /// <summary>
        /// Inicializa una nueva instancia de la clase
        /// </summary>
        public CuentaCriteria()
        {
        }
        #endregion
    }
}
