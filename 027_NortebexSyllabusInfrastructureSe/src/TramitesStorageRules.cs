using System;
using System.Collections.Generic;
using System.Linq;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.Infrastructure.Services
{
    /// <summary>
    /// Shared checks for uploads; subclasses supply the per-id limits, and _fileTypesAllowed must
    /// be set before any extension check runs.
    /// </summary>
    public abstract class StorageRulesBase : IStorageRules
    {
        protected List<string> _fileTypesAllowed;
        public List<string> FileTypesAllowed { get { return _fileTypesAllowed; } }
        public abstract int FilesAllowed(int id);
        public abstract long MaxAllowedSize(int id);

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
        /// Each file is checked on its own against spaceUsed plus its own length, so files that
        /// each fit can together exceed the limit; an empty list returns true.
        /// </summary>
        public virtual bool CheckForSize(List<UploadFileInfo> files, long spaceUsed, int id)
        {
            bool result = true;
            foreach (var item in files)
            {
                result = result && CheckForSize(item.Content, spaceUsed, id);
            }
            return result;
        }

        public virtual bool CheckForSize(System.IO.Stream file, long spaceUsed, int id)
        {
            // Example: spaceUsed 900, file 200, limit 1000 gives 1100 > 1000, so false. Length
            // throws on streams that cannot seek.
            return file.Length + spaceUsed <= MaxAllowedSize(id);
        }

        public virtual bool CheckForNumberOfFiles(int count, int id)
        {
            return count <= FilesAllowed(id);
        }
    }

    /// <summary>
    /// Rules taken from the procedure type lookup: the allowed types are the content type names,
    /// and the limits come from the procedure type whose Id matches.
    /// </summary>
    public class TramitesStorageRules : StorageRulesBase
    {
        public TramitesStorageRules()
            : base()
        {
            var list = TipoContenidoLookup.Get();
            var allowed = list
                .Select(tc => tc.Nombre)
                .ToList();
            _fileTypesAllowed = allowed;
        }

        /// <summary>
        /// SingleOrDefault also throws if two procedure types share the same Id.
        /// </summary>
        private static TramiteAcademicoInfo ObtenerTramiteAcademicoInfo(int id)
        {
            var items = TramiteAcademicoList.Get();
            var item = items.SingleOrDefault(x => x.Id == id);
            if (item == null)
            {
                throw new Exception(string.Format("no se encontro el tipo de tramite con ID {0}", id));
            }
            return item;
        }

        public override int FilesAllowed(int id)
        {
            var tramiteInfo = ObtenerTramiteAcademicoInfo(id);
            return tramiteInfo.NumeroArchivos;
        }

        public override long MaxAllowedSize(int id)
        {
            var tramiteInfo = ObtenerTramiteAcademicoInfo(id);
            return tramiteInfo.TamanoArchivos;
        }

        /// <summary>
        /// Substring(1) strips the leading dot, so ".pdf" is compared as "pdf"; an empty extension
        /// throws here.
        /// </summary>
        public override bool CheckForExtensions(string extension)
        {
            return FileTypesAllowed.Contains(extension.Substring(1));
        }
    }
}
