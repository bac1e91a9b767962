/*
 * Editable addresses of a person. PersonaDireccions holds the addresses of one parent and creates
 * or fetches itself through the data portal, with the object factory named in its attribute doing
 * the work. PersonaDireccion carries country, province, canton, parish and zone ids with display
 * names, the street fields and a version number. Validation comes from the attributes on each
 * property, where NombreCalle, NumeroCasa and Referencia add length limits and character checks.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Validation;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Recursos.BL;
using ObjectFactory = Csla.Server.ObjectFactoryAttribute;

namespace Nortebex.Syllabus.Nucleo.BL
{
	[Serializable()]
	#region ObjectFactory
	[ObjectFactory( "Object=PersonaDireccions;Assembly=Nortebex.Syllabus.Nucleo.BL" )]
	#endregion
	public class PersonaDireccions : SyEditableChildListBase<PersonaDireccions, PersonaDireccion>
	{
		/// <summary>
		/// Creates an empty child list through CreateChild.
		/// </summary>
		internal static PersonaDireccions NewPersonaDirecciones()
		{
			return DataPortal.CreateChild<PersonaDireccions>();
		}

		/// <summary>
		/// Loads the addresses of the parent with id padreId; the object factory receives the id
		/// wrapped in a SingleCriteria.
		/// </summary>
		internal static PersonaDireccions GetPersonaDirecciones( int padreId )
		{
			return DataPortal.Fetch<PersonaDireccions>( new SingleCriteria<PersonaDireccions, int>( padreId ) );
		}

		/// <summary>
		/// Returns a new address without adding it to this list, so the caller must Add it.
		/// </summary>
		public PersonaDireccion NewPersonaDireccion()
		{
			return PersonaDireccion.NewPersonaDireccion();
		}

		private PersonaDireccions() { /* require use of factory methods */ }
	}

	[Serializable()]
	#region ObjectFactory
	[ObjectFactory( "Object=PersonaDireccion;Assembly=Nortebex.Syllabus.Nucleo.BL" )]
	#endregion
	public class PersonaDireccion : SyEditableChildBase<PersonaDireccion>, IVersionable
	{
		#region Business Methods

		private static PropertyInfo<Int32> TipoProperty = RegisterProperty<Int32>(p => p.Tipo);
		[IdentificadorEnteroValido]
		[Requerido]
		public Int32 Tipo
		{
			get { return GetProperty( TipoProperty ); }
			set { SetProperty( TipoProperty, value ); }
		}

		/// <summary>
		/// Ids carry Requerido while the matching Nombre properties have no validation, so each
		/// name is display text kept beside its id.
		/// </summary>
		private static PropertyInfo<Int32> PaisIdProperty = RegisterProperty<Int32>(p => p.PaisId);
		[Requerido]
		public Int32 PaisId
		{
			get { return GetProperty( PaisIdProperty ); }
			set { SetProperty( PaisIdProperty, value ); }
		}

		private static PropertyInfo<String> PaisNombreProperty = RegisterProperty<String>(p => p.PaisNombre);
		public String PaisNombre
		{
			get { return GetProperty( PaisNombreProperty ); }
			set { SetProperty( PaisNombreProperty, value ); }
		}

		private static PropertyInfo<Int32> ProvinciaIdProperty = RegisterProperty<Int32>(p => p.ProvinciaId);
		[Requerido]
		public Int32 ProvinciaId
		{
			get { return GetProperty( ProvinciaIdProperty ); }
			set { SetProperty( ProvinciaIdProperty, value ); }
		}

		private static PropertyInfo<String> ProvinciaNombreProperty = RegisterProperty<String>(p => p.ProvinciaNombre);
		public String ProvinciaNombre
		{
			get { return GetProperty( ProvinciaNombreProperty ); }
			set { SetProperty( ProvinciaNombreProperty, value ); }
		}

		private static PropertyInfo<Int32> CantonIdProperty = RegisterProperty<Int32>(p => p.CantonId);
		[Requerido]
		public Int32 CantonId
		{
			get { return GetProperty( CantonIdProperty ); }
			set { SetProperty( CantonIdProperty, value ); }
		}

		private static PropertyInfo<String> CantonNombreProperty = RegisterProperty<String>(p => p.CantonNombre);
		public String CantonNombre
		{
			get { return GetProperty( CantonNombreProperty ); }
			set { SetProperty( CantonNombreProperty, value ); }
		}

		private static PropertyInfo<Int32> ParroquiaIdProperty = RegisterProperty<Int32>(p => p.ParroquiaId);
		[Requerido]
		public Int32 ParroquiaId
		{
			get { return GetProperty( ParroquiaIdProperty ); }
			set { SetProperty( ParroquiaIdProperty, value ); }
		}

		private static PropertyInfo<String> ParroquiaNombreProperty = RegisterProperty<String>(p => p.ParroquiaNombre);
		public String ParroquiaNombre
		{
			get { return GetProperty( ParroquiaNombreProperty ); }
			set { SetProperty( ParroquiaNombreProperty, value ); }
		}

		private static PropertyInfo<String> ZonaNombreProperty = RegisterProperty<String>(p => p.ZonaNombre);
		public String ZonaNombre
		{
			get { return GetProperty( ZonaNombreProperty ); }
			set { SetProperty( ZonaNombreProperty, value ); }
		}

		private static PropertyInfo<Int32> ZonaResidenciaIdProperty = RegisterProperty<Int32>(p => p.ZonaResidenciaId);
		[Requerido]
		public Int32 ZonaResidenciaId
		{
			get { return GetProperty( ZonaResidenciaIdProperty ); }
			set { SetProperty( ZonaResidenciaIdProperty, value ); }
		}

		private static PropertyInfo<String> BarrioProperty = RegisterProperty<String>(p => p.Barrio);
		/// <summary>
		/// Barrio is optional: it has the street-name character rules but no Requerido, and both
		/// attributes limit it to 80 characters.
		/// </summary>
		[NombreCalle]
		[MaximaLongitudCadena( 80 )]
		public String Barrio
		{
			get { return GetProperty( BarrioProperty ); }
			set { SetProperty( BarrioProperty, value ); }
		}

		private static PropertyInfo<String> CallePrincipalProperty = RegisterProperty<String>(p => p.CallePrincipal);
		/// <summary>
		/// The main street is required and follows the same character and 80-character rules as
		/// Barrio.
		/// </summary>
		[Requerido]
		[NombreCalle]
		public String CallePrincipal
		{
			get { return GetProperty( CallePrincipalProperty ); }
			set { SetProperty( CallePrincipalProperty, value ); }
		}

		private static PropertyInfo<String> NumeroCasaProperty = RegisterProperty<String>(p => p.NumeroCasa);
		[NumeroCasa]
		public String NumeroCasa
		{
			get { return GetProperty( NumeroCasaProperty ); }
			set { SetProperty( NumeroCasaProperty, value ); }
		}

		private static PropertyInfo<String> CalleTransversalProperty = RegisterProperty<String>(p => p.CalleTransversal);
		[NombreCalle]
		public String CalleTransversal
		{
			get { return GetProperty( CalleTransversalProperty ); }
			set { SetProperty( CalleTransversalProperty, value ); }
		}

		private static PropertyInfo<String> ReferenciaProperty = RegisterProperty<String>(p => p.Referencia);
		/// <summary>
		/// Required free text of up to 255 characters with no '&lt;', '&gt;' or '^'.
		/// </summary>
		[Referencia]
		[Requerido]
		public String Referencia
		{
			get { return GetProperty( ReferenciaProperty ); }
			set { SetProperty( ReferenciaProperty, value ); }
		}

		/// <summary>
		/// Required record version; the class implements IVersionable.
		/// </summary>
		private static PropertyInfo<Int32> VersionRegistroProperty = RegisterProperty<Int32>(p => p.VersionRegistro);
		[Requerido]
		public Int32 VersionRegistro
		{
			get { return GetProperty( VersionRegistroProperty ); }
			set { SetProperty( VersionRegistroProperty, value ); }
		}

		#endregion

		#region Cosas adicionales para la clase por defecto

		#region Factory Methods

		/// <summary>
		/// Creates a new address through DataPortal.Create, which the object factory named in the
		/// attribute serves.
		/// </summary>
		public static PersonaDireccion NewPersonaDireccion()
		{
			return DataPortal.Create<PersonaDireccion>();
		}

		/// <summary>
		/// Builds an address from the reader's current row through the child fetch; the caller
		/// advances the reader.
		/// </summary>
		internal static PersonaDireccion GetPersonaDireccion( SafeDataReader sdr )
		{
			return DataPortal.FetchChild<PersonaDireccion>( sdr );
		}

		#endregion // Factory Methods
				
		#endregion //Cosas adicionales para la clase por defecto

		#region private empty constructor

		private PersonaDireccion() { /* require use of factory methods */ }

		#endregion // empty constructor

		#region Equality

		public override bool Equals( PersonaDireccion other )
		{
			// An address that IsNew never equals another, itself included; saved addresses compare
			// by Id alone, so two instances with Id 7 are equal. When this one is not new, a null
			// other throws NullReferenceException.
			return !IsNew && Id == other.Id;
		}

		public override int GetHashCode()
		{
			// Id is the hash, matching Equals, so saved addresses with the same Id hash alike.
			return Id;
		}

		#endregion
	}


}
