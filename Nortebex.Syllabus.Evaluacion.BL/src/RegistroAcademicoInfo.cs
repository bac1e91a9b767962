using System;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Evaluacion.BL
{
    /// <summary>
    /// Entrada del registro académico de un estudiante en un programa: el componente, su modalidad y
    /// el grupo de origen. Elemento de <see cref="RegistroAcademicoList"/>.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=RegistroAcademicoInfo;Assembly=Nortebex.Syllabus.Evaluacion.BL")]
    public class RegistroAcademicoInfo : SyReadOnlyChildBase<RegistroAcademicoInfo>, IRegistroAcademicoInfo
    {
        public int ComponenteEducativoId { get; internal set; }
        public string ComponenteEducativoNombre { get; internal set; }
        public int ProgramaAcademicoId { get; internal set; }
        public string ProgramaAcademicoNombre { get; internal set; }
        public int EjeFormacionId { get; internal set; }
        public int GrupoPersonalizadoId { get; internal set; }
        public string GrupoOrigenNombre { get; internal set; }
        public int ModalidadId { get; internal set; }
        public string ModalidadNombre { get; internal set; }

        private RegistroAcademicoInfo()
        { /* Require use of factory methods */ }
    }
}
