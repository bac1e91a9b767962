using System;
using System.Data.SqlClient;
using Nortebex.Syllabus.Framework;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Dal;
using Csla.Data;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Entidad que representa un registro de la tabla Módulo
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=ModuloInfo;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ModuloInfo : SyReadOnlyChildBase<ModuloInfo>
    {
        #region "Propiedades"

        /// <summary>
        /// Identificador único del módulo
        /// </summary>
        public Guid Guid { get; internal set; }

        /// <summary>
        /// Código del módulo
        /// </summary>
        public string Codigo { get; internal set; }

        /// <summary>
        /// Nombre del módulo
        /// </summary>
        public string Nombre { get; internal set; }

        /// <summary>
        /// Descripción del módulo
        /// </summary>
        public string Descripcion { get; internal set; }

        /// <summary>
        /// El módulo está activo?
        /// </summary>
        public bool Activo { get; internal set; }

        /// <summary>
        /// Id del sistema al que pertenece
        /// </summary>
        public int SistemaId { get; internal set; }

        /// <summary>
        /// Guid del sistema al que pertenece
        /// </summary>
        public Guid SistemaGuid { get; internal set; }
        #endregion

        #region "Métodos Factory"

        /// <summary>
        /// Devuelve el módulo con el guid indicado
        /// </summary>
        /// <param name="guid">Identificador único del módulo</param>
        /// <returns>Módulo solicitado</returns>
        public static ModuloInfo Get(Guid guid)
        {
            // Gets one module as a root object; inside a list the same type is loaded per row
            // through GetModuloInfo instead.
            return DataPortal.Fetch<ModuloInfo>(new Csla.SingleCriteria<ModuloInfo, Guid>(guid));
        }

        /// <summary>
        /// Child path used by the owning list while reading a row.
        /// </summary>
        internal static ModuloInfo GetModuloInfo(SafeDataReader childData)
        {
            return DataPortal.FetchChild<ModuloInfo>(childData);
        }

        private ModuloInfo()
        {
            /* force use of factory methods */
        }
        #endregion
    }
}
