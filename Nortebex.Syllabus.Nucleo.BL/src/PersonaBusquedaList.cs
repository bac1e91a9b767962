/*
 * Paged read-only list of person search results. Each Get overload checks its criteria object,
 * then wraps it with the start and limit values in a PagingCriteria. It fetches through the object
 * factory named in the attribute, and the list implements IPagedList with a settable
 * TotalResultSetCount.
 */
using System;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Recursos.BL;
using ObjectFactory = Csla.Server.ObjectFactoryAttribute;

namespace Nortebex.Syllabus.Nucleo.BL
{
	[Serializable()]
	#region ObjectFactory
	[ObjectFactory( "Object=PersonaBusquedaList;Assembly=Nortebex.Syllabus.Nucleo.BL" )]
	#endregion
	public class PersonaBusquedaList : SyReadOnlyRootListBase<PersonaBusquedaList, PersonaBusquedaInfo>, IPagedList<PersonaBusquedaInfo>
	{
		#region Business Methods

		public int TotalResultSetCount
		{
			get;
			set;
		}
  
		#endregion

		#region Factory Methods

		public static PersonaBusquedaList Get( PersonaCriterioAvanzado criteria, int start, int limit )
		{
			// A null criteria throws ArgumentNullException and an invalid one a plain
			// ArgumentException; start and limit are passed on unchecked. The second overload
			// repeats these checks for its other criteria type.
			if( criteria == null ) throw new ArgumentNullException( Mensajes.CriteriaNula );
			if( !criteria.IsValid ) throw new ArgumentException();

			return DataPortal.Fetch<PersonaBusquedaList>( new PagingCriteria( criteria, start, limit ) );
		}

		public static PersonaBusquedaList Get( PersonaAvanzadoCriteria criteria, int start, int limit )
		{
			if( criteria == null ) throw new ArgumentNullException( Mensajes.CriteriaNula );
			if( !criteria.IsValid ) throw new ArgumentException();

			return DataPortal.Fetch<PersonaBusquedaList>( new PagingCriteria( criteria, start, limit ) );
		}

		#endregion // Factory Methods
		
		#region private empty constructor

		private PersonaBusquedaList() { /* require use of factory methods */ }

		#endregion // empty constructor
	}
}
