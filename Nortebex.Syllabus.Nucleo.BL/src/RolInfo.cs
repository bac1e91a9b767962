using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Read-only role data. The setters are internal, so values are filled only inside this
    /// assembly.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=RolInfo;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class RolInfo : SyReadOnlyChildBase<RolInfo>
    {
        #region PROPIEDADES

        /// <summary>
        /// Guid identifies the role and is the key used by Get(Guid).
        /// </summary>
        public Guid Guid { get; internal set; }

        public int SistemaId { get; internal set; }

        public Guid SistemaGuid { get; internal set; }

        public string Codigo { get; internal set; }

        public string Nombre { get; internal set; }

        public string Descripcion { get; internal set; }

        public Boolean PuedeEliminar { get; internal set; }
            
        public Boolean Activo { get; internal set; }

        #endregion

        #region OPERACION

        private RolInfo() { /* Require use of Factory Methods */}

        /// <summary>
        /// Busca y obtiene un objeto tipo RolInfo de acuerdo al Guid enviado.
        /// </summary>
        /// <param name="guid">Guid que identifica al Rol</param>
        /// <returns>Objeto RolInfo.</returns>
        public static RolInfo Get(Guid guid)
        {
            return DataPortal.Fetch<RolInfo>(new SingleCriteria<RolInfo, System.Guid>(guid));
        }

        #endregion
    }
}
