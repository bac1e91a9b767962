using System.Collections.Generic;
namespace Nortebex.Syllabus.Infrastructure.Services
{
    /// <summary>
    /// Exposes the information that contained on NAS storage object model
    /// The storage path given determines the root in the fileserver where the temporal storage is located.
    /// </summary>
    public class TemporalNasService : NetworkAttachedStorage, ITemporalNasService
    {
        /// <summary>
        /// storagePath becomes the root against which every container and file path is bounded.
        /// </summary>
        public TemporalNasService(string storagePath)
        {
            if (string.IsNullOrEmpty(storagePath))
                throw new System.Exception("repositorio base no definido");

            base._storagePath = storagePath;
            // Only ".db" files are hidden from listings; uploads of this extension are still
            // governed by the storage rules alone.
            this._excludedExtensionFiles = new List<string>() { ".db" };//los archivos excluidos
        }
    }
}
