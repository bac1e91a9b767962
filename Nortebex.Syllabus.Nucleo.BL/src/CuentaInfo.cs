using System;
using Csla.Data;
using Csla;
using Csla.Core;
using System.ComponentModel.DataAnnotations;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Clase que implementa la configuracion de la entidad de solo lectura CuentaInfo
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("Object=CuentaInfo;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class CuentaInfo : Nortebex.Syllabus.Framework.Csla.Base.SyReadOnlyChildBase<CuentaInfo>
    {
        #region Atributos

        #endregion

        #region Propiedades

        /// <summary>
        /// Simple auto properties are set internally during fetch and do not take part in managed
        /// field tracking.
        /// </summary>
        public Guid GuidUsuario { get; internal set; }

        /// <summary>
        /// Obtiene o establece el nombre del usuario
        /// </summary>
        public string NombreUsuario { get; internal set; }

        /// <summary>
        /// Obtiene o establece la contraseña del usuario
        /// </summary>
        public string Contrasena { get; internal set; }

        /// <summary>
        /// Obtiene o establece la fecha de creacion del usuario
        /// </summary>
        public DateTime FechaCreacion { get; internal set; }

        public Guid Guid { get; internal set; }

        public int EnteId { get; internal set; }

        /// <summary>
        /// Managed property used only for the lazily loaded list of systems of the account.
        /// </summary>
        private static PropertyInfo<CuentaSistemaList> SistemasProperty =
                RegisterProperty<CuentaSistemaList>(_ => _.Sistemas);

        public CuentaSistemaList Sistemas
        {
            get
            {
                // The list is loaded on first read and then kept; later reads return the same list
                // without another fetch.
                if (!this.FieldManager.FieldExists(SistemasProperty))
                {
                    // The list is fetched by Id, not by EnteId or Guid.
                    LoadProperty(SistemasProperty, CuentaSistemaList.GetCuentaSistemaList(Id));
                }
                return GetProperty(SistemasProperty);
            }
        }
        #endregion

        #region Factory Methods

        internal static CuentaInfo GetCuentaInfo(SafeDataReader childData)
        {
            return DataPortal.FetchChild<CuentaInfo>(childData);
        }

        /// <summary>
        /// Obtiene una instancia de la entidad CuentaInfo aplicada a un criterio de busqueda especifico
        /// </summary>
        /// <param name="cuentaUsuario">Id de la cuenta a obtener</param>
        /// <returns>Instancia de la cuenta que cumple con el criterio especificado</returns>
        public static CuentaInfo Get(string cuentaUsuario)
        {
            // Looks up an account by a string key; the int overload looks up by ente id, so the
            // argument type picks the lookup.
            return DataPortal.Fetch<CuentaInfo>(new SingleCriteria<CuentaInfo, string>(cuentaUsuario));
        }

        public static CuentaInfo Get(int enteId)
        {
            return DataPortal.Fetch<CuentaInfo>(new SingleCriteria<CuentaInfo, int>(enteId));
        }

        #endregion

        #region Constructores

        /// <summary>
        /// Constructor para la creación de una nueva instancia de la entidad CuentaInfo.
        /// </summary>
        private CuentaInfo()
        {

        }
        #endregion
    }
}
