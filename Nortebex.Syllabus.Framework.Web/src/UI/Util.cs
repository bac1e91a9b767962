/*
 * Static helpers that show Ext.Net message boxes and notifications and configure a loading mask
 * for a button's Click direct event.
 */
using Csla.Validation;
using Ext.Net;
using System;
using System.Web.UI.WebControls;

namespace Nortebex.Syllabus.Framework.Web.UI
{
    public class Util
    {
        public static void MostrarMensaje(String texto, String title, MessageBox.Button buttons, MessageBox.Icon icon)
        {
            // Message boxes show at a fixed width of 300 pixels.
            ExtNet.MessageBox.Show(new MessageBoxConfig
                {
                    Buttons = buttons,
                    Icon = icon,
                    Title = title,
                    Message = texto,
                    Width = new Unit(300)
                });
        }

        public static void MostrarMensajeValidacion(BrokenRulesCollection reglasInvalidasObjetoCsla, String titulo, String mensajeAlterno, MessageBox.Button buttons, MessageBox.Icon icon)
        {
            MostrarMensaje(mensajeAlterno, titulo, MessageBox.Button.OK, MessageBox.Icon.WARNING);
        }

        public static void MostrarMensajeValidacion(BrokenRulesCollection reglasInvalidasObjetoCsla, String titulo, String mensajeAlterno)
        {
            MostrarMensajeValidacion(reglasInvalidasObjetoCsla, titulo, mensajeAlterno, MessageBox.Button.OK, MessageBox.Icon.NONE);
        }

        public static Notification MostrarNotificacion(String text, String title, Icon icon)
        {
            return Notification.Show(new NotificationConfig
            {
                Icon = icon,
                Title = title,
                Html = text
            });
        }

        public static Notification MostrarNotificacionError(String text, String title, Icon icon)
        {
            // Error notifications can be pinned and carry a help tool. The tool's handler is the
            // client script for a fixed alert.
            return Notification.Show(new NotificationConfig
            {
                Icon = icon,
                Title = title,
                ShowPin = true,
                Tools = new ToolsCollection
                {
                    new Tool
                    {
                        Type = ToolType.Help,
                        Handler = ExtNet.MessageBox.Alert("Ayuda", "Obtiene ayuda del sistema").ToScript()
                    }
                },
                Html = text
            });
        }


        /// <summary>
        /// The mask covers the element named by targetMask and shows "Cargando..." while the Click
        /// direct event runs. Target has to be set to CustomTarget for CustomTarget to take effect.
        /// </summary>
        public static void ApplyMaskDirectEvent(Ext.Net.Button button, String targetMask)
        {
            button.DirectEvents.Click.EventMask.CustomTarget = targetMask;
            button.DirectEvents.Click.EventMask.Target = MaskTarget.CustomTarget;
            button.DirectEvents.Click.EventMask.ShowMask = true;
            button.DirectEvents.Click.EventMask.Msg = "Cargando...";
        }
    }
}
