/*
 * Read-only snapshot of one publication row: name, assembly path, rule set id, validity window and
 * rule set name. It loads in two ways. Child_Fetch maps the current row of a reader that
 * PublicacionList walks, and DataPortal_Fetch runs PRC_OBT_PUBLICACION for one id. The public
 * GetPublicacionInfo validates the criteria, lists the flow's publications, picks the one in
 * effect on the date, and then fetches that one again by id.
 */
using System;
using System.Linq;
using System.Text;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Dal;
using System.Data;
using Nortebex.Syllabus.Framework.Validations;

namespace Nortebex.Syllabus.Infrastructure.BusinessRules.Ilog
{
    [Serializable]
    public class PublicacionInfo : SyReadOnlyChildBase<PublicacionInfo>
    {
        #region propiedades

        private static readonly Csla.PropertyInfo<string> NombreProperty =
            RegisterProperty<string>(c => c.Nombre);

        private static readonly Csla.PropertyInfo<string> RutaEnsambladoProperty =
            RegisterProperty<string>(c => c.RutaEnsamblado);

        private static readonly Csla.PropertyInfo<int> RuleSetIdProperty =
            RegisterProperty<int>(c => c.RuleSetId);

        private static readonly Csla.PropertyInfo<DateTime> FechaInicioProperty =
            RegisterProperty<DateTime>(c => c.FechaInicio);


        private static readonly Csla.PropertyInfo<DateTime> FechaVigenciaProperty =
            RegisterProperty<DateTime>(c => c.FechaVigencia);

        private static readonly Csla.PropertyInfo<string> NombreConjuntoReglasProperty =
            RegisterProperty<string>(c => c.NombreConjuntoReglas);

        #endregion
        #region atributos propiedades

        public string Nombre
        {
            get { return GetProperty(NombreProperty); }
        }


        public string RutaEnsamblado
        {
            get { return GetProperty(RutaEnsambladoProperty); }
        }


        public int RuleSetId
        {
            get { return GetProperty(RuleSetIdProperty); }
        }


        public DateTime FechaInicio
        {
            get { return GetProperty(FechaInicioProperty); }
        }


        public DateTime FechaVigencia
        {
            get { return GetProperty(FechaVigenciaProperty); }
        }


        public string NombreConjuntoReglas
        {
            get { return GetProperty(NombreConjuntoReglasProperty); }
        }

        #endregion

        private PublicacionInfo(){ 
        
        }

        /// <summary>
        /// Used by PublicacionList for each row while its reader is open.
        /// </summary>
        internal static PublicacionInfo GetPublicacionInfo(SafeDataReader childData)
        {
            return DataPortal.FetchChild<PublicacionInfo>(childData);
        }

        /// <summary>
        /// Returns null when no publication is in effect on the date.
        /// </summary>
        public static PublicacionInfo  GetPublicacionInfo(PublicacionCriteria criteria)
        {

            // The message carries the broken-rule text, for example an empty flow name failing the
            // required rule.
            if (!criteria.IsValid)
                throw new ArgumentException(criteria.BrokenRulesCollection.ToString());

            var list = PublicacionList.Get(criteria.NombreFlujo);

            // Matches FechaInicio <= FechaProceso < FechaVigencia. For a window from day 1 to day
            // 10, day 10 falls outside it and belongs to a publication that starts on day 10. When
            // two windows contain the date, SingleOrDefault throws InvalidOperationException.
            var single = list.SingleOrDefault(x=>criteria.FechaProceso>=x.FechaInicio && criteria.FechaProceso < x.FechaVigencia);
            if (single != null)
            {
                // The match is fetched again by id through DataPortal_Fetch rather than being
                // returned from the list.
                return Csla.DataPortal.Fetch<PublicacionInfo>(new SingleCriteria<PublicacionInfo, int>(single.Id));
            }
            return null;
        }



        private void Child_Fetch(SafeDataReader childData)
        {
            // Convert.ToInt32 accepts the id whatever numeric type the column arrives as.
            Id = Convert.ToInt32(childData.GetValue("pub_id"));
            // SafeDataReader reads a NULL string column as an empty string.
            LoadProperty(NombreProperty, childData.GetString("pub_nombre"));
            LoadProperty(RutaEnsambladoProperty, childData.GetString("pub_ruta_ensamblado"));
            LoadProperty(RuleSetIdProperty, Convert.ToInt32(childData.GetValue("pub_ruleset_id")));
            // SafeDataReader reads a NULL date column as DateTime.MinValue.
            LoadProperty(FechaInicioProperty, childData.GetDateTime("pub_fecha_inicio"));
            LoadProperty(FechaVigenciaProperty, childData.GetDateTime("pub_fecha_vigencia"));
            LoadProperty(NombreConjuntoReglasProperty, childData.GetString("pub_ruleset_name"));
        }

        /// <summary>
        /// Codigo que se ejecutara en el servidor al invocar este 
        /// caso de uso asi este en una capa diferente ya que no existe
        /// referencia entra esta clase y la capad de Persistencia
        /// </summary>
        private void DataPortal_Fetch(SingleCriteria<PublicacionInfo, int> criteria)
        {
            // Uses the "ilog" connection, which is also used by PublicacionList, RuleSet and
            // RuleSetProperties.
            using (var database=DatabaseFactory.CreateDatabase("ilog"))
            {
                using (IDbCommand cmd = database.CreateSPCommand("PRC_OBT_PUBLICACION"))
                {
                    database.AddParameterWithValue(
                        cmd, "en_id", criteria.Value);

                    using (var sdr = database.ExecuteSafeDataReader(cmd))
                    {
                        // Only the first row is read. With no row, the object keeps default values
                        // and is returned as it is.
                        if (sdr.Read())
                        {
                            // This mapping repeats Child_Fetch, so a column change must be made in
                            // both places.
                            Id = Convert.ToInt32(sdr.GetValue("pub_id"));
                            LoadProperty(NombreProperty, sdr.GetString("pub_nombre"));
                            LoadProperty(RutaEnsambladoProperty, sdr.GetString("pub_ruta_ensamblado"));
                            LoadProperty(RuleSetIdProperty, Convert.ToInt32(sdr.GetValue("pub_ruleset_id")));
                            LoadProperty(FechaInicioProperty, sdr.GetDateTime("pub_fecha_inicio"));
                            LoadProperty(FechaVigenciaProperty, sdr.GetDateTime("pub_fecha_vigencia"));
                            LoadProperty(NombreConjuntoReglasProperty, sdr.GetString("pub_ruleset_name"));
                        }
                    }
                }
            }

            
        }

    }
}
