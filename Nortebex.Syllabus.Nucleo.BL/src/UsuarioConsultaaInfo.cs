using System;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Modelo de datos de UsuarioConsultaaInfo.
    /// Objeto utilizado para la seccion de Consulta de un Usuario de acuerdo a filtros.
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("Object=UsuarioConsultaaInfo;Entity=UsuarioConsulta;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class UsuarioConsultaaInfo : SyReadOnlyChildBase<UsuarioConsultaaInfo>
    {
        #region Propiedades

        /// <summary>
        /// Tipo identificacion Id
        /// </summary>
        public int TipoIdentificacionId { get; internal set; }

        /// <summary>
        /// Tipo identificacion Nombre
        /// </summary>
        public string TipoIdentificacionNombre { get; internal set; }

        /// <summary>
        /// Tipo identificacion
        /// </summary>
        public string TipoIdentificacion { get; internal set; }

        /// <summary>
        /// Identificacion
        /// </summary>
        public string Identificacion { get; internal set; }

        /// <summary>
        /// Rol Id
        /// </summary>
        public int RolId { get; internal set; }

        /// <summary>
        /// RolNombre
        /// </summary>
        public string RolNombre { get; internal set; }

        /// <summary>
        /// Usuario
        /// </summary>
        public string Usuario { get; internal set; }

        /// <summary>
        /// Primer nombre
        /// </summary>
        public string PrimerNombre { get; internal set; }

        /// <summary>
        /// Segundo nombre
        /// </summary>
        public string SegundoNombre { get; internal set; }

        /// <summary>
        /// Primer apellido
        /// </summary>
        public string PrimerApellido { get; internal set; }

        /// <summary>
        /// Segundo apellido
        /// </summary>
        public string SegundoApellido { get; internal set; }

        /// <summary>
        /// Verifica si encontro o no registros en la busqueda
        /// </summary>
        public bool Encontrado { get; internal set; }

        #endregion

        #region Metodos

        /// <summary>
        /// Loads a <see cref="UsuarioConsultaaInfo"/> object from the given rIdr.	
        /// </summary>
        /// <param name="childData">The rIdr reference.</param>
        internal static UsuarioConsultaaInfo GetUsuarioConsultaInfo(SafeDataReader childData)
        {
            // The object factory attribute names UsuarioConsultaInfo, which differs from the class
            // name UsuarioConsultaaInfo; keep both as they are.
            return DataPortal.FetchChild<UsuarioConsultaaInfo>(childData);
        }

        /// <summary>
        /// Obtiene los datos basicos de un usuario segun el filtro <see cref="UsuarioConsultaCriterioBasico"/>
        /// </summary>
        public static UsuarioConsultaaInfo GetDatosBasicos(UsuarioConsultaCriterioBasico criteria)
        {
            // Null is rejected before validation because IsValid would fail on a null criteria.
            if (criteria == null)
                throw new ArgumentNullException(Mensajes.CriteriaNula);
            if (!criteria.IsValid)
                throw new ArgumentException(criteria.BrokenRulesCollection.ToString());

            // Returning one root object for the basic data works together with the Encontrado
            // flag, which tells whether the search matched a record.
            return DataPortal.Fetch<UsuarioConsultaaInfo>(criteria);
        }

        private UsuarioConsultaaInfo()
        { /* Require use of factory methods */ }
        #endregion

    }
}
