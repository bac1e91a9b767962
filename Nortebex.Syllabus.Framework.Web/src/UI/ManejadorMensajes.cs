using Csla;
using Csla.Rules;
using Ext.Net;
using Nortebex.Syllabus.Framework.Web.UI;
using System;

namespace Nortebex.Syllabus.Framework.Web.UI
{
    /// <summary>
    /// Clase que contiene métodos para el registro de mensajes en el cliente.
    /// </summary>
    public class ManejadorMensajes : IManejadorMensajes 
    {
        #region Métodos
        /// <summary>
        /// Muestra un mensaje de error en el cliente..
        /// </summary>
        /// <param name="exception">Excepción generada.</param>
        public void Excepcion(Exception exception)
        {
            // The icon is parsed from its name, so "ERROR" must stay a member of MessageBox.Icon.
            ExtNet.Msg.Show(new MessageBoxConfig { Title = "Error", Message = exception.Message, Buttons = MessageBox.Button.OK, Icon = (MessageBox.Icon)Enum.Parse(typeof(MessageBox.Icon), "ERROR") });
        }

        public void Excepcion(HandleExceptionResult handleExceptionResult)
        {
            // Any result other than Information keeps the INFO icon.
            MessageBox.Icon icono= MessageBox.Icon.INFO;
            switch (handleExceptionResult.TypeResult)
            {
                case TypeResult.Information:
                    icono = MessageBox.Icon.WARNING; 
                    break;
                default:
                    break;
            }
            ExtNet.Msg.Show(new MessageBoxConfig { Title = "Error", Message = handleExceptionResult.Message, Buttons = MessageBox.Button.OK, Icon = icono });
        }

        /// <summary>
        /// Muestra los errores generados al ejecutar el caso de uso en el cliente.
        /// </summary>
        /// <typeparam name="T">Tipo de objeto base del caso de uso.</typeparam>
        /// <param name="objeto">Objeto base del caso de uso.</param>
        public void ReglasIncumplidas<T>(BusinessBase<T> objeto) where T : BusinessBase<T>
        {
            // Broken rules are joined with "<br />" so each one shows on its own line.
            string mensaje = ReglasValidacion.GetBrokenRuleToString<T>(objeto, "<br />");
            ExtNet.Msg.Show(new MessageBoxConfig { Title = "Aviso", Message = mensaje, Buttons = MessageBox.Button.OK, Icon = (MessageBox.Icon)Enum.Parse(typeof(MessageBox.Icon), "INFO") });
        }
        #endregion
    }
}
