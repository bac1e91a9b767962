using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Tramites.BL
{
    /// <summary>
    /// Solicitud de un trámite académico con sus archivos adjuntos
    /// (<see cref="SolicitudTramiteArchivos"/>), que se guardan con ella.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=SolicitudTramite;Assembly=Nortebex.Syllabus.Tramites.BL")]
    public class SolicitudTramite : SyEditableRootBase<SolicitudTramite>
    {
        #region Propiedades

        private static readonly PropertyInfo<int> NumeroProperty = RegisterProperty<int>(p => p.Numero);
        /// <summary>
        /// Número de la solicitud; da nombre al contenedor de sus archivos.
        /// </summary>
        public int Numero
        {
            get { return GetProperty(NumeroProperty); }
            set { SetProperty(NumeroProperty, value); }
        }

        private static readonly PropertyInfo<int> TramiteAcademicoIdProperty = RegisterProperty<int>(p => p.TramiteAcademicoId);
        /// <summary>
        /// Identificador del trámite académico solicitado; sus reglas limitan los archivos.
        /// </summary>
        public int TramiteAcademicoId
        {
            get { return GetProperty(TramiteAcademicoIdProperty); }
            set { SetProperty(TramiteAcademicoIdProperty, value); }
        }

        private static readonly PropertyInfo<SolicitudTramiteArchivos> SolicitudTramiteArchivosProperty = RegisterProperty<SolicitudTramiteArchivos>(p => p.SolicitudTramiteArchivos);
        public SolicitudTramiteArchivos SolicitudTramiteArchivos
        {
            get { return GetProperty(SolicitudTramiteArchivosProperty); }
            internal set { LoadProperty(SolicitudTramiteArchivosProperty, value); }
        }

        #endregion

        private SolicitudTramite()
        { /* Require use of factory methods */ }
    }
}
