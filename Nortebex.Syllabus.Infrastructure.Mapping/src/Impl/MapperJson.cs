using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace Nortebex.Syllabus.Infrastructure.Mapping.Impl
{
    /// <summary>
    /// IMapperJson sobre Newtonsoft.Json: cada propiedad de la fila se asigna a la propiedad pública
    /// escribible del mismo nombre, convertida a su tipo.
    /// </summary>
    public class MapperJson : IMapperJson
    {
        private const string PropiedadId = "Id";

        public void StoreToList<TLista, TItem>(string json, TLista lista, string metodoNuevo, object[] parametros)
            where TLista : IList<TItem>
        {
            JArray filas = string.IsNullOrWhiteSpace(json) ? new JArray() : JArray.Parse(json);
            PropertyInfo id = typeof(TItem).GetProperty(PropiedadId);
            object sinId = id == null || !id.PropertyType.IsValueType ? null : System.Activator.CreateInstance(id.PropertyType);
            MethodInfo nuevo = typeof(TLista).GetMethod(metodoNuevo, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
            var conservados = new List<TItem>();

            foreach (JObject fila in filas)
            {
                // Un elemento ya unido a otra fila no se reutiliza, y una fila sin Id (o con el Id
                // vacío, 0, de las filas nuevas) no se une a ninguno: crea el suyo. Los elementos se
                // comparan por referencia, pues el Equals de un objeto nuevo es falso aun consigo.
                JToken valorId = fila[PropiedadId];
                object clave = id == null || valorId == null || valorId.Type == JTokenType.Null ? null : valorId.ToObject(id.PropertyType);
                TItem item = lista.FirstOrDefault(i => clave != null && !clave.Equals(sinId) && !conservados.Any(c => ReferenceEquals(c, i)) && Equals(id.GetValue(i), clave));
                if (item == null)
                {
                    item = (TItem)nuevo.Invoke(nuevo.IsStatic ? null : (object)lista, parametros);
                    lista.Add(item);
                }
                Asignar(item, fila);
                conservados.Add(item);
            }

            // Por posición: Remove buscaría el elemento con Equals, que no halla uno nuevo.
            for (int posicion = lista.Count - 1; posicion >= 0; posicion--)
            {
                if (!conservados.Any(c => ReferenceEquals(c, lista[posicion])))
                {
                    lista.RemoveAt(posicion);
                }
            }
        }

        private static void Asignar(object item, JObject fila)
        {
            foreach (JProperty campo in fila.Properties())
            {
                PropertyInfo propiedad = item.GetType().GetProperty(campo.Name, BindingFlags.Public | BindingFlags.Instance);
                if (propiedad == null || propiedad.GetSetMethod() == null)
                {
                    continue;
                }
                if (campo.Value.Type == JTokenType.Null && propiedad.PropertyType.IsValueType && System.Nullable.GetUnderlyingType(propiedad.PropertyType) == null)
                {
                    continue;
                }
                // Un número opcional que la grilla deja vacío ('') llega como texto vacío: es nulo.
                bool vacio = campo.Value.Type == JTokenType.String && (string)campo.Value == "" && System.Nullable.GetUnderlyingType(propiedad.PropertyType) != null;
                propiedad.SetValue(item, vacio ? null : campo.Value.ToObject(propiedad.PropertyType), null);
            }
        }
    }
}
