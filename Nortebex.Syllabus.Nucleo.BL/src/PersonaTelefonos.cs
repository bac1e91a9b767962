using System;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Csla.Data;
using Csla.Server;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [ObjectFactory("Object=PersonaTelefonos;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class PersonaTelefonos : SyEditableChildListBase<PersonaTelefonos, PersonaTelefono>
	{
		#region Factory Methods

		/// <summary>
        /// Se debe invocar solo desde la raiz
		/// </summary>
		internal static PersonaTelefonos NewPersonaTelefonos()
		{
			return DataPortal.CreateChild<PersonaTelefonos>();
		}

		/// <summary>
        /// Se debe invocar solo desde la raiz
		/// </summary>
		internal static PersonaTelefonos GetPersonaTelefonos(int criteria)
		{
            // Loaded through a root-style fetch keyed by criteria.
            return DataPortal.Fetch<PersonaTelefonos>(
			new SingleCriteria<PersonaTelefonos, int>(criteria));
		}
        /// <summary>
        /// Nuevo objecto PersonaTelefono para agregar a la lista
        /// </summary>
        /// <returns>PersonaTelefono nuevo</returns>
        public PersonaTelefono NewPersonaTelefono()
        {
            // Only creates the phone. The caller must still add it to this list.
            return PersonaTelefono.NewPersonaTelefono(); 
        }

		#endregion

        private PersonaTelefonos() { /* require use of factory methods */ }
	}
}
