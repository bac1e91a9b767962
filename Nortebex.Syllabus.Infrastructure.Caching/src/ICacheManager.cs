using System.Collections.Generic;

namespace Nortebex.Syllabus.Infrastructure.Caching
{
    /// <summary>
    /// Caché de objetos por clave, agrupados para poder vaciar un grupo de una vez.
    /// </summary>
    public interface ICacheManager
    {
        /// <summary>
        /// Agrega o reemplaza el objeto de la clave; expirationTime en segundos, 0 sin expiración.
        /// </summary>
        void Add(string key, object data, string group, int expirationTime);

        void Remove(string key, string group);

        void RemoveAll(IEnumerable<string> keys);

        bool Contains(string key, string group);

        /// <summary>
        /// Quita todos los objetos del grupo.
        /// </summary>
        void Flush(string group);

        /// <summary>
        /// El objeto de la clave, o null si no está en la caché.
        /// </summary>
        object GetData(string key, string group);

        /// <summary>
        /// Número de objetos en la caché, o en el grupo cuando se indica.
        /// </summary>
        long GetTotalOfItems(string group);
    }
}
