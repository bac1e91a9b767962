using System;
using Csla;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    public class ServicioCriteria : SyCriteriaBase<ServicioCriteria>
    {
        #region BusinessProperties

		public string Codigo
		{
			get {return GetProperty(CodigoProperty);}
			set {SetProperty(CodigoProperty, value);}
		}

        public string Nombre
        {
			get {return GetProperty(NombreProperty);}
			set {SetProperty(NombreProperty, value);}
        }

        public int EstadoId
        {
			get {return GetProperty(EstadoIdProperty);}
			set {SetProperty(EstadoIdProperty, value);}
        }

        #endregion

        #region BuisinessProperties Factory

		private static PropertyInfo<string> CodigoProperty = RegisterProperty<string>(c => c.Codigo);
		private static PropertyInfo<string> NombreProperty = RegisterProperty<string>(c => c.Nombre);
        private static PropertyInfo<int> EstadoIdProperty = RegisterProperty<int>(c => c.EstadoId);

        #endregion


        #region  Csla Factory Methods

        public static ServicioCriteria New()
        {
            return DataPortal.Create<ServicioCriteria>();
        }
        #endregion
    }
}
