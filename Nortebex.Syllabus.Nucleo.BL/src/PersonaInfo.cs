using System;
using System.Collections.Generic;
using System.Linq;
using Csla.Data;
using Csla;
using Csla.Core;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Clase que implementa la configuracion de la inteface IPersonaInfo
    /// para la entidad PersonaInfo
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("Object=PersonaInfo;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class PersonaInfo : SyReadOnlyChildBase<PersonaInfo>, IPersonaInfo
    {
        #region Atributos
        /// <summary>
        /// Each related list is registered as a managed property so it can be loaded lazily and
        /// then cached on the object.
        /// </summary>
        private static PropertyInfo<List<IPersonaTelefonoInfo>> TelefonosProperty = RegisterProperty<List<IPersonaTelefonoInfo>>(_ => _.Telefonos);
        private static PropertyInfo<List<IPersonaCorreoInfo>> CorreosProperty = RegisterProperty<List<IPersonaCorreoInfo>>(_ => _.Correos);
        private static PropertyInfo<List<IPersonaDireccionInfo>> DireccionesProperty = RegisterProperty<List<IPersonaDireccionInfo>>(_ => _.Direcciones);
        private static PropertyInfo<List<IPersonaRolInfo>> RolesProperty = RegisterProperty<List<IPersonaRolInfo>>(_ => _.Roles);        
        #endregion Atributos

        #region Propiedades

        /// <summary>
        /// Obtiene el Id del Tipo de Identificacion de la Persona
        /// </summary>
        public int TipoIdentificacionId { get; internal set; }

        /// <summary>
        /// Obtiene el numero de Identificacion de la Persona
        /// </summary>      
        public string Identificacion { get; internal set; }

        /// <summary>
        /// Obtiene el Primer Nombre de la Persona
        /// </summary>       
        public string PrimerNombre { get; internal set; }

        /// <summary>
        /// Obtiene el Segundo Nombre de la Persona
        /// </summary>
        public string SegundoNombre { get; internal set; }

        /// <summary>
        /// Obtiene el Primer Apellido de la Persona
        /// </summary>        
        public string PrimerApellido { get; internal set; }

        /// <summary>
        /// Obtiene el Segundo Apellido de la Persona
        /// </summary>
        public string SegundoApellido { get; internal set; }

        /// <summary>
        /// Obtiene el Genero de la Persona
        /// </summary>
        public string Genero { get; internal set; }

        /// <summary>
        /// Obtiene el Estado Civil de la Persona
        /// </summary>
        public string EstadoCivil { get; internal set; }

        /// <summary>
        /// Obtiene la Fecha de Nacimiento de la Persona
        /// </summary>       
        public DateTime FechaNacimiento { get; internal set; }

        /// <summary>
        /// Obtiene la Nacionalidad de la Persona
        /// </summary>
        public string Nacionalidad { get; internal set; }

        public int NacionalidadId { get; internal set; }

        /// <summary>
        /// Surname first, then given names, joined with single spaces and not trimmed; null parts
        /// give empty text, so missing names leave extra spaces, e.g. "Perez  Ana " when second
        /// surname and second name are null.
        /// </summary>
        public string NombreCompleto { get { return String.Format("{0} {1} {2} {3}", PrimerApellido, SegundoApellido, PrimerNombre, SegundoNombre); } }

        /// <summary>
        /// Each part is trimmed and the result trimmed again, so a missing second surname gives
        /// "Perez" with no trailing space; a null part throws here.
        /// </summary>
        public string Apellidos { get { return String.Format("{0} {1}", this.PrimerApellido.Trim(), this.SegundoApellido.Trim()).Trim(); } }

        /// <summary>
        /// Same trimming as Apellidos; a null first or second name throws.
        /// </summary>
        public string Nombres { get { return String.Format("{0} {1}", this.PrimerNombre.Trim(), this.SegundoNombre.Trim()).Trim(); } }

        public Guid Guid { get; internal set; }

        public string EmailPrincipal { get; internal set; }

        public string EmailSecundario { get; internal set; }

        public string Discapacidad { get; internal set; }

        public Guid DiscapacidadGuid { get; internal set; }

        public Guid NacionalidadGuid { get; internal set; }

        public int PorcentajeDiscapacidad { get; internal set; }

        public Guid GeneroGuid { get; internal set; }

        public Guid EstadoCivilGuid { get; internal set; }

        public string TipoIdentificacionCodigo { get; internal set; }

        public Guid TipoIdentificacionGuid { get; internal set; }

        public string TipoSangre { get; internal set; }

        public int PaisNacimientoId { get; internal set; }

        public string PaisNacimientoNombre { get; internal set; }

        public int Generoid { get; internal set; }

        public int DiscapacidadId { get; internal set; }

        public Guid TipoSangreGuid { get; internal set; }

        /// <summary>
        /// Display text is the full name, surname first.
        /// </summary>
        public override string ToString()
        {
            return NombreCompleto;
        }

        #endregion Propiedades        

        #region Lista de Telefonos

        /// <summary>
        /// Obtiene la lista de telefonos de la Persona
        /// </summary>
        public List<IPersonaTelefonoInfo> Telefonos
        {
            get
            {
                // Loaded on first read by Id and then cached; later changes in storage are not
                // seen by this instance.
                if (!this.FieldManager.FieldExists(TelefonosProperty))
                {
                    // The list is copied into a List of the interface type, so adding to or
                    // removing from it does not change the source list.
                    LoadProperty(TelefonosProperty, PersonaTelefonoList.Get(this.Id).ToList<IPersonaTelefonoInfo>());
                }
                return GetProperty(TelefonosProperty);
            }
        }

        #endregion Lista de Telefonos

        #region Lista de Correos

        /// <summary>
        /// Obtiene la lista de correos de la Persona
        /// </summary>
        public List<IPersonaCorreoInfo> Correos
        {
            get
            {
                // Loaded once by Id and cached like the phone list.
                if (!this.FieldManager.FieldExists(CorreosProperty))
                {
                    LoadProperty(CorreosProperty, PersonaCorreoList.Get(this.Id).ToList<IPersonaCorreoInfo>());
                }
                return GetProperty(CorreosProperty);
            }
        }

        #endregion Lista de Correos

        #region Lista de Direcciones

        /// <summary>
        /// Obtiene la lista de direcciones de la Persona
        /// </summary>
        public List<IPersonaDireccionInfo> Direcciones
        {
            get
            {
                // Loaded once by Id and cached like the phone list.
                if (!this.FieldManager.FieldExists(DireccionesProperty))
                {
                    LoadProperty(DireccionesProperty, PersonaDireccionList.Get(this.Id).ToList<IPersonaDireccionInfo>());
                }
                return GetProperty(DireccionesProperty);
            }
        }

        #endregion Lista de Direcciones

        #region Lista de Roles        

        /// <summary>
        /// Obtiene la lista de roles de la Persona
        /// </summary>
        public List<IPersonaRolInfo> Roles
        {
            get
            {
                if (!this.FieldManager.FieldExists(RolesProperty))
                {
                    // Roles are loaded on first access, so IsRol may trigger the fetch.
                    LoadProperty(RolesProperty, PersonaRolList.Get(this.Id).ToList<IPersonaRolInfo>());
                }
                return GetProperty(RolesProperty);
            }
        }

        /// <summary>
        /// Determina si la persona tiene un rol específico.
        /// </summary>
        /// <param name="codigo">Código del rol</param>
        /// <returns>Valor booleano</returns>
        public bool IsRol(string codigo)
        {

            // The Count check only short-circuits an empty list; Any already returns false when
            // empty. Codes compare case sensitive and exactly.
            return this.Roles.Count > 0 && Roles.Any(rol => rol.Codigo == codigo);
        }
        #endregion Lista de Roles

        #region Factory Methods

        /// <summary>
        /// Builds the person from the current reader row; the caller positions and owns the reader.
        /// </summary>
        internal static PersonaInfo Get(SafeDataReader childData)
        {
            return DataPortal.FetchChild<PersonaInfo>(childData);
        }

        #endregion
        #region Constructores

        /// <summary>
        /// Constructor para la creación de una nueva instancia de la entidad PersonaInfo.
        /// </summary>
        private PersonaInfo()
        {

        }


        #endregion

        #region Factory

        /// <summary>
        /// Factory method para crear una instancia de la clase PersonaInfo.
        /// </summary>
        /// <param name="criteria">Guid de la persona a obtener</param>
        /// <returns>Objeto de tipo Persona</returns>
        public static PersonaInfo Get(Guid criteria)
        {
            // Looks up by Guid; the string and int overloads look up by other keys, so the
            // argument type selects the lookup.
            return DataPortal.Fetch<PersonaInfo>(new SingleCriteria<PersonaInfo, Guid>(criteria));
        }

        public static PersonaInfo Get(string id)
        {
            return DataPortal.Fetch<PersonaInfo>(new SingleCriteria<PersonaInfo, string>(id));
        }
        public static PersonaInfo Get(int id)
        {
            return DataPortal.Fetch<PersonaInfo>(new SingleCriteria<PersonaInfo, int>(id));
        }


       
        #endregion
    }
}
