/*
 * Read-only child row for one person search result, created through the data portal's child fetch
 * from a SafeDataReader and served by the object factory named in the attribute. It exposes the
 * identification, the name parts and a combined display name.
 */
using System;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;
using ObjectFactory = Csla.Server.ObjectFactoryAttribute;

namespace Nortebex.Syllabus.Nucleo.BL
{
	[Serializable()]
	#region ObjectFactory
	[ObjectFactory( "Object=PersonaBusquedaInfo;Assembly=Nortebex.Syllabus.Nucleo.BL" )]
	#endregion
	public class PersonaBusquedaInfo : SyReadOnlyChildBase<PersonaBusquedaInfo>
	{
		#region Business Methods

		public int TipoIdentificacionId { get; internal set; }
		public string Identificacion { get; internal set; }
		public string PrimerNombre { get; internal set; }
		public string SegundoNombre { get; internal set; }
		public string PrimerApellido { get; internal set; }
		public string SegundoApellido { get; internal set; }

		public string NombreCompleto
		{
			// Surnames come first and null parts become empty, so "Pérez", "López", "Ana" and a
			// null second name give "Pérez López Ana " with a trailing space.
			get { return string.Format( "{0} {1} {2} {3}", PrimerApellido, SegundoApellido, PrimerNombre, SegundoNombre ); }
		}

		public override string ToString()
		{
			return NombreCompleto;
		}

		#endregion

		#region Customized Child Factory Methods

		internal static PersonaBusquedaInfo Get( Csla.Data.SafeDataReader childData )
		{
			return DataPortal.FetchChild<PersonaBusquedaInfo>( childData );
		}

		#endregion

		#region private empty constructor

		private PersonaBusquedaInfo() { /* require use of factory methods */ }

		#endregion
	}
}
