/*
 * Editable list of dynamic property templates for one entity code. The static factories create an
 * empty list or fetch one. The fetch adds one child per row returned by the stored procedure, and
 * DataPortal_Update saves the children inside one transaction scope.
 */
using System;
using System.Data;
using System.Linq;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Dal;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    public class PlantillaPropiedadDinamicas : BusinessListBase<PlantillaPropiedadDinamicas, PlantillaPropiedadDinamica>
    {
        #region Constructores

        #region Constructor Miembro
        public PlantillaPropiedadDinamica NuevoPlantillaPropiedadDinamica()
        {
            // Returns a new item without adding it, so the caller must Add it to this list.
            return PlantillaPropiedadDinamica.NewPlantillaPropiedadDinamica();
        }

        public PlantillaPropiedadDinamica GetItem(Int32 identificador)
        {
                // Returns null when no item has that Id, and the first one when several do.
                return this.FirstOrDefault(item => item.Id == identificador);
        }

        public static PlantillaPropiedadDinamicas NewPlantillaPropiedadDinamicas()
        {
            return DataPortal.Create<PlantillaPropiedadDinamicas>();
        }

        public static PlantillaPropiedadDinamicas GetPlantillaPropiedadDinamicas(String codigoEntidad)
        {
            // The entity code is wrapped as the single criterion that DataPortal_Fetch receives as
            // criteria.Value.
            return DataPortal.Fetch<PlantillaPropiedadDinamicas>(new SingleCriteria<PlantillaPropiedadDinamicas, string>(codigoEntidad));
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        private PlantillaPropiedadDinamicas() { /* Require use of factory methods */ }
        #endregion

        #region DataPortal_Fetch (SingleCriteria)

        /// <summary>
        /// Carga los datos en la lista.
        /// </summary>
        /// <param name="criteria">Datos enviados de los criterios de busqueda</param>
        void DataPortal_Fetch(SingleCriteria<PlantillaPropiedadDinamicas, String> criteria)
        {
            // List-changed events are off while loading, so bound controls are not notified once
            // per added row.
            this.RaiseListChangedEvents = false;

            using (var ctx = Framework.Dal.DatabaseFactory.CreateDatabase())
            {
                using (var cmd =
                       ctx.CreateSPCommand("PKG_ADM_PROPIEDAD_DINAMICA.PRC_OBT_PLANTILLAS_PROPIEDAD"))
                {
                    //Parametro de entrada
                    ctx.AddParameterWithValue(cmd, "ec_plp_codigo_entidad", criteria.Value);
                    //Resultados
                    ctx.AddParameter(cmd, "sq_resultados", DbType.Object, ParameterDirection.Output);

                    // A null reader leaves the list empty rather than failing, because the loop
                    // checks it before each Read.
                    using (Csla.Data.SafeDataReader dr = ctx.ExecuteSafeDataReader(cmd))
                    {
                        while (dr != null && dr.Read())
                        {
                            // Each item is built by the child factory from the current row of this
                            // same reader.
                            Add(PlantillaPropiedadDinamica.GetPlantillaPropiedadDinamica(dr));
                        }
                    }
                }
            }
            this.RaiseListChangedEvents = true;
        }
        #endregion

        #region DataPortal_Update
        //Nota: Cuando la lista hija se guarda con el método GrabarPadre() se ejecuta el DataPortal_Update, cuando la lista
        //se guarda con el método Save() se ejecuta el método Child_Update
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            this.RaiseListChangedEvents = false;
            // Runs inside the transaction scope set by the attribute, so the children's inserts,
            // updates and deletes commit or roll back together.
            Child_Update();
            this.RaiseListChangedEvents = true;
        }
        #endregion 
        #endregion
    }
}
