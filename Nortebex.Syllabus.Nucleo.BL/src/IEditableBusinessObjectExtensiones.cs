using System;
using System.Data;
using System.Configuration;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Extension methods that ask the database about editable business objects.
    /// </summary>
    public static class IEditableBusinessObjectExtensiones
    {
        /// <summary>
        /// Verifica si el objecto IEditableBusinessObject esta referenciado
        /// (utilizo) en otro objeto en la base de datos.
        /// </summary>        
        /// <param name="id">el id de objecto a verificar</param>   
        /// <returns>
        /// true si el objeto esta referenciado, 
        /// false si el objeto no esta referenciado.
        /// </returns>
        public static bool Referenciado(this Csla.Core.IEditableBusinessObject entidad,  int id) 
        {
            bool esReferenciado;
            // A new connection per call, disposed when the block exits, so each check is one round
            // trip.
            using (Database database = DatabaseFactory.CreateDatabase())
            {
                using (IDbCommand command = database.CreateSPCommand("PKG_SGA_UTIL.PRC_OBT_USADO"))
                {
                    // The procedure identifies the entity by its short type name. The namespace is
                    // dropped and the name is upper-cased, for example "A.B.Cuenta" becomes
                    // "CUENTA".
                    string clase = entidad.GetType().ToString();
                    string[] partes = clase.Split('.');
                    string parte = partes.GetValue(partes.Length - 1).ToString().ToUpper();
                    // Names longer than 20 characters are cut to the first 20, so two long class
                    // names that share a prefix map to the same key.
                    if (parte.Length>20)
                    {
                        parte = parte.Substring(0, 20);
                    }

                    database.AddParameterWithValue(command, "en_id", id);
                    database.AddParameterWithValue(command, "ec_clase", parte.ToString());
                    // The schema comes from the "Esquema" app setting. If the key is missing, null
                    // is passed.
                    database.AddParameterWithValue(command, "ec_esquema", ConfigurationManager.AppSettings.Get("Esquema"));
                    database.AddParameter(command, "sn_usado", DbType.Int32, ParameterDirection.Output);
                    database.ExecuteNonQuery(command);

                    int result;
                    // If the output value does not parse as an int, TryParse leaves result at 0,
                    // which is reported as not referenced.
                    int.TryParse(database.GetOutputParameterValue(command,"sn_usado").ToString(), out result);

                    esReferenciado= result>0;
                }
            }
            return esReferenciado;
        }
    }
}
