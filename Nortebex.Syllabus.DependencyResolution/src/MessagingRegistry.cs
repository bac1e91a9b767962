using System;
using System.Configuration;
using NServiceBus;
using Nortebex.Syllabus.Nucleo.BL;
using StructureMap;
using System.Web;

namespace Nortebex.Syllabus.DependencyResolution
{
    public class MessagingRegistry : Registry
    {
        ////permite iniciar la creación del bus
        private IBus CreateBus()
        {
            Boolean log4NetEnabled;
            Boolean transactionEnabled;
            // Both flags are read from the application settings keys defined in ConstantesBL
            // before the bus is built.
            transactionEnabled = true;

            //recupera los cambios de la cpnfiguración si es habilitado o no el log4net
            Boolean.TryParse(ConfigurationManager.AppSettings[ConstantesBL.NSERVICE_BUS_LOG4_ENABLED],out log4NetEnabled);
            Boolean parsedTransactionEnabled;
            if (Boolean.TryParse(ConfigurationManager.AppSettings[ConstantesBL.NSERVICE_BUS_TRANSACTION_ENABLED], out parsedTransactionEnabled))
            {
                transactionEnabled = parsedTransactionEnabled;
            }
            ////verifica si es una sola aplicación web
            if (HttpContext.Current != null)
            {
                return CreateWithWeb(log4NetEnabled,transactionEnabled);
            }
            // Outside a request, for example in a console or service host, the plain configuration
            // is used.
            return CreateWith(log4NetEnabled,transactionEnabled);
        }

        ////PERMITE CREAR EL BUS EN UNA APLICACION SENCILLA
        private IBus CreateWith(Boolean log4NetEnabled,Boolean transactionEnabled)
        {
            ////configura el contenedor de nservicebus
            Configure configure = NServiceBus.ConfigureSpringBuilder.DefaultBuilder(
                Configure.With());

            ////verifica si debe habilitar una aplication para logear log4net
            if (log4NetEnabled)
            {
                // Log4Net is plugged in before the transport is configured, so the later steps log
                // through it.
                configure = SetLoggingLibrary.Log4Net(configure);
            }

            // The queues are not purged on start, so messages already waiting in MSMQ are kept.
            // Whether receives are transactional follows the configured flag.
            return configure.
                ////CONFIGURA LA INFORMACION PARA LEER LAS COLAS
                 MsmqTransport().
                 PurgeOnStartup(false).
                 IsTransactional(transactionEnabled).
                 MsmqTransport().
                 ////CONFIGURA EL TIPO DE SERIALZACIÓN PARA LEER LOS ARCHIVOS
                 ///XML EN EL LOG
                 XmlSerializer().
                 ////CREA EL UNICAST BUS A UNA APLICACION SENCILLA
                 UnicastBus().
                 ////CARGA LOS HANDLERS QUE FUERON CREADOS PARA ATENDER
                 ////MENSAJES LAS SOLICITUDES RECIBIDAS SIN EN EL MSMQ SIN TRANSACTION
                 LoadMessageHandlers().
                ////CREA EL BUS PARA PUBLICAR Y RECIBIR MENSAJES
                 CreateBus().
                 ////INICIA EL BUS PARA ENVIAR MENSAJES
                 Start();
        }


        ////METODO PARA CREAR EL BUS PARA UNA APLICACION WEB
        private IBus CreateWithWeb(Boolean log4NetEnabled,Boolean transactionEnabled)
        {
            // Same chain as CreateWith, but started from Configure.WithWeb() so NServiceBus scans
            // the assemblies of a web application.
            Configure configure = NServiceBus.ConfigureSpringBuilder.DefaultBuilder(
                Configure.WithWeb());

            if (log4NetEnabled)
            {
                configure = SetLoggingLibrary.Log4Net(configure);
            }
            return configure.
                ////CONFIGURA LA INFORMACION PARA LEER LAS COLAS
                 MsmqTransport().
                 PurgeOnStartup(false).
                 IsTransactional(transactionEnabled).
                 ////CONFIGURA EL TIPO DE SERIALZACIÓN PARA LEER LOS ARCHIVOS
                 ///XML EN EL LOG
                 XmlSerializer().
                 MsmqTransport().
                 ////CREA EL UNICAST BUS A UNA APLICACION WEB
                 UnicastBus().
                 ////CARGA LOS HANDLERS QUE FUERON CREADOS PARA ATENDER
                 ////MENSAJES LAS SOLICITUDES RECIBIDAS SIN EN EL MSMQ SIN TRANSACTION
                 LoadMessageHandlers().
                 ////CREA EL BUS PARA PUBLICAR Y RECIBIR MENSAJES
                 CreateBus().
                 ////INICIA EL BUS PARA ENVIAR MENSAJES
                 Start();
        }


    }
}
