using System;
using System.ComponentModel.DataAnnotations;
using Csla;
using Csla.Data;
using Csla.Serialization;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// EstadosComponenteRegistroAcademicoInfo (dynamic root read only).<br/>
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("Object=EstadosComponenteRegistroAcademicoInfo;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class EstadosComponenteRegistroAcademicoInfo : SyReadOnlyChildBase<EstadosComponenteRegistroAcademicoInfo>
    {
        #region Properties



        /// <summary>
        /// Gets the ValidoAprobacion.
        /// </summary>
        /// <value>The ValidoAprobacion.</value>
        public Boolean ValidoAprobacion { get; set; }

        /// <summary>
        /// Gets the id REST.
        /// </summary>
        /// <value>The id.</value>
        public Int32 EstadoId { get; set; }

        /// <summary>
        /// Gets the Codigo REST.
        /// </summary>
        /// <value>The Codigo.</value>
        public String EstadoCodigo { get; set; }

        /// <summary>
        /// Gets the NombreCatalogoItem REST.
        /// </summary>
        /// <value>The NombreCatalogoItem.</value>
        public String EstadoNombre { get; set; }

        /// <summary>
        /// Gets the ValorCatalogoItem REST.
        /// </summary>
        /// <value>The ValorCatalogoItem.</value>
        public String EstadoDescripcion { get; set; }

        /// <summary>
        /// Gets if the estado is aprobado 
        /// </summary>
        public bool EstadoEsAprobada { get { return EstadoCodigo == "APROBADA"; } internal set { } }

        /// <summary>
        /// Gets if the estado is reprobado 
        /// </summary>
        public bool EstadoEsReprobado { get { return EstadoCodigo == "REPROBADO"; } internal set { } }

        /// <summary>
        /// Gets if the estado is reprobado por falta 
        /// </summary>
        public bool EstadoEsReprobadofalta { get { return EstadoCodigo == "REPROBADOFALTA"; } internal set { } }

        /// <summary>
        /// Gets if the estado is homologado 
        /// </summary>
        public bool EstadoEsHomologado { get { return EstadoCodigo == "HOMOLOGADO"; } internal set { } }

        /// <summary>
        /// Gets if the estado is revalidado 
        /// </summary>
        public bool EstadoEsRevalidado { get { return EstadoCodigo == "REVALIDADO"; } internal set { } }

        /// <summary>
        /// Gets if the estado is validado 
        /// </summary>
        public bool EstadoEsValidado { get { return EstadoCodigo == "VALIDADO"; } internal set { } }
        #endregion

        #region Metodos
        /// <summary>
        /// Loads a <see cref="EstadosComponenteRegistroAcademicoInfo"/> object from the given rIdr.
        /// </summary>
        /// <param name="childData">rIdr reference.</param>
        internal static EstadosComponenteRegistroAcademicoInfo GetEstadosComponenteRegistroAcademicoInfo(
            SafeDataReader childData)
        {
            // Each call builds a new child instance from the reader's current row, so the caller
            // has to position the reader on the row before calling.
            return DataPortal.FetchChild<EstadosComponenteRegistroAcademicoInfo>(childData);
        }
        #endregion

    }
}
