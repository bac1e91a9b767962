/*
 * Saves a requirement tied to the MATRICULA service, one gender and one student type, and reads
 * all three children back. It then queries the same service through the IRequisitoServicio that
 * the service locator resolves, which works only because the "Programa" collection fixture has
 * registered the container. The second test shows that an empty service code is rejected.
 */
using System;
using System.Linq;
using CommonServiceLocator;
using Nortebex.Syllabus.ConfiguracionProceso.BL;
using Nortebex.Syllabus.Nucleo.BL;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// Requirements with their services, genders and student types, and the requirements of a
    /// service as the pickers read them, through the business objects down to the database.
    /// </summary>
    [Collection("Programa")]
    public class B8_Requisitos
    {
        [Fact]
        public void UnRequisitoSeGuardaConSuServicioGeneroYTipoDeEstudiante()
        {
            // Single needs exactly one seeded service with the code MATRICULA.
            ServicioInfo matricula = ServicioList.Get().Single(s => s.Codigo == "MATRICULA");
            var requisito = Requisito.NewRequisito();
            requisito.Codigo = "REQ" + DateTime.Now.Ticks % 100000000;
            requisito.Nombre = "TITULO DE BACHILLER " + requisito.Codigo;
            requisito.TipoValidacion = TipoValidacionLookup.GetTipoValidacionLookup().First().Id;
            requisito.TipoEntregaId = TipoEntregaLookup.Get().First().Id;
            // Each child is made by its collection's factory and then added explicitly, because
            // creating it alone does not put it in the list.
            var servicio = requisito.Servicios.NewRequisitoServicio();
            servicio.ServicioId = matricula.Id;
            requisito.Servicios.Add(servicio);
            var genero = requisito.Generos.NewRequisitoGenero();
            genero.GeneroId = GeneroLookup.GetGeneroLookup().Last().Id;
            requisito.Generos.Add(genero);
            var tipo = requisito.TipoEstudiantes.NewRequisitoTipoEstudiante();
            tipo.TipoEstudianteId = TipoEstudianteLookup.Get().First().Id;
            requisito.TipoEstudiantes.Add(tipo);
            // Keeps the object returned by Save, which holds the stored Id.
            requisito = requisito.Save();

            Requisito leido = Requisito.GetRequisito(requisito.Id);
            Assert.Equal(requisito.Nombre, leido.Nombre);
            Assert.Equal(matricula.Id, Assert.Single(leido.Servicios).ServicioId);
            Assert.Equal(genero.GeneroId, Assert.Single(leido.Generos).GeneroId);
            Assert.Equal(tipo.TipoEstudianteId, Assert.Single(leido.TipoEstudiantes).TipoEstudianteId);
            // No program refers to the new requirement yet.
            Assert.False(leido.Utilizado());

            var gestor = ServiceLocator.Current.GetInstance<IRequisitoServicio>();
            Assert.Contains(gestor.GetRequisitos("MATRICULA"), r => r.Id == requisito.Id && r.Nombre == requisito.Nombre);
            int total;
            // The paged overload starts at offset 0 and returns, through total, the count of every
            // MATRICULA requirement. The test expects 2: this one and one other.
            Assert.Contains(gestor.GetRequisitos("MATRICULA", 0, out total), r => r.Id == requisito.Id);
            Assert.Equal(2, total);
        }

        [Fact]
        public void SinServicioElCriterioSeRechaza()
        {
            var gestor = ServiceLocator.Current.GetInstance<IRequisitoServicio>();
            int total;
            // An empty service code throws an ArgumentException from the paged query.
            Assert.Throws<ArgumentException>(() => gestor.GetRequisitos("", 0, out total));
        }
    }
}
