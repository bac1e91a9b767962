using System;
using System.Data;

using Csla;
using Csla.Data;
using Csla.Validation;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Core;


namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Clase que representa la lista de Propiedades dinamicas de una entidad
    /// </summary>
    [Serializable()]
    public class PropiedadDinamicas : SyEditableChildListBase<PropiedadDinamicas, PropiedadDinamica>
    {
        /// <summary>
        /// Crea una nueva lista de Propiedades dinamicas.
        /// </summary>
        public static PropiedadDinamicas NewPropiedadDinamicas()
        {
            // Creates an empty child list; it is saved as part of its parent, not on its own.
            return DataPortal.CreateChild<PropiedadDinamicas>();
        }

        /// <summary>
        /// Obtiene la lista de Propiedades Dinamicas de una entidad.
        /// </summary>
        public static PropiedadDinamicas GetPropiedadDinamicas(IDinamico padre)
        {
            // The parent object itself travels as the criteria, and its Id selects which record's
            // properties are loaded.
            return DataPortal.FetchChild<PropiedadDinamicas>(new SingleCriteria<PropiedadDinamicas, IDinamico>(padre));
        }

        /// <summary>
        /// Constructor por defecto
        /// </summary>
        private PropiedadDinamicas()
        { /* Require use of factory methods */ }

        /// <summary>
        /// Obtiene la lista de propiedades.
        /// </summary>
        private void Child_Fetch(SingleCriteria<PropiedadDinamicas, IDinamico> padre)
        {
            // Unlike the read-only lists, this one is never locked, so items can be edited after
            // loading.
            this.RaiseListChangedEvents = false;
            using (var ctx = DatabaseFactory.CreateDatabase())
            {
                using (var cm = ctx.CreateSPCommand("PKG_ADM_PROPIEDAD_DINAMICA.PRC_OBT_PROPIEDADES_DINAMICAS"))
                {
                    // padre.Value must not be null, since its Id is read here.
                    ctx.AddParameterWithValue(cm, "en_id_registro", padre.Value.Id);
                    ctx.AddParameter(cm, "sq_resultados", DbType.Object, ParameterDirection.Output);

                    using (var dataReader = ctx.ExecuteSafeDataReader(cm))
                        while (dataReader != null && dataReader.Read())
                            this.Add(PropiedadDinamica.GetPropiedadDinamica(dataReader));
                }
            }
            this.RaiseListChangedEvents = true;
        }
    }
}
