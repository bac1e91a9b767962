/*
 * Paging request that pairs a valid business criteria with a start offset and a page size, and
 * rejects bad input with argument exceptions instead of adjusting it.
 */
namespace Nortebex.Syllabus.Framework.Csla.Base
{
    using System;

    /// <summary>
    /// Representa los criterios de búsqueda específicos para la paginación de resultados.
    /// </summary>
    [Serializable]
    public class PagingCriteria : SyCriteriaBase<PagingCriteria>, IPagingCriteria
    {
        public IBusinessCriteria BusinessCriteria { get; private set; }

        public int start { get; private set; }

        public int limit { get; private set; }

        public int most { get; private set; }

        /// <summary>
        /// Uses a page size of 20.
        /// </summary>
        public PagingCriteria(IBusinessCriteria criteria, int start) : this(criteria, start, 20)
        {
            
        }

        public PagingCriteria(IBusinessCriteria criteria, int start, int limit)
        {
            if(criteria == null)
            {
                throw new ArgumentNullException();
            }

            // Criteria reporting IsValid as false are refused up front.
            if(criteria.IsValid == false)
            {
                throw new ArgumentException();
            }

            if (start < 0)
            {
                throw new ArgumentException();
            }

            if(limit <= 0)
            {
                throw new ArgumentException();
            }

            // Upper bound on limit, readable through most. Example: a limit of 300 passes, while
            // 301 throws ArgumentException, as does 0.
            most = 300;

            if(limit > most)
            {
                throw new ArgumentException();
            }

            this.BusinessCriteria = criteria;
            this.start = start;
            this.limit = limit;
        }
    }
}
