/*
 * Works with academic programs against the seeded database. New programs copy their catalog ids
 * and first centre, requirement and resolution from PROG001, so PROG001 must have at least one
 * child of each kind. The first test saves, reads back by Id and by Guid, searches, and deletes.
 * The second test checks the duplicate-code rule and shows that expiring PROG001 drops it from the
 * current programs, then extends the expiry again. The third test finds the offered program by
 * code and by the single active period.
 */
using System;
using System.Linq;
using Nortebex.Syllabus.ModuloProgramaAcademico.BL;
using Nortebex.Syllabus.Nucleo.BL;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// Academic programs with their centres, requirements and resolutions, through the business
    /// objects down to the seeded database (PROG001 offered in the active period).
    /// </summary>
    [Collection("Programa")]
    public class B9_ProgramasAcademicos
    {
        /// <summary>
        /// Fills every field the rules require. The 2031 expiry keeps the new program among the
        /// current ones that the first test expects.
        /// </summary>
        private static ProgramaAcademico NuevoPrograma(ProgramaAcademico modelo, string codigo)
        {
            var programa = ProgramaAcademico.NewProgramaAcademico();
            programa.Codigo = codigo;
            programa.Nombre = "PROGRAMA " + codigo;
            programa.Titulo = "TITULO " + codigo;
            programa.NivelAcademicoId = modelo.NivelAcademicoId;
            programa.UnidadOperativaId = modelo.UnidadOperativaId;
            programa.ModalidadId = modelo.ModalidadId;
            programa.SistemaEstudioId = modelo.SistemaEstudioId;
            programa.EnteEmisorId = modelo.EnteEmisorId;
            programa.Responsable = modelo.Responsable;
            programa.Periodo = modelo.Periodo;
            programa.FechaAprobacion = new DateTime(2021, 1, 10);
            programa.FechaInicioActividades = new DateTime(2021, 2, 1);
            programa.FechaCaducidad = new DateTime(2031, 1, 10);
            programa.TiempoDuracion = 8;
            programa.CreditosAcademicos = 200;
            programa.Competencia = "COMPETENCIAS";
            programa.PerfilProfesional = "PERFIL";
            return programa;
        }

        /// <summary>
        /// Loads the full editable PROG001. Single needs exactly one program with that code.
        /// </summary>
        private static ProgramaAcademico Prog001()
        {
            return ProgramaAcademico.GetProgramaAcademico(ProgramaAcademicoList.Get().Single(p => p.Codigo == "PROG001").Id);
        }

        [Fact]
        public void UnProgramaSeGuardaConSusHijosSeBuscaYSeElimina()
        {
            ProgramaAcademico modelo = Prog001();
            // Produces "P" followed by at most 8 digits.
            string codigo = "P" + DateTime.Now.Ticks % 100000000;
            ProgramaAcademico programa = NuevoPrograma(modelo, codigo);
            var centro = ProgramaAcademicoCentro.NewProgramaAcademicoCentro();
            centro.CentroId = modelo.Centros[0].CentroId;
            programa.Centros.Add(centro);
            var requisito = ProgramaAcademicoRequisito.NewProgramaAcademicoRequisito();
            requisito.RequisitoId = modelo.Requisitos[0].RequisitoId;
            requisito.Obligatorio = true;
            programa.Requisitos.Add(requisito);
            var resolucion = ProgramaAcademicoResolucion.NewProgramaAcademicoResolucion();
            resolucion.NumeroResolucion = "RES-" + codigo;
            resolucion.OrganizacionId = modelo.Resoluciones[0].OrganizacionId;
            programa.Resoluciones.Add(resolucion);
            // Passes the broken-rules text as the failure message, so a failing run names the
            // rule.
            Assert.True(programa.IsValid, programa.BrokenRulesCollection.ToString());
            programa = programa.Save();

            ProgramaAcademicoInfo leido = ProgramaAcademicoInfo.GetProgramaAcademicoInfo(programa.Id);
            Assert.Equal(codigo, leido.Codigo);
            // The saved centre resolves to the seeded "Sede Quito".
            Assert.Equal("Sede Quito", Assert.Single(leido.Centro).CentroNombre);
            Assert.True(Assert.Single(leido.Requisitos).Obligatorio);
            Assert.Equal("RES-" + codigo, Assert.Single(leido.Resoluciones).NumeroResolucion);
            // The read-only object can also be loaded by its Guid.
            Assert.Equal(codigo, ProgramaAcademicoInfo.GetProgramaAcademicoInfo(leido.Guid).Codigo);

            var criterio = ProgramaAcademicoListCriteria.New();
            criterio.Codigo = codigo;
            ProgramaAcademicoList pagina = ProgramaAcademicoList.Get(criterio, 0, 10);
            Assert.Equal(1, pagina.TotalResultSetCount);
            Assert.Equal(programa.Id, Assert.Single(pagina).Id);
            // GetProgramaAcademicosVigentes filters the page down to the programs in force.
            Assert.Contains(pagina.GetProgramaAcademicosVigentes(), p => p.Id == programa.Id);

            // Deletes through the static method, without loading the object first.
            ProgramaAcademico.DeleteProgramaAcademico(programa.Id);
            Assert.DoesNotContain(ProgramaAcademicoList.Get(), p => p.Id == programa.Id);
        }

        [Fact]
        public void UnCodigoRepetidoSeRechazaYUnProgramaCaducadoNoEstaVigente()
        {
            ProgramaAcademico modelo = Prog001();
            ProgramaAcademico repetido = NuevoPrograma(modelo, "PROG001");
            // CodigoExiste comes from the Recursos messages, written with its full namespace.
            Assert.Contains(Nortebex.Syllabus.Recursos.BL.Mensajes.CodigoExiste, repetido.BrokenRulesCollection);
            // PROG001's own code does not count as a duplicate of itself.
            Assert.True(modelo.IsValid, modelo.BrokenRulesCollection.ToString());

            Assert.Contains(ProgramaAcademicoList.Get().GetProgramaAcademicosVigentes(), p => p.Codigo == "PROG001");
            // An expiry date in the past takes PROG001 out of the current programs.
            modelo.FechaCaducidad = new DateTime(2021, 1, 1);
            modelo = modelo.Save();
            try
            {
                Assert.DoesNotContain(ProgramaAcademicoList.Get().GetProgramaAcademicosVigentes(), p => p.Codigo == "PROG001");
            }
            finally
            {
                modelo.FechaCaducidad = new DateTime(2030, 3, 1);
                modelo.Save();
            }
        }

        [Fact]
        public void ElProgramaOfertadoSeEncuentraPorCodigoYPorPeriodo()
        {
            var criterio = ProgramaAcademicoOfertadoCriteria.New();
            criterio.Codigo = "PROG001";
            // Looking up by code returns one offered program. A code with no offer, such as
            // PROG002, returns null.
            ProgramaAcademicoOfertadoSimpleInfo ofertado = ProgramaAcademicoOfertadoSimpleInfo.Get(criterio);
            Assert.Equal("Ingeniería de Sistemas", ofertado.Nombre);
            criterio.Codigo = "PROG002";
            Assert.Null(ProgramaAcademicoOfertadoSimpleInfo.Get(criterio));

            var vigente = ProgramaAcademicoVigenteCriteria.New();
            // Single needs exactly one active academic period.
            vigente.PeriodoAcademicoId = Nortebex.Syllabus.ConfiguracionSistema.BL.PeriodoAcademicoList.GetPeriodosAcademicosActivos().Single().Id;
            ProgramaOfertadoEtiquetaPeriodoList lista = ProgramaOfertadoEtiquetaPeriodoList.Get(vigente);
            // PROG001 is the only program labelled for that period, and the total count agrees.
            Assert.Equal("PROG001", Assert.Single(lista).Codigo);
            Assert.Equal(1, lista.TotalResultSetCount);
        }
    }
}
