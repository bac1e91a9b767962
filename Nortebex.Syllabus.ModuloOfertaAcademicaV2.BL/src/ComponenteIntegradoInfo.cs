using System;
using System.Collections.Generic;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloOfertaAcademicaV2.BL
{
    /// <summary>
    /// Componente educativo que integra la oferta de un componente integrador, con sus paralelos.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=ComponenteIntegradoInfo;Assembly=Nortebex.Syllabus.ModuloOfertaAcademicaV2.BL")]
    public class ComponenteIntegradoInfo : SyReadOnlyChildBase<ComponenteIntegradoInfo>
    {
        public string ComponenteEducativoNombre { get; internal set; }
        public List<OfertaComponenteParaleloInfo> Paralelos { get; internal set; }

        private ComponenteIntegradoInfo()
        {
            Paralelos = new List<OfertaComponenteParaleloInfo>();
        }
    }
}
