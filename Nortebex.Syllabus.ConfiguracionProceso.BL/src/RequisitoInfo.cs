using System;
using Csla;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{

    /// <summary>
    /// Informacion general del Requisito
    /// </summary>
    [Serializable()]
    [ObjectFactory("Object=RequisitoInfo;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public partial class RequisitoInfo : SyReadOnlyChildBase<RequisitoInfo>
    {
        #region Propiedades

        #region Codigo

        /// <summary>
        /// Obtiene o establece Codigo
        /// </summary>
        public string Codigo { get; set; }

        #endregion

        #region Nombre

        /// <summary>
        /// Obtiene o establece Nombre.
        /// </summary>
        public string Nombre { get; set; }

        #endregion

        #region TipoValidacionId

        /// <summary>
        /// Obtiene o establece el Tipo de Validación
        /// </summary>
        public int TipoValidacionId { get; set; }

        #endregion

        #region TipoValidacionNombre

        /// <summary>
        /// Obtiene o establece el nombre del Tipo de Validación.
        /// </summary>
        public string TipoValidacionNombre { get; set; }

        #endregion

        #region ProcesoValidacionId

        /// <summary>
        /// Obtiene o establece el Tipo de Proceso de Validación
        /// </summary>
        public int ProcesoValidacionId { get; set; }

        #endregion

        #region ProcesoValidacionNombre

        /// <summary>
        /// Obtiene o establece el nombre del Proceso de Validación
        /// </summary>
        public string ProcesoValidacionNombre { get; set; }

        #endregion

        #region TipoEstudiante

        /// <summary>
        /// Obtiene o establece el Tipo de estudiante al que corresponde el requisito.
        /// </summary>
        public string TipoEstudiante { get; set; }

        #endregion

        #region Servicios

        /// <summary>
        /// Obtiene o establece los Servicios a los que pertenece el Requisito.
        /// </summary>
        public string Servicios { get; set; } 

        #endregion

        #region TipoRequisito
        /// <summary>
        /// Obtiene o establece Tipo de requisito
        /// Se eliminó este campo del diseño de la tabla TSGE_REQUISITO 
        /// Ya que la referencia a dicho campo se la puede realizar
        /// mediante el tipo de validación que apunta a esta tabla
        /// </summary>
        public string TipoRequisito { get; set; } 
        #endregion

        #endregion
        #region Metodos

        #region Factory Methods

        /// <summary>
        /// Builds one item from the current reader row as a child fetch.
        /// </summary>
        internal static RequisitoInfo GetRequisitoInfo(SafeDataReader childData)
        {
            return DataPortal.FetchChild<RequisitoInfo>(childData);
        }


        private RequisitoInfo()
        { /* require use of factory methods */ }

        #endregion
        #endregion

    }
}
