/*
 * Two parameterless exceptions, raised by the storage service when a container directory or a
 * stored file is not found.
 */
namespace Nortebex.Syllabus.Infrastructure.Services
{
    public class ContainerNotFoundException : Framework.SyException
    {
        public ContainerNotFoundException() : base()
        {
        }
    }

    public class StoredFileNotFoundException : Framework.SyException
    {
        public StoredFileNotFoundException()
            : base()
        {
        }
    }
}
