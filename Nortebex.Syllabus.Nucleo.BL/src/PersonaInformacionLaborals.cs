using System;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
using Nortebex.Syllabus.Framework.Dal;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Odbc;
using Csla.Data;
using Csla.Core;
namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Lista de información laboral de una persona.
    /// </summary>
    [global::System.Serializable]
    [Csla.Server.ObjectFactory("Object=PersonaInformacionLaborals;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class PersonaInformacionLaborals : SyEditableChildListBase<PersonaInformacionLaborals, PersonaInformacionLaboral>
    {
        #region  Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="PersonaInformacionLaborals"/> collection.
        /// </summary>
        /// <returns>A reference to the created <see cref="PersonaInformacionLaborals"/> collection.</returns>
        public static PersonaInformacionLaborals NewPersonaInformacionLaborals()
        {
            // This creates an empty child list through the child data portal. It is used for a
            // person that has not yet been stored.
            return DataPortal.CreateChild<PersonaInformacionLaborals>();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="PersonaInformacionLaborals"/> collection, based on given parameters.
        /// </summary>
        /// <param name="criteria">The Id parameter of the PersonaInformacionLaborals to fetch.</param>
        /// <returns>A reference to the fetched <see cref="PersonaInformacionLaborals"/> collection.</returns>
        public static PersonaInformacionLaborals GetPersonaInformacionLaborals(int criteria)
        {
            // This loads the list through the data portal using the ObjectFactory named on the
            // class, with the integer wrapped in SingleCriteria.
            return DataPortal.Fetch<PersonaInformacionLaborals>(new SingleCriteria<PersonaInformacionLaborals, int>(criteria));
        }

        /// <summary>
        /// The private constructor forces callers through the factory methods.
        /// </summary>
        private PersonaInformacionLaborals()
        {
        }
        #endregion
    }
}
