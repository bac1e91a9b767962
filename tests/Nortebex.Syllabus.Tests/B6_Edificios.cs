/*
 * Drives buildings and their classrooms through the business objects into the database. The first
 * test creates a building with one classroom, reads it back, renames it and adds a second
 * classroom, removes that classroom, finds the building by search, and deletes it. The second test
 * shows that the rules on name, number and classroom count fail before any save reaches the
 * database. Both tests take the site, site type and responsible person from the first building in
 * the lookup, so the seeded database must hold at least one building.
 */
using System;
using System.Linq;
using Csla.Validation;
using Nortebex.Syllabus.ConfiguracionProceso.BL;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Recursos.BL;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// Buildings and their classrooms, through the business objects down to the database that
    /// scripts/test starts.
    /// </summary>
    [Collection("Programa")]
    public class B6_Edificios
    {
        /// <summary>
        /// Copies the site, site type and responsible ids from the model so that the foreign keys
        /// point at rows that exist. Pisos and NumeroAulas are fixed at 2, and the rules test
        /// depends on that NumeroAulas value.
        /// </summary>
        private static Edificio NuevoEdificio(Edificio modelo, string nombre, int numero)
        {
            var edificio = Edificio.NewEdificio();
            edificio.NombreEdificio = nombre;
            edificio.SedeId = modelo.SedeId;
            edificio.TipoSedeId = modelo.TipoSedeId;
            edificio.Numero = numero;
            edificio.Pisos = 2;
            edificio.NumeroAulas = 2;
            edificio.ResponsableId = modelo.ResponsableId;
            edificio.Responsable = "RESPONSABLE";
            return edificio;
        }

        /// <summary>
        /// Takes the first classroom type, classroom state and resource type from their lookups, so
        /// each lookup must return at least one row or First throws. Each classroom carries exactly
        /// one resource, which the reload check counts.
        /// </summary>
        private static EdificioAula NuevaAula(string nombre, int numero)
        {
            var aula = EdificioAula.NewEdificioAula();
            aula.Nombre = nombre;
            aula.AulaNumero = numero;
            aula.NumeroAula = numero;
            aula.Capacidad = 30;
            aula.NumeroPiso = 1;
            aula.TipoAulaId = TipoAulaLookup.GetNameValueList().First().Id;
            aula.Estado = EstadoAulaLookup.GetEstadoLookup().First().Id;
            var recurso = AulaRecurso.New();
            recurso.RecursoTipoId = RecursoLookup.GetRecursoLookup().First().Id;
            recurso.Cantidad = 1;
            aula.Recursos.Add(recurso);
            return aula;
        }

        [Fact]
        public void UnEdificioSeCreaBuscaEditaYEliminaConSusAulas()
        {
            Edificio modelo = Edificio.GetEdificio(EdificioLookup.GetEdificioLookup().First().Id);
            string nombre = "BLOQUE " + DateTime.Now.Ticks;
            // Keeps the number between 1000 and 8999, away from the 9998 and 9999 used by the
            // rules test. For example, 24,003 ticks give 24003 % 8000 = 3, so the number is 1003.
            int numero = 1000 + (int)(DateTime.Now.Ticks % 8000);

            Edificio edificio = NuevoEdificio(modelo, nombre, numero);
            // The code already carries its prefix on a new object, before anything is saved.
            Assert.StartsWith("EDIFICIO_", edificio.Codigo);
            edificio.Aulas.Add(NuevaAula("AULA UNO", 1));
            // Save returns the persisted object, so the variable is replaced to read the stored Id
            // and IsNew.
            edificio = edificio.Save();
            Assert.False(edificio.IsNew);

            // Fetches a fresh copy, so the assertions check the database and not the edited
            // instance.
            Edificio leido = Edificio.GetEdificio(edificio.Id);
            Assert.Equal(nombre, leido.NombreEdificio);
            Assert.Equal(numero, leido.Numero);
            Assert.Equal("AULA UNO", Assert.Single(leido.Aulas).Nombre);
            Assert.Single(leido.Aulas[0].Recursos);

            leido.NombreEdificio = nombre + " NORTE";
            leido.Aulas.Add(NuevaAula("AULA DOS", 2));
            leido = leido.Save();
            // The insert left version 1, and this one edit raises it to 2.
            Assert.Equal(2, leido.VersionRegistro);
            Assert.Equal(2, Edificio.GetEdificio(edificio.Id).Aulas.Count);

            // A saved classroom is found in its building's list and removed with the next save.
            Assert.True(leido.Aulas.Remove(leido.Aulas.Single(a => a.Nombre == "AULA DOS")));
            // Removing the classroom only marks it for deletion, and this save deletes its row.
            leido = leido.Save();
            Assert.Equal("AULA UNO", Assert.Single(Edificio.GetEdificio(edificio.Id).Aulas).Nombre);

            var criterio = EdificioCriteria.New();
            criterio.Nombre = nombre + " NORTE";
            criterio.TipoSede = modelo.TipoSedeId;
            // Asks for the first page of up to 10 rows. TotalResultSetCount counts every match,
            // which is 1 because the name is unique.
            EdificioList pagina = EdificioList.Get(criterio, 0, 10);
            Assert.Equal(1, pagina.TotalResultSetCount);
            Assert.Equal(edificio.Id, Assert.Single(pagina).Id);
            Assert.Contains(EdificioLookup.GetEdificioLookup(), e => e.Id == edificio.Id);
            // Nothing refers to the new building yet, so it may be deleted.
            Assert.False(leido.EstaUtilizado());

            // Delete only marks the object, and the following Save removes the row. After that,
            // GetEdificio returns null instead of throwing.
            leido.Delete();
            leido.Save();
            Assert.Null(Edificio.GetEdificio(edificio.Id));
        }

        [Fact]
        public void LasReglasSeCumplenAntesDeLlegarALaBaseDeDatos()
        {
            Edificio modelo = Edificio.GetEdificio(EdificioLookup.GetEdificioLookup().First().Id);

            Edificio sinNombre = NuevoEdificio(modelo, "", 9999);
            sinNombre.Aulas.Add(NuevaAula("AULA UNO", 1));
            // An empty name fails on Save with a ValidationException, and the object stays new
            // because nothing was written.
            Assert.Throws<ValidationException>(() => sinNombre.Save());
            Assert.True(sinNombre.IsNew);

            Edificio repetido = NuevoEdificio(modelo, "OTRO NOMBRE", modelo.Numero);
            // Reusing the model's number breaks the rule while the object is still unsaved.
            Assert.Contains(Mensajes.EdificioYaExiste, repetido.BrokenRulesCollection);

            Edificio sinAulas = NuevoEdificio(modelo, "SIN AULAS " + DateTime.Now.Ticks, 9998);
            // A building with no classrooms is invalid.
            Assert.False(sinAulas.IsValid);
            sinAulas.Aulas.Add(NuevaAula("AULA UNO", 1));
            sinAulas.Aulas.Add(NuevaAula("AULA DOS", 2));
            sinAulas.Aulas.Add(NuevaAula("AULA TRES", 3));
            // Three classrooms exceed the NumeroAulas of 2 set by NuevoEdificio.
            Assert.Contains(Mensajes.NumeroAulas, sinAulas.BrokenRulesCollection);
        }
    }
}
