using System;
using System.Data;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Dal;
using Csla;
using Csla.Data;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Lista de valores de los Bancos.
    /// </summary>
    [Serializable]
    [Obsolete("Se utilizará más adelante")]
    public class BancosLookup : NameValueListBase<int, string>
    {
         /// <summary>
        /// Obtiene la lista de valores de los bancos.
        /// </summary>
        /// <returns>Retorna una instancia de tipo <see cref="BancosLookup"/> que contiene un Nombre/Valor de bancos.</returns>
        public static BancosLookup GetNameValueList()
        {
            // No criteria are passed, so the parameterless DataPortal_Fetch below runs.
            return DataPortal.Fetch<BancosLookup>();
        }
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        private BancosLookup() 
        {

        }

        #endregion

        #region DataPortal methods

        /// <summary>
        /// Obtiene la lista de valores de los bancos.
        /// </summary>
        private void DataPortal_Fetch()
        {
            // Adds fail on a read-only list, so the list is unlocked and its notifications muted
            // while rows load.
            RaiseListChangedEvents = false;
            IsReadOnly = false;

            using (var ctx = DatabaseFactory.CreateDatabase())
            {
                using (var comando =  ctx.CreateSPCommand("PKG_SGA_ORGANIZACION.PRC_OBT_BANCOS"))
                {
                    // The procedure receives catalog code BANCOS, and its rows come back through
                    // the sq_resultados output cursor.
                    ctx.AddParameterWithValue(comando, "ec_cat_codigo", "BANCOS");
                    ctx.AddParameter(comando, "sq_resultados", DbType.Object, ParameterDirection.Output);
                    ctx.ExecuteNonQuery(comando);

                    using (var dr = ctx.ExecuteSafeDataReader(comando))
                    {
                        while (dr != null && dr.Read())
                        {
                            // The key is ent_id and the text is org_nombre_comercial. A DBNull in
                            // ent_id throws in Convert.ToInt32.
                            this.Add(
                                 new NameValuePair(
                                    Convert.ToInt32(dr.GetValue("ent_id")),
                                    dr.GetString("org_nombre_comercial")));
                        }
                    }
                }
            }

            // The list is locked before events resume, so listeners only ever see the finished
            // read-only list.
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
