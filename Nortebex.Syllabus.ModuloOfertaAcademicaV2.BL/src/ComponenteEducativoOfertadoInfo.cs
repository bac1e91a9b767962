using System;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloOfertaAcademicaV2.BL
{
    /// <summary>
    /// Componente educativo ofertado en un período académico, elemento de <see
    /// cref="ComponenteEducativoOfertadoList"/>.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=ComponenteEducativoOfertadoInfo;Assembly=Nortebex.Syllabus.ModuloOfertaAcademicaV2.BL")]
    public class ComponenteEducativoOfertadoInfo : SyReadOnlyChildBase<ComponenteEducativoOfertadoInfo>
    {
        /// <summary>
        /// Identificador de la oferta del componente.
        /// </summary>
        public int OfertaId { get; internal set; }
        public string Codigo { get; internal set; }
        public string Nombre { get; internal set; }
        public string Modalidad { get; internal set; }
        public string PeriodoAcademico { get; internal set; }
        public string Responsable { get; internal set; }
        /// <summary>
        /// Etiqueta de la oferta.
        /// </summary>
        public string Etiqueta { get; internal set; }
        public string NivelAcademico { get; internal set; }
        /// <summary>
        /// Tipo de componente.
        /// </summary>
        public string Tipo { get; internal set; }
        public int CreditosAcademicos { get; internal set; }

        private ComponenteEducativoOfertadoInfo()
        { /* Require use of factory methods */ }
    }
}
