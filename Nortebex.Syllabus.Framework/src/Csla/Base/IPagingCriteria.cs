using Csla;

namespace Nortebex.Syllabus.Framework.Csla.Base
{
    /// <summary>
    /// start is the first row and limit is the page size, so start 20 with limit 10 returns rows 20
    /// through 29. most caps the query size.
    /// </summary>
    public interface IPagingCriteria : ICriteria
    {
        /// <summary>
        /// Indica el número de fila del resultado para comenzar a obtener
        /// </summary>
        int start { get; }

        /// <summary>
        /// Indica la cantidad de registros para obtener
        /// </summary>
        int limit { get; }

        /// <summary>
        /// indica el número máximo de registros que puede contener un query
        /// </summary>
        int most { get; }

        /// <summary>
        /// Permite establecer un criterio de negocio personalizado
        /// </summary>
        IBusinessCriteria BusinessCriteria { get; }
    }

}
