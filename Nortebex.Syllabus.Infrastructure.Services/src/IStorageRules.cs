using System.Collections.Generic;

namespace Nortebex.Syllabus.Infrastructure.Services
{
    /// <summary>
    /// Limits of the uploads: allowed types, number of files and bytes.
    /// </summary>
    public interface IStorageRules
    {
        List<string> FileTypesAllowed { get; }
        int FilesAllowed();
        long MaxAllowedSize();
    }
}
