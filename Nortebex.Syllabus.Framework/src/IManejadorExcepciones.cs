/*
 * Takes an exception and returns a HandleExceptionResult, and exposes Mensaje, Exception and
 * InnerException as read-only properties.
 */
using System;

namespace Nortebex.Syllabus.Framework
{
    public interface IManejadorExcepciones
    {
        string Mensaje { get;}
        Exception InnerException { get; }
        Exception Exception { get; }

        HandleExceptionResult HandleException(Exception ex);
    }
}
