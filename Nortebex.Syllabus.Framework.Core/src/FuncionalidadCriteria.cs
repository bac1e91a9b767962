/*
 * Holds criteria values for a query: a system id that is required and must be a valid integer id,
 * and an optional module id. Both are CSLA managed properties, so the attribute rules and change
 * tracking apply to them.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Framework.Core
{
    [Serializable]
    public class FuncionalidadCriteria : SyCriteriaBase<FuncionalidadCriteria>
    {
        #region Propiedades

        private static readonly PropertyInfo<int> SistemaIdProperty=
            RegisterProperty<int>(p=>p.SistemaId);
        [IdentificadorEnteroValido]
        [Framework.Validations.Requerido]
        public int SistemaId
        {
            get { return GetProperty<int>(SistemaIdProperty); }
            set { SetProperty<int>(SistemaIdProperty, value); }
        }

        /// <summary>
        /// Nullable and without Requerido, so this may stay null while SistemaId must be set.
        /// </summary>
        private static readonly PropertyInfo<int?> ModuloIdProperty =
            RegisterProperty<int?>(p => p.ModuloId);
        [IdentificadorEnteroValido]
        public int? ModuloId
        {
            get { return GetProperty<int?>(ModuloIdProperty); }
            set { SetProperty<int?>(ModuloIdProperty, value); }
        }
        #endregion

        public static FuncionalidadCriteria New()
        {
            // Creating through the data portal instead of the public constructor runs the CSLA
            // create step.
            return DataPortal.Create<FuncionalidadCriteria>();
        }

        public FuncionalidadCriteria() { }
    }
}
