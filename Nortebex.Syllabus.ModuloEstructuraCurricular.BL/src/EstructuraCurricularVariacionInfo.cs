/*
 * Read-only view of a curricular-structure variation and the item type of
 * EstructuraCurricularVariacionList. Beyond the editable variation's fields, it adds a Guid, the
 * program's name and Guid, modality, level and approval-form code. Every setter is internal, so
 * values can only be assigned from within this assembly, such as by the factory named in the
 * attribute, and consumers see them as read-only.
 */
using System;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloEstructuraCurricular.BL
{
    /// <summary>
    /// Una variación de estructura curricular, con su programa académico, modalidad, nivel y forma
    /// de aprobación.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=EstructuraCurricularVariacionInfo;Assembly=Nortebex.Syllabus.ModuloEstructuraCurricular.BL")]
    public class EstructuraCurricularVariacionInfo : SyReadOnlyChildBase<EstructuraCurricularVariacionInfo>
    {
        public string Nombre { get; internal set; }
        public DateTime FechaCreacion { get; internal set; }
        public DateTime FechaCaducidad { get; internal set; }
        public string Descripcion { get; internal set; }
        public int TotalCreditos { get; internal set; }
        public int AutorizadoPorId { get; internal set; }
        public string AutorizadoPorNombre { get; internal set; }
        public bool Vigente { get; internal set; }
        /// <summary>
        /// Guid identifies the variation itself; ProgramaAcademicoGuid below identifies its
        /// program.
        /// </summary>
        public Guid Guid { get; internal set; }
        public string ProgramaAcademicoNombre { get; internal set; }
        public Guid ProgramaAcademicoGuid { get; internal set; }
        public int ModalidadId { get; internal set; }
        public string ModalidadNombre { get; internal set; }
        public int NivelAcademicoId { get; internal set; }
        public string NivelAcademicoCodigo { get; internal set; }
        public string FormaAprobacionCodigo { get; internal set; }

        /// <summary>
        /// Private, so only the factory can create items.
        /// </summary>
        private EstructuraCurricularVariacionInfo()
        { /* require use of factory methods */ }
    }
}
