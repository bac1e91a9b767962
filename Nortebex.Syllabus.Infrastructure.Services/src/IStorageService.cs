using System.Collections.Generic;
using System.IO;

namespace Nortebex.Syllabus.Infrastructure.Services
{
    /// <summary>
    /// Stores files in named containers and checks each upload against the active StorageRulesUsed.
    /// </summary>
    public interface IStorageService
    {
        /// <summary>
        /// gets a list of all the files by container
        /// </summary>
        /// <param name="containerName">name of container to get the files list</param>
        List<StoredFile> GetFiles(string containerName);

        /// <summary>
        /// stores file on global storage, checks for allowed tramit type and max size
        /// </summary>
        bool UploadFile(string containerName, string filename, Stream fileContents, string contentType, int idEntidad);

        /// <summary>
        /// stores varios files on global storage, checks for allowed tramit type and max size
        /// </summary>
        bool UploadFiles(string containerName, List<UploadFileInfo> files, int idEntidad);

        /// <summary>
        /// gets the file information from persistance layer
        /// </summary>
        /// <param name="containerName">the container name</param>
        /// <param name="filename">file info</param>
        StoredFile GetFile(string containerName, string filename);

        /// <summary>
        /// gets the contents of the specified stored file
        /// </summary>
        /// <param name="file">file to get the contents of</param>
        Stream GetFileContents(StoredFile file);

        /// <summary>
        /// Loads the whole file into a byte array.
        /// </summary>
        byte[] GetFileContentsAsArray(StoredFile file);

        /// <summary>
        /// Throws ContainerNotFoundException or StoredFileNotFoundException rather than returning
        /// false.
        /// </summary>
        bool DeleteFile(string containerName, string filename);

        bool DeleteContainer(string containerName);

        /// <summary>
        /// Must be set before uploading; the upload methods use it without checking it.
        /// </summary>
        StorageRulesBase StorageRulesUsed { get; set; }
    }
}
