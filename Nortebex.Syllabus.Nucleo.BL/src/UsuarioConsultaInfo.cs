/*
 * Read-only view of a user found by criteria or by id. It holds identification and name data plus
 * an Encontrado flag, and loads the user's roles on demand. Both GetDatosBasicos overloads go
 * through DataPortal.Fetch. The criteria overload refuses null or invalid criteria before any call
 * is made.
 */
using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Core;
using Csla.Serialization;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Fecha de creación : 21/03/2012 9:44
    ///
    /// Clase que servirá como contenedor de los datos para la clase -> UsuarioConsulta, y que permitirá facilitar la comunicación con la
    /// capa de acceso a datos para el CRUD de las entidades que representa.
    ///
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=UsuarioConsultaInfo;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class UsuarioConsultaInfo : SyReadOnlyRootBase<UsuarioConsultaInfo>
    {
        #region Campos estáticos
               
        #endregion

        #region Propiedades
        /// <summary>
        /// Setters are internal, so only code in this assembly can fill these values.
        /// </summary>
        public int TipoIdentificacionId { get; internal set; }
        public string TipoIdentificacionNombre { get; internal set; }
        public string TipoIdentificacion { get; internal set; }
        public string Identificacion { get; internal set; }
        public string Usuario { get; internal set; }   
        public string PrimerNombre { get; internal set; }
        public string SegundoNombre { get; internal set; }
        public string PrimerApellido { get; internal set; }
        public string SegundoApellido { get; internal set; }
        public bool Encontrado { get; internal set; }
        

        /// <summary>
        /// Roles is a managed property filled lazily by its getter.
        /// </summary>
        private static PropertyInfo<Framework.Core.UsuarioRolList> RolesProperty = RegisterProperty<UsuarioRolList>(c => c.Roles);
        public UsuarioRolList Roles
        {
            get
            {
                // On first access the field does not exist yet, so the roles are fetched for this
                // object's Id and stored. Later reads return the stored list without another
                // fetch.
                if (!FieldManager.FieldExists(RolesProperty))
                    LoadProperty(RolesProperty, UsuarioRolList.GetUsuarioRolList(Id));
                return GetProperty(RolesProperty);
            }
        }

        #endregion

      
        #region Factory Methods

        internal static UsuarioConsultaInfo GetUsuarioConsultaInfo(Csla.Data.SafeDataReader childData)
        {
            return DataPortal.FetchChild<UsuarioConsultaInfo>(childData);
        }

        public static UsuarioConsultaInfo GetDatosBasicos(UsuarioConsultaCriterioBasico criteria)
        {
            if (criteria == null)
            {
                throw new ArgumentNullException(Mensajes.CriteriaNula);
            }

            // Invalid criteria raise an ArgumentException whose message is the text of the broken
            // rules, so nothing reaches the data portal.
            if (!criteria.IsValid)
            {
                throw new ArgumentException(criteria.BrokenRulesCollection.ToString());
            }
            
            return DataPortal.Fetch<UsuarioConsultaInfo>(criteria);
        }

        public static UsuarioConsultaInfo GetDatosBasicos(int identificador)
        {
            // The id is wrapped in SingleCriteria so the data portal routes the fetch by type and
            // integer key.
            UsuarioConsultaInfo nuevo = DataPortal.Fetch<UsuarioConsultaInfo>(new SingleCriteria<UsuarioConsultaInfo, int>(identificador));
            return nuevo;
        }
        #endregion

        #region Constructores

        private UsuarioConsultaInfo()
        {
        }

        #endregion
    }
}
