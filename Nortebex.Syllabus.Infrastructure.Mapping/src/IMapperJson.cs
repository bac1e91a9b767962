using System.Collections.Generic;

namespace Nortebex.Syllabus.Infrastructure.Mapping
{
    /// <summary>
    /// Pasa a objetos las filas que una grilla envía como JSON.
    /// </summary>
    public interface IMapperJson
    {
        /// <summary>
        /// Une las filas (un arreglo JSON de objetos) a la lista: la fila cuyo Id es el de un
        /// elemento de la lista lo actualiza, la que no crea un elemento con el método de la lista
        /// llamado metodoNuevo (con parametros) y lo agrega, y los elementos sin fila se quitan.
        /// </summary>
        void StoreToList<TLista, TItem>(string json, TLista lista, string metodoNuevo, object[] parametros)
            where TLista : IList<TItem>;
    }
}
