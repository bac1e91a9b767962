using System;
using System.Data.SqlClient;
using System.ComponentModel.DataAnnotations;
using Nortebex.Syllabus.Framework;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Dal;
using Csla.Data;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Esta entidad, representa información del Sistema de una Cuenta
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=CuentaSistemaInfo;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class CuentaSistemaInfo : SyReadOnlyChildBase<CuentaSistemaInfo>
    {
        #region "Propiedades"

        /// <summary>
        /// Identificador único del sistema de la cuenta
        /// </summary>
        public Guid Guid { get; internal set; }

        /// <summary>
        /// Nombre del sistema.
        /// </summary>
        public string Nombre { get; internal set; }

        /// <summary>
        /// Estado de la cuenta
        /// </summary>
        public int EstadoId { get; internal set; }

        /// <summary>
        /// Estado de la cuenta
        /// </summary>
        public string Estado { get; internal set; }

        /// <summary>
        /// Guid del Sistema
        /// </summary>
        public Guid GuidSistema { get; internal set; }

        #endregion

        #region "Metodos Factory"

        /// <summary>
        /// Called per row by CuentaSistemaList while it reads its rows.
        /// </summary>
        internal static CuentaSistemaInfo GetCuentaSistemaInfo(SafeDataReader childData)
        {
            return DataPortal.FetchChild<CuentaSistemaInfo>(childData);
        }

        private CuentaSistemaInfo()
        {
            /* force use of factory methods */
        }
        #endregion
    }
}
