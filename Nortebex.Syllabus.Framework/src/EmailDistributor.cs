/*
 * Builds an email from a stored template and puts it on the bus rather than sending it itself. The
 * constructor resolves the template engine, template repository and bus from the common service
 * locator. SendMessage then reads the sender and host from appSettings, loads the template named
 * by eventCode, fills it with data and sends an EmailDeliveryMessage.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Web;
using CommonServiceLocator;
using NServiceBus;

namespace Nortebex.Syllabus.Framework
{
    public class EmailDistributor 
    {
        private readonly ITemplateEngine _templateEngine;
        private readonly IRepositoryTemplates _repositoryTemplates;
        private readonly IBus _bus;

        public EmailDistributor()
        {
            _templateEngine = ServiceLocator.Current.GetInstance<ITemplateEngine>();
            _repositoryTemplates = ServiceLocator.Current.GetInstance<IRepositoryTemplates>();
            _bus = ServiceLocator.Current.GetInstance<IBus>();
        }

        public bool SendMessage(string to, string subject, object data, string eventCode)
        {
            var recipients = new List<string>() { to };
            return SendMessage(recipients, subject, data, eventCode);
        }

        public bool SendMessage(List<string> recipients, string subject, object data, string eventCode)
        {
            var  sender = ConfigurationManager.AppSettings[NotifierSettingsCode.EMAIL_DISTRIBUTOR_SENDER];
            // Template loading and processing happen outside the try, so their exceptions reach
            // the caller rather than the handler.
            var template = _repositoryTemplates.GetContentTemplate(eventCode);
            var message = _templateEngine.Process(template, data);
            var host = ConfigurationManager.AppSettings[NotifierSettingsCode.EMAIL_DISTRIBUTOR_HOST];

            try
            {
                var emailMessage = new EmailDeliveryMessage();  
                emailMessage.Sender = sender;
                emailMessage.Recipients = recipients;
                emailMessage.Subject = subject;
                emailMessage.EmailContent = message;
                emailMessage.Host = host;
                emailMessage.SentDate = DateTime.Now;

                _bus.Send(emailMessage);                
                // True means the bus accepted the message, not that the email was delivered.
                return true;
            }
            catch (Exception ex)
            {
                var handler = ServiceLocator.Current.GetInstance<IManejadorExcepciones>();
                handler.HandleException(ex);
                // Bus failures go to the registered IManejadorExcepciones and are reported as
                // false.
                return false;
            }
        }
    }
}
