/*
 * Editable root business object for a support organization (organización de apoyo). It holds
 * identity fields, names, a record version and four child collections: types, phones, addresses
 * and contacts. Scalar values live in CSLA managed fields registered by the static PropertyInfo
 * members. The child collections are loaded lazily on first access: empty for a new object,
 * fetched by Id for a stored one. Business rules reject a duplicate code on insert and reject
 * deleting an organization reported as in use. New and Get create or fetch instances through the
 * data portal.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable()]
    [ObjectFactory("Object=OrganizacionApoyo;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public partial class OrganizacionApoyo : SyEditableRootBase<OrganizacionApoyo>, IVersionable
    {
        #region Propiedades
        [IdentificadorEnteroValido]
        [Requerido]
        public int TipoIdentificacionPrincipalId
        {
            get { return GetProperty<int>(TipoIdentificacionPrincipalIdProperty); }
            set { SetProperty<int>(TipoIdentificacionPrincipalIdProperty, value); }
        }

        /// <summary>
        /// Only letters, digits and hyphens are allowed, up to 15 characters. For example, ABC-123
        /// passes, while AB 123 fails on the space. The empty string matches the pattern, so
        /// Requerido is what rejects it.
        /// </summary>
        [Requerido]
        [ExpresionRegular("^[a-zA-Z0-9-]*$")]
        [MaximaLongitudCadena(15)]
        public string IdentificacionPrincipal
        {
            get { return GetProperty<string>(IdentificacionPrincipalProperty); }
            set { SetProperty<string>(IdentificacionPrincipalProperty, value); }
        }

        public int TipoEnte
        {
            get { return GetProperty<int>(TipoEnteProperty); }
            set { SetProperty<int>(TipoEnteProperty, value); }
        }

        public int NacionalidadId
        {
            get { return GetProperty<int>(NacionalidadIdProperty); }
            set { SetProperty<int>(NacionalidadIdProperty, value); }
        }

        [Requerido]
        [CodigoEntidad]
        public string OrganizacionCodigo
        {
            get { return GetProperty<string>(OrganizacionCodigoProperty); }
            set { SetProperty<string>(OrganizacionCodigoProperty, value); }
        }

        [Requerido]
        [NombreEntidad]
        public string OrganizacionNombre
        {
            get { return GetProperty<string>(OrganizacionNombreProperty); }
            set { SetProperty<string>(OrganizacionNombreProperty, value); }
        }

        public string NombreComercial
        {
            get { return GetProperty<string>(NombreComercialProperty); }
            set { SetProperty<string>(NombreComercialProperty, value); }
        }

        public string Descripcion
        {
            get { return GetProperty<string>(DescripcionProperty); }
            set { SetProperty<string>(DescripcionProperty, value); }
        }

        public int VersionRegistro
        {
            get
            {
                return GetProperty<int>(VersionRegistroProperty);
            }
            set
            {
                SetProperty<int>(VersionRegistroProperty, value);
            }
        }

        /// <summary>
        /// Lista de Tipos de la organizacion de apoyo
        /// </summary>
        public OrganizacionApoyoTipos Tipos
        {
            get
            {
                // FieldExists is false until the first load, so the collection is built once per
                // instance: an empty list for a new organization, or Get(Id) for a stored one.
                // LoadProperty sets the field without running rules or marking the object dirty.
                if (!FieldManager.FieldExists(TiposProperty))
                {
                    LoadProperty<OrganizacionApoyoTipos>(TiposProperty, (this.IsNew ? OrganizacionApoyoTipos.New() : OrganizacionApoyoTipos.Get(this.Id)));
                }
                return GetProperty<OrganizacionApoyoTipos>(TiposProperty);
            }
        }

        /// <summary>
        /// Lista de Teléfonos de la organizacion de apoyo
        /// </summary>
        public OrganizacionApoyoTelefonos Telefonos
        {
            get
            {
                // This follows the same lazy pattern as Tipos. The first read on a stored
                // organization costs one data portal fetch by Id, and later reads return the
                // cached list.
                if (!FieldManager.FieldExists(TelefonosProperty))
                {
                    LoadProperty<OrganizacionApoyoTelefonos>(TelefonosProperty, (this.IsNew ? OrganizacionApoyoTelefonos.New() : OrganizacionApoyoTelefonos.Get(this.Id)));
                }
                return GetProperty<OrganizacionApoyoTelefonos>(TelefonosProperty);
            }
        }

        /// <summary>
        /// Lista de Direcciones de la organizacion de apoyo.
        /// </summary>
        public OrganizacionApoyoDireccions Direcciones
        {
            get
            {
                if (!FieldManager.FieldExists(DireccionesProperty))
                {
                    LoadProperty<OrganizacionApoyoDireccions>(DireccionesProperty, (this.IsNew ? OrganizacionApoyoDireccions.New() : OrganizacionApoyoDireccions.Get(this.Id)));
                }
                return GetProperty<OrganizacionApoyoDireccions>(DireccionesProperty);
            }
        }

        /// <summary>
        /// Lista de contactos de la organización de apoyo.
        /// </summary>
        public OrganizacionApoyoContactos Contactos
        {
            get
            {
                if (!FieldManager.FieldExists(ContactosProperty))
                {
                    LoadProperty<OrganizacionApoyoContactos>(ContactosProperty, (this.IsNew ? OrganizacionApoyoContactos.New() : OrganizacionApoyoContactos.Get(this.Id)));
                }
                return GetProperty<OrganizacionApoyoContactos>(ContactosProperty);
            }
        }
        #endregion

        #region Campos
        /// <summary>
        /// Each PropertyInfo registers a managed field with CSLA. The getters and setters above
        /// pass it to GetProperty and SetProperty, and the business rules below are attached to
        /// these same objects.
        /// </summary>
        private static PropertyInfo<int> TipoIdentificacionPrincipalIdProperty = RegisterProperty<int>(c => c.TipoIdentificacionPrincipalId);

        private static PropertyInfo<string> IdentificacionPrincipalProperty = RegisterProperty<string>(c => c.IdentificacionPrincipal);

        private static PropertyInfo<int> TipoEnteProperty = RegisterProperty<int>(c => c.TipoEnte);

        private static PropertyInfo<int> NacionalidadIdProperty = RegisterProperty<int>(c => c.NacionalidadId);

        private static PropertyInfo<string> OrganizacionCodigoProperty = RegisterProperty<string>(c => c.OrganizacionCodigo);

        private static PropertyInfo<string> OrganizacionNombreProperty = RegisterProperty<string>(c => c.OrganizacionNombre);

        private static PropertyInfo<string> NombreComercialProperty = RegisterProperty<string>(c => c.NombreComercial);

        private static PropertyInfo<string> DescripcionProperty = RegisterProperty<string>(c => c.Descripcion);

        private static PropertyInfo<int> VersionRegistroProperty = RegisterProperty<int>(c => c.VersionRegistro);

        /// <summary>
        /// The four child list fields start absent from the field manager, which is what the lazy
        /// getters test with FieldExists.
        /// </summary>
        private static PropertyInfo<OrganizacionApoyoTipos> TiposProperty = RegisterProperty<OrganizacionApoyoTipos>(c => c.Tipos);

        private static PropertyInfo<OrganizacionApoyoTelefonos> TelefonosProperty = RegisterProperty<OrganizacionApoyoTelefonos>(c => c.Telefonos);

        private static PropertyInfo<OrganizacionApoyoDireccions> DireccionesProperty = RegisterProperty<OrganizacionApoyoDireccions>(c => c.Direcciones);

        private static PropertyInfo<OrganizacionApoyoContactos> ContactosProperty = RegisterProperty<OrganizacionApoyoContactos>(c => c.Contactos);
        #endregion

        #region Metodos
        /// <summary>
        /// Runs GetCampoDuplicadoCmd over the ORG_CODIGO column of TSGA_ORGANIZACION.
        /// VerificarCodigo reads a true result as meaning the code is already taken.
        /// </summary>
        public static bool ExisteCodigo(string codigo)
        {
            return GetCampoDuplicadoCmd.Execute("TSGA_ORGANIZACION", "ORG_CODIGO", codigo);
        }

        /// <summary>
        /// Checks using the current Id. ValidarUsado treats a true answer as "in use", which makes
        /// its rule fail.
        /// </summary>
        public bool EstaUtilizado()
        {
            return UsadoOrganizacionApoyoCmd.Execute(Id);
        }

        /// <summary>
        /// Keeps the base rules, then adds three more: code uniqueness on OrganizacionCodigo,
        /// ValidarCedula on IdentificacionPrincipal, and the in-use check on Id.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            ValidationRules.AddRule<OrganizacionApoyo>(VerificarCodigo, OrganizacionCodigoProperty);
            ValidationRules.AddRule<OrganizacionApoyo>(ValidarCedula, IdentificacionPrincipalProperty);
            ValidationRules.AddRule<OrganizacionApoyo>(ValidarUsado, IdProperty);
        }

        /// <summary>
        /// Only new objects are checked; for stored ones the rule returns true without querying.
        /// For a new object whose code ORG1 is already stored, ExisteCodigo returns true and the
        /// rule fails with Mensajes.CodigoExiste.
        /// </summary>
        private static bool VerificarCodigo<T>(T target, Csla.Validation.RuleArgs e) where T : OrganizacionApoyo
        {
            if (target.IsNew)
            {
                if (!ExisteCodigo(target.OrganizacionCodigo))
                {
                    return true;
                }
                else
                {
                    e.Description = Mensajes.CodigoExiste;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Passes for any object not marked deleted. Once IsDeleted is true, it runs
        /// UsadoOrganizacionApoyoCmd for the Id, and a true answer fails the rule with
        /// Mensajes.Utilizado.
        /// </summary>
        private static bool ValidarUsado<T>(T target, Csla.Validation.RuleArgs e) where T : OrganizacionApoyo
        {
            if (target.IsDeleted)
            {
                if (!target.EstaUtilizado())
                {
                    return true;
                }
                else
                {
                    e.Description = Mensajes.Utilizado;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// New and Get are the only ways to obtain an instance, since the constructor is private.
        /// Get wraps the id in a SingleCriteria for the fetch.
        /// </summary>
        public static OrganizacionApoyo New()
        {
            return DataPortal.Create<OrganizacionApoyo>();
        }

        public static OrganizacionApoyo Get(int organizacionId)
        {
            return DataPortal.Fetch<OrganizacionApoyo>(new SingleCriteria<OrganizacionApoyo, int>(organizacionId));
        }
        #endregion

        #region Cronicas
        private OrganizacionApoyo()
        {
            /* Require use of factory methods */
        }
        #endregion
    }
}
