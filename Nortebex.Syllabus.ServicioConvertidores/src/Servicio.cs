using System;
using System.Collections.Generic;
using System.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infrastructure.RuleConverters.Servicio;

namespace Nortebex.Syllabus.ServicioConvertidores
{
    /// <summary>
    /// Servicio de los convertidores de las reglas: ejecuta el procedimiento nombrado
    /// ("PAQUETE.PROCEDIMIENTO", con su cursor sq_resultados) y devuelve de cada fila el código y
    /// la descripción de las columnas pedidas.
    /// </summary>
    public class Servicio : IServicio
    {
        public ItemConvertidor[] ObtenerMedianteProcedimiento(string nombreProcedimiento, string nombreColumnaCodigo, string nombreColumnaDescripcion)
        {
            List<ItemConvertidor> items = new List<ItemConvertidor>();
            using (Database database = DatabaseFactory.CreateDatabase())
            using (IDbCommand cmd = database.CreateSPCommand(nombreProcedimiento))
            {
                database.AddParameter(cmd, "sq_resultados", DbType.Object, ParameterDirection.Output);
                using (IDataReader lector = database.ExecuteDataReader(cmd))
                {
                    while (lector.Read())
                    {
                        items.Add(new ItemConvertidor
                        {
                            Id = Convert.ToInt32(lector[nombreColumnaCodigo]),
                            Valor = Convert.ToString(lector[nombreColumnaDescripcion])
                        });
                    }
                }
            }
            return items.ToArray();
        }
    }
}
