using System;
using Csla.Validation;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    public abstract class ValidationsBusiness
    {
        /// <summary>
        /// Verifica que la fecha de creacion sea menoir a la fecha de caducidad
        /// </summary>
        /// <param name="target">El objeto de negocio</param>
        /// <param name="e">Argumentos de la regla</param>
        /// <returns>Un boolean indicando si la fecha de creacion es menor a la fecha de caducidad.</returns>
        public static bool VerificarRangoFecha<TEntidad>(TEntidad target, RuleArgs e)
            where TEntidad : IEntityWithExpiration
        {
            // The message is set first, so it is in place whenever the rule returns false.
            e.Description = Mensajes.FechaCreacionMenorCaducidad;
            // A null or MinValue expiry means no expiry, and the rule passes.
            if (target.FechaCaducidad == null || target.FechaCaducidad == DateTime.MinValue) return true;
            // The comparison is strict: a creation date equal to the expiry date fails.
            if (target.FechaCreacion < target.FechaCaducidad) return true;
            return false;
        }

        /// <summary>
        /// Verifica que el codigo no se este repitiendo
        /// </summary>
        /// <param name="target">El objeto de negocio</param>
        /// <param name="e">Argumentos de la regla</param>
        /// <returns>Un boolean indicando si el codigo existe.</returns>
        private static bool VerificarCodigo<T>(T target, RuleArgs e)
            where T : Csla.Core.BusinessBase, IEntityWithCode, IEntity
        {
            // Only new objects are checked. Existing objects always pass.
            if (target.IsNew)
            {
                // An empty or null code passes.
                if (String.IsNullOrEmpty(target.Codigo)) return true;
                e.Description = Mensajes.CodigoExiste;
                return false;
            }
            else return true;
        }
    }
}
