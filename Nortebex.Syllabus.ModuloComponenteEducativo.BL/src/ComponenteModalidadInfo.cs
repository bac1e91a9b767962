using System;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloComponenteEducativo.BL
{
    /// <summary>
    /// Componente educativo en una modalidad de estudio, elemento de <see
    /// cref="ComponenteModalidadList"/>.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=ComponenteModalidadInfo;Assembly=Nortebex.Syllabus.ModuloComponenteEducativo.BL")]
    public class ComponenteModalidadInfo : SyReadOnlyChildBase<ComponenteModalidadInfo>
    {
        public string Codigo { get; internal set; }
        public string Nombre { get; internal set; }
        public int ModalidadId { get; internal set; }
        /// <summary>
        /// Nombre de la modalidad.
        /// </summary>
        public string Modalidad { get; internal set; }
        public string UnidadAcademicaNombre { get; internal set; }
        public int NivelAcademicoId { get; internal set; }
        public string NivelAcademicoNombre { get; internal set; }
        public string TipoComponenteNombre { get; internal set; }
        public int CreditosAcademicos { get; internal set; }
        /// <summary>
        /// Si el componente integra otros componentes.
        /// </summary>
        public bool TieneHijos { get; internal set; }
        /// <summary>
        /// Número de componentes que integra.
        /// </summary>
        public int NumHijos { get; internal set; }

        private ComponenteModalidadInfo()
        { /* Require use of factory methods */ }
    }
}
