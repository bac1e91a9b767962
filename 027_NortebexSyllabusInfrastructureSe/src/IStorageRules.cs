using System.Collections.Generic;

namespace Nortebex.Syllabus.Infrastructure.Services
{
    /// <summary>
    /// Limits looked up by procedure type id.
    /// </summary>
    public interface IStorageRules
    {
        List<string> FileTypesAllowed { get; }
        int FilesAllowed(int id);
        long MaxAllowedSize(int id);
    }
}
