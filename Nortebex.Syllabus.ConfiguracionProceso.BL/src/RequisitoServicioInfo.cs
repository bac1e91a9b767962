/*
 * Represents one read-only row that joins a service with a requisito, its validation type and its
 * validation process. It is built from a SafeDataReader by the data portal child fetch. It is the
 * item type of RequisitoServicioList, and GestorRequisitoServicio copies its requisito id and name
 * into DTOs.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Server;
using System.Data.SqlClient;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    [ObjectFactory("Object=RequisitoServicioInfo;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class RequisitoServicioInfo : SyReadOnlyChildBase<RequisitoServicioInfo>, IServicioRequisitoInfo
    {
        #region Propiedades

        /// <summary>
        /// Setters are internal, so only code in this assembly fills these values. The ids are
        /// decimal, and callers needing int must cast.
        /// </summary>
        public string ServicioNombre { get; internal set; }
        public string ServicioCodigo { get; internal set; }
        public decimal ServicioId { get; internal set; }
        public string TipoValidacionNOmbre { get; internal set; }
        public decimal RequisitoId { get; internal set; }
        public string RequisitoCodigo { get; internal set; }
        public string RequisitoNombre { get; internal set; }
        public decimal TipoValidacionId { get; internal set; }
        public decimal ProcesoValidacionId { get; internal set; }
        public string ProcesoValidacionNombre { get; internal set; }

        /// <summary>
        /// Explicit Id lets shared loading code set the base Id through the interface.
        /// </summary>
        int IServicioRequisitoInfo.Id
        {
            // Both accessors go straight to the inherited Id. A value set through the interface is
            // therefore the same Id the object exposes elsewhere.
            get { return base.Id; }
            set { base.Id = value; }
        }
        #endregion

        

        #region Factory Methods
        /// <summary>
        /// Internal, so only code in this assembly can build a row from a reader.
        /// </summary>
        internal static RequisitoServicioInfo GetRequisitoServicioInfo(SafeDataReader childData)
        {
            return DataPortal.FetchChild<RequisitoServicioInfo>(childData);
        }
        #endregion

        #region Constructors

        private RequisitoServicioInfo()
        {
            // require use of factory methods
        }
        #endregion
    }
}
