using System;

namespace Nortebex.Syllabus.Infrastructure.Logging
{
    /// <summary>
    /// Crea la bitácora de una clase, por su tipo o por su nombre.
    /// </summary>
    public interface ILoggerFactory
    {
        ILogger Create(Type type);

        ILogger Create(string name);
    }
}
