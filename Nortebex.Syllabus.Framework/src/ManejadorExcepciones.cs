using System;
using System.Collections.Generic;

namespace Nortebex.Syllabus.Framework
{
    /// <summary>
    /// Manejador de excepciones: arma el resultado (mensaje y tipo) de una excepción pasándolo por
    /// los filtros registrados, en su orden (bitácora de errores, mensaje amigable...). Si ningún
    /// filtro la reconoce, el resultado es el error genérico.
    /// </summary>
    public class ManejadorExcepciones : IManejadorExcepciones
    {
        private readonly IEnumerable<IFilterHandleException> _filtros;

        public ManejadorExcepciones(IEnumerable<IFilterHandleException> filtros)
        {
            _filtros = filtros;
        }

        public string Mensaje { get; private set; }

        public Exception InnerException { get; private set; }

        public Exception Exception { get; private set; }

        public HandleExceptionResult HandleException(Exception ex)
        {
            Exception = ex;
            InnerException = ex.InnerException;
            var result = new HandleExceptionResult { TypeResult = TypeResult.Error, Message = Recursos.ErrorGenerico };
            foreach (var filtro in _filtros)
            {
                result = filtro.HandleException(ex, result);
            }
            Mensaje = result.Message;
            return result;
        }
    }
}
