using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Tramites.BL
{
    /// <summary>
    /// Archivo adjunto a una <see cref="SolicitudTramite"/>: su nombre en el contenedor de la
    /// solicitud, su tamaño y, una vez en el almacenamiento definitivo, su dirección.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=SolicitudTramiteArchivo;Assembly=Nortebex.Syllabus.Tramites.BL")]
    public class SolicitudTramiteArchivo : SyEditableChildBase<SolicitudTramiteArchivo>
    {
        #region Propiedades

        private static readonly PropertyInfo<string> NombreArchivoProperty = RegisterProperty<string>(p => p.NombreArchivo);
        public string NombreArchivo
        {
            get { return GetProperty(NombreArchivoProperty); }
            set { SetProperty(NombreArchivoProperty, value); }
        }

        private static readonly PropertyInfo<long> LongitudContenidoProperty = RegisterProperty<long>(p => p.LongitudContenido);
        /// <summary>
        /// Tamaño del archivo en bytes.
        /// </summary>
        public long LongitudContenido
        {
            get { return GetProperty(LongitudContenidoProperty); }
            set { SetProperty(LongitudContenidoProperty, value); }
        }

        private static readonly PropertyInfo<string> UrlProperty = RegisterProperty<string>(p => p.Url);
        /// <summary>
        /// Dirección del archivo en el almacenamiento definitivo; vacía mientras está solo en el
        /// temporal.
        /// </summary>
        public string Url
        {
            get { return GetProperty(UrlProperty); }
            set { SetProperty(UrlProperty, value); }
        }

        #endregion

        /// <summary>
        /// Dos adjuntos de una solicitud son el mismo si tienen el mismo nombre de archivo.
        /// </summary>
        public override bool Equals(SolicitudTramiteArchivo other)
        {
            return NombreArchivo == other.NombreArchivo;
        }

        public override int GetHashCode()
        {
            return NombreArchivo == null ? 0 : NombreArchivo.GetHashCode();
        }

        public static SolicitudTramiteArchivo NewSolicitudTramiteArchivo()
        {
            return DataPortal.Create<SolicitudTramiteArchivo>();
        }

        private SolicitudTramiteArchivo()
        { /* Require use of factory methods */ }
    }
}
