/*
 * Editable list of PublicacionFlujo children owned by a Publicacion. The parent obtains it either
 * empty, for a new publication, or fetched by the parent's id.
 */
using System;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
using Nortebex.Syllabus.Framework.Dal;

namespace Nortebex.Syllabus.Infrastructure.BusinessRules.Ilog
{
    [Serializable()]
    public class PublicacionFlujos : BusinessListBase<PublicacionFlujos, PublicacionFlujo>
    {
        private PublicacionFlujos() 
        {
            
        }

        internal static PublicacionFlujos NewPublicacionFlujos()
        {
            return DataPortal.CreateChild<PublicacionFlujos>();
        }

        internal static PublicacionFlujos GetPublicacionFlujos(int padreId)
        {
           // The parent publication's id is passed as the child-fetch criteria.
           return  DataPortal.FetchChild<PublicacionFlujos>(new SingleCriteria<PublicacionFlujos, int>(padreId));
        }
    }
}
