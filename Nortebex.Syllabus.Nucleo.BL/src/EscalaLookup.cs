using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Exceptions;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Lookup List de la clase <see cref="EscalaLookup"/>
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=EscalaLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class EscalaLookup: SyLookupBase<EscalaLookup>
	{
		#region Metodos de Fabrica

		/// <summary>
		/// The only way to obtain an instance, since the constructor is private.
		/// </summary>
		public static EscalaLookup GetEscalaLookup()
		{
            // The ObjectFactory attribute makes the data portal load the list through the factory
            // it names, not through methods in this class.
            return DataPortal.Fetch<EscalaLookup>();
		}
        #endregion

		#region Behaviors

		#region Constructors
		/// <summary>
		/// Se define el contructor como privado/protegido
		/// </summary>
		/// <remarks> Do not use to create a Schema. Use Factory method as a factory for this class.</remarks>
		private EscalaLookup()
		{ /* require use of factory method */ }
		#endregion
		#endregion
	}
}
