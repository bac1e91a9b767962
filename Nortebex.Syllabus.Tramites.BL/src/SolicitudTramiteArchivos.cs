using System;
using System.Collections.Generic;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Tramites.BL
{
    /// <summary>
    /// Archivos adjuntos de una <see cref="SolicitudTramite"/> (lista editable de hijos). Recuerda
    /// los archivos quitados, nuevos o guardados, para borrarlos del almacenamiento.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=SolicitudTramiteArchivos;Assembly=Nortebex.Syllabus.Tramites.BL")]
    public class SolicitudTramiteArchivos : SyEditableChildListBase<SolicitudTramiteArchivos, SolicitudTramiteArchivo>
    {
        private readonly List<SolicitudTramiteArchivo> _eliminados = new List<SolicitudTramiteArchivo>();

        /// <summary>
        /// Archivos quitados de la lista, incluidos los nuevos que no llegaron a guardarse.
        /// </summary>
        public List<SolicitudTramiteArchivo> GetEliminados()
        {
            return new List<SolicitudTramiteArchivo>(_eliminados);
        }

        protected override void RemoveItem(int index)
        {
            _eliminados.Add(this[index]);
            base.RemoveItem(index);
        }

        public static SolicitudTramiteArchivos NewSolicitudTramiteArchivos()
        {
            return DataPortal.CreateChild<SolicitudTramiteArchivos>();
        }

        public static SolicitudTramiteArchivos GetSolicitudTramiteArchivos(SolicitudTramite padre)
        {
            return DataPortal.Fetch<SolicitudTramiteArchivos>(new SingleCriteria<SolicitudTramiteArchivos, int>(padre.Id));
        }

        private SolicitudTramiteArchivos()
        { /* Require use of factory methods */ }
    }
}
