using System;

namespace Nortebex.Syllabus.Framework
{


    /// <summary>
    /// Interface para los filtros que se integran al manejador de excepciones
    /// </summary>
    public interface IFilterHandleException
    {

        /// <summary>
        /// Takes the result built so far and returns it, possibly changed, so filters can be
        /// chained.
        /// </summary>
        HandleExceptionResult HandleException(Exception originalException, HandleExceptionResult result);
    }
}
