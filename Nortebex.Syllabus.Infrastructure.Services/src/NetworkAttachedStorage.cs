using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Core;

namespace Nortebex.Syllabus.Infrastructure.Services
{
    /// <summary>
    /// Represents data access to the filesystem located in a Common Dir.
    /// </summary>
    public class NetworkAttachedStorage
    {
        /// <summary>
        /// Defines the absolute path in where the Global Network Attached Storage is located.
        /// </summary>
        protected string _storagePath;

        /// <summary>
        /// Extensions matched exactly against FileInfo.Extension, dot included (".db"); the
        /// comparison is case-sensitive, so ".DB" is not excluded. Files with these extensions are
        /// hidden from GetFiles.
        /// </summary>
        protected List<String> _excludedExtensionFiles;

        /// <summary>
        /// Used unguarded by UploadFile (when validating) and by UploadFiles, so it must be set
        /// through StorageRulesUsed before either is called.
        /// </summary>
        protected StorageRulesBase _storageRules;

        public StorageRulesBase StorageRulesUsed
        {
            get { return _storageRules; }
            set { _storageRules = value; }
        }

        /// <summary>
        /// Returns a list of stored files located into a container      
        /// </summary>
        /// <param name="containerName">The container or directory where the files are located into the server</param>
        /// <returns>A list of Stored File objects</returns>
        public List<StoredFile> GetFiles(string containerName)
        {
            string containerPath;
            // Unlike UploadFile, listing never creates the container; a missing directory is an
            // error here.
            if (!CheckContainerExists(containerName, out containerPath)) { throw new ContainerNotFoundException(); }

            DirectoryInfo dirInfo = new DirectoryInfo(containerPath);
            // Top-level files only; subfolders of the container are not listed.
            FileInfo[] filesInfo = dirInfo.GetFiles();
            List<StoredFile> listToReturn = new List<StoredFile>();

            foreach (FileInfo fileInfo in filesInfo)
            {
                if (!_excludedExtensionFiles.Contains(fileInfo.Extension))
                {
                    var file = new StoredFile(this, fileInfo, containerPath);
                    listToReturn.Add(file);
                }
            }

            return listToReturn;
        }

        /// <summary>
        /// Returns a mime type given a filename
        /// </summary>
        /// <param name="filename">The filename</param>
        /// <returns>A mime type like application/pdf</returns>
        public string GetMimeType(string filename)
        {
            string mimeType = "application/octet-stream";
            // GetExtension returns an empty string for a name with no extension, and OpenSubKey on
            // that yields no usable key, so the default type is returned.
            string ext = System.IO.Path.GetExtension(filename).ToLower();
            // The type comes from the host's registry, so the same file can map to different types
            // on different machines.
            Microsoft.Win32.RegistryKey regKey = Registry.ClassesRoot.OpenSubKey(ext);
            if (regKey != null && regKey.GetValue("Content Type") != null)
            {
                mimeType = regKey.GetValue("Content Type").ToString();
            }
            return mimeType;
        }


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

        public ResultadoValidacion UploadFile(string containerName, string filename, MemoryStream fileContents, string contentType, bool validateRules = true, bool overwriteFile = true)
        {
            ResultadoValidacion resVal = new ResultadoValidacion { esValido = true };
            #region validacion de parametros

            if (string.IsNullOrEmpty(containerName))
                throw new ArgumentException("containername cannot be null or empty", "containername");

            if (string.IsNullOrEmpty(filename))
                throw new ArgumentException("filename cannot be null or empty", "filename");

            if (fileContents == null)
                throw new ArgumentException("filecontents cannot be null", "filecontents");

            #endregion
            string containerPath;
            // Only resolves and bounds-checks the path here; the directory may still be missing,
            // in which case GetDirectorySize counts it as 0 bytes.
            CheckContainerExists(containerName, out containerPath);

            if (validateRules)
            {
                // Rules run in a fixed order and the first failure returns; later rules are not
                // evaluated.
                if (!_storageRules.CheckForExtensions(StorageHelper.GetSimpleFileInfo(filename).Extension))
                {
                    resVal.Mensaje = "El tipo de archivo no está permitido"; 
                    resVal.esValido = false;
                    return resVal;
                }
                if (!_storageRules.CheckForSize(fileContents, GetDirectorySize(containerPath)))
                {
                    resVal.Mensaje = "El fichero sobrepasa el espacio disponible para adjuntar archivos"; 
                    resVal.esValido = false;
                    return resVal;
                }
                // Always asks for room for exactly one file, whatever the container already holds.
                if (!_storageRules.CheckForNumberOfFiles(1))
                {
                    resVal.Mensaje = "Ha llegado al límite de número de archivos permitidos"; 
                    resVal.esValido = false;
                    return resVal;
                }
            }
            // Obtenemos el nombre donde se va a guardar
            // Creamos el Directorio si no existe

            if (EnsureContainerExists(containerName, out containerPath))
            {
                SimpleFileInfo fileInfo = StorageHelper.GetSimpleFileInfo(filename);
                string verifiedSafePath = Path.Combine(containerPath, GetRealFileName(fileInfo));
                // Rechecks the final file path, because a filename with separators or ".." could
                // otherwise resolve outside the container; false means the container itself is not
                // accepted as the target.
                EnsurePathInside(containerPath, verifiedSafePath, false);

                // An existing file of the same name is overwritten in place, unless overwriteFile
                // is false.
                using (FileStream file = File.Open(verifiedSafePath, overwriteFile ? FileMode.Create : FileMode.CreateNew))
                {
                    // ToArray copies the whole buffer regardless of the stream's current Position.
                    byte[] bytes = fileContents.ToArray();
                    using (file)
                    {
                        file.Write(bytes, 0, bytes.Length);
                    }

                    file.Close();
                }
                return resVal;
            }

            // Unreachable in practice, since EnsureContainerExists either returns true or throws.
            throw new Exception("Cannot create container");
        }

