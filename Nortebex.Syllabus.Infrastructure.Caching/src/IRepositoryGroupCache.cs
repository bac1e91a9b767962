using System.Collections.Generic;

namespace Nortebex.Syllabus.Infrastructure.Caching
{
    /// <summary>
    /// Registro de las claves de la caché por grupo, para poder vaciar un grupo de una vez.
    /// </summary>
    public interface IRepositoryGroupCache
    {
        /// <summary>
        /// Registra la clave en el grupo; una clave pertenece a un solo grupo.
        /// </summary>
        void Add(string key, string group);

        /// <summary>
        /// Las claves registradas en el grupo; vacía si no hay ninguna.
        /// </summary>
        List<string> GetListKey(string group);

        /// <summary>
        /// Quita el registro de todas las claves del grupo.
        /// </summary>
        void RemoveGroup(string group);

        void Remove(string key, string group);
    }
}
