using System;
using ILOG.Rules;
using ILOG.Rules.Model;

namespace Nortebex.Syllabus.Infrastructure.Bom.Ilog
{
    /// <summary>
    /// Conjunto de reglas del reconocimiento de estudios, como lo genera el proyecto de reglas de
    /// los documentos de App_Data/Reglas: entrada <c>reconocimiento</c>, salida <c>salida</c>, y el
    /// flujo <c>FlujoReconocimiento</c> (tarea Solicitud: regla SolicitudPresencial; si la modalidad
    /// es mayor que 0, tarea Fechas: tabla FechasPorTipo).
    /// </summary>
    public class ReglasReconocimiento : RuleSet
    {
        public ReglasReconocimiento()
        {
            AddParameter("reconocimiento", typeof(Reconocimiento), RuleSetParameterModes.In);
            AddParameter("salida", typeof(Salida), RuleSetParameterModes.Out);
            AddRuleflow("FlujoReconocimiento", Flujo);
        }

        private static void Flujo(RuleEngine motor)
        {
            Reconocimiento reconocimiento = (Reconocimiento)motor.GetParameterValue("reconocimiento");
            Salida salida = new Salida();
            // SolicitudPresencial
            if (reconocimiento.ModalidadId == 1)
            {
                salida.FechaInicio = new DateTime(2012, 1, 1);
            }
            if (reconocimiento.ModalidadId > 0)
            {
                // FechasPorTipo
                if (reconocimiento.TipoReconocimientoId == 1)
                {
                    salida.FechaInicio = new DateTime(2012, 1, 1);
                }
                else if (reconocimiento.TipoReconocimientoId == 2)
                {
                    salida.FechaInicio = new DateTime(2012, 3, 1);
                }
            }
            motor.SetParameterValue("salida", salida);
        }
    }
}
