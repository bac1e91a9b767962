/*
 * Models an editable requisito root holding a code, a name, validation type, process and delivery
 * ids, a record version, and three child lists: services, student types and genders. The child
 * lists load lazily on first read; a new object gets empty lists, and a saved one fetches them by
 * its Id. Code and name are checked against the database for duplicates. Whenever any child
 * changes, the three list rules run again, so errors about an empty list appear or clear at once.
 * Objects come only from the NewRequisito and GetRequisito factories.
 */
using System;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Server;
using System.Data.SqlClient;
using System.Reflection;
using System.Resources;
using Nortebex.Syllabus.Nucleo.BL;
using Csla.Validation;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    [ObjectFactory("Object=Requisito;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class Requisito : SyEditableRootBase<Requisito>, IVersionable
    {
        #region PropertyInfo

        /// <summary>
        /// Besides the attribute rules, this property carries the database duplicate check added in
        /// AddBusinessRules.
        /// </summary>
        private static PropertyInfo<string> CodigoProperty = RegisterProperty<string>(new PropertyInfo<string>("Codigo", "Codigo"));
        [CodigoEntidad]
        [Requerido]
        public string Codigo 
        {
            get { return GetProperty<string>(CodigoProperty); }
            set { SetProperty<string>(CodigoProperty, value); }
        }

        private static PropertyInfo<string> NombreProperty = RegisterProperty<string>(new PropertyInfo<string>("Nombre", "Nombre"));
        [Requerido]
        [NombreEntidad]
        public string Nombre
        {
            get { return GetProperty<string>(NombreProperty); }
            set { SetProperty<string>(NombreProperty, value); }
        }

        /// <summary>
        /// The friendly name TipoValidacionId differs from the property name, and it is the label
        /// that rule messages use for this property.
        /// </summary>
        private static PropertyInfo<int> TipoValidacionProperty = RegisterProperty<int>(new PropertyInfo<int>("TipoValidacion", "TipoValidacionId"));
        [Requerido]
        [IdentificadorEnteroValido]
        public int TipoValidacion 
        {
            get { return GetProperty<int>(TipoValidacionProperty); }
            set { SetProperty<int>(TipoValidacionProperty, value); }
        }


        private static PropertyInfo<int> ProcesoValidacionIdProperty = RegisterProperty<int>(new PropertyInfo<int>("ProcesoValidacionId", "ProcesoValidacionId"));
        public int ProcesoValidacionId
        {
            get { return GetProperty<int>(ProcesoValidacionIdProperty); }
            set { SetProperty<int>(ProcesoValidacionIdProperty, value); }
        }

        private static PropertyInfo<int> TipoEntregaIdProperty = RegisterProperty<int>(new PropertyInfo<int>("TipoEntregaId", "TipoEntregaId"));
        [IdentificadorEnteroValido]
        [Requerido]
        public int TipoEntregaId
        {
            get { return GetProperty<int>(TipoEntregaIdProperty); }
            set { SetProperty<int>(TipoEntregaIdProperty, value); }
        }

        /// <summary>
        /// The record version required by IVersionable, held as an ordinary managed property.
        /// </summary>
        private static PropertyInfo<int> VersionRegistroProperty = RegisterProperty<int>(new PropertyInfo<int>("VersionRegistro", "VersionRegistro"));
        public int VersionRegistro
        {
            get { return GetProperty<int>(VersionRegistroProperty); }
            set { SetProperty<int>(VersionRegistroProperty, value); }
        }

        /// <summary>
        /// Registered under the name Servicios even though the field is called CategoriasProperty.
        /// The lazy getter and the rule recheck in Requisito_ChildChanged both use this field.
        /// </summary>
        private static PropertyInfo<RequisitoServicios> CategoriasProperty = RegisterProperty<RequisitoServicios>(new PropertyInfo<RequisitoServicios>("Servicios", "Servicios"));
        [ListaNoVacia]
        public RequisitoServicios Servicios 
        {
            get 
            {
                // FieldExists stays false until the first load, so the list is created or fetched
                // once per object and later reads reuse the same instance.
                if (!FieldManager.FieldExists(CategoriasProperty))
                {
                    // A new object has no saved Id to fetch by, so it gets an empty list. An
                    // existing object fetches its rows by its Id.
                    if (IsNew)
                    {
                        LoadProperty<RequisitoServicios>(CategoriasProperty, RequisitoServicios.NewRequisitoServicios());    
                    }
                    else
                    {
                        LoadProperty<RequisitoServicios>(CategoriasProperty, RequisitoServicios.GetRequisitoServicios(this));    
                    }
                }
                return GetProperty<RequisitoServicios>(CategoriasProperty);
            }
        }

        private static PropertyInfo<RequisitoTipoEstudiantes> TipoEstudiantesProperty = RegisterProperty<RequisitoTipoEstudiantes>(new PropertyInfo<RequisitoTipoEstudiantes>("TipoEstudiantes", "TipoEstudiantes"));
        [ListaNoVacia]
        public RequisitoTipoEstudiantes TipoEstudiantes 
        {
            get 
            {
                // Uses the same lazy load as Servicios: an empty list when new, otherwise rows
                // fetched through this object's Id.
                if (!FieldManager.FieldExists(TipoEstudiantesProperty))
                {
                    if (IsNew)
                    {
                        LoadProperty<RequisitoTipoEstudiantes>(TipoEstudiantesProperty, RequisitoTipoEstudiantes.New());    
                    }
                    else
                    {
                        LoadProperty<RequisitoTipoEstudiantes>(TipoEstudiantesProperty, RequisitoTipoEstudiantes.Get(this));    
                    }
                }
                return GetProperty<RequisitoTipoEstudiantes>(TipoEstudiantesProperty);
            }
        }

        private static PropertyInfo<RequisitoGeneros> GenerosProperty = RegisterProperty<RequisitoGeneros>(new PropertyInfo<RequisitoGeneros>("Generos", "Generos"));
        [ListaNoVacia]
        public RequisitoGeneros Generos
        {
            get
            {
                // Uses the same lazy load again: an empty list for a new requisito, otherwise the
                // saved gender rows fetched by Id.
                if (!FieldManager.FieldExists(GenerosProperty))
                {
                    if (IsNew)
                    {
                        LoadProperty<RequisitoGeneros>(GenerosProperty, RequisitoGeneros.New());
                    }
                    else
                    {
                        LoadProperty<RequisitoGeneros>(GenerosProperty, RequisitoGeneros.Get(this));
                    }
                }
                return GetProperty<RequisitoGeneros>(GenerosProperty);
            }
        }

        private static PropertyInfo<RequisitoServicioIsUtilizadoList> ServicioIsUtilizadoListProperty = RegisterProperty<RequisitoServicioIsUtilizadoList>(new PropertyInfo<RequisitoServicioIsUtilizadoList>("ServicioIsUtilizadoList", "ServicioIsUtilizadoList"));
        public RequisitoServicioIsUtilizadoList ServicioIsUtilizadoList
        {
            // Unlike the lists above, this getter does no lazy load. It returns only what has
            // already been loaded into the field.
            get { return GetProperty<RequisitoServicioIsUtilizadoList>(ServicioIsUtilizadoListProperty); }
        }
        #endregion

        #region Validacion

        /// <summary>
        /// Passes the table, the id column, the checked column, the value and this object's id to
        /// the shared duplicate command. The caller reads a true result as "already exists".
        /// </summary>
        public static bool ExisteCodigo(string codigo, int id)
        {
            return Nortebex.Syllabus.Nucleo.BL.VerificaCampoDuplicadoCmd.Execute("TSGA_REQUISITO", "req_id", "req_codigo", codigo, id);
        }

        public static bool ExisteNombre(string nombre, int id)
        {
            return Nortebex.Syllabus.Nucleo.BL.VerificaCampoDuplicadoCmd.Execute("TSGA_REQUISITO", "req_id", "req_nombre", nombre, id);
        }

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            // Base rules are added first. Then each duplicate check is attached to its own
            // property, so it runs when that property is checked.
            ValidationRules.AddRule<Requisito>(VerificarCodigo, CodigoProperty);
            ValidationRules.AddRule<Requisito>(VerificarNombre, NombreProperty);
        }

        private static bool VerificarCodigo<T>(T target, Csla.Validation.RuleArgs e) where T : Requisito
        {
            // An empty or null code passes here, so no database query runs for a blank field.
            if (string.IsNullOrEmpty(target.Codigo))
                return true;

            // If ExisteCodigo returns true, the rule fails with the CodigoExiste message. Each
            // rule run makes a database round trip.
            if (!ExisteCodigo(target.Codigo, target.Id)) return true;
            e.Description = Mensajes.CodigoExiste;
            return false;
        }

        private static bool VerificarNombre<T>(T target, Csla.Validation.RuleArgs e) where T : Requisito
        {
            // Follows the same pattern as VerificarCodigo, applied to the name: a blank name skips
            // the query, and a reported duplicate fails with NombreExiste.
            if (string.IsNullOrEmpty(target.Nombre))
                return true;

            if (!ExisteNombre(target.Nombre, target.Id)) return true;
            e.Description = Mensajes.NombreExiste;
            return false;
        }

        protected override void Initialize()
        {
            base.Initialize();
            // Hooks the child-change handler for objects built in this process.
            ChildChanged += new EventHandler<ChildChangedEventArgs>(Requisito_ChildChanged);
        }

        protected override void OnDeserialized(System.Runtime.Serialization.StreamingContext context)
        {
            base.OnDeserialized(context);
            // Event subscriptions do not travel with the serialized object across the data portal,
            // so the handler is hooked again here. Without this, the list rules would stop
            // refreshing after a round trip.
            ChildChanged += new EventHandler<ChildChangedEventArgs>(Requisito_ChildChanged);
        }

        private void Requisito_ChildChanged(object sender, ChildChangedEventArgs e)
        {
            // Adding or removing list items does not set the list property, so its attribute rules
            // would not run on their own. All three list rules are therefore rechecked on any
            // child change.
            ValidationRules.CheckRules(CategoriasProperty);
            ValidationRules.CheckRules(TipoEstudiantesProperty);
            ValidationRules.CheckRules(GenerosProperty);
        }
        #endregion
        #region Factory Methods

        /// <summary>
        /// Private, so creation and loading go through the data portal factories.
        /// </summary>
        private Requisito()
        {
            /* require use of factory methods */
        }

        public static Requisito NewRequisito()
        {
            return DataPortal.Create<Requisito>();
        }

        public static Requisito GetRequisito(int id)
        {
            // Wraps the id in a SingleCriteria for the data portal fetch.
            return DataPortal.Fetch<Requisito>(new SingleCriteria<Requisito, int>(id));
        }

        public bool Utilizado()
        {
            // Runs a database command on every call. The answer is not stored on the object.
            return RequisitoIsUtilizadoCmd.Execute(Id);
        }  
        #endregion
        
    }
}
