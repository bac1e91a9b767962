using System;
using System.Linq;

using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla.Serialization;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Fecha de creación : 26/12/2011 1:35
    ///
    /// Clase que servirá como contenedor de los datos para la clase -> TramiteAcademico, y que permitirá facilitar la comunicación con la
    /// capa de acceso a datos para el CRUD de las entidades que representa.
    ///
    /// </summary>
    [Serializable]    
    [ObjectFactory("Object=TramiteAcademicoInfo;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class TramiteAcademicoInfo : SyReadOnlyChildBase<TramiteAcademicoInfo>
    {
        #region Propiedades

        public string Codigo { get; internal set; }
        public string Nombre { get; internal set; }
        public string Descripcion { get; internal set; }
        public int TipoTramiteId { get; internal set; }
        public Guid Guid { get; set; }       
        public string TipoTramiteNombre { get; internal set; }
        public string TipoTramiteCodigo { get; internal set; }
        public int TiempoGestionDias { get; internal set; }
        public string MensajeTramite { get; internal set; }        
        public int VersionRegistro { get; internal set; }       
        public int NumeroArchivos { get; internal set; }
        public long TamanoArchivos { get; internal set; }
       

        /// <summary>
        /// Indica si el trámite permite adjuntar archivos.
        /// </summary>
        /// <remarks>
        /// Creación : 18/09/2012
        /// Modificación 18/09/2012
        /// </remarks>
        public bool PermiteAdjuntarArchivos
        {
            // Attachments are allowed only when NumeroArchivos is positive, so 0 means no
            // attachments are allowed.
            get { return NumeroArchivos > 0; }
        }
        #endregion

        #region Factory Methods

        internal static TramiteAcademicoInfo GetTramiteAcademicoInfo(Csla.Data.SafeDataReader childData)
        {
            return DataPortal.FetchChild<TramiteAcademicoInfo>(childData);
        }
                
        /// <summary>
        /// Recupera un trámite académico por id.
        /// </summary>
        /// <param name="tramiteAcademicoId">Id del trámite académico.</param>
        /// <returns>Trámite académico.</returns>
        /// <remarks>
        /// Creación : 18/09/2012
        /// Modificación : 18/09/2012
        /// </remarks>
        public static TramiteAcademicoInfo Get(int tramiteAcademicoId)
        {
            // Fetches the full list on every call and then filters it in memory. Returns null when
            // no procedure has that id.
            return TramiteAcademicoList.Get().FirstOrDefault(frs => frs.Id == tramiteAcademicoId);
        }
        #endregion

        #region Constructores

        private TramiteAcademicoInfo()
        {
        }

        #endregion

    }
}
