namespace Nortebex.Syllabus.Evaluacion.BL
{
    /// <summary>
    /// Registro académico de un estudiante: un componente educativo cursado en un programa, con su
    /// grupo y su modalidad.
    /// </summary>
    public interface IRegistroAcademicoInfo
    {
        int Id { get; }
        int ComponenteEducativoId { get; }
        string ComponenteEducativoNombre { get; }
        int ProgramaAcademicoId { get; }
        string ProgramaAcademicoNombre { get; }
        int EjeFormacionId { get; }
        int GrupoPersonalizadoId { get; }
        string GrupoOrigenNombre { get; }
        int ModalidadId { get; }
        string ModalidadNombre { get; }
    }
}
