using System;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
	[Csla.Server.ObjectFactory("Object=ServicioActividad;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class ServicioActividad : SyEditableChildBase<ServicioActividad>, IVersionable
    {
        #region Business Properties

        [Requerido]
        [NombreEntidad]
        public string Nombre
		{
			get {return GetProperty(NombreProperty);}
			set {SetProperty(NombreProperty, value);}
		}

		public int VersionRegistro
		{
			get {return GetProperty(VersionRegistroProperty);}
			set {SetProperty(VersionRegistroProperty, value);}
		}
		#endregion

        #region Business Properties Factory


        private static Csla.PropertyInfo<string> NombreProperty = RegisterProperty<string>(c => c.Nombre);
		private static Csla.PropertyInfo<int> VersionRegistroProperty = RegisterProperty<int>(c => c.VersionRegistro);
		#endregion

        #region Equals and GetHashCode 
        //Equals and GetHashCode methods have been overridden in order to make the usage of the Distinct() method possible.
        //If you have doubts on how the methods work, please, visit the following link: http://msdn.microsoft.com/en-us/library/bsc2ak47.aspx .
        //Equals method is used to validate the object-self by defining  an equality.
		//GetHashCode method is used to obtain the Hashcode and then evaluate it looking for the same element.
		public override bool Equals(ServicioActividad other)
		{
			return !this.IsNew && this.Id == other.Id;
		}

		public override int GetHashCode()
        {
            return this.Id;
        }
		#endregion
		#region CSLA Factory Methods
		internal static ServicioActividad New()
        {
            return DataPortal.Create<ServicioActividad>();
        }

		internal static ServicioActividad Get(SafeDataReader sdr)
        {
            return DataPortal.FetchChild<ServicioActividad>(sdr);
        }
		
        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="ServicioActividad"/>
        /// </summary>
        private ServicioActividad() { /* Restringir el uso a los metodos factory*/ }
        #endregion
    }
}
