using Csla;
using System;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Clase que contiene métodos que permiten obtener parámetros del sistema
    /// </summary>
	public class ServicioParametro : IServicioParametro
	{
		/// <summary>
        ///  Obtiene el valor de un parámetro
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="codigo"></param>
		/// <returns></returns>
		public T GetValueParameter<T>(string codigo)
		{
			var parametroList = ParametroList.GetParametroList();
			var parametro = parametroList.GetParametro(codigo);

            // An unknown code throws ArgumentException with the code in the message, rather than
            // returning a default.
            if (parametro == null)
            {
                throw new ArgumentException(string.Format(Mensajes.MensajeNoExisteParametro, codigo));
            }
	
			// Conversion of the stored value to T is left to GetValor.
			return parametro.GetValor<T>();
		}
	}
}
