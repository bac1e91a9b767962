/*
 * An editable child holding one phone number. Tipo and Operadora are integer ids, CodigoPais,
 * CodigoArea and Numero are digit strings, Extension is an optional int, and VersionRegistro is
 * required. All of them are CSLA-registered and checked by their attributes. New phones come from
 * DataPortal.Create and loaded ones from FetchChild over a SafeDataReader, and the list's
 * NewPersonaTelefono calls the first. Equality never matches a new phone, so unsaved entries stay
 * distinct in a list.
 */
using System;
using Csla;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Exceptions;
using Nortebex.Syllabus.Framework.Dal;
using Csla.Validation;
using Nortebex.Syllabus.Framework.Validations;
using Csla.Data;
using Csla.Server;

namespace Nortebex.Syllabus.Nucleo.BL
{
	[Serializable]
    [ObjectFactory("Object=PersonaTelefono;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class PersonaTelefono : SyEditableChildBase<PersonaTelefono>, IVersionable
	{
        private static PropertyInfo<int> TipoProperty = RegisterProperty<int>(p => p.Tipo);
        [IdentificadorEnteroValido]
        [Requerido] 
        public int Tipo
        {
            get { return GetProperty(TipoProperty); }
            set { SetProperty(TipoProperty, value); }
        }
        private static PropertyInfo<int> OperadoraProperty = RegisterProperty<int>(p => p.Operadora);
        [IdentificadorEnteroValido]
        [Requerido] 
        public int Operadora
        {
            get { return GetProperty(OperadoraProperty); }
            set { SetProperty(OperadoraProperty, value); }
        }
        private static PropertyInfo<string> CodigoPaisProperty = RegisterProperty<string>(p => p.CodigoPais);
        /// <summary>
        /// The pattern allows digits only and by itself also matches an empty string. With a
        /// maximum of 3 characters, "593" passes, while "5934" and "+59" fail.
        /// </summary>
        [ExpresionRegular("^[0-9]*$")]
        [Requerido] 
        [MaximaLongitudCadena(3)]
        public string CodigoPais
        {
            get { return GetProperty(CodigoPaisProperty); }
            set { SetProperty(CodigoPaisProperty, value); }
        }
        private static PropertyInfo<string> CodigoAreaProperty = RegisterProperty<string>(p => p.CodigoArea);

        /// <summary>
        /// The pattern allows any leading zeros, then requires one digit from 1 to 9 and any digits
        /// after it. "02" and "2" pass, but "0" and "00" fail because no nonzero digit follows. The
        /// value can be up to 5 characters.
        /// </summary>
        [Requerido] 
        [ExpresionRegular("^[0]*[1-9]{1}[0-9]*$")] 
        [MaximaLongitudCadena(5)]
        public string CodigoArea
        {
            get { return GetProperty(CodigoAreaProperty); }
            set { SetProperty(CodigoAreaProperty, value); }
        }
        private static PropertyInfo<string> NumeroProperty = RegisterProperty<string>(p => p.Numero);
        /// <summary>
        /// Same pattern as CodigoArea, up to 10 characters. "0991234567" passes, while "0000"
        /// fails.
        /// </summary>
        [MaximaLongitudCadena(10)]
        [ExpresionRegular("^[0]*[1-9]{1}[0-9]*$")]
        [Requerido]
        public string Numero
        {
            get { return GetProperty(NumeroProperty); }
            set { SetProperty(NumeroProperty, value); }
        }
        private static PropertyInfo<int?> ExtensionProperty = RegisterProperty<int?>(p => p.Extension);
        [ExpresionRegular("^[0]*[1-9]{1}[0-9]*$")]
        public int? Extension
        {
            get { return GetProperty(ExtensionProperty); }
            set { SetProperty(ExtensionProperty, value); }
        }
        #region Implementacion de la interfaz IVersionable

        /// <summary>
        /// Registered with CSLA and marked Requerido, unlike the plain auto-property on
        /// CuentaSistema.
        /// </summary>
        private static PropertyInfo<int> VersionRegistroProperty = RegisterProperty<int>(p => p.VersionRegistro);
        [Requerido]
        public int VersionRegistro
        {
            get { return GetProperty<int>(VersionRegistroProperty); }
            set { SetProperty(VersionRegistroProperty, value); }
        }
        #endregion
		/// <summary>
		/// A new object is unequal to everything, itself included, because !IsNew is false. Two
		/// saved phones match when their Ids match.
		/// </summary>
		public override bool Equals(PersonaTelefono other)
		{
			//Las listas siempre tendran el id en cero, otra comprobacion a nivel de lista es (2)
			return !this.IsNew && this.Id == other.Id;
		}

		/// <summary>
		/// Hashing by Id stays consistent with Equals, since objects that are not equal may share a
		/// hash.
		/// </summary>
		public override int GetHashCode()
		{
			return this.Id;
		}

		#region Factory Methods

		public static PersonaTelefono NewPersonaTelefono()
		{
			return DataPortal.Create<PersonaTelefono>();
		}

		/// <summary>
		/// Internal, so only this assembly can load a phone from a data reader.
		/// </summary>
		internal static PersonaTelefono GetPersonaTelefono(SafeDataReader sdr)
		{
            return DataPortal.FetchChild<PersonaTelefono>(sdr);
		}

		#endregion

        private PersonaTelefono() { /* require use of factory methods */ }
	}
}
