/*
 * Search filter for training axes by code and name. Only format attributes apply, with no
 * Requerido, so both may be left empty.
 */
using System;

using Csla;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    public class EjeFormacionCriteria : SyCriteriaBase<EjeFormacionCriteria>
    {
        private static PropertyInfo<string> CodigoProperty = RegisterProperty<string>(p => p.Codigo);

        [CodigoEntidad]
        public string Codigo
        {
            get { return GetProperty(CodigoProperty); }
            set { SetProperty(CodigoProperty, value); }
        }

         private static PropertyInfo<string> NombreProperty = RegisterProperty<string>(p => p.Nombre);

        [NombreEntidad]
        public string Nombre
        {
            get { return GetProperty(NombreProperty);}
            set { SetProperty(NombreProperty,value);}
        }

        public static EjeFormacionCriteria NewEjeFormacionCriteria()
        {
            // Created through the data portal like the other criteria classes.
            return DataPortal.Create<EjeFormacionCriteria>();
        }
    }
}
