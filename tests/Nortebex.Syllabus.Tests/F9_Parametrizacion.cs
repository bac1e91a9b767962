/*
 * Validar builds the parameter dictionary the service reads, with the request under test as the
 * current one and one earlier request of 10 credits and 2 components. It then calls the MATRICULA
 * process for the given activity and reads the boolean answer with RespuestaHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonServiceLocator;
using Nortebex.Syllabus.Infrastructure.Bom;
using Nortebex.Syllabus.Infrastructure.Bom.Parameterization;
using Nortebex.Syllabus.Infrastructure.Parameterization;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// Validation of an enrolment request by the parametrization service the container builds,
    /// with the study systems, modalities and levels read from the database.
    /// </summary>
    [Collection("Programa")]
    public class F9_Parametrizacion
    {
        private readonly IParametrizacionServicio servicio = ServiceLocator.Current.GetInstance<IParametrizacionServicio>();

        private bool Validar(string actividad, ISolicitudMatricula actual, out string mensaje)
        {
            var parametros = new Dictionary<string, object>
            {
                { VariablesParametrizacion.SOLICITUD_MATRICULA_ACTUAL, actual },
                { VariablesParametrizacion.SOLICITUDES_MATRICULA_ANTERIORES, new List<ISolicitudMatricula> { new SolicitudMatricula { TotalCreditos = 10, TotalComponentes = 2 } } }
            };
            // The service fills mensaje through the out parameter; on a rejection it holds the
            // text of the broken rule.
            return RespuestaHelper.ObtenerValor<bool>(servicio.Validar("MATRICULA", actividad, parametros, out mensaje));
        }

        /// <summary>
        /// Each component gets one Monday slot from horaInicio to horaFin o'clock today, valid from
        /// March to July 2027, so two components overlap when their hour ranges do.
        /// </summary>
        private static ComponenteEducativo Componente(int horaInicio, int horaFin)
        {
            var componente = new ComponenteEducativo();
            componente.Horarios.Add(new Horario
            {
                Dia = "LUNES", HoraInicio = DateTime.Today.AddHours(horaInicio), HoraFin = DateTime.Today.AddHours(horaFin),
                FechaDesde = new DateTime(2027, 3, 1), FechaHasta = new DateTime(2027, 7, 31)
            });
            return componente;
        }

        [Fact]
        public void ElLimiteDeCreditosSeAceptaOSeRechazaConSuMensaje()
        {
            string mensaje;
            // The earlier request's 10 credits count too: 25 + 10 = 35 passes and 26 + 10 = 36
            // fails, matching the limit of 35 in the message.
            Assert.True(Validar("VALAUTOMATICA", new SolicitudMatricula { TotalCreditos = 25, TotalComponentes = 4 }, out mensaje));
            Assert.False(Validar("VALAUTOMATICA", new SolicitudMatricula { TotalCreditos = 26, TotalComponentes = 4 }, out mensaje));
            Assert.Equal("El total de créditos no debe ser mayor a 35", mensaje);
        }

        [Fact]
        public void UnCruceDeHorariosSeEncuentra()
        {
            // The schedule check uses the request's study system, modality and level, each taken
            // by code from the service's lookups.
            var solicitud = new SolicitudMatricula
            {
                SistemaEstudiosId = ParametrizacionServicio.sistemaLookup.Single(s => s.Codigo == "PRE001").Id,
                ModalidadId = ParametrizacionServicio.modalidadLookup.Single(m => m.Codigo == "PRESENCIAL").Id,
                NivelAcademicoId = ParametrizacionServicio.nivelAcademicoLookup.Single(n => n.Codigo == "PRE01").Id
            };
            // 8 to 10 and 9 to 11 share the hour from 9 to 10, which is the clash.
            solicitud.ComponentesEducativos.Add(Componente(8, 10));
            solicitud.ComponentesEducativos.Add(Componente(9, 11));
            string mensaje;
            Assert.False(Validar("CRUCEHORARIO", solicitud, out mensaje));
            Assert.Equal("Existe cruze de horarios", mensaje);
        }
    }
}
