/*
 * Listens on a RabbitMQ fanout exchange for cache-removal notices and evicts the named keys from
 * this process's memory cache. Start calls Connect and then ConsumeMessages, which never returns.
 * Connect must run first because MakeConsumer uses the channel and queue name it sets. Each
 * delivery is deserialized through the ISerializer from the service locator. Only a
 * SignalNotificationCache leads to RemoveAllNotification; other types are just written to the
 * console. Stop and Dispose both close the shared connection, but only Dispose checks whether it
 * is already gone.
 */
using System;

using RabbitMQ.Client;
using RabbitMQ.Client.Events;
using Nortebex.Syllabus.Framework;
using CommonServiceLocator;

namespace Nortebex.Syllabus.Infrastructure.Caching.LocalNotifier
{
    public class NotificationConsumer : IDisposable
    {
        // RabbitMQ
        private IConnection connection;
        /// <summary>
        /// Set by Connect and used by MakeConsumer; null until Connect runs.
        /// </summary>
        private IModel channel;
        private string HostName;
        /// <summary>
        /// This default is always replaced by the constructor argument.
        /// </summary>
        private string ExchangeName = "PubSubTestExchange";
        private bool ExchangeDurable;
        /// <summary>
        /// Server-generated queue name, filled in by Connect.
        /// </summary>
        private string queueName;

        //Administrador de cache
        private SyLocalNotifierCacheManager CacheManager;

        public NotificationConsumer(SyLocalNotifierCacheManager cacheManager,
                                    string hostName, string exhangeName, bool durable)
        {
            this.ExchangeName = exhangeName;
            this.ExchangeDurable = durable;
            this.CacheManager = cacheManager;
            this.HostName = hostName;
        }

        public void Connect()
        {
            var factory = new ConnectionFactory
            {
                HostName = HostName
            };
            connection = factory.CreateConnection();
            channel = connection.CreateModel();
            // Fanout ignores routing keys, which is why the bind below uses an empty one.
            channel.ExchangeDeclare(ExchangeName, ExchangeType.Fanout, ExchangeDurable);
            // With no arguments the server names the queue and makes it exclusive and auto-delete.
            // Each running consumer therefore gets its own copy of every notice.
            queueName = channel.QueueDeclare();
            channel.QueueBind(queueName, ExchangeName, String.Empty);
        }

        public void Start()
        {
            // Create Connection, channel and queue
            Connect();

            //Consumir mensajes
            ConsumeMessages();
        }

        public void ConsumeMessages()
        {
            var consumer = MakeConsumer();

            // The loop has no exit, so ConsumeMessages and Start keep the calling thread busy.
            while (true)
            {
                ReadAMessage(consumer);
            }
        }

        private QueueingBasicConsumer MakeConsumer()
        {
            var consumer = new QueueingBasicConsumer(channel);
            // autoAck is true, so a message counts as acknowledged on delivery and is not
            // redelivered if handling it fails.
            channel.BasicConsume(queueName, true, consumer);
            return consumer;
        }

        private void ReadAMessage(QueueingBasicConsumer consumer)
        {
            var evtArgs = DequeueMessage(consumer);
            // A null here means the 400 ms dequeue wait ended with nothing queued.
            if (evtArgs == null)
            {
                return;
            }

            try
            {
                //parser message!
                ISerializer serialize = ServiceLocator.Current.GetInstance<ISerializer>();
                var message = serialize.Deserialize(evtArgs.Body);

                //Eliminar de Memoria Local
                if (message.GetType() == typeof(SignalNotificationCache))
                {
                    // The check above compares exact types, so a subclass would take the else
                    // branch. RemoveAllNotification evicts locally without publishing a new
                    // notice.
                    SignalNotificationCache notification = message as SignalNotificationCache;

                    Console.WriteLine("Received {0} : {1}", notification.Id, notification);
                    //remove local de cache.
                    CacheManager.RemoveAllNotification(notification.Keys);
                }
                else
                {
                    Console.WriteLine("Received {0} : {1}", message.GetType().Name, message);
                }

            }
            catch (Exception ex)
            {
                // Deserialization or eviction errors are logged and dropped, and the loop goes on
                // with the next message.
                Console.WriteLine("Failed message: {0}", ex);
            }
        }

        private static BasicDeliverEventArgs DequeueMessage(QueueingBasicConsumer consumer)
        {
            BasicDeliverEventArgs message;

            // this makes it responsive to kill.
            consumer.Queue.Dequeue(400, out message);

            // Dequeue leaves message null on timeout, so the read loop wakes up at least every 400
            // ms.
            return message as BasicDeliverEventArgs;
        }

        public void Stop()
        {
            // Requires that Connect has run; a second Stop throws, because connection is null by
            // then.
            connection.Close();
            connection.Dispose();
            connection = null;
        }

        public void Dispose()
        {
            // Already closed by Stop or an earlier Dispose.
            if (connection == null)
            {
                return;
            }
            connection.Close();
            connection.Dispose();
            connection = null;
        }
    }
}
