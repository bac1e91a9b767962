using System;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Validations;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    [NotAuthorize]
    [ObjectFactory("Object=Servicio;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class Servicio : SyEditableRootBase<Servicio>, IVersionable
    {
        #region BuisinessProperties

        [Requerido]
        [CodigoEntidad]
        public string Codigo
		{
			get {return GetProperty(CodigoProperty);}
			set {SetProperty(CodigoProperty, value);}
		}

        [NombreEntidad]
        [Requerido]
        public string Nombre
		{
			get {return GetProperty(NombreProperty);}
			set {SetProperty(NombreProperty, value);}
		}

		public string Descripcion
		{
			get {return GetProperty(DescripcionProperty);}
			set {SetProperty(DescripcionProperty, value);}
		}

		public int VersionRegistro
		{
			get {return GetProperty(VersionRegistroProperty);}
			set {SetProperty(VersionRegistroProperty, value);}
		}
        #endregion

        #region BuisinessProperties Factory

		private static PropertyInfo<string> CodigoProperty = RegisterProperty<string>(c => c.Codigo);
		private static PropertyInfo<string> NombreProperty = RegisterProperty<string>(c => c.Nombre);
		private static PropertyInfo<string> DescripcionProperty = RegisterProperty<string>(c => c.Descripcion);
		private static PropertyInfo<int> VersionRegistroProperty = RegisterProperty<int>(c => c.VersionRegistro);
		#endregion

        #region  Csla Factory Methods
        public static Servicio New()
        {
            return DataPortal.Create<Servicio>();
        }

        public static Servicio Get(int id)
        {
            return DataPortal.Fetch<Servicio>(new SingleCriteria<Servicio, int>(id));
        }

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="Servicio"/>
        /// </summary>
        private Servicio() { /* Restringir el uso a los metodos factory*/ }
        #endregion
    }
}
