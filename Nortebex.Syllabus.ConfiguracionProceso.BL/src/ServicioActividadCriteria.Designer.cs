using System;
using Csla;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    public class ServicioActividadCriteria : SyCriteriaBase<ServicioActividadCriteria>
    {
        #region BusinessProperties

		[Requerido]
        [IdentificadorEnteroValido]
		public int ServicioId
		{
			get {return GetProperty(ServicioIdProperty);}
			set {SetProperty(ServicioIdProperty, value);}
		}

		[Requerido]
		public string AplicaEn
		{
			get {return GetProperty(AplicaEnProperty);}
			set {SetProperty(AplicaEnProperty, value);}
		}
        #endregion

        #region BuisinessProperties Factory
        private static PropertyInfo<int> ServicioIdProperty = RegisterProperty<int>(c => c.ServicioId);
		private static PropertyInfo<string> AplicaEnProperty = RegisterProperty<string>(c => c.AplicaEn);
		#endregion

        #region  Csla Factory Methods
        public static ServicioActividadCriteria NewServicioActividadCriteria()
        {
            return DataPortal.Create<ServicioActividadCriteria>();
        }

        internal ServicioActividadCriteria() { /* Para restringir la instanciación, solo usar por métodos estáticos */ }
        #endregion
    }
}
