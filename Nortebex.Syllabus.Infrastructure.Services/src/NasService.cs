using System.Collections.Generic;
using System.IO;

namespace Nortebex.Syllabus.Infrastructure.Services
{
    /// <summary>
    /// The permanent storage that the web layer resolves as IStorageService and uses as a
    /// NetworkAttachedStorage. The storage path given determines the root in the fileserver where
    /// the permanent storage is located.
    /// </summary>
    public class NasService : NetworkAttachedStorage, IStorageService
    {
        /// <summary>
        /// storagePath becomes the root against which every container and file path is bounded.
        /// </summary>
        public NasService(string storagePath)
        {
            if (string.IsNullOrEmpty(storagePath))
                throw new System.Exception("repositorio base no definido");

            base._storagePath = storagePath;
            this._excludedExtensionFiles = new List<string>() { ".db" };
        }

        /// <summary>
        /// The limits come from StorageRulesUsed, so idEntidad is not read; false when the rules
        /// refuse the file.
        /// </summary>
        bool IStorageService.UploadFile(string containerName, string filename, Stream fileContents, string contentType, int idEntidad)
        {
            return UploadFile(containerName, filename, GetMemoryStream(fileContents), contentType).esValido;
        }

        bool IStorageService.UploadFiles(string containerName, List<UploadFileInfo> files, int idEntidad)
        {
            return UploadFiles(containerName, files);
        }

        Stream IStorageService.GetFileContents(StoredFile file)
        {
            return file.GetContent();
        }
    }
}
