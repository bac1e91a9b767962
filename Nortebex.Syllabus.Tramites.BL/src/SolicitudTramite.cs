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
        /// <summary>
        /// Una solicitud nueva recibe una lista vacía, una guardada carga sus archivos al primer
        /// acceso.
        /// </summary>
        public SolicitudTramiteArchivos SolicitudTramiteArchivos
        {
            get
            {
                if (!FieldManager.FieldExists(SolicitudTramiteArchivosProperty))
                    LoadProperty(SolicitudTramiteArchivosProperty, IsNew ? SolicitudTramiteArchivos.NewSolicitudTramiteArchivos() : SolicitudTramiteArchivos.GetSolicitudTramiteArchivos(this));
                return GetProperty(SolicitudTramiteArchivosProperty);
            }
            internal set { LoadProperty(SolicitudTramiteArchivosProperty, value); }
        }

        #endregion

        #region Factory Methods

        public static SolicitudTramite NewSolicitudTramite()
        {
            return DataPortal.Create<SolicitudTramite>();
        }

        public static SolicitudTramite GetSolicitudTramite(int id)
        {
            return DataPortal.Fetch<SolicitudTramite>(new SingleCriteria<SolicitudTramite, int>(id));
        }

        #endregion

        private SolicitudTramite()
        { /* Require use of factory methods */ }
    }
}