        /// <summary>
        /// Wrapper method for upload multiple files
        /// </summary>
        /// <param name="containerName">The container or directory into your storage root where the file must be placed</param>
        /// <param name="files">A List of UploadFileInfo objects where each ojbect represents a file</param>
        /// <returns>True if the files were uploaded</returns>
        public bool UploadFiles(string containerName, List<UploadFileInfo> files)
        {
            List<string> extensions = new List<string>();
            // Extensions are gathered first so the whole batch is checked once before anything is
            // written.
            files.ForEach(x => extensions.Add(StorageHelper.GetSimpleFileInfo(x.Filename).Extension));
            string containerPath;
            CheckContainerExists(containerName, out containerPath);

            // Any failing rule throws and no file of the batch is written; the rules are applied
            // to the batch as a whole.
            if (!_storageRules.CheckForExtensions(extensions))
            {
                throw new Exception("tipo de archivo no permitido");
            }

            if (!_storageRules.CheckForSize(files, GetDirectorySize(containerPath)))
            {
                throw new Exception("tamano de archivo no permitido");
            }

            if (!_storageRules.CheckForNumberOfFiles(files.Count))
            {
                throw new Exception("numero de archivos no permitido");
            }

            foreach (UploadFileInfo file in files)
            {
                MemoryStream ms = new MemoryStream();
                // Copies from the source's current Position; a stream already read to its end
                // gives an empty file.
                file.Content.CopyTo(ms);
                // Each file is then revalidated individually by UploadFile with the default
                // validateRules, so a batch can still stop partway if the per-file size check
                // fails as the folder grows; files written before that remain.
                UploadFile(containerName, file.Filename, ms, file.ContentType);
            }

            return true;
        }

        /// <summary>
        /// Rebuilds the on-disk name from the parsed name and extension; the same routine is used
        /// when writing, finding and deleting, so all three agree on the name.
        /// </summary>
        protected static string GetRealFileName(SimpleFileInfo fileInfo)
        {
            if (fileInfo == null)
                throw new ArgumentException("fileInfo cannot be null", "fileInfo");

            return String.Format("{0}{1}", fileInfo.Name, fileInfo.Extension);
        }

        public string GetRealFileName(string normalFilename)
        {
            return GetRealFileName(StorageHelper.GetSimpleFileInfo(normalFilename));
        }

        /// <summary>
        /// Produces the same string as GetRealFileName for the same input.
        /// </summary>
        public string GetFriendlyFileName(string fileInfo)
        {
            SimpleFileInfo sfileInfo = StorageHelper.GetSimpleFileInfo(fileInfo);
            return sfileInfo.Name + sfileInfo.Extension;
        }

