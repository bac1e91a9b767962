using System;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloComponenteEducativo.BL
{
    /// <summary>
    /// Un integrante de un componente integrador en una modalidad; el Id es el del componente
    /// integrante, así que se repite en cada modalidad en que se oferta.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=ComponenteIntegradorIntegranteEstructuraInfo;Assembly=Nortebex.Syllabus.ModuloComponenteEducativo.BL")]
    public class ComponenteIntegradorIntegranteEstructuraInfo : SyReadOnlyChildBase<ComponenteIntegradorIntegranteEstructuraInfo>
    {
        public string Codigo { get; internal set; }
        public string Nombre { get; internal set; }
        public int ModalidadId { get; internal set; }
        public int? Creditos { get; internal set; }

        private ComponenteIntegradorIntegranteEstructuraInfo()
        { /* require use of factory methods */ }
    }
}
