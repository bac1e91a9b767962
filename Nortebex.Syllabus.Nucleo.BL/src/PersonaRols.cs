/*
 * Editable child list of a person's roles. NewPersonaRols builds an empty list through the child
 * data portal, while Get fetches one by an int key through the root data portal.
 */
using System;
using Csla;
using Csla.Serialization;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [ObjectFactory("Object=PersonaRols;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class PersonaRols : SyEditableChildListBase<PersonaRols, PersonaRol>
    {
        #region Factory Methods
        public static PersonaRols NewPersonaRols()
        {
            return DataPortal.CreateChild<PersonaRols>();
        }

        public static PersonaRols Get(int criteria)
        {
            return DataPortal.Fetch<PersonaRols>(new SingleCriteria<PersonaRols, int>(criteria));
        }

        private PersonaRols() { }
        #endregion
    }
}
