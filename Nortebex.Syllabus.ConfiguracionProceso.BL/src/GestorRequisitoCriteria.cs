/*
 * Holds one code value as a CSLA criteria object, stored as a registered managed property so reads
 * and writes go through the framework's field manager. Instances come from the public constructor
 * or from the factory; the factory routes creation through the data portal, so any create logic
 * runs there.
 */
using System;
using Csla;
using Csla.Data;
using System.Data.SqlClient;
using System.Reflection;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Recursos.BL;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    public class GestorRequisitoCriteria : SyCriteriaBase<GestorRequisitoCriteria>
    {
        #region PropertyInfo

        /// <summary>
        /// Registered once per type. Both accessors use this PropertyInfo, so a change to the
        /// registration affects reads and writes together.
        /// </summary>
        private static PropertyInfo<string> CodigoProperty = RegisterProperty<string>(new PropertyInfo<string>("Codigo", "Codigo"));
        [CodigoEntidad]
        public string Codigo
        {
            get { return GetProperty<string>(CodigoProperty); }
            set { SetProperty<string>(CodigoProperty, value); }
        }
        #endregion


        #region Factory Methods

        public static GestorRequisitoCriteria NewGestorRequisitoCriteria()
        {
            return DataPortal.Create<GestorRequisitoCriteria>();
        }
        #endregion

        #region Constructors

        public GestorRequisitoCriteria()
        {
        }

        #endregion
    }
}
