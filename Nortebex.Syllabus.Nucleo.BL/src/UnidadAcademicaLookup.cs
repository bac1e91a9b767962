/*
 * Fetches a lookup list through the CSLA data portal without criteria; the ObjectFactory attribute
 * routes that fetch to the factory object named UnidadAcademicaLookup in this assembly.
 */
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
	[System.Serializable]
	[Csla.Server.ObjectFactory("Object=UnidadAcademicaLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
	public class UnidadAcademicaLookup : SyLookupBase<UnidadAcademicaLookup>
	{
			#region Business Methods
			#endregion

			#region Factory Methods

				public static UnidadAcademicaLookup GetNameValueList()
				{
					return DataPortal.Fetch<UnidadAcademicaLookup>();
				}

				private UnidadAcademicaLookup()
				{ /* Require use of factory method */
				
				}

			#endregion
	}
}
