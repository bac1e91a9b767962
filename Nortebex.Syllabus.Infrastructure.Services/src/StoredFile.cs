using System;
using System.IO;
using CommonServiceLocator;

namespace Nortebex.Syllabus.Infrastructure.Services
{
    /// <summary>
    /// entity type class that wraps an stored file
    /// </summary>
    public class StoredFile
    {
        public string Name { get; set; }
        public string ContentType { get; set; }
        public string Extension { get; set; }
        public DateTime LastUpdateTimeStamp { get; set; }        
        internal string containerPath;
        internal string filePath;
        private readonly NetworkAttachedStorage _storage;
        /// <summary>
        /// Set only inside this assembly, by the storage service.
        /// </summary>
        public string Url { get; internal set; }

        public string ContainerPath { get { return containerPath; } }
        public string FilePath { get { return filePath; } }

        public StoredFile()
        {
        }

        /// <summary>
        /// A file found by the NAS storage in the container at containerPath; its contents are read
        /// back through that same storage.
        /// </summary>
        public StoredFile(NetworkAttachedStorage storage, FileInfo fileInfo, string containerPath)
        {
            _storage = storage;
            Name = storage.GetFriendlyFileName(fileInfo.Name);
            Extension = fileInfo.Extension;
            ContentType = storage.GetMimeType(fileInfo.Name);
            LastUpdateTimeStamp = fileInfo.LastWriteTimeUtc;
            this.containerPath = containerPath;
            filePath = fileInfo.FullName;
            Url = storage.GetVirtualPath(containerPath, fileInfo.Name);
        }

        /// <summary>
        /// Loads the whole file, through the NAS storage that found it, into a new stream
        /// positioned at its start.
        /// </summary>
        public MemoryStream GetContent()
        {
            MemoryStream content = _storage.GetMemoryStream(this);
            content.Position = 0;
            return content;
        }

        /// <summary>
        /// Each read resolves the service and loads the whole file into a new stream, which the
        /// caller must dispose.
        /// </summary>
        public Stream Contents
        {
            get
            {
                IStorageService iss = ServiceLocator.Current.GetInstance<IStorageService>();
                return iss.GetFileContents(this);
            }
        }
    }
}
