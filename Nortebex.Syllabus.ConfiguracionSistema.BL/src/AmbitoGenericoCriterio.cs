using System;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionSistema.BL
{
    /// <summary>
    /// Criterio de <see cref="AmbitoGenericList"/>: el origen de datos de una variable de negocio,
    /// del que salen los valores que puede tomar un ámbito.
    /// </summary>
    [Serializable]
    public class AmbitoGenericoCriterio : SyCriteriaBase<AmbitoGenericoCriterio>
    {
        /// <summary>
        /// Origen de datos de la variable de negocio (vne_origen_dato).
        /// </summary>
        public string OrigenDato { get; set; }

        public static AmbitoGenericoCriterio New()
        {
            return DataPortal.Create<AmbitoGenericoCriterio>();
        }

        private AmbitoGenericoCriterio()
        {
        }
    }
}
