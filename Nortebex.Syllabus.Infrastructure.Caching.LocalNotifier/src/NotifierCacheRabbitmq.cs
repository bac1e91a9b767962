/*
 * Publishes cache-removal notices to a RabbitMQ fanout exchange. Each NotifyRemove opens its own
 * connection and channel from the stored factory and declares the exchange. It then wraps the keys
 * and a timestamp in a SignalNotificationCache, serializes that through the service-located
 * ISerializer, publishes it with an empty routing key and closes both connection and channel.
 */
using System;
using System.Collections.Generic;

using RabbitMQ.Client;

using CommonServiceLocator;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Infrastructure.Caching;

namespace Nortebex.Syllabus.Infrastructure.Caching.LocalNotifier
{
    public class NotifierCacheRabbitmq : IDisposable, INotifierCache
    {
        private string ExchangeName = "CacheNotificador";
        private string HostName = "localhost";

        private bool ExchangeDurable;

        private ConnectionFactory factory;

        public NotifierCacheRabbitmq(string hostName, string exchange, bool durable)
        {
            ExchangeName = exchange;
            ExchangeDurable = durable;
            HostName = hostName;

            factory = new ConnectionFactory();
            factory.HostName = HostName;
        }

        public void NotifyRemove(List<String> keys)
        {
            // A new connection per call means no connection is kept between notices.
            using (IConnection connection = factory.CreateConnection())
            using (IModel channel = connection.CreateModel())
            {
                ISerializer serialize = ServiceLocator.Current.GetInstance<ISerializer>();

                // Redeclaring is harmless when the type and durability match the existing
                // exchange. If they differ, the broker rejects the declare.
                channel.ExchangeDeclare(ExchangeName, ExchangeType.Fanout, ExchangeDurable);

                SignalNotificationCache signal = new SignalNotificationCache();
                signal.Fecha = DateTime.Now;
                signal.Keys = keys;

                channel.BasicPublish(exchange: ExchangeName, routingKey: "",
                                     basicProperties: null, body: serialize.Serialize(signal));
            }
        }

        public void Dispose()
        {
            // Only the factory is dropped, so NotifyRemove must not be called after Dispose.
            factory = null;
        }
    }
}
