using System;
using System.Collections.Generic;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloOfertaAcademicaV2.BL
{
    /// <summary>
    /// Etiqueta de la oferta de un componente educativo. La de un componente integrador lleva los
    /// componentes que integra, cada uno con sus paralelos.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=EtiquetaOfertaComponenteInfo;Assembly=Nortebex.Syllabus.ModuloOfertaAcademicaV2.BL")]
    public class EtiquetaOfertaComponenteInfo : SyReadOnlyChildBase<EtiquetaOfertaComponenteInfo>
    {
        public List<ComponenteIntegradoInfo> ComponentesIntegrados { get; internal set; }

        /// <summary>
        /// Si la oferta es de un componente integrador, es decir, si integra otros componentes.
        /// </summary>
        public bool EsIntegrador()
        {
            return ComponentesIntegrados.Count > 0;
        }

        private EtiquetaOfertaComponenteInfo()
        {
            ComponentesIntegrados = new List<ComponenteIntegradoInfo>();
        }
    }
}
