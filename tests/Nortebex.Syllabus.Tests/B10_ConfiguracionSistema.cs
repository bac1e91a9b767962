/*
 * Exercises system configuration against the database through the business objects. The first test
 * builds a calendar for the MATRICULA service with one activity scoped to one campus, saves it,
 * reloads it, adds a second campus to the reloaded copy and saves again. The second test inserts
 * two extended attributes at the same position in one data group, moves one back and forth, and
 * then deletes one. Both tests belong to the "Programa" collection, so xUnit does not run them in
 * parallel with the other classes in that collection.
 */
using System;
using System.Linq;
using Nortebex.Syllabus.ConfiguracionProceso.BL;
using Nortebex.Syllabus.ConfiguracionSistema.BL;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// System configuration: its commands, extended attributes and a calendar with its activities,
    /// through the business objects down to the database.
    /// </summary>
    [Collection("Programa")]
    public class B10_ConfiguracionSistema
    {
        [Fact]
        public void UnCalendarioSeGuardaConSusActividadesYAmbitos()
        {
            // Single throws unless exactly one service has this code, so the seeded data must
            // contain MATRICULA once.
            ServicioInfo matricula = ServicioList.Get().Single(s => s.Codigo == "MATRICULA");
            ServicioActividadInfo actividad = ServicioActividadInfo.Get("VALAUTOMATICA");
            // The campus scope of the activity. Its OrigenDato selects the list of real campuses
            // below, and the test needs at least two of them (sedes[0] and sedes[1]).
            ServicioActividadAmbitoInfo sede = ServicioActividadAmbitoList.Get(actividad.Id).Single(a => a.Codigo == "SEDE");
            var criterio = AmbitoGenericoCriterio.New();
            criterio.OrigenDato = sede.OrigenDato;
            AmbitoGenericList sedes = AmbitoGenericList.GetAmbitoGenericList(criterio);

            var calendario = Calendario.New();
            // Ticks % 100000 leaves at most five digits; a tick count ending in 12345 gives
            // "CAL12345". Reruns usually get a new code, but two runs can still pick the same one.
            calendario.Codigo = "CAL" + DateTime.Now.Ticks % 100000;
            calendario.Nombre = "CALENDARIO DE MATRICULA";
            calendario.ServicioId = matricula.Id;
            calendario.PeriodoAcademicoId = 1;
            var programada = CalendarioActividad.New();
            programada.ServicioActividadId = actividad.Id;
            programada.FechaInicio = DateTime.Today;
            programada.FechaFin = DateTime.Today.AddDays(30);
            var ambito = CalendarioActividadAmbito.New();
            ambito.AmbitoNegocioId = sede.Id;
            ambito.VariableNegocioId = sede.VariableNegocioId;
            ambito.Valor = sedes[0].Id;
            programada.Ambitos.Add(ambito);
            // Actividades.Add returns a string, and the test expects the empty string for an
            // activity it accepts.
            Assert.Equal("", calendario.Actividades.Add(programada));
            // Save returns the stored object. Keeping that return value is what gives calendario
            // the Id used to read it back.
            calendario = calendario.Save();

            Calendario leido = Calendario.Get(calendario.Id);
            // Assert.Single fails unless the reloaded calendar has exactly one activity. The end
            // date and the campus name are then checked on that saved activity.
            CalendarioActividad guardada = Assert.Single(leido.Actividades);
            Assert.Equal(DateTime.Today.AddDays(30), guardada.FechaFin);
            Assert.Equal(sedes[0].Nombre, Assert.Single(guardada.Ambitos).Nombre);

            var otro = CalendarioActividadAmbito.New();
            otro.AmbitoNegocioId = sede.Id;
            otro.VariableNegocioId = sede.VariableNegocioId;
            otro.Valor = sedes[1].Id;
            // The second scope is added to the activity of the reloaded calendar, and leido is the
            // object saved. The count of 2 shows that a child added under a fetched activity is
            // stored.
            guardada.Ambitos.Add(otro);
            leido.Save();
            Assert.Equal(2, Calendario.Get(calendario.Id).Actividades.Single().Ambitos.Count());

            // The calendar is not yet in use. The update-date command is expected to return today,
            // because of the saves above.
            Assert.False(calendario.EsUtilizado());
            Assert.Equal(DateTime.Today, GetCalendarioFechaActualizacionCmd.Execute());
            Assert.False(OrganicoEstructuralCmd.Execute(1, null, null, null, null, null));
        }

        [Fact]
        public void UnAtributoExtendidoSeInsertaOrdenadoSeLeeYSeElimina()
        {
            // Both attributes are requested at Orden 1 in group 7. The return value of primero's
            // Save is discarded, since primero is only read back later by table and column.
            var primero = AtributoConfiguracion.NuevoAtributoConfiguracion();
            primero.ColumnaId = 1;
            primero.GrupoDatosID = 7;
            primero.Orden = 1;
            primero.EtiquetaAtributo = "Atributo uno";
            primero.Save();
            var segundo = AtributoConfiguracion.NuevoAtributoConfiguracion();
            segundo.ColumnaId = 2;
            segundo.GrupoDatosID = 7;
            segundo.Orden = 1;
            segundo.EtiquetaAtributo = "Atributo dos";
            segundo = segundo.Save();

            AtributoConfiguracion leido = AtributoConfiguracion.GetAtributoConfiguracion("TSGA_ESTUDIANTE", "EST_ATRIBUTO_1");
            Assert.Equal("Atributo uno", leido.EtiquetaAtributo);
            // The first attribute now reads back at Orden 2, so inserting the second attribute at
            // 1 moved the existing one down by one.
            Assert.Equal(2, leido.Orden);

            // Each reorder starts from the order the attribute was last saved at.
            segundo.Orden = 2;
            segundo = segundo.Save();
            segundo.Orden = 1;
            segundo.Save();
            // Moving the second attribute to 2 and then back to 1 is expected to leave the first
            // one at 2 again.
            Assert.Equal(2, AtributoConfiguracion.GetAtributoConfiguracion("TSGA_ESTUDIANTE", "EST_ATRIBUTO_1").Orden);

            AtributoConfiguracion.DeleteAtributoConfiguracion("TSGA_ESTUDIANTE", "EST_ATRIBUTO_1");
            // After deletion the getter is expected to return an object with Id 0, not null.
            Assert.Equal(0, AtributoConfiguracion.GetAtributoConfiguracion("TSGA_ESTUDIANTE", "EST_ATRIBUTO_1").Id);
        }
    }
}
