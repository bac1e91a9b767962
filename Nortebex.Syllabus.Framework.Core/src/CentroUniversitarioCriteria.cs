using System;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Framework.Core
{
    /// <summary>
    /// Criterio de búsqueda de centros universitarios por tipo de centro y tipo de sede; un tipo
    /// sin valor no filtra.
    /// </summary>
    [Serializable]
    public class CentroUniversitarioCriteria : SyCriteriaBase<CentroUniversitarioCriteria>, ICriteria
    {
        private static readonly PropertyInfo<int?> TipoCentroIdProperty = RegisterProperty<int?>(p => p.TipoCentroId);
        private static readonly PropertyInfo<int?> TipoSedeIdProperty = RegisterProperty<int?>(p => p.TipoSedeId);

        public int? TipoCentroId
        {
            get { return GetProperty(TipoCentroIdProperty); }
            set { SetProperty(TipoCentroIdProperty, value); }
        }

        public int? TipoSedeId
        {
            get { return GetProperty(TipoSedeIdProperty); }
            set { SetProperty(TipoSedeIdProperty, value); }
        }

        /// <summary>
        /// Crea el criterio a través del data portal.
        /// </summary>
        public static CentroUniversitarioCriteria NewCentroUniversitarioCriteria()
        {
            return DataPortal.Create<CentroUniversitarioCriteria>();
        }
    }
}
