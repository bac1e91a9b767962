using System;
using System.Collections.Generic;
using System.IO;
using Nortebex.Syllabus.Framework.Core;

namespace Nortebex.Syllabus.Infrastructure.Services
{
    /// <summary>
    /// The operations of the temporary attachment storage. Containers are folders under one
    /// configured root, and every path is confined to that root. Uploads can be checked against the
    /// storage rules.
    /// </summary>
    public interface ITemporalNasService
    {
        /// <summary>
        /// Returns a list of stored files located into a container      
        /// </summary>
        /// <param name="containerName">The container or directory where the files are located into the server</param>
        /// <returns>A list of Stored File objects</returns>
        List<StoredFile> GetFiles(string containerName);

        /// <summary>
        /// Every file uploaded must be saved into a Storage Container
        /// This method will create an entry in the Container storing the filecontents
        /// If the container does not exist, will be created
        /// </summary>
        /// <param name="containerName">Container in which the file will be stored</param>
        /// <param name="filename">Filename of the file including its extensions</param>
        /// <param name="fileContents">Contents of the file, cannot be null, if file is empty, 
        /// then pass an empty file into the stream</param>        
        /// <param name="contentType">The Mime Type of the file. You can retrieve it 
        /// from the GetMimeType method</param>
        /// <param name="validateRules">Flag that indicates if you should apply the storage rules 
        /// to the file. If set to True, the rule set previously setup is used.</param>
        /// <param name="overwriteFile">If False, a file of the same name already in the container
        /// is not replaced and an IOException is thrown.</param>
        /// <returns>The validation result; the file and a Container will be
        /// created if they not exists.</returns>
        ResultadoValidacion UploadFile(string containerName, string filename, MemoryStream fileContents, string contentType, bool validateRules = true, bool overwriteFile = true);

        /// <summary>
        /// Wrapper method for upload multiple files
        /// </summary>
        /// <param name="containerName">The container or directory into your storage root where the file must be placed</param>
        /// <param name="files">A List of UploadFileInfo objects where each ojbect represents a file</param>
        /// <returns>True if the files were uploaded</returns>
        bool UploadFiles(string containerName, List<UploadFileInfo> files);

        /// <summary>
        /// Returns a file using its filename
        /// </summary>
        /// <param name="containerName">Container in which the file will be stored</param>
        /// <returns>A reference to the file after all.</returns>
        StoredFile GetFile(string containerName, string filename);

        /// <summary>
        /// Returns the contents of a stored file as a MemoryStream
        /// </summary>
        /// <param name="file">The file located in a container in the storage</param>
        /// <returns>A MemoryStream in which the content is stored</returns>
        MemoryStream GetMemoryStream(StoredFile file);

        /// <summary>
        /// Returns the contents of a file as a stream
        /// </summary>
        /// <param name="containerPath">The path of the container in which the file is located</param>
        /// <param name="filePath">The path of the file inside the container</param>
        /// <returns>A Stream object otherwise it returns an error</returns>
        Stream GetFileContents(string containerPath, string filePath);

        /// <summary>
        /// Returns the contents of a stored file as an Array
        /// </summary>
        /// <param name="file">The file located in a container in the storage</param>
        /// <returns>A Byte array with the contents of the file.</returns>
        byte[] GetFileContentsAsArray(StoredFile file);

        /// <summary>
        /// Deletes the file specified
        /// </summary>
        /// <param name="containerName">The container name in which the file is located</param>
        /// <param name="filename">The file name</param>
        /// <returns>True</returns>
        bool DeleteFile(string containerName, string filename);

        /// <summary>
        /// Deletes a container
        /// In case the container does not exist then no action is taken
        /// </summary>
        /// <param name="containerName">The container name to be deleted</param>
        /// <returns>True if the container was deleted, also it returns true if the container was not existing.</returns>
        bool DeleteContainer(string containerName);

        #region Properties

        /// <summary>
        /// Defines a set of rules that could be taken into account, especially against the files uploaded to the storage
        /// </summary>
        StorageRulesBase StorageRulesUsed { get; set; }
        #endregion

        #region Misc
        /// <summary>
        /// Returns a MIME type looked up from the extension, or "application/octet-stream" when none
        /// is registered.
        /// </summary>
        string GetMimeType(string filename);

        /// <summary>
        /// Returns the name used on disk for the given file name, which is the parsed name followed
        /// by its extension.
        /// </summary>
        string GetRealFileName(string normalFilename);

        /// <summary>
        /// Returns the complete route of a file, combining the path with its a container
        /// </summary>
        /// <param name="containerPath">Container path</param>
        /// <param name="fullName">File name to generate the route</param>
        /// <returns>the complete route URL of a file</returns>
        string GetVirtualPath(string containerPath, string fullName); 
        #endregion
    }
}
