using System;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.BL
{
    /// <summary>
    /// Una condición de una forma de selección. DetalleCondicion lleva las variables
    /// $IdUnidadOperativa$, $IdProgramaAcademico$ y $IdEjeFormacion$ sin reemplazar.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=GrupoFormaSeleccionCondicionInfo;Assembly=Nortebex.Syllabus.ModuloSistemaEstudios.BL")]
    public class GrupoFormaSeleccionCondicionInfo : SyReadOnlyChildBase<GrupoFormaSeleccionCondicionInfo>
    {
        public string Nombre { get; internal set; }
        public string DetalleCondicion { get; internal set; }

        private GrupoFormaSeleccionCondicionInfo()
        { /* require use of factory methods */ }
    }
}
