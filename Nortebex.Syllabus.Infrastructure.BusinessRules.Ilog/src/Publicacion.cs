/*
 * Editable root for a rule publication. It holds the name, assembly path, rule set id, start and
 * end dates, rule set name, and a child list of the flows it covers. Objects are made only through
 * the static factories, which go through the CSLA data portal. The flow list is not loaded with
 * the object: the Flujos getter creates or fetches it on first access.
 */
using System;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
using Nortebex.Syllabus.Framework.Dal;
using Csla.Rules;



namespace Nortebex.Syllabus.Infrastructure.BusinessRules.Ilog
{
    [Serializable]
    public class Publicacion : SyEditableRootBase<Publicacion>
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


        /// <summary>
        /// Registered but not set when the object is built; only the Flujos getter loads it.
        /// </summary>
        private static readonly Csla.PropertyInfo<PublicacionFlujos> FlujosProperty = RegisterProperty<PublicacionFlujos>(p=>p.Flujos);

        #endregion

        #region atributos propiedades

        public string Nombre
        {
            get { return GetProperty(NombreProperty); }
            set { SetProperty(NombreProperty, value); }
        }


        public string RutaEnsamblado
        {
            get { return GetProperty(RutaEnsambladoProperty); }
            set { SetProperty(RutaEnsambladoProperty, value); }
        }


        public int RuleSetId
        {
            get { return GetProperty(RuleSetIdProperty); }
            set { SetProperty(RuleSetIdProperty, value); }
        }


        public DateTime FechaInicio
        {
            get { return GetProperty(FechaInicioProperty); }
            set { SetProperty(FechaInicioProperty, value); }
        }


        public DateTime FechaVigencia
        {
            get { return GetProperty(FechaVigenciaProperty); }
            set { SetProperty(FechaVigenciaProperty, value); }
        }


        public string NombreConjuntoReglas
        {
            get { return GetProperty(NombreConjuntoReglasProperty); }
            set { SetProperty(NombreConjuntoReglasProperty, value); }
        }

        /// <summary>
        /// There is no setter, so callers change the flows through the returned list instead of
        /// replacing it.
        /// </summary>
        public PublicacionFlujos Flujos
        {

            get
            {
                // FieldExists is false until the first LoadProperty, so the list is built once per
                // object. A new publication gets an empty list. A stored one fetches its flows
                // using its own Id as the parent id.
                if (!FieldManager.FieldExists(FlujosProperty))
                    LoadProperty(FlujosProperty, (IsNew) ? PublicacionFlujos.NewPublicacionFlujos() : PublicacionFlujos.GetPublicacionFlujos(Id));

                return GetProperty(FlujosProperty);
            }
        }

        #endregion

        /// <summary>
        /// The private constructor forces creation through NewPublicacion and GetPublicacion.
        /// </summary>
        private Publicacion()
        {
            
        }


        public static Publicacion NewPublicacion()
        {
            // DataPortal.Create returns an object marked new, which the Flujos getter checks
            // through IsNew.
            return Csla.DataPortal.Create<Publicacion>();
        }

        public static void DeletePublicacion(int id)
        {
            // Deletes by id without fetching the object first; the id travels wrapped in a
            // SingleCriteria.
            Csla.DataPortal.Delete<Publicacion>(
                new SingleCriteria<Publicacion, int>(id));
        }

        public static Publicacion GetPublicacion(int id)
        {
            // The same SingleCriteria type is what DataPortal_Fetch below receives.
            return Csla.DataPortal.Fetch<Publicacion>(new SingleCriteria<Publicacion, int>(id));
        }

        /// <summary>
        /// Codigo que se ejecutara en el servidor al invocar este 
        /// caso de uso asi este en una capa diferente ya que no existe
        /// referencia entra esta clase y la capad de Persistencia
        /// </summary>
        private void DataPortal_Fetch(SingleCriteria<Publicacion, int> criteria)
        {

            

        }
    }
}
