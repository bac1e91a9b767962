/*
 * Editable child list of PersonaCorreo items. It is either created empty or fetched by the
 * parent's id through the data portal, with the object factory named in the attribute doing the
 * loading.
 */
using System;
using System.Data.Common;
using Csla;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [ObjectFactory("Object=PersonaCorreos;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class PersonaCorreos : SyEditableChildListBase<PersonaCorreos, PersonaCorreo>
    {
        #region Factory
        internal static PersonaCorreos NewPersonaCorreos()
        {
            // Built through the child data portal, for use as a new list inside a parent object.
            return DataPortal.CreateChild<PersonaCorreos>();
        }

        internal static PersonaCorreos GetPersonaCorreos(int padreId)
        {
            return DataPortal.Fetch<PersonaCorreos>(new SingleCriteria<PersonaCorreos, int>(padreId));
        }
        #endregion

        #region Métodos

        #region Métodos
        /// <summary>
        /// Crea un correo de forma temporal tomando los parámetros pasados respectivamente.
        /// </summary>
        /// <returns>Un correo generado de forma temporal.</returns>
        public PersonaCorreo NewPersonaCorreo()
        {
            // Returns a new item without adding it; the caller must Add it for it to belong to
            // this list.
            return PersonaCorreo.NewPersonaCorreo();
        }
        #endregion

        #region Constructor
        private PersonaCorreos() { /*Constructor Vacío*/ }
        #endregion
        #endregion
    }
}
