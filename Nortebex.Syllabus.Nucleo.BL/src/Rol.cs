using System;
using Csla;
using Csla.Core;
using Csla.Validation;
using Csla.Serialization;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Recursos.BL;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Csla;
using Nortebex.Syllabus.Framework.Validations;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Representa un Rol. Los roles son usados por los usuarios del sistema.
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("Object=Rol;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class Rol : SyEditableRootBase<Rol>, IVersionable
    {
        #region Propiedades estaticas
        /// <summary>
        /// GUID del Rol.
        /// </summary>
        private static PropertyInfo<Guid> GuidProperty = RegisterProperty<Guid>(c => c.Guid);

        /// <summary>
        /// Identificador del Sistema al cuál pertenece el Rol.
        /// </summary>
        private static PropertyInfo<int> SistemaIdProperty = RegisterProperty<int>(c => c.SistemaId);
        
        /// <summary>
        /// Código del Rol para referencias dentro del código fuente.
        /// </summary>
        private static PropertyInfo<string> CodigoProperty = RegisterProperty<string>(c => c.Codigo);

        /// <summary>
        /// Nombre del Rol.
        /// </summary>
        private static PropertyInfo<string> NombreProperty = RegisterProperty<string>(c => c.Nombre);

        /// <summary>
        /// Descripción del Rol.
        /// </summary>
        private static PropertyInfo<string> DescripcionProperty = RegisterProperty<string>(c => c.Descripcion);

        /// <summary>
        /// Activo define si el Rol está habilitado.
        /// </summary>
        private static PropertyInfo<bool> ActivoProperty = RegisterProperty<bool>(c => c.Activo);

        /// <summary>
        /// PuedeEliminar define si el Rol acepta ser eliminado del Sistema (caso de roles estáticos del sistema).
        /// </summary>
        private static PropertyInfo<bool> PuedeEliminarProperty = RegisterProperty<bool>(c => c.PuedeEliminar);

        /// <summary>
        /// Versión del Rol para controlar concurrencias.
        /// </summary>
        private static PropertyInfo<int> VersionRegistroProperty = RegisterProperty<int>(c=> c.VersionRegistro);
        #endregion

        #region Métodos Estáticos
        /// <summary>
        /// This queries the database on every call. It checks the code in column ROL_CODIGO of
        /// table TSEG_ROL, passing the id alongside through ROL_ID.
        /// </summary>
        public static bool ExisteCodigo(string codigo, int id)
        {
            return VerificaCampoDuplicadoCmd.Execute("TSEG_ROL", "ROL_ID", "ROL_CODIGO", codigo, id);
        }

        #endregion


        #region Propiedades

        /// <summary>
        /// GUID del Rol.
        /// </summary>
        public Guid Guid
        {
            get { return GetProperty(GuidProperty); }
            // The setter is internal, so only code in this assembly can assign the GUID.
            internal set { SetProperty(GuidProperty, value); }
        }

        /// <summary>
        /// Identificador del Sistema al cuál pertenece el Rol.
        /// </summary>
        [IdentificadorEnteroValido]
        [Requerido]
        public int SistemaId
        {
            get { return GetProperty(SistemaIdProperty); }
            set { SetProperty(SistemaIdProperty, value); }
        }

        /// <summary>
        /// Código del Rol para referencias dentro del código fuente.
        /// </summary>
        [CodigoEntidad]
        [Requerido]
        public string Codigo
        {
            get { return GetProperty(CodigoProperty); }
            set { SetProperty(CodigoProperty, value); }
        }

        /// <summary>
        /// Nombre del Rol.
        /// </summary>
        [NombreEntidad]
        [Requerido]
        public string Nombre
        {
            get { return GetProperty(NombreProperty); }
            set { SetProperty(NombreProperty, value); }
        }

        /// <summary>
        /// Descripción del Rol.
        /// </summary>
        [DescripcionEntidad]
        public string Descripcion
        {
            get { return GetProperty(DescripcionProperty); }
            set { SetProperty(DescripcionProperty, value); }
        }

        /// <summary>
        /// Activo define si el Rol está habilitado.
        /// </summary>
        public bool Activo
        {
            get { return GetProperty(ActivoProperty); }
            set { SetProperty(ActivoProperty, value); }
        }

        /// <summary>
        /// PuedeEliminar define si el Rol acepta ser eliminado del Sistema (caso de roles estáticos del sistema).
        /// </summary>
        public bool PuedeEliminar
        {
            get { return GetProperty(PuedeEliminarProperty); }
            // Only this assembly can change whether a role may be deleted. New roles start with
            // true through InitializeValues.
            internal set { SetProperty(PuedeEliminarProperty, value); }
        }

        /// <summary>
        /// Guid del sistema al cuál pertenece el Rol.
        /// </summary>
        public Guid SistemaGuid { get; internal set; }

        /// <summary>
        /// Versión del Rol para controlar concurrencias.
        /// </summary>
        public int VersionRegistro
        {
            get { return GetProperty(VersionRegistroProperty); }
            // This version number is exposed through IVersionable for concurrency control, so
            // callers must send back the value they read.
            set { SetProperty(VersionRegistroProperty, value); }
        }
        #endregion

        #region Reglas del negocio

        /// <summary>
        /// Inicializa los valores de las propiedades.
        /// </summary>
        private void InitializeValues()
        {
            //En el caso de los roles nuevos las propiedades que admiten eliminación
            //deben ser inicializadas e aceptar eliminación.
            LoadProperty(PuedeEliminarProperty, true);
        }
        #endregion

        #region Factory Methods
        /// <summary>
        /// Factory Method para la creación de Roles.
        /// </summary>
        /// <returns>Retorna una instancia de Rol.</returns>
        public static Rol New()
        {
            return DataPortal.Create<Rol>();
        }

        /// <summary>
        /// Factory method para obtener un Rol existente.
        /// </summary>
        /// <param name="id">Identificador del Rol a buscar.</param>
        /// <returns>Retorna una instancia de Rol.</returns>
        public static Rol Get(int id)
        {
            return DataPortal.Fetch<Rol>(new SingleCriteria<Rol, int>(id));
        }

        /// <summary>
        /// Factory method para obtener un Rol existente.
        /// </summary>
        /// <param name="guid">GUID único del Rol.</param>
        /// <returns>Retorna una instancia de Rol.</returns>
        public static Rol Get(Guid guid)
        {
            return DataPortal.Fetch<Rol>(new SingleCriteria<Rol, Guid>(guid));
        }

        /// <summary>
        /// Factory method para obtener un Rol existente.
        /// </summary>
        /// <param name="codigo">Código del Rol a buscar.</param>
        /// <returns>Retorna una instancia de Rol.</returns>
        public static Rol Get(string codigo)
        {
            return DataPortal.Fetch<Rol>(new RolCriteria { Codigo = codigo });
        }

        /// <summary>
        /// Constructor. Se añaden propiedades de la clase BusinessBase
        /// para mejorar velocidad.
        /// </summary>
        private Rol()
        {
        }
        #endregion

        #region Reglas y Validaciones

        /// <summary>
        /// Agrega las reglas y validaciones del Rol.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            // The next rule is attached to Activo, so it runs when
            // Activo changes.
            ValidationRules.AddRule<Rol>(VerificarEstadoActivo<Rol>, ActivoProperty);
            ValidationRules.AddRule<Rol>(VerificarCodigo<Rol>, CodigoProperty);
        }

        private static bool VerificarCodigo<T>(T target, RuleArgs e) where T : Rol
        {
            // The duplicate check applies only to new roles. Existing roles always pass.
            if (target.IsNew)
            {
                // An empty code passes here, so the database is never queried with it.
                if (string.IsNullOrEmpty(target.Codigo))
                    return true;
                if (!ExisteCodigo(target.Codigo, target.Id))
                    return true;

                e.Description = Mensajes.CodigoExiste;
                return false;
            }
            return true;
        }

        private static bool VerificarEstadoActivo<T>(T target, RuleArgs e) where T : Rol
        {
            // A role that cannot be deleted must stay active. For example, PuedeEliminar false
            // with Activo false breaks the rule, and the message names the role.
            if (!target.PuedeEliminar && !target.Activo)
            {
                e.Description = string.Format(Mensajes.RolActivo, target.Nombre);
                return false;
            }
            return true;
        }
        #endregion
    }
}
