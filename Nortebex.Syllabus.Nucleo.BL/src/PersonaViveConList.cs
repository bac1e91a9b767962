/*
 * Fetches the read-only 'vive con' entries for a person, keyed by that person's Id wrapped in
 * SingleCriteria.
 */
using System;
using Csla;
using Csla.Serialization;
using Csla.Server;
using System.Data.SqlClient;
using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Framework.Csla.Base;



namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [ObjectFactory("Object=PersonaViveConList;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class PersonaViveConList : SyReadOnlyRootListBase<PersonaViveConList, PersonaViveConInfo>
    {
        #region Asynchronous factory methods
        public static PersonaViveConList GetPersonaViveConList(PersonaSimpleInfo padre) 
        {
            // Only padre.Id is sent; a null padre throws NullReferenceException before any portal
            // call.
            return DataPortal.Fetch<PersonaViveConList>(new SingleCriteria<PersonaViveConList, int>(padre.Id));
        }

        private PersonaViveConList()
        { /* Use factory methods instead */ }
        #endregion
    }
}