        /// <summary>
        /// Ensures the container already exists in the storage
        /// </summary>
        /// <param name="containerName">The container name that will contain a set of files</param>
        /// <returns>True if the container not exist and was created or if the container already exist</returns>
        protected bool EnsureContainerExists(string containerName, out string containerPath)
        {
            try
            {
                // CheckContainerExists still assigns containerPath when it returns false, so the
                // path is ready for creation.
                if (!CheckContainerExists(containerName, out containerPath))
                {
                    Directory.CreateDirectory(containerPath);
                }
            }
            catch (IOException iex)
            {

                throw iex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }

        /// <summary>
        /// Throws ArgumentException if containerName resolves outside _storagePath, e.g.
        /// "..\\other"; the storage root itself is allowed.
        /// </summary>
        protected bool CheckContainerExists(string containerName, out string containerPath)
        {
            containerPath = Path.Combine(_storagePath, containerName);
            EnsurePathInside(_storagePath, containerPath, true);
            return Directory.Exists(containerPath);
        }

        /// <summary>
        /// Both paths are normalised with GetFullPath and trailing separators removed. Appending a
        /// separator to the base stops a sibling like "C:\\store2" from matching base "C:\\store".
        /// Comparison ignores case, matching Windows file systems.
        /// </summary>
        private static void EnsurePathInside(string basePath, string path, bool allowBase)
        {
            char[] separators = new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
            // Empty input is treated as the current directory, so it is still resolved and
            // compared.
            string fullBase = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath).TrimEnd(separators);
            string fullPath = Path.GetFullPath(string.IsNullOrEmpty(path) ? "." : path).TrimEnd(separators);
            bool inside = fullPath.StartsWith(fullBase + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase)
                || (allowBase && string.Equals(fullPath, fullBase, StringComparison.OrdinalIgnoreCase));
            if (!inside)
                throw new ArgumentException("path is outside of the storage location", "path");
        }

        protected bool CheckFileExists(string containerPath, string filename,out string filepath)
        {
            filepath = Path.Combine(containerPath, GetRealFileName(filename));
            EnsurePathInside(containerPath, filepath, false);
            return File.Exists(filepath);
        }

        /// <summary>
        /// Returns a file using its filename
        /// </summary>
        /// <param name="containerName">Container in which the file will be stored</param>
        /// <returns>A reference to the file after all.</returns>
        public StoredFile GetFile(string containerName, string filename)
        {
            #region validacion de parametros

            if (string.IsNullOrEmpty(containerName))
                throw new ArgumentException("containerName cannot be null or empty", "containerName");

            if (string.IsNullOrEmpty(filename))
                throw new ArgumentException("filename cannot be null or empty", "filename");

            #endregion
            string containerPath;            
            if (CheckContainerExists(containerName,out containerPath))
            {                
                string filepath;                
                if (CheckFileExists(containerPath,filename,out filepath))
                {                    
                    FileInfo fileInfo = new FileInfo(filepath);
                    StoredFile file = new StoredFile(this, fileInfo, containerPath);
                    return file;
                }

                throw new StoredFileNotFoundException();
            }

            throw new ContainerNotFoundException();
        }

        /// <summary>
        /// Returns the complete route of a file, combining the path with its a container
        /// </summary>
        /// <param name="containerPath">Container path</param>
        /// <param name="fullName">File name to generate the route</param>
        /// <returns>the complete route URL of a file</returns>
        public string GetVirtualPath(string containerPath, string fullName)
        {
            string ContenedorGlobalWeb = ConfigurationManager.AppSettings["Nortebex.Syllabus.Almacenamiento.ContenedorGlobalWeb"];
            if (string.IsNullOrEmpty(ContenedorGlobalWeb))
                throw new Exception("se debe definir la ruta web de almacenamiento global");

            // Strips the storage root from the physical path to get the container's relative part,
            // e.g. root "\\\\srv\\nas" and path "\\\\srv\\nas\\c1" give "\\c1". The replacement is
            // a plain ordinal string match.
            string containerUrl = Util.UrlCombine(ContenedorGlobalWeb, containerPath.Replace(this._storagePath, ""));
            string filePath = Util.UrlCombine(containerUrl, fullName);
            return filePath;
        }

        /// <summary>
        /// Returns the contents of a file as a stream
        /// </summary>
        /// <param name="containerPath">The path of the container in which the file is located</param>
        /// <param name="filePath">The path of the file inside the container</param>
        /// <returns>A Stream object otherwise it returns an error</returns>

