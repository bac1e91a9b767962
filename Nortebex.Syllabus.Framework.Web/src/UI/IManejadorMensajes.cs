using System;
using System.Linq.Expressions;
using Csla;

using Ext.Net;

namespace Nortebex.Syllabus.Framework.Web.UI
{
    /// <summary>
    /// Interface que define métodos para acceder a manejadores de mensajes y excepciones.
    /// </summary>
    public interface IManejadorMensajes
    {
        /// <summary>
        /// Maneja la excepción mediante el uso del componente MessageBox.
        /// </summary>
        /// <param name="exception"></param>
        void Excepcion(Exception exception);
        
        /// <summary>
        /// Shows an exception result that has already been handled by the logging framework.
        /// </summary>
        void Excepcion(HandleExceptionResult handleExceptionResult);
        /// <summary>
        /// Maneja las reglas incumplidas por el objeto.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="objeto"></param>
        void ReglasIncumplidas<T>(BusinessBase<T> objeto) where T : BusinessBase<T>;
    }
}
