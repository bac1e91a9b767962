/*
 * Wraps typed values into Respuesta objects and unwraps them, refusing to unwrap when the
 * requested type differs from the stored Tipo.
 */
#region Referencias
using System;
using Nortebex.Syllabus.Infrastructure.Bom;
#endregion


namespace Nortebex.Syllabus.Infrastructure.Parameterization
{
    public class RespuestaHelper
    {
        public static T ObtenerValor<T>(IRespuesta respuesta) 
        {
            // The match must be exact: asking for object or a base type of Tipo also throws.
            if (typeof(T) != respuesta.Tipo)
            {
                throw new Exception(string.Format("El tipo solicitado '{0}' no corresponde con el tipo de la respuesta '{1}'",typeof(T).Name, respuesta.Tipo));
            }
            return (T)respuesta.Valor;
        }

        internal IRespuesta GenerarRespuesta<T>(T valor)
        {
            var respuesta = new Respuesta();
            // This stores the compile-time T, not valor.GetType(), so unwrapping must use that
            // same T.
            respuesta.Tipo = typeof(T);
            respuesta.Valor = valor;
            return respuesta;
        }
    }
}
