/*
 * Implements IStorageService over a local directory tree. Each container is a subdirectory of the
 * root path given to the constructor, and each stored file is a plain file inside it. Public
 * operations resolve the container through CheckContainerExists, which also keeps the resolved
 * path inside the root. Uploads are checked against the rules set through StorageRulesUsed, which
 * must be assigned first: extension, total size counted with what the container already holds, and
 * file count are all checked before any bytes are written. Listings and lookups build StoredFile
 * objects whose Url comes from an app setting and whose content type comes from the Windows
 * registry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using System.Configuration;
using Nortebex.Syllabus.Framework;

namespace Nortebex.Syllabus.Infrastructure.Services
{
    public class LocalStorageService : IStorageService
    {
        /// <summary>
        /// Root directory under which every container lives; it is also stripped as text from
        /// container paths when URLs are built.
        /// </summary>
        private string _storagePath;
        /// <summary>
        /// Extensions hidden from GetFiles, matched exactly as FileInfo.Extension reports them,
        /// with the dot and case included.
        /// </summary>
        private List<string> _excludedExtensionFiles;
        /// <summary>
        /// Null until StorageRulesUsed is set. UploadFile and UploadFiles dereference it, so rules
        /// must be assigned before any upload.
        /// </summary>
        private StorageRulesBase _storageRules;
        public StorageRulesBase StorageRulesUsed
        {
            get { return _storageRules; }
            set { _storageRules = value; }
        }

        public LocalStorageService(string storagePath)
        {
            // A null or empty root is refused; the path is not checked for existence here.
            if (string.IsNullOrEmpty(storagePath))
            {
                throw new System.Exception("repositorio base no definido");                
            }

            _storagePath = storagePath;
            _excludedExtensionFiles = new List<string>();

            _excludedExtensionFiles.Add(".db");
        }

        public List<StoredFile> GetFiles(string containerName)
        {
            string containerPath = string.Empty;

            // A name that resolves outside the root throws ArgumentException inside
            // CheckContainerExists before this check is reached.
            if (!CheckContainerExists(containerName, out containerPath))
            {
                throw new ContainerNotFoundException();
            }

            var directory = new DirectoryInfo(containerPath);

            // Only top-level files are listed; subdirectories of the container are ignored.
            FileInfo[] files = directory.GetFiles();

            var lista = new List<StoredFile>();
            StoredFile storedFile;
            foreach (var file in files)
            {
                if (!_excludedExtensionFiles.Contains(file.Extension))
                {
                    // Name and Url use the on-disk name, and Extension keeps its original case.
                    // The content type lookup lowercases the extension.
                    storedFile = new StoredFile
                     {
                         Name = GetFriendlyFileName(file.Name),
                         Extension = Path.GetExtension(file.Name),
                         ContentType = GetMimeType(file.Name),
                         LastUpdateTimeStamp = file.LastWriteTimeUtc,
                         containerPath = containerPath,
                         filePath = file.FullName,
                         Url = GetVirtualPath(containerPath, file.Name)
                     };

                    lista.Add(storedFile);
                }
            }

            return lista;
        }

        /// <summary>
        /// Looks up the lowercased extension under HKEY_CLASSES_ROOT and uses its Content Type
        /// value, so "Report.PDF" queries ".pdf". When that key or value is absent, the result is
        /// application/octet-stream.
        /// </summary>
        private string GetMimeType(string filename)
        {
            string mimeType = "application/octet-stream";
            string extension = Path.GetExtension(filename).ToLower();
            RegistryKey regKey = Registry.ClassesRoot.OpenSubKey(extension);
            if ((regKey != null) && (regKey.GetValue("Content Type") != null))
            {
                mimeType = regKey.GetValue("Content Type").ToString();
            }
            return mimeType;
        }

        public bool UploadFile(string containerName, string filename, Stream fileContents, string contentType, int id)
        {
            if (string.IsNullOrEmpty(containerName))
                throw new ArgumentException("containername cannot be null or empty", "containername");

            if (string.IsNullOrEmpty(filename))
                throw new ArgumentException("filename cannot be null or empty", "filename");

            if (fileContents == null)
                throw new ArgumentException("filecontents cannot be null", "filecontents");

            string containerPath = string.Empty;

            // The return value is ignored here. The call is made for the containment check and the
            // containerPath output, and a container that does not exist yet measures as 0 bytes
            // below.
            CheckContainerExists(containerName, out containerPath);
            
            //reglas de tramite
            if(!_storageRules.CheckForExtensions(StorageHelper.GetSimpleFileInfo(filename).Extension))
            {
                throw new System.Exception("tipo de archivo no permitido");
            }
            // The upload's Length plus everything already under the container, subdirectories
            // included, must fit the rules' limit, so fileContents must report a Length.
            if(!_storageRules.CheckForSize(fileContents, GetDirectorySize(containerPath)))
            {
                throw new System.Exception("tamano de archivo no permitido");
            }
            // A single upload counts as one file; the rules object adds any count it already
            // carries.
            if (!_storageRules.CheckForNumberOfFiles(1))
            {
                throw new System.Exception("numero de archivos no permitido");
            }
            
            // The container is created only after all three rules pass, so a rejected upload
            // leaves no new directory behind.
            if (EnsureContainerExists(containerName, out containerPath))
            {
                // Only the bare name and extension survive, so "docs/a.txt" is written as "a.txt"
                // directly in the container.
                SimpleFileInfo s = StorageHelper.GetSimpleFileInfo(filename);                
                string fileusado = Path.Combine(containerPath, GetRealFileName(s));

                FileStream fs = null;
                // An existing file with the same name is truncated and overwritten rather than
                // rejected.
                if (File.Exists(fileusado))
                {
                    fs = System.IO.File.Open(fileusado, System.IO.FileMode.Truncate);
                }
                else
                {
                    fs = System.IO.File.Open(fileusado, System.IO.FileMode.Create);
                }

                // The whole source stream is read into memory, from its current position, before
                // anything is written.
                byte[] filebytes = StorageHelper.ReadFullyStream(fileContents);

                using (fs)
                {
                    fs.Write(filebytes, 0, filebytes.Length);
                }

                return true;
            }

            throw new System.Exception("Cannot create container");
        }

        /// <summary>
        /// guarda varios archivos
        /// </summary>
        public bool UploadFiles(string containerName, List<UploadFileInfo> files, int id)
        {
            // Extensions are gathered first so the batch is accepted or rejected as a whole before
            // any file is written.
            List<string> extensions = new List<string>();
            files.ForEach(x =>
            {
                extensions.Add(StorageHelper.GetSimpleFileInfo(x.Filename).Extension);
            });
            string containerPath = string.Empty;
            CheckContainerExists(containerName, out containerPath);

            //reglas de tramite
            if (!_storageRules.CheckForExtensions(extensions))
            {
                throw new System.Exception("tipo de archivo no permitido");
            }
            // Sizes are checked cumulatively. With 0 bytes used, a 60-byte limit and files of 40
            // and 30 bytes, the second check sees 30+40=70 and fails.
            if (!_storageRules.CheckForSize(files, GetDirectorySize(containerPath)))
            {
                throw new System.Exception("tamano de archivo no permitido");
            }
            if (!_storageRules.CheckForNumberOfFiles(files.Count))
            {
                throw new System.Exception("numero de archivos no permitido");
            }

            // Each file then goes through UploadFile, which repeats the per-file checks against
            // the container as earlier files of the batch enlarge it. A throw there leaves the
            // earlier files already written.
            foreach (var file in files)
            {
                UploadFile(containerName, file.Filename, file.Content, file.ContentType, id);
            }

            return true;
        }

        /// <summary>
        /// Null info is rejected; otherwise the result is Name followed by Extension, as in
        /// SimpleFileInfo.ToString.
        /// </summary>
        private static string GetRealFileName(SimpleFileInfo fileInfo)
        {
            if (fileInfo == null)
                throw new System.ArgumentException("fileInfo cannot be null", "fileInfo");

            return string.Format("{0}{1}", fileInfo.Name, fileInfo.Extension);
        }

        private static string GetRealFileName(string normalFilename)
        {
            return GetRealFileName(StorageHelper.GetSimpleFileInfo(normalFilename));
        }

        /// <summary>
        /// Round-trips a name through GetSimpleFileInfo, so "report.v2.pdf" stays "report.v2.pdf"
        /// and any directory part is dropped.
        /// </summary>
        private static string GetFriendlyFileName(string fileInfo)
        {
            SimpleFileInfo tmp = StorageHelper.GetSimpleFileInfo(fileInfo);
            return tmp.Name + tmp.Extension;
        }

        /// <summary>
        /// Creates the container if it is missing, and either returns true or throws.
        /// Directory.CreateDirectory also creates any missing parent directories.
        /// </summary>
        private bool EnsureContainerExists(string containerName, out string containerPath)
        {
            try
            {
                if (!CheckContainerExists(containerName, out containerPath))
                {
                    Directory.CreateDirectory(containerPath);
                }
            }
            catch (IOException ioe)
            {
                throw ioe;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return true;
        }

        private bool CheckContainerExists(string containerName, out string containerPath)
        {
            containerPath = Path.Combine(_storagePath, containerName);

            // Both paths are made absolute with exactly one trailing separator, and case is
            // ignored. With root "D:\store", "D:\store\a" is accepted, while "D:\store2\a" and
            // "..\x" are rejected.
            string basePath = Path.GetFullPath(_storagePath)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullContainerPath = Path.GetFullPath(containerPath)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;

            if (!fullContainerPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("containerName must be inside the storage base", "containerName");
            }

            // An empty name resolves to the root itself and passes here; DeleteContainer refuses
            // that case separately.
            return Directory.Exists(containerPath);
        }

        private bool CheckFileExists(string containerPath, string filename, out string filepath)
        {
            // Combines the container path with the bare name from GetRealFileName, so any
            // directory parts in filename are ignored.
            filepath = Path.Combine(containerPath, GetRealFileName(filename));
            return File.Exists(filepath);
        }

        /// <summary>
        /// A .db file can be fetched here by its exact name even though GetFiles hides it.
        /// </summary>
        public StoredFile GetFile(string containerName, string filename)
        {
            if (string.IsNullOrEmpty(containerName))
            {
                throw new ArgumentException("containerName cannot be null or empty", "containerName");
            }

            if (string.IsNullOrEmpty(filename))
            {
                throw new ArgumentException("filename cannot be null or empty", "filename");
            }

            string containerPath;
            if (CheckContainerExists(containerName, out containerPath))
            {
                string fullpath;

                if (CheckFileExists(containerPath, filename, out fullpath))
                {
                    FileInfo info = new FileInfo(fullpath);

                    StoredFile storedFile = new StoredFile
                    {
                        Name = GetFriendlyFileName(info.Name),
                        Extension = info.Extension,
                        ContentType = GetMimeType(info.Name),
                        LastUpdateTimeStamp = info.LastWriteTimeUtc,
                        containerPath = containerPath,
                        filePath = info.FullName,
                        Url = GetVirtualPath(containerPath, info.Name)
                    };

                    return storedFile;
                }
                else
                {
                    throw new StoredFileNotFoundException();
                }
            }
            else
            {
                throw new ContainerNotFoundException();
            }
        }

        private string GetVirtualPath(string containerPath, string fullName)
        {
            // The web base is required. Without it, every listing or lookup throws, even for files
            // that exist.
            string appRelativeBase = ConfigurationManager.AppSettings["Nortebex.Syllabus.Almacenamiento.ContenedorGlobalWeb"];
            if(string.IsNullOrEmpty(appRelativeBase))
            {
                throw new System.Exception("se debe definir la ruta web de almacenamiento global");
            }
            // Removes the root text from containerPath to leave the container's relative part.
            // Root "D:\store" and container "D:\store\abc" leave "\abc", which Util.UrlCombine
            // joins to the web base.
            string containerVirtualPath =
                Util.UrlCombine(appRelativeBase, containerPath.Replace(this._storagePath, ""));

            string urlVirtualPath = Util.UrlCombine(containerVirtualPath, fullName);

            return urlVirtualPath;
        }

        public Stream GetFileContents(StoredFile file)
        {
            // filePath is a full path, so Path.Combine returns it unchanged and containerPath has
            // no effect.
            string filepath = Path.Combine(file.containerPath, file.filePath);
            using (FileStream fileStream = File.Open(filepath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // The file is copied into memory and closed before returning. The caller gets a
                // stream positioned at 0 that is independent of the file.
                return StorageHelper.ConvertStreamToMemoryStream(fileStream);
            }
        }

        public byte[] GetFileContentsAsArray(StoredFile file)
        {
            Stream stream = GetFileContents(file);
            if (stream != null)
            {
                // Reads the in-memory copy from position 0 to its end.
                return StorageHelper.ReadFullyStream(stream);
            }
            else
            {
                throw new System.Exception("The specified file has returned null content");
            }
        }

        public bool DeleteFile(string containerName, string filename)
        {
            string containerPath = string.Empty;

            if (CheckContainerExists(containerName, out containerPath))
            {
                string fileRealName = string.Empty;

                // fileRealName receives the full file path, so the Combine below yields that same
                // path.
                if (CheckFileExists(containerPath, filename, out fileRealName))
                {
                    string filepath = Path.Combine(containerPath, fileRealName);

                    Console.WriteLine(filepath);
                    File.Delete(filepath);
                    return true;
                }
                else
                {
                    throw new StoredFileNotFoundException();
                }
            }
            else
            {
                throw new ContainerNotFoundException();
            }
        }

        public bool DeleteContainer(string containerName)
        {
            string containerPath = string.Empty;
            if (CheckContainerExists(containerName, out containerPath))
            {
                // A name such as "" or "." resolves to the root itself, which passes the
                // containment check. This comparison refuses it so the root itself is not deleted.
                if (string.Equals(
                    Path.GetFullPath(containerPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar),
                    Path.GetFullPath(_storagePath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar),
                    StringComparison.OrdinalIgnoreCase))
                {
                    throw new ArgumentException("containerName must be inside the storage base", "containerName");
                }
                // The recursive delete removes all files and subdirectories of the container.
                Directory.Delete(containerPath, true);
                return true;
            }
            else
            {
                throw new ContainerNotFoundException();
            }
        }

        /// <summary>
        /// Sums file lengths recursively: files of 100 and 50 bytes plus a subdirectory holding 30
        /// bytes give 180. A missing folder gives 0.
        /// </summary>
        private static long GetDirectorySize(string folder)
        {
            long size = 0;
            try
            {
                if (!Directory.Exists(folder))
                {
                    return size;
                }
                // Calculate total bytes of all files in a loop.
                try
                {
                    // An UnauthorizedAccessException or NotSupportedException is written to the
                    // console, and the bytes counted so far are returned. A failing subdirectory's
                    // own call catches its exception and contributes only what it had counted.
                    foreach (var file in Directory.GetFiles(folder))
                    {
                        // Use FileInfo to get length of each file.
                        if (File.Exists(file))
                        {
                            FileInfo info = new FileInfo(file);
                            size += info.Length;
                        }
                    }
                    // Add subdirectory sizes.
                    foreach (var directory in Directory.GetDirectories(folder))
                    {
                        size += GetDirectorySize(directory);
                    }
                }
                catch (NotSupportedException e)
                {
                    Console.WriteLine("Unable to calculate directory size: {0}", e.Message);
                }
            }
            catch (UnauthorizedAccessException e)
            {
                Console.WriteLine("Unable to calculate directory size: {0}", e.Message);
            }
            return size;
        }
    }
}
