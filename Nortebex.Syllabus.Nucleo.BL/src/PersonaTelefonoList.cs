/*
 * A read-only root list of PersonaTelefonoInfo for one person. Both factory methods wrap the
 * person's id in a SingleCriteria and fetch through the factory named in the attribute. One takes
 * the id directly, and the other reads it from a PersonaSimpleInfo.
 */
using System;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Dal;
using Csla.Data;

namespace Nortebex.Syllabus.Nucleo.BL
{
    #region DataPortal
    [Serializable]
    [ObjectFactory("Object=PersonaTelefonoList;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class PersonaTelefonoList : SyReadOnlyRootListBase<PersonaTelefonoList, PersonaTelefonoInfo>
    {
        /// <summary>
        /// Takes the raw id and sends the same criteria that GetPersonaTelefonoList builds.
        /// </summary>
        public static PersonaTelefonoList Get(int id)
        {
            // llamo a la creación de PersonaTelefonoList
            return DataPortal.Fetch<PersonaTelefonoList>(
            new SingleCriteria<PersonaTelefonoList, int>(id));
        }

        /// <summary>
        /// persona must not be null, since its Id is read before the fetch starts.
        /// </summary>
        public static PersonaTelefonoList GetPersonaTelefonoList(PersonaSimpleInfo persona)
        {
            return DataPortal.Fetch<PersonaTelefonoList>(
                new SingleCriteria<PersonaTelefonoList, int>(persona.Id));
        }


        #region Constructores
        private PersonaTelefonoList()
        {
            // require use of factory methods
        }
        #endregion
    }

    #endregion
}
