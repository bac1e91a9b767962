namespace Nortebex.Syllabus.Framework.Validations
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using Common.Util;

    /// <summary>
    /// Clase abstracta para validaciones con nombre amigable
    /// </summary>
    [Serializable]
    public abstract class AbstractValidacionNombreAmigable : ValidationAttribute, IValidacionesNombresAmigables
    {
        /// <summary>
        /// Asigna mensaje de erro por defecto
        /// </summary>
        protected string MensajeErrorDefecto { get; set; }

        /// <summary>
        /// Obtiene el mensaje de error de la regla de validación
        /// </summary>
        /// <returns>Retorna el mensaje de error de la regla de validación</returns>
        public virtual string ObtenerMensajeError()
        {
            // The default message applies only when neither ErrorMessage nor a resource was set;
            // ErrorMessageString is the last fallback.
            if (ErrorMessage == null && ErrorMessageResourceType == null && ErrorMessageResourceName == null)
            {
                return MensajeErrorDefecto ?? ErrorMessageString;
            }
            return ErrorMessageString;
        }

        /// <summary>
        /// Devuelve el mensaje de error para la validación especificada
        /// </summary>
        /// <param name="name">Nombre especificado para la validación</param>
        /// <returns>Mensaje de error para la validación, en caso de no existir nombre amigable
        /// devuelve el nombre especificado para la validación</returns>
        public override string FormatErrorMessage(string name)
        {
            var nombreAmigable = string.IsNullOrEmpty(ObtenerNombreAmigable()) ? name : ObtenerNombreAmigable();
            // The message's {0} gets the friendly name, or name when no friendly name is set.
            return String.Format(ObtenerMensajeError(), nombreAmigable);
        }

        private Type _nombreAmigableTipoRecurso;
        private string _nombreAmigableNombreRecurso;
        private string _nombreAmigable;

        /// <summary>
        /// Retorna o establece el tipo del recurso para el nombre amigable
        /// </summary>
        public Type NombreAmigableTipoRecurso
        {
            get
            {
                return _nombreAmigableTipoRecurso;
            }
            set
            {
                // A friendly name is either a resource (type and name) or literal text, never
                // both; setting one after the other throws.
                if (NombreAmigable != null)
                    throw new Exception(Recursos.ErrorNombreAmigableEstablecidoIncorrectamente);
                _nombreAmigableTipoRecurso = value;
            }
        }

        /// <summary>
        /// Retorna o establece el nombre del recurso para el nombre amigable
        /// </summary>
        public string NombreAmigableNombreRecurso
        {
            get
            {
                return _nombreAmigableNombreRecurso;
            }
            set
            {
                if (NombreAmigable != null)
                    throw new Exception(Recursos.ErrorNombreAmigableEstablecidoIncorrectamente);
                _nombreAmigableNombreRecurso = value;
            }
        }

        /// <summary>
        /// Retorna o establece el nombre amigable
        /// </summary>
        public string NombreAmigable
        {
            get
            {
                return _nombreAmigable;
            }
            set
            {
                // Any resource part already set blocks a literal name, even if only the type or
                // only the name was given.
                if (NombreAmigableTipoRecurso != null || NombreAmigableNombreRecurso != null)
                    throw new Exception(Recursos.ErrorNombreAmigableEstablecidoIncorrectamente);
                _nombreAmigable = value;
            }
        }

        /// <summary>
        /// Obtiene el nombre amigable asociado a las validaciones
        /// </summary>
        /// <returns>Nombre amigable asociado a las validaciones</returns>
        public virtual string ObtenerNombreAmigable()
        {
            // Empty, never null, when nothing is set; callers test it with IsNullOrEmpty.
            var nombreAmigable = String.Empty;
            // A resource lookup needs both type and name; with only one of them set, the result
            // stays empty.
            if (NombreAmigableTipoRecurso != null && NombreAmigableNombreRecurso != null)
                nombreAmigable = RecursosUtil.ObtenerRecurso(NombreAmigableTipoRecurso, NombreAmigableNombreRecurso);
            else if (!string.IsNullOrEmpty(NombreAmigable))
                nombreAmigable = NombreAmigable;

            return nombreAmigable;
        }
    }
}
