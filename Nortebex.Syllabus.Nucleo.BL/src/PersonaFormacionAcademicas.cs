using System;
using Csla;
using Csla.Serialization;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Core;

/// <summary>
/// Esta clase define las reglas de la colección formación académica.
/// </summary>


namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Editable child list of the academic background of a person.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=PersonaFormacionAcademicas;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class PersonaFormacionAcademicas : SyEditableChildListBase<PersonaFormacionAcademicas, PersonaFormacionAcademica>
    {

        #region Factory Methods
        public static PersonaFormacionAcademicas NewPersonaFormacionAcademicas()
        {
            return DataPortal.CreateChild<PersonaFormacionAcademicas>();
        }

        /// <summary>
        /// Fetched by one integer criteria, usually the owner id.
        /// </summary>
        public static PersonaFormacionAcademicas GetPersonaFormacionAcademicas(int criteria)
        {
            return DataPortal.Fetch<PersonaFormacionAcademicas>(new SingleCriteria<PersonaFormacionAcademicas, int>(criteria));
        }



        private PersonaFormacionAcademicas() { /* para ser utilizado únicamente dentro de la colección de registros */ }
        #endregion
    }
}
