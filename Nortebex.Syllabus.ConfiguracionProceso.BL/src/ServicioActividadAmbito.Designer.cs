using System;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
	[Csla.Server.ObjectFactory("Object=ServicioActividadAmbito;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class ServicioActividadAmbito : SyEditableChildBase<ServicioActividadAmbito>, IVersionable
    {
        #region Business Properties

		public int Entidadid
		{
			get {return GetProperty(EntidadidProperty);}
			set {SetProperty(EntidadidProperty, value);}
		}

		public int VersionRegistro
		{
			get {return GetProperty(VersionRegistroProperty);}
			set {SetProperty(VersionRegistroProperty, value);}
		}
		#endregion

        #region Business Properties Factory
		private static Csla.PropertyInfo<int> EntidadidProperty = RegisterProperty<int>(c => c.Entidadid);
		private static Csla.PropertyInfo<int> VersionRegistroProperty = RegisterProperty<int>(c => c.VersionRegistro);
		#endregion

        #region Equals and GetHashCode 
        //Equals and GetHashCode methods have been overridden in order to make the usage of the Distinct() method possible.
        //If you have doubts on how the methods work, please, visit the following link: http://msdn.microsoft.com/en-us/library/bsc2ak47.aspx .
        //Equals method is used to validate the object-self by defining  an equality.
		//GetHashCode method is used to obtain the Hashcode and then evaluate it looking for the same element.
		public override bool Equals(ServicioActividadAmbito other)
        {
            return !this.IsNew && this.Id == other.Id;
        }

		public override int GetHashCode()
        {
            return this.Id;
        }
        #endregion
        #region CSLA Factory Methods
        internal static ServicioActividadAmbito New()
        {
            return DataPortal.Create<ServicioActividadAmbito>();
        }

		internal static ServicioActividadAmbito Get(SafeDataReader sdr)
        {
            return DataPortal.FetchChild<ServicioActividadAmbito>(sdr);
        }
		
        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="ServicioActividadAmbito"/>
        /// </summary>
        private ServicioActividadAmbito() { /* Restringir el uso a los metodos factory*/ }
        #endregion
    }
}
