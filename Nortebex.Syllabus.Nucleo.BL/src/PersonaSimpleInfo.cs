using System;
using System.Linq;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Recursos.BL;
using Csla.Serialization;
using System.Collections.Generic;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Representa los datos básicos del Persona.
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("Object=PersonaSimpleInfo;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class PersonaSimpleInfo : SyReadOnlyRootBase<PersonaSimpleInfo>, IPersonaInfo
    {
        #region Propiedades Estaticas

        private static PropertyInfo<PersonaViveConList> ViveConsProperty = RegisterProperty<PersonaViveConList>(c => c.ViveCons);
        private static PropertyInfo<List<IPersonaTelefonoInfo>> TelefonosProperty = RegisterProperty<List<IPersonaTelefonoInfo>>(p => p.Telefonos);
        private static PropertyInfo<List<IPersonaCorreoInfo>> CorreosProperty = RegisterProperty<List<IPersonaCorreoInfo>>(p => p.Correos);
        private static PropertyInfo<List<IPersonaDireccionInfo>> DireccionesProperty = RegisterProperty<List<IPersonaDireccionInfo>>(p => p.Direcciones);
        private static PropertyInfo<List<IPersonaRolInfo>> RolesProperty = RegisterProperty<List<IPersonaRolInfo>>(p => p.Roles);
        #endregion

        #region Propiedades de negocio

        /// <summary>
        /// Obtiene o establece el identificador del tipo de identificación.
        /// </summary>
        public int TipoIdentificacionId { get; internal set; }

        /// <summary>
        /// Obtiene o establece la identificación del Persona.
        /// </summary>
        public string Identificacion { get; internal set; }

        /// <summary>
        /// Obtiene o establece el primer nombre del Usuario.
        /// </summary>
        public string PrimerNombre { get; internal set; }

        /// <summary>
        /// Obtiene o establece el segundo nombre del Usuario.
        /// </summary>
        public string SegundoNombre { get; internal set; }

        /// <summary>
        /// Obtiene o establece el primer apellido del Usuario.
        /// </summary>
        public string PrimerApellido { get; internal set; }

        /// <summary>
        /// Obtiene o establece el segundo apellido del Usuario.
        /// </summary>
        public string SegundoApellido { get; internal set; }

        /// <summary>
        /// Obtiene o establece el género del Usuario.
        /// </summary>
        public string Genero { get; internal set; }

        /// <summary>
        /// Obtiene o establece el estado civil del Usuario.
        /// </summary>
        public string EstadoCivil { get; internal set; }

        /// <summary>
        /// Obtiene o establece la fecha de nacimiento del Usuario.
        /// </summary>
        public DateTime FechaNacimiento { get; internal set; }

        /// <summary>
        /// Obtiene o establece la nacionalidad del Usuario.
        /// </summary>
        public string Nacionalidad { get; internal set; }

        /// <summary>
        /// Indica si el Persona ha sido encontrado dentro del sistema.
        /// </summary>
        public bool Encontrado { get; internal set; }

        /// <summary>
        /// Obtiene los apellidos y nombres del Usuario.
        /// </summary>
        public string NombreCompleto
        {
            get
            {
                // Surnames come first, then given names. Null parts format as empty, so "A", null,
                // "C", null gives "A  C " with doubled and trailing spaces.
                return string.Format("{0} {1} {2} {3}", PrimerApellido, SegundoApellido, PrimerNombre, SegundoNombre);
            }
        }

        /// <summary>
        /// Retorna el nombre completo del Usuario.
        /// </summary>
        /// <returns>Retorna el nombre completo del Usuario.</returns>
        public override string ToString()
        {
            return NombreCompleto;
        }

        /// <summary>
        /// Lista de Convivientes del Usuario.
        /// </summary>
        public PersonaViveConList ViveCons
        {
            get 
            {
                if (!FieldManager.FieldExists(ViveConsProperty))
                {
                    // The list loads on first access using this person, and is reused on every
                    // later read.
                    var listaDet = PersonaViveConList.GetPersonaViveConList(this);

                    LoadProperty(ViveConsProperty, listaDet);
                }

				return GetProperty(ViveConsProperty); 
			}
        }

        /// <summary>
        /// Teléfonos de la persona.
        /// </summary>
        public List<IPersonaTelefonoInfo> Telefonos
        {
            get
            {
                if (!FieldManager.FieldExists(TelefonosProperty))
                {
                    // Each contact list is fetched once by Id on first access and kept as a List
                    // snapshot. Later database changes are not seen by this instance.
                    LoadProperty(TelefonosProperty, PersonaTelefonoList.Get(Id).ToList<IPersonaTelefonoInfo>());
                }

                return GetProperty(TelefonosProperty);
            }
        }

        /// <summary>
        /// Correos de la persona.
        /// </summary>
        public List<IPersonaCorreoInfo> Correos
        {
            get
            {
                if (!FieldManager.FieldExists(CorreosProperty))
                {
                    LoadProperty(CorreosProperty, PersonaCorreoList.Get(Id).ToList<IPersonaCorreoInfo>());
                }

                return GetProperty(CorreosProperty);
            }
        }

        /// <summary>
        /// Direcciones de la persona.
        /// </summary>
        public List<IPersonaDireccionInfo> Direcciones
        {
            get
            {
                if (!FieldManager.FieldExists(DireccionesProperty))
                {
                    LoadProperty(DireccionesProperty, PersonaDireccionList.Get(Id).ToList<IPersonaDireccionInfo>());
                }

                return GetProperty(DireccionesProperty);
            }
        }

        /// <summary>
        /// Roles que pertenece la persona.
        /// </summary>
        public List<IPersonaRolInfo> Roles
        {
            get
            {
                if (!FieldManager.FieldExists(RolesProperty))
                {
                    LoadProperty(RolesProperty, PersonaRolList.Get(Id).ToList<IPersonaRolInfo>());
                }

                return GetProperty(RolesProperty);
            }
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Verifica si la persona es parte de un Rol.
        /// </summary>
        /// <param name="codigo">Código del Rol a verificar.</param>
        /// <returns>Retorna verdadero si la persona es de un Rol.</returns>
        public bool IsRol(string codigo)
        {
            // The comparison is ordinal and case-sensitive. An empty role list gives false.
            return Roles.Count > 0 && Roles.Any(rol => rol.Codigo == codigo);
        }

        public string GetCorreo()
        {
            // A person with no emails makes this throw, not return null.
            if (Correos.Count == 0)
            {
                throw new Exception(string.Format("{0} no posee correos", NombreCompleto));
            }
            // The first email in load order is returned, so that order decides which address is
            // used.
            return Correos[0].Nombre;
        }
        #endregion

        #region Métodos Estáticos

        /// <summary>
        /// Obtiene una instancia de PersonaSimpleInfo.
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        internal static PersonaSimpleInfo GetReadOnlyChild(SafeDataReader dataReader)
        {
            // The reader is wrapped in an object array so the child fetch receives it as its
            // single argument.
            PersonaSimpleInfo datosBasicosUsuario = DataPortal.FetchChild<PersonaSimpleInfo>(new object[] { dataReader });

            return datosBasicosUsuario;
        }

        /// <summary>
        /// Obtiene los datos básicos de un usuario a partir de un criterio.
        /// </summary>
        /// <param name="criteria">Criterio de identificación.</param>
        /// <returns>Retorna una instancia de PersonaSimpleInfo.</returns>
        public static PersonaSimpleInfo GetDatosBasicos(PersonaCriterioBasico criteria)
        {
            // Null criteria are rejected before IsValid is read. Invalid criteria throw with the
            // broken rules text as the message.
            if (criteria == null)
                throw new ArgumentNullException(Mensajes.CriteriaNula);

            if (!criteria.IsValid)
                throw new ArgumentException(criteria.BrokenRulesCollection.ToString());

            return DataPortal.Fetch<PersonaSimpleInfo>(criteria);
        }

        /// <summary>
        /// Factory method para obtener los datos básicos de un Usuario.
        /// </summary>
        /// <param name="identificador">Identificador del Usuario.</param>
        /// <returns>Retorna una instancia de tipo PersonaSimpleInfo.</returns>
        public static PersonaSimpleInfo GetDatosBasicos(int identificador)
        {
            // The integer criteria selects by identifier. The string overload below selects by the
            // principal identification.
            PersonaSimpleInfo datosBasicosPersona = DataPortal.Fetch<PersonaSimpleInfo>(new SingleCriteria<PersonaSimpleInfo, int>(identificador));

            return datosBasicosPersona;
        }

        /// <summary>
        /// Factory method para obtener los datos básicos de un Usuario.
        /// </summary>
        /// <param name="identificadorPrincipal">Identificador principal del Usuario.</param>
        /// <returns>Retorna una instancia de tipo PersonaSimpleInfo.</returns>
        public static PersonaSimpleInfo GetDatosBasicos(string identificadorPrincipal)
        {
            PersonaSimpleInfo datosBasicosPersona = DataPortal.Fetch<PersonaSimpleInfo>(new SingleCriteria<PersonaSimpleInfo, string>(identificadorPrincipal));

            return datosBasicosPersona;
        }

        /// <summary>
        /// Constructor. Se añaden propiedades de la clase BusinessBase para mejorar rendimiento.
        /// </summary>
        public PersonaSimpleInfo()
        {
        }
        #endregion
    }
}
