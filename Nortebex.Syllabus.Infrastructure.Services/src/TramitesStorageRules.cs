using System.Collections.Generic;
using System.Linq;
using Nortebex.Syllabus.Framework.Core;

namespace Nortebex.Syllabus.Infrastructure.Services
{
    /// <summary>
    /// Shared checks for uploads; subclasses supply the limits, and _fileTypesAllowed must
    /// be set before any extension check runs.
    /// </summary>
    public abstract class StorageRulesBase : IStorageRules
    {
        protected List<string> _fileTypesAllowed;
        public List<string> FileTypesAllowed { get { return _fileTypesAllowed; } }
        public abstract int FilesAllowed();
        public abstract long MaxAllowedSize();

        /// <summary>
        /// Every extension must pass; an empty list returns true.
        /// </summary>
        public virtual bool CheckForExtensions(List<string> extensions)
        {
            bool result = true;
            foreach (var item in extensions)
            {
                result = result && CheckForExtensions(item);
            }
            return result;
        }

        public virtual bool CheckForExtensions(string extension)
        {
            return FileTypesAllowed.Contains(extension);
        }

        /// <summary>
        /// Each file is checked against spaceUsed plus the files before it in the list, so the
        /// batch as a whole must fit; an empty list returns true.
        /// </summary>
        public virtual bool CheckForSize(List<UploadFileInfo> files, long spaceUsed)
        {
            bool result = true;
            foreach (var item in files)
            {
                result = result && CheckForSize(item.Content, spaceUsed);
                spaceUsed += item.Content.Length;
            }
            return result;
        }

        public virtual bool CheckForSize(System.IO.Stream file, long spaceUsed)
        {
            // Example: spaceUsed 900, file 200, limit 1000 gives 1100 > 1000, so false. Length
            // throws on streams that cannot seek.
            return file.Length + spaceUsed <= MaxAllowedSize();
        }

        public virtual bool CheckForNumberOfFiles(int count)
        {
            return count <= FilesAllowed();
        }
    }

    /// <summary>
    /// Rules of a procedure request: the allowed types are the content type names, the limits are
    /// those of the procedure type, and the files already attached to the request count against
    /// them on every check.
    /// </summary>
    public class TramitesStorageRules : StorageRulesBase
    {
        private readonly int _numeroArchivos;
        private readonly long _tamanoArchivos;
        private readonly int _archivosCargados;
        private readonly long _espacioUsado;

        public TramitesStorageRules(int numeroArchivos, long tamanoArchivos, int archivosCargados, long espacioUsado)
            : base()
        {
            var list = TipoContenidoLookup.Get();
            var allowed = list
                .Select(tc => tc.Nombre)
                .ToList();
            _fileTypesAllowed = allowed;
            _numeroArchivos = numeroArchivos;
            _tamanoArchivos = tamanoArchivos;
            _archivosCargados = archivosCargados;
            _espacioUsado = espacioUsado;
        }

        public override int FilesAllowed()
        {
            return _numeroArchivos;
        }

        public override long MaxAllowedSize()
        {
            return _tamanoArchivos;
        }

        public override bool CheckForSize(System.IO.Stream file, long spaceUsed)
        {
            return base.CheckForSize(file, spaceUsed + _espacioUsado);
        }

        public override bool CheckForNumberOfFiles(int count)
        {
            return base.CheckForNumberOfFiles(count + _archivosCargados);
        }

        /// <summary>
        /// The leading dot is stripped, so ".pdf" is compared as "pdf"; a name with no extension
        /// is not allowed.
        /// </summary>
        public override bool CheckForExtensions(string extension)
        {
            return FileTypesAllowed.Contains(extension.TrimStart('.'));
        }
    }
}
