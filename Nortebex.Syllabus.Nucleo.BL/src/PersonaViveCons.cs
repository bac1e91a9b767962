/*
 * Editable child list of PersonaViveCon items. NewPersonaViveCons creates an empty list through
 * the child data portal, and GetPersonaViveCons loads one through a root Fetch keyed by an integer
 * in SingleCriteria. The factory named in the attribute carries out both operations.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Csla;
using Csla.Rules.CommonRules;
using Csla.Serialization;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
	/// <summary>
    /// Utilizada en la inserci&#243;n o actualizaci&#243;n de una PERSONA_VIVE
	/// </summary>
    [ObjectFactory("Object=PersonaViveCons;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    [Serializable]
    public class PersonaViveCons: SyEditableChildListBase<PersonaViveCons, PersonaViveCon>
    {
        public static PersonaViveCons NewPersonaViveCons()
        {
            return Csla.DataPortal.CreateChild<PersonaViveCons>();
        }
        /// <summary>
        /// e.g. GetPersonaViveCons(7) sends a SingleCriteria whose Value is 7 to the root Fetch.
        /// </summary>
        public static PersonaViveCons GetPersonaViveCons(int criteria)
        {
            Csla.SingleCriteria<PersonaViveCons, int> singleCriteria = new SingleCriteria<PersonaViveCons, int>(criteria);
            return Csla.DataPortal.Fetch<PersonaViveCons>(singleCriteria);
        }
        /// <summary>
        /// Being private, the constructor leaves the two static methods as the entry points for
        /// outside callers.
        /// </summary>
        private PersonaViveCons()
        { }
    }
}
