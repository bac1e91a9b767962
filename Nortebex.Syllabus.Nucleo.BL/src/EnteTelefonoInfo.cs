/*
 * Read-only value holding one phone entry: type, carrier, number, extension and an Id. Values
 * enter only through the two public constructors, which fill the registered properties with
 * LoadProperty. They are read back through getter-only properties, so the object cannot change
 * after construction. ToString joins the type and the number for display.
 */
using System;
using System.Xml.Serialization;
using Csla;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;


namespace Nortebex.Syllabus.Nucleo.BL
{
	/// <summary>
	/// Esta clase puede servir de base para guardar teléfonos en cualquier clase que los utilice.
	/// </summary>
	
	[Serializable()]
	public class EnteTelefonoInfo : ReadOnlyBase<EnteTelefonoInfo>
	{
		#region Business Properties and Methods
		
		private static PropertyInfo<Int32> IdProperty = RegisterProperty<Int32>( p => p.Id );
		public Int32 Id
		{
			get { return GetProperty( IdProperty ); }
		}
		
		private static PropertyInfo<String> TipoProperty = RegisterProperty<String>( p => p.Tipo );
		public String Tipo
		{
			get { return GetProperty( TipoProperty ); }
		}
		
		private static PropertyInfo<String> OperadoraProperty = RegisterProperty<String>( p => p.Operadora );
		public String Operadora
		{
			get { return GetProperty( OperadoraProperty ); }
		}
		
		private static PropertyInfo<String> NumeroProperty = RegisterProperty<String>( p => p.Numero );
		public String Numero
		{
			get { return GetProperty( NumeroProperty ); }
		}
		
		private static PropertyInfo<Int32> ExtensionProperty = RegisterProperty<Int32>( p => p.Extension );
		public Int32 Extension
		{
			get { return GetProperty( ExtensionProperty ); }
		}
		
		#endregion

		#region Customized Factory Methods
		
		/// <summary>
		/// Fills every field except Id, which stays at its default.
		/// </summary>
		public EnteTelefonoInfo( string numero, string operadora, int extension, string tipo )
		{
			LoadProperty( NumeroProperty, numero );
			LoadProperty( OperadoraProperty, operadora );
			LoadProperty( ExtensionProperty, extension );
			LoadProperty( TipoProperty, tipo );
		}

		/// <summary>
		/// Whatever its name, the telefono argument becomes Tipo; Operadora, Extension and Id stay
		/// at their defaults.
		/// </summary>
		public EnteTelefonoInfo( string telefono, string numero )
		{
			LoadProperty( TipoProperty, telefono );
			LoadProperty( NumeroProperty, numero );
		}
		
		
		#endregion // Factory Methods

		#region Utilities

		public override string ToString()
		{
			// ReadProperty skips authorization checks; a Tipo of "Casa" and a Numero of "2223344"
			// give "Casa 2223344".
			return string.Format( "{0} {1}", ReadProperty( TipoProperty ), ReadProperty( NumeroProperty ) );
		}

		#endregion // ToString
		
		#region private empty constructor

		private EnteTelefonoInfo() { /* require use of factory methods */ }

		#endregion // empty constructor
	}
}
