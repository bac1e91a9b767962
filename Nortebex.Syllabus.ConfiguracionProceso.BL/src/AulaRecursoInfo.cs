using System;
using Csla;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    /// <summary>
    /// Informacion de Recurso
    /// </summary>
    [Serializable()]
    [ObjectFactory("Object=AulaRecursoInfo;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public partial class AulaRecursoInfo : SyReadOnlyChildBase<AulaRecursoInfo>
    {
        #region Propiedades

        /// <summary>
        ///Obtiene o establece el Id de  tipo recurso.
        /// </summary>
        public int RecursoTipoId { get; internal set; }

        /// <summary>
        /// Obtiene o establece rescurso.
        /// </summary>
        public string Recurso { get; internal set; }

        /// <summary>
        /// Obtiene o establece la Cantidad.
        /// </summary>
        public int Cantidad { get; internal set; }

        #endregion
        #region Metodos

        #region Factory Methods

        /// <summary>
        /// Item built from the current reader row; the caller owns positioning the reader.
        /// </summary>
        internal static AulaRecursoInfo GetAulaRecursoInfo(SafeDataReader childData)
        {
            return DataPortal.Fetch<AulaRecursoInfo>(childData);
        }

        private AulaRecursoInfo() { /* require use of factory methods */ }
        #endregion
        #endregion
    }
}
