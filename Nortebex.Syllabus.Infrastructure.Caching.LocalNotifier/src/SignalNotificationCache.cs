/*
 * Notice that travels between publisher and consumer. Id and Fecha are set at construction, Keys
 * by the caller, and ToString prints all three.
 */
using System;
using System.Collections.Generic;

namespace Nortebex.Syllabus.Infrastructure.Caching.LocalNotifier
{
    [Serializable]
    public class SignalNotificationCache
    {
        public SignalNotificationCache()
        {
            Id = Guid.NewGuid();
            Fecha = DateTime.Now;
        }

        public Guid Id { get; set; }

        public DateTime Fecha { get; set; }

        public List<string> Keys { get; set; }

        public override string ToString()
        {
            string Datos;
            string keysString = string.Empty;
            // Keys must be non-null here. Keys a and b give "Claves:a, b", and an empty list gives
            // "Claves:".
            Keys.ForEach(item =>
                {
                    if (keysString != string.Empty) { keysString += ", "; }
                    keysString += item;
                });

            Datos = string.Format("Id: {0} - Fecha: {1} - Claves:{2}", Id, Fecha, keysString);

            return Datos;

        }
    }
}
