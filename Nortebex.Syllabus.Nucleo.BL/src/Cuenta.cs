/*
 * An editable root business object for a user account, created or fetched only through the CSLA
 * data portal, which the ObjectFactory attribute routes to a named factory. Most fields are
 * registered managed properties, so reads and writes go through GetProperty and SetProperty and
 * take part in validation attributes such as Requerido. The Sistemas child collection is loaded
 * lazily on its first read: an empty one for a new account, otherwise one fetched by Id. Guid and
 * GuidUsuario are plain auto-properties outside the field manager, and only code inside the
 * assembly can set them.
 */
using System;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Recursos.BL;
using Nortebex.Syllabus.Framework;
using System.Security.Principal;
using Csla;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Clase que representa el objeto raiz Cuenta de usuario.
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("Object=Cuenta;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class Cuenta : SyEditableRootBase<Cuenta>, IVersionable
    {
        #region Identificadores de Propiedades

        /// <summary>
        /// There is one static identifier per managed field. UserNameProperty backs NombreUsuario
        /// and FechaDeCreacionProperty backs FechaCreacion, so some identifier names differ from
        /// the property names they serve.
        /// </summary>
        private static PropertyInfo<int> UsuarioIdProperty = RegisterProperty<int>(p => p.UsuarioId);
        private static PropertyInfo<string> UserNameProperty = RegisterProperty<string>(p => p.NombreUsuario);
        private static PropertyInfo<string> ContrasenaProperty = RegisterProperty<string>(p => p.Contrasena);
        private static PropertyInfo<DateTime> FechaDeCreacionProperty = RegisterProperty<DateTime>(p => p.FechaCreacion);        
        private static PropertyInfo<int> VersionRegistroProperty = RegisterProperty<int>(p => p.VersionRegistro);

        /// <summary>
        /// This is registered like the others, but Sistemas has no setter, so the field is only
        /// filled by LoadProperty in the Sistemas getter.
        /// </summary>
        private static PropertyInfo<CuentaSistemas> SistemasProperty = RegisterProperty<CuentaSistemas>(p => p.Sistemas);
        

        #endregion

        #region Propiedades

        [Requerido]       
        [IdentificadorEnteroValido]
        public int UsuarioId
        {
            get { return GetProperty(UsuarioIdProperty); }
            set { SetProperty(UsuarioIdProperty, value); }
        }

        [Requerido]
        public string NombreUsuario
        {
            get { return GetProperty(UserNameProperty); }
            set { SetProperty(UserNameProperty, value); }
        }

        public string Contrasena
        {
            get { return GetProperty(ContrasenaProperty); }
            set { SetProperty(ContrasenaProperty, value); }
        }

        [FechaValida]
        public DateTime FechaCreacion
        {
            get { return GetProperty(FechaDeCreacionProperty); }
            set { SetProperty(FechaDeCreacionProperty, value); }
        }
              
        public int VersionRegistro
        {
            get { return GetProperty(VersionRegistroProperty); }
            set { SetProperty(VersionRegistroProperty, value); }
        }
        
        public Guid Guid { get; internal set; }

        /// <summary>
        /// Gets el identificador global único del usuario.
        /// </summary>
        public Guid GuidUsuario { get; internal set; }


        /// <summary>
        /// The getter is lazy. FieldExists is false until the first read, so that read chooses
        /// NewCuentaSistemas for an unsaved account or GetCuentaSistemas(Id) for a fetched one.
        /// LoadProperty stores the result without marking the account dirty, and later reads return
        /// that same instance.
        /// </summary>
        public CuentaSistemas Sistemas
        {
            get
            {
                if (!FieldManager.FieldExists(SistemasProperty))
                {
                    if (IsNew)
                    {
                        LoadProperty(SistemasProperty, CuentaSistemas.NewCuentaSistemas());
                    }
                    else
                    {
                        // For an existing account this fetch runs inside the property read, so the
                        // first read of Sistemas can reach the database.
                        LoadProperty(SistemasProperty, CuentaSistemas.GetCuentaSistemas(Id));
                    }
                }
                return GetProperty(SistemasProperty);
            }
        }

        
        #endregion

        #region Factory Methods

        /// <summary>
        /// Creation goes through the data portal, so initial values come from the factory named in
        /// ObjectFactory, not from the private constructor.
        /// </summary>
        public static Cuenta New()
        {
            return DataPortal.Create<Cuenta>();
        }

        /// <summary>
        /// The int and Guid overloads differ only in the criteria type, which lets the factory tell
        /// a fetch by numeric id from a fetch by Guid.
        /// </summary>
        public static Cuenta Get(int id)
        {
            return DataPortal.Fetch<Cuenta>(new SingleCriteria<Cuenta, int>(id));
        }    

        public static Cuenta Get(Guid guid)
        {
            return DataPortal.Fetch<Cuenta>(new SingleCriteria<Cuenta, Guid>(guid));
        }    
        #endregion

        #region Métodos
        /// <summary>
        /// The constructor is private so callers use New or Get; the data portal can still
        /// construct the object by reflection.
        /// </summary>
        private Cuenta() { }
             
        #endregion
    }
}
