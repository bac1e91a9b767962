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
        /// <summary>
        /// Set only inside this assembly, by the storage service.
        /// </summary>
        public string Url { get; internal set; }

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
