using System;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionSistema.BL
{
    /// <summary>
    /// Elemento del orgánico estructural de solo lectura, con los nombres del cargo, del
    /// funcionario y de la ubicación académica. Lo llena la fábrica de objetos.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=OrganicoEstructuralInfo;Assembly=Nortebex.Syllabus.ConfiguracionSistema.BL")]
    public class OrganicoEstructuralInfo : SyReadOnlyChildBase<OrganicoEstructuralInfo>
    {
        #region Propiedades

        public string TipoCargoNombre { get; internal set; }
        public string NombreCargo { get; internal set; }
        public string NombreFuncionario { get; internal set; }
        public string AreaFormacionNombre { get; internal set; }
        public string UnidadAcademicaNombre { get; internal set; }
        public string NivelAcademicoNombre { get; internal set; }
        public string ModalidadNombre { get; internal set; }
        public string ProgramaAcademicoNombre { get; internal set; }

        #endregion

        private OrganicoEstructuralInfo()
        { /* Require use of factory methods */ }
    }
}
