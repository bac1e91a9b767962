using System;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloEstructuraCurricular.BL
{
    /// <summary>
    /// Criterio de búsqueda de variaciones de estructura curricular por el ente que las autorizó.
    /// </summary>
    [Serializable]
    public class EstructuraCurricularVariacionCriteria : SyCriteriaBase<EstructuraCurricularVariacionCriteria>
    {
        private static readonly PropertyInfo<int> EnteIdProperty =
            RegisterProperty<int>(new PropertyInfo<int>("EnteId", "Id del ente"));
        public int EnteId
        {
            get { return GetProperty<int>(EnteIdProperty); }
            set { SetProperty<int>(EnteIdProperty, value); }
        }

        private EstructuraCurricularVariacionCriteria()
        {
        }
    }
}