        public Stream GetFileContents(string containerPath, string filePath)
        {
            string verifiedSafePath = Path.Combine(containerPath, filePath);
            // Checked against the storage root, not the container, so any file under the root can
            // be read.
            EnsurePathInside(_storagePath, verifiedSafePath, false);
            using (FileStream fileStream = File.Open(verifiedSafePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return StorageHelper.ConvertStreamToMemoryStream(fileStream);
            }
        }

        /// <summary>
        /// Returns the contents of a stored file as a MemoryStream
        /// </summary>
        /// <param name="file">The file located in a container in the storage</param>
        /// <returns>A MemoryStream in which the content is stored</returns>
        public MemoryStream GetMemoryStream(StoredFile file)
        {
            string fullPath = Path.Combine(file.ContainerPath, file.FilePath);
            EnsurePathInside(_storagePath, fullPath, false);
            // Closed explicitly; an exception during the copy would leave the handle open until
            // finalisation.
            FileStream dd = File.OpenRead(fullPath);
            MemoryStream memStream = GetMemoryStream(dd);
            dd.Close();
            memStream.Position = 0;
            return memStream;
        }

        /// <summary>
        /// Describes the legacy function called to get the contents of the NAS. 
        /// Use GetMemoryStream instead.
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public byte[] GetFileContentsAsArray(StoredFile file)
        {
            // GetFileContents returns a MemoryStream built from the file, so the null branch is
            // only reached if that helper returns null.
            Stream memStream = GetFileContents(file.ContainerPath, file.FilePath);

            if (memStream != null)
            {
                return StorageHelper.ReadFullyStream(memStream);
            }
            else
            {
                throw new Exception("The specified file has returned null content");
            }
        }

        /// <summary>
        /// Deletes the file specified
        /// </summary>
        /// <param name="containerName">The container name in which the file is located</param>
        /// <param name="filename">The file name</param>
        /// <returns>True</returns>
        public bool DeleteFile(string containerName, string filename)
        {
            string containerPath;
            if (CheckContainerExists(containerName, out containerPath))
            {
                string filePath;
                if (CheckFileExists(containerPath,filename,out filePath))
                {
                    // filePath is already absolute from CheckFileExists; Path.Combine returns the
                    // second argument unchanged when it is rooted.
                    string verifiedSafeFullPath = Path.Combine(containerPath, filePath);
                    System.Console.WriteLine(verifiedSafeFullPath);
                    // Guards against the file disappearing between the existence check and the
                    // delete.
                    if (File.Exists(verifiedSafeFullPath))
                    {
                        File.Delete(verifiedSafeFullPath);
                    }
                    return true;
                }
                throw new StoredFileNotFoundException();
            }
            throw new ContainerNotFoundException();
        }

        /// <summary>
        /// Deletes a container
        /// In case the container does not exist then no action is taken
        /// </summary>
        /// <param name="containerName">The container name to be deleted</param>
        /// <returns>True if the container was deleted, also it returns true if the container was not existing.</returns>
        public bool DeleteContainer(string containerName)
        {
            string containerPath;
            if (CheckContainerExists(containerName, out containerPath))
            {
                EnsurePathInside(_storagePath, containerPath, false);
                if (Directory.Exists(containerPath))
                {
                    // Recursive: every file and subfolder in the container is removed.
                    Directory.Delete(containerPath, true);
                }
                return true;
            }
            // A missing container counts as success, so repeated deletes are harmless.
            return true; //retorna true porque se cumple que no existe el contenedor;
        }


        /// <summary>
        /// Gets the size in bytes of the specified folder
        /// </summary>
        /// <param name="folder">Absolute path to folder</param>
        /// <returns>Size of the folder in bytes</returns>
        protected static long GetDirectorySize(string folder)
        {
            // Counts this folder and all subfolders, since the size rule compares against the
            // whole container tree.
            long folderSize = 0;

            try
            {
                //Checks if the path is valid or not
                if (!Directory.Exists(folder))
                    return folderSize;

                else
                {
                    try
                    {
                        foreach (string file in Directory.GetFiles(folder))
                        {
                            if (File.Exists(file))
                            {
                                FileInfo finfo = new FileInfo(file);
                                folderSize += finfo.Length;
                            }
                        }

                        foreach (string dir in Directory.GetDirectories(folder))
                            folderSize += GetDirectorySize(dir);
                    }
                    catch (NotSupportedException e)
                    {
                        // On failure the partial total gathered so far is returned rather than an
                        // error, which makes the size check more permissive.
                        Console.WriteLine("Unable to calculate directory size: {0}", e.Message);
                    }
                }
            }
            catch (UnauthorizedAccessException e)
            {
                Console.WriteLine("Unable to calculate directory size: {0}", e.Message);
            }
            return folderSize;
        }

        /// <summary>
        /// Converts a Stream object into a Stream Memory Object
        /// </summary>
        /// <param name="stream">Stream object you need to convert into a Stream Memory</param>
        /// <returns>Returns a Memory Stream</returns>
        public static MemoryStream GetMemoryStream(Stream stream)
        {
            MemoryStream output = new MemoryStream();
            // Copies from the source's current position, and the result is left positioned at its
            // end; callers must rewind before reading.
            stream.CopyTo(output);
            return output;
            
        }
    }
}
