/*
 * Checks that the seeded program PROG001 has exactly one curricular structure, with study system
 * PRE001 and a single variation, "Malla 2020", taught in the "Presencial" mode. It then searches
 * for programs coded PROG00 that have a structure and expects no rows, while
 * ProgramaAcademicoConEstructuraCmd is expected to return true for that same code.
 */
using System.Linq;
using Nortebex.Syllabus.ModuloEstructuraCurricular.BL;
using Nortebex.Syllabus.ModuloProgramaAcademico.BL;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// The curricular structure of a seeded program, with its study system and variation.
    /// </summary>
    [Collection("Programa")]
    public class B11_EstructuraCurricular
    {
        [Fact]
        public void LaEstructuraDelProgramaTraeSuSistemaDeEstudioYSuVariacion()
        {
            var criterio = EstructuraCurricularCriteria.New();
            // Single throws unless the code PROG001 belongs to exactly one program.
            criterio.ProgramaAcademicoId = ProgramaAcademicoList.Get().Single(p => p.Codigo == "PROG001").Id;
            EstructuraCurricularSimpleInfo estructura = Assert.Single(EstructuraCurricularSimpleList.Get(criterio));
            Assert.Equal("PROG001", estructura.ProgramaAcademico.Codigo);
            Assert.Equal("PRE001", estructura.SistemaEstudio.Codigo);
            EstructuraCurricularVariacionInfo variacion = Assert.Single(estructura.EstructuraVariacion);
            Assert.Equal("Malla 2020", variacion.Nombre);
            Assert.Equal("Presencial", variacion.ModalidadNombre);

            var sinEstructura = ProgramaAcademicoListCriteria.New();
            sinEstructura.Codigo = "PROG00";
            sinEstructura.Estructura = true;
            // The search asks for the first page of 10 rows (start 0, size 10) and expects a total
            // count of 0.
            Assert.Equal(0, ProgramaAcademicoList.Get(sinEstructura, 0, 10).TotalResultSetCount);
            Assert.True(ProgramaAcademicoConEstructuraCmd.Execute(null, null, null, null, "PROG00"));
        }
    }
}
