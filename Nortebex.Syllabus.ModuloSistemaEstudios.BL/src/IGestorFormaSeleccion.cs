using System.Collections.Generic;
using Nortebex.Syllabus.ModuloComponenteEducativo.BL;
using Nortebex.Syllabus.ModuloProgramaAcademico.BL;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.BL
{
    /// <summary>
    /// Interface del gestor de los componentes que permiten las formas de selección de un grupo del
    /// sistema de estudios.
    /// </summary>
    public interface IGestorFormaSeleccion
    {
        List<CondicionComponenteEducativoInfo> ObtenerComponentes(SistemaEstudioGrupoInfo grupo,
            ProgramaAcademicoInfo programaAcademico, int? start, int? limit, out int total);

        List<CondicionComponenteEducativoInfo> ObtenerComponentes(SistemaEstudioGrupoInfo grupo,
            ProgramaAcademicoInfo programaAcademico);

        List<ComponentesDTO> GetComponentesPadre(SistemaEstudioGrupoInfo grupo, ProgramaAcademicoInfo programaAcademico);

        List<ComponentesDTO> GetComponentesPadre(List<CondicionComponenteEducativoDTO> listaCoes, ProgramaAcademicoInfo programaAcademico);
    }
}
