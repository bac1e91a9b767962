using System;
using System.Data.SqlClient;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Dal;
using Csla.Data;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Entidad que representa información de un grupo para IVariacionPonderacionVariacionEstrategiaInfo
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=VariacionGrupoInfo;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class VariacionGrupoInfo : SyReadOnlyChildBase<VariacionGrupoInfo>
    {
        #region Propiedades

        /// <summary>
        /// Identificador único del grupo
        /// </summary>
        public int SistemaEstudioGrupoId { get; internal set; }

        /// <summary>
        /// Porcentaje utilizado en el cálculo
        /// </summary>
        public int Porcentaje { get; internal set; }

        /// <summary>
        /// Nombre del grupo
        /// </summary>
        public string GrupoNombre { get; internal set; }

        #endregion
        
        #region "Metodos Factory"

        /// <summary>
        /// Called per row by VariacionGrupoList while it reads its rows.
        /// </summary>
        internal static VariacionGrupoInfo GetVariacionGrupoInfo(SafeDataReader childData)
        {
            return DataPortal.FetchChild<VariacionGrupoInfo>(childData);
        }

        private VariacionGrupoInfo()
        {
            /* force use of factory methods */
        }
        #endregion
    }
}
