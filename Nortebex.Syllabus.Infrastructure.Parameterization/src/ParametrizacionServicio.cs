/*
 * Answers enrollment validation questions posed as a service name, an activity code and a
 * dictionary of named parameters. Validar accepts only the "MATRICULA" service, and
 * ProcesoSolicitudMatricula sends each activity code to one check. Each check reports its outcome
 * through GenerarRespuesta and a message in the out parameter. Several checks compare a request's
 * system, modality and level ids with ids found by code in three static lookups, which the
 * constructor loads once and every instance then shares. The checks read the current request and,
 * for some activities, the list of earlier requests; they cap credits and components, refuse
 * schedule clashes and allow one program per modality and level.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Nortebex.Syllabus.Infrastructure.Bom;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.ModuloSistemaEstudios.BL;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Infrastructure.Parameterization 
{
/// <summary>
/// Checks return an IRespuesta built by the base class's GenerarRespuesta. A failed check returns
/// false with a message, and a passed one returns true, or for TIPOVAL a validation type, with an
/// empty message. An unknown service or activity throws rather than returning a response.
/// </summary>
public class ParametrizacionServicio : ParametrizacionServicioBase, IParametrizacionServicio
    {
        /// <summary>
        /// Upper bound on credits summed over the current and earlier requests; the test is
        /// strictly greater than, so a total of exactly 35 passes.
        /// </summary>
        internal static int TOTAL_CREDITOS_MATRICULA= 35;
        /// <summary>
        /// Same kind of bound for educational components: a total of 6 passes and 7 fails.
        /// </summary>
        internal static int TOTAL_COMPONENTES_MATRICULA = 6;

        internal static string DIA_LUNES = "LUN";
        internal static string DIA_MARTES = "MAR";
        internal static string DIA_MIERCOLES = "MIE";
        internal static string DIA_JUEVES = "JUE";
        internal static string DIA_VIERNES = "VIE";
        internal static string DIA_SABADO = "SAB";
        internal static string DIA_DOMINGO = "DOM";

        /// <summary>
        /// These code strings are matched against the Codigo of lookup entries to find the ids that
        /// requests carry; they are never compared with a request field directly.
        /// </summary>
        internal static string MODALIDAD_DISTANCIA = "DISTANCIA";
        internal static string MODALIDAD_PRESENCIAL = "PRESENCIAL";
        internal static string NIVEL_ACADEMICO_PREGRADO = "PRE01";
        internal static string NIVEL_ACADEMICO_POSTGRADO = "POST01";
        internal static string SISTEMA_ESTUDIO_CREDITOS = "PRE001";
        internal static string SISTEMA_ESTUDIO_COMPONENTES = "DIS002";
        internal static string SISTEMA_ESTUDIO_POSTGRADO = "POS001";

        /// <summary>
        /// Shared by all instances and filled by the constructor. Every check that uses them calls
        /// First on a filtered lookup, which throws InvalidOperationException if the code is not
        /// present.
        /// </summary>
        public static SistemaEstudioList sistemaLookup;
        public static ModalidadEstudioLookup modalidadLookup;
        public static NivelAcademicoLookup nivelAcademicoLookup;

        /// <summary>
        /// Passes whenever the variation key exists in the dictionary, whatever its value,
        /// including null; nothing else is read.
        /// </summary>
        IRespuesta EjecutarNumeroMaximoCreditosComponentes(Dictionary<string, object> parametros, out string mensaje)
        {
            if (!parametros.ContainsKey(VariablesParametrizacion.VARIACION_IDENTIFICADOR))
            {
                mensaje = "Se requiere el identificador de la Variación  de Programa Académico";
                return GenerarRespuesta<bool>(false);
            }
            mensaje = string.Empty;
            return GenerarRespuesta(true);
        }

        /// <summary>
        /// Returns true only for a request under the credits system, presential modality and
        /// undergraduate level. Any other combination returns false with an empty message, so a
        /// refusal is told apart from a missing parameter by the message.
        /// </summary>
        IRespuesta EjecutarAdmisionEstudiantil(Dictionary<string, object> parametros, out string mensaje)
        {
            if (!parametros.ContainsKey(VariablesParametrizacion.SOLICITUD_MATRICULA_ACTUAL))
            {
                mensaje = "Se requiere el parámetro de solicitud";
                return GenerarRespuesta(false);
            }

            // The as cast yields null both when the value is null and when it is not an
            // ISolicitudMatricula, so the next check covers both cases.
            var solicitud = parametros[VariablesParametrizacion.SOLICITUD_MATRICULA_ACTUAL] as ISolicitudMatricula;

            if (solicitud == null)
            {
                mensaje = "Se requiere el valor del parámetro de solicitud";
                return GenerarRespuesta(false);
            }
            // The conditions are nested, so the later lookups are searched only when the earlier
            // id matches.
            if (
                solicitud.SistemaEstudiosId == 
                sistemaLookup.Where(whr => whr.Codigo == SISTEMA_ESTUDIO_CREDITOS ).First().Id)
            {
                if (
                    solicitud.ModalidadId ==
                    modalidadLookup.Where(whr => whr.Codigo == MODALIDAD_PRESENCIAL).First().Id)
                {
                    if (
                        solicitud.NivelAcademicoId ==
                        nivelAcademicoLookup.Where(whr => whr.Codigo == NIVEL_ACADEMICO_PREGRADO).First().Id)
                    {
                        mensaje = string.Empty;
                        return GenerarRespuesta(true);
                    }
                }
            }
            mensaje = string.Empty;
            return GenerarRespuesta(false); 
        }
        
        /// <summary>
        /// Returns false at the first clash found, with the message set by VerificarCruce, and true
        /// when there is none. Only requests under the credits system, presential modality and
        /// undergraduate level take part. The earlier-requests key must be present, since the
        /// dictionary indexer throws KeyNotFoundException otherwise.
        /// </summary>
        IRespuesta EjecutarCrucesHorarios(Dictionary<string, object> parametros, out string mensaje)
        {
            if (!parametros.ContainsKey(VariablesParametrizacion.SOLICITUD_MATRICULA_ACTUAL))
            {
                mensaje = "Se requiere el parámetro de solicitud";
                return GenerarRespuesta(false);
            }
            

            var solicitud = parametros[VariablesParametrizacion.SOLICITUD_MATRICULA_ACTUAL] as ISolicitudMatricula;
            

            if (solicitud == null)
            {
                mensaje = "Se requiere el valor del parámetro de solicitud";
                return GenerarRespuesta(false);
            }

            // If the value is null or not a List<ISolicitudMatricula>, this yields null and the
            // List constructor below throws ArgumentNullException.
            var solicitudesAnteriores = parametros[VariablesParametrizacion.SOLICITUDES_MATRICULA_ANTERIORES] as List<ISolicitudMatricula>;
            // The current request joins a copy of the caller's list, so the caller's list stays as
            // it was and a second validation with the same parameters does not count it twice.
            solicitudesAnteriores = new List<ISolicitudMatricula>(solicitudesAnteriores) { solicitud };
            
            // Components of all matching requests go into one flat list, so clashes are found both
            // within one request and between requests.
            var componentesEducativos = new List<IComponenteEducativo>();
            foreach (var item in solicitudesAnteriores.Where(solicitudAnterior => 
                solicitudAnterior.SistemaEstudiosId == 
                sistemaLookup.Where(whr => whr.Codigo == SISTEMA_ESTUDIO_CREDITOS).First().Id&&
                 solicitudAnterior.ModalidadId ==
                    modalidadLookup.Where(whr => whr.Codigo == MODALIDAD_PRESENCIAL).First().Id &&
                        solicitudAnterior.NivelAcademicoId ==
                            nivelAcademicoLookup.Where(whr => whr.Codigo == NIVEL_ACADEMICO_PREGRADO).First().Id))
            {
                componentesEducativos.AddRange(item.ComponentesEducativos);
            }

            // Each pair i<j is compared once; schedules belonging to the same component are never
            // compared with each other.
            for (int i = 0; i < componentesEducativos.Count; i++)
            {
                for (int j = i + 1; j < componentesEducativos.Count; j++)
                {
                    IComponenteEducativo componenteEducativo = componentesEducativos[i];
                    IComponenteEducativo otheComponenteEducativo = componentesEducativos[j];

                    foreach (var horario in componenteEducativo.Horarios)
                    {
                        // Keeps schedules on the same day that start no later than this one ends;
                        // VerificarCruce supplies the other half of the overlap test. For example,
                        // 08:00-10:00 against 10:00-12:00 passes this filter because 10:00 <=
                        // 10:00.
                        foreach (var otherHorario in otheComponenteEducativo.Horarios.Where(otherHorario => otherHorario.Dia == horario.Dia).
                            Where(otherHorario => otherHorario.HoraInicio <= horario.HoraFin))
                        {

                            // Each date test takes one order of the two periods, so a pair whose
                            // periods overlap reaches one of them and returns false at the first
                            // clash VerificarCruce reports. Pairs in periods apart fall through to
                            // the next schedule.
                            if (horario.FechaDesde <= otherHorario.FechaDesde && otherHorario.FechaDesde <= horario.FechaHasta)
                                if (!VerificarCruce(horario, otherHorario, componenteEducativo, otheComponenteEducativo, out mensaje))
                                    return GenerarRespuesta(false);
                                else
                                    continue;

                            if (otherHorario.FechaDesde <= horario.FechaDesde && horario.FechaDesde <= otherHorario.FechaHasta)
                                if (!VerificarCruce(horario, otherHorario, componenteEducativo, otheComponenteEducativo, out mensaje))
                                    return GenerarRespuesta(false);
                                else
                                    continue;
                            
                                 
                        }
                    }
                }

            }
            mensaje = string.Empty;
            return GenerarRespuesta(true);
        }

        /// <summary>
        /// Called only after the caller has checked that the other schedule starts no later than
        /// horario ends. It returns false when horario starts no later than the other ends, and
        /// together the two tests mean the time ranges overlap or touch. Tracing 10:00-12:00
        /// against 08:00-11:00: the filter passes because 08:00 &lt;= 12:00, and 10:00 &lt; 11:00
        /// makes it a clash.
        /// </summary>
        private static bool VerificarCruce(IHorario horario, IHorario otherHorario, IComponenteEducativo componenteEducativo, 
            IComponenteEducativo otheComponenteEducativo, out string mensaje)
        {
            // A schedule starting exactly when the other ends, such as 10:00-12:00 after
            // 08:00-10:00, counts as a clash, so back-to-back slots are refused.
            if (horario.HoraInicio == otherHorario.HoraFin)
            {
                mensaje = "Existe cruze de horarios";
                return false;
            }
            if (horario.HoraInicio < otherHorario.HoraFin)
            {
                mensaje = "Existe cruze de horarios";
                return false;
            }
            if (horario.HoraInicio < otherHorario.HoraFin)
            {
                mensaje = "Existe cruze de horarios";
                return false;
            }
            mensaje = string.Empty;
            return true;
        }

        /// <summary>
        /// The constructor is protected, so instances come only from subclasses such as
        /// DbParametrizacionServicio, the one the container builds.
        /// Each lookup is fetched only while its static field is still null, so the first instance
        /// loads it and later instances reuse it.
        /// </summary>
        protected ParametrizacionServicio()
        {
            if (sistemaLookup == null)
            {
               sistemaLookup = SistemaEstudioList.Get();
            }
            if (modalidadLookup == null)
            {
                modalidadLookup = ModalidadEstudioLookup.GetNameValueList();
            }
            if (nivelAcademicoLookup == null)
            {
                nivelAcademicoLookup = NivelAcademicoLookup.GetNameValueList();
            }
        }
      
        /// <summary>
        /// Entry point. Only "MATRICULA" is accepted; a null, empty or any other service throws
        /// Exception instead of giving a response.
        /// </summary>
        public IRespuesta Validar(string servicio, string actividad, Dictionary<string, object> parametros, out string mensaje)
        {
            if (string.IsNullOrEmpty(servicio))
            {
                throw new Exception("Se requiere especificar servicio");
            }
            switch (servicio)
            {
                case "MATRICULA":
                    return ProcesoSolicitudMatricula(actividad, parametros, out mensaje);
                default:
                    throw new Exception(string.Format("El servicio '{0}' no es soportado", servicio));
            }
        }

        /// <summary>
        /// Maps each activity code to one check; a null or unknown code reaches default and throws.
        /// </summary>
        IRespuesta ProcesoSolicitudMatricula(string actividad, Dictionary<string, object> parametros, out string mensaje)
        {
            switch (actividad)
            {
                case "VALAUTOMATICA":
                    return EjecutarValidacionAutomatica(parametros, out mensaje);
                case "TIPOVAL":
                    return EjecutarTiposValidaciones(parametros, out mensaje);
                case "NUMATPROACAMOD":
                    return EjecutarProgramasAcademicos(parametros, out mensaje);
                case "CRUCEHORARIO":
                    return EjecutarCrucesHorarios(parametros, out mensaje);
                case "ADMISIONEST":
                    return EjecutarAdmisionEstudiantil(parametros, out mensaje);
                case "VARPROACAESTUPR":
                    return EjecutarConfiguracionMatriculaPrimeraVez(parametros, out mensaje);
                case "VALAUTOMATICACOM":
                    return EjecutarNumeroMaximoCreditosComponentes(parametros, out mensaje);

                default:
                    throw new Exception(string.Format("La actividad '{0}' no esta soportada", actividad));
            }
        }

        /// <summary>
        /// Both keys must be present with non-null values of the expected types, and each failure
        /// has its own message. Credits are tested before components, so a request over both limits
        /// gets only the credits message. Example: 12 current credits with earlier 10 and 15 gives
        /// 37 &gt; 35 and fails; with earlier 10 and 13 the total is 35 and passes.
        /// </summary>
        IRespuesta EjecutarValidacionAutomatica(Dictionary<string, object> parametros, out string mensaje)
        {
            
            if (parametros.ContainsKey(VariablesParametrizacion.SOLICITUDES_MATRICULA_ANTERIORES))
            {
                if (parametros[VariablesParametrizacion.SOLICITUDES_MATRICULA_ANTERIORES] == null)
                {
                    mensaje = "Se requiere valor para las solicitudes anteriores";
                    return GenerarRespuesta(false);
                }
            }
            else
            {
                mensaje = "Se requiere el parámetro de solicitudes anteriores";
                return GenerarRespuesta(false);
            }

            if (parametros.ContainsKey(VariablesParametrizacion.SOLICITUD_MATRICULA_ACTUAL))
            {
                if (parametros[VariablesParametrizacion.SOLICITUD_MATRICULA_ACTUAL] == null)
                {
                    mensaje = "Se requiere valor para la solicitud de matrícula actual";
                    return GenerarRespuesta(false);
                }

            }
            else
            {
                mensaje = "Se requiere el parámetro de solicitud de matrícula actual";
                return GenerarRespuesta(false);
            }

            // Earlier requests must be a List<ISolicitudMatricula>; another collection type, such
            // as an array, makes the cast return null and fails with the type message.
            var listaSolicitud = parametros[VariablesParametrizacion.SOLICITUDES_MATRICULA_ANTERIORES] as List<ISolicitudMatricula>;
            var solicitud = parametros[VariablesParametrizacion.SOLICITUD_MATRICULA_ACTUAL] as ISolicitudMatricula;

            if (listaSolicitud == null)
            {
                mensaje = "El parámetro lista de solicitudes de matrícula no es del tipo correcto";
                return GenerarRespuesta(false);
            }
            if (solicitud == null)
            {
                mensaje = "El parámetro solicitud de matrícula no es del tipo correcto";
                return GenerarRespuesta(false);
            }


            if ((solicitud.TotalCreditos + listaSolicitud.Sum(x => x.TotalCreditos)) > TOTAL_CREDITOS_MATRICULA)
            {
                mensaje = string.Format("El total de créditos no debe ser mayor a {0}", TOTAL_CREDITOS_MATRICULA);
                return GenerarRespuesta(false);
            }

            if ((solicitud.TotalComponentes + listaSolicitud.Sum(x => x.TotalComponentes)) > TOTAL_COMPONENTES_MATRICULA)
            {
                mensaje = string.Format("El total de componentes educativos no debe ser mayor a {0}", TOTAL_COMPONENTES_MATRICULA);
                return GenerarRespuesta(false);
            }

            mensaje = string.Empty;
            return GenerarRespuesta(true);
        }

        /// <summary>
        /// As in the credits-components check, only the presence of the key matters.
        /// </summary>
        IRespuesta EjecutarConfiguracionMatriculaPrimeraVez(Dictionary<string, object> parametros, out string mensaje)
        {
            if (!parametros.ContainsKey(VariablesParametrizacion.VARIACION_IDENTIFICADOR))
            {
                mensaje = "Se requiere el identificador de la variación";
                return GenerarRespuesta(false);
            }

            mensaje = string.Empty;
            return GenerarRespuesta(true);
        }

        /// <summary>
        /// Fails when, within one modality and academic level, the current and earlier requests
        /// together name more than one academic program. Example: two presential undergraduate
        /// requests for programs A and B fail; two for program A pass, as do A presential and B
        /// distance.
        /// </summary>
        IRespuesta EjecutarProgramasAcademicos(Dictionary<string, object> parametros, out string mensaje)
        {
            if (!parametros.ContainsKey(VariablesParametrizacion.SOLICITUD_MATRICULA_ACTUAL))
            {
                mensaje = "Se requiere el parámetro de solicitud";
                return GenerarRespuesta(false);
            }


            var solicitud = parametros[VariablesParametrizacion.SOLICITUD_MATRICULA_ACTUAL] as ISolicitudMatricula;


            if (solicitud == null)
            {
                mensaje = "Se requiere el valor del parámetro de solicitud";
                return GenerarRespuesta(false);
            }

            // The earlier-requests key must be present, since the dictionary indexer throws
            // KeyNotFoundException otherwise.
            var solicitudesAnteriores = parametros[VariablesParametrizacion.SOLICITUDES_MATRICULA_ANTERIORES] as List<ISolicitudMatricula>;
            var solicitudActuals = parametros[VariablesParametrizacion.SOLICITUD_MATRICULA_ACTUAL] as ISolicitudMatricula;

            if (solicitudesAnteriores == null)
            {
                mensaje = "El parámetro lista de solicitudes de matrícula no es del tipo correcto";
                return GenerarRespuesta(false);
            }

            if (solicitudActuals == null)
            {
                mensaje = "El parámetro solicitud de matrícula no es del tipo correcto";
                return GenerarRespuesta(false);
            }

            // Like the clash check, this joins the current request to a copy of the caller's list.
            solicitudesAnteriores = new List<ISolicitudMatricula>(solicitudesAnteriores) { solicitudActuals };

            var grupoModalidad = solicitudesAnteriores.GroupBy(gpr => gpr.ModalidadId);

            // The SelectMany returns each modality's set of level groups once per level group in
            // it; the repeats leave the Any result the same. A level group fails when grouping its
            // requests by program id gives more than one group.
            if(
                grupoModalidad.Select(gruopSolicitudMod => gruopSolicitudMod.
                    GroupBy(gpr => gpr.NivelAcademicoId)).SelectMany(grupoNivel => grupoNivel, (grupoNivel, groupNivel) => grupoNivel).Any(grupoNivel => 
                        grupoNivel.Any(solicitudes => solicitudes.GroupBy(gpr => gpr.ProgramaAcademicoId).Count() > 1)))
            {
                mensaje = "Solo se permite una matrícula en un programa educativo por modalidad";
                return GenerarRespuesta(false);
            }

            mensaje = string.Empty;
            return GenerarRespuesta(true);
        }

        /// <summary>
        /// Returns an EnumTipoValidacionSolicitudMatricula rather than a bool. Credit is returned
        /// only for the credits system, presential modality and undergraduate level; every other
        /// combination gets CommonValue, whether a later branch matches it or not.
        /// </summary>
        IRespuesta EjecutarTiposValidaciones(Dictionary<string, object> parametros, out string mensaje)
        {
            if (!parametros.ContainsKey(VariablesParametrizacion.SOLICITUD_MATRICULA_ACTUAL))
            {
                mensaje = "Se requiere el parámetro de solicitud";
                return GenerarRespuesta(false);
            }


            var solicitud = parametros[VariablesParametrizacion.SOLICITUD_MATRICULA_ACTUAL] as ISolicitudMatricula;


            if (solicitud == null)
            {
                mensaje = "Se requiere el valor del parámetro de solicitud";
                return GenerarRespuesta(false);
            }

            var tipoValidacion = default(EnumTipoValidacionSolicitudMatricula); 
  
            if (solicitud.SistemaEstudiosId ==
                sistemaLookup.Where(whr => whr.Codigo == SISTEMA_ESTUDIO_CREDITOS).First().Id)
            {
                if (
                    solicitud.ModalidadId ==
                    modalidadLookup.Where(whr => whr.Codigo == MODALIDAD_PRESENCIAL).First().Id)
                {
                    if (
                        solicitud.NivelAcademicoId ==
                        nivelAcademicoLookup.Where(whr => whr.Codigo == NIVEL_ACADEMICO_PREGRADO).First().Id)
                    {
                        tipoValidacion = EnumTipoValidacionSolicitudMatricula.Credit;
                        mensaje = string.Empty;
                        return GenerarRespuesta(tipoValidacion);
                    }
                }        
            }


            // Each later branch still resolves its codes with First, so a request reaching it
            // needs those codes in the lookups even though the result is CommonValue either way.
            if (solicitud.SistemaEstudiosId ==
                    sistemaLookup.Where(whr => whr.Codigo == SISTEMA_ESTUDIO_CREDITOS).First().Id)
            {
                if (
                    solicitud.ModalidadId ==
                    modalidadLookup.Where(whr => whr.Codigo == MODALIDAD_DISTANCIA).First().Id)
                {
                    if (
                        solicitud.NivelAcademicoId ==
                        nivelAcademicoLookup.Where(whr => whr.Codigo == NIVEL_ACADEMICO_PREGRADO).First().Id)
                    {
                        tipoValidacion = EnumTipoValidacionSolicitudMatricula.CommonValue;
                        mensaje = string.Empty;
                        return GenerarRespuesta(tipoValidacion);
                    }
                }
            }
            
            if (solicitud.SistemaEstudiosId ==
                   sistemaLookup.Where(whr => whr.Codigo == SISTEMA_ESTUDIO_COMPONENTES).First().Id)
            {
                if (
                    solicitud.ModalidadId ==
                    modalidadLookup.Where(whr => whr.Codigo == MODALIDAD_DISTANCIA).First().Id)
                {
                    if (
                        solicitud.NivelAcademicoId ==
                        nivelAcademicoLookup.Where(whr => whr.Codigo == NIVEL_ACADEMICO_PREGRADO).First().Id)
                    {
                        tipoValidacion = EnumTipoValidacionSolicitudMatricula.CommonValue;
                        mensaje = string.Empty;
                        return GenerarRespuesta(tipoValidacion);
                    }
                }
            }

            if (solicitud.SistemaEstudiosId ==
                  sistemaLookup.Where(whr => whr.Codigo == SISTEMA_ESTUDIO_POSTGRADO).First().Id)
            {
                if (
                    solicitud.ModalidadId ==
                    modalidadLookup.Where(whr => whr.Codigo == MODALIDAD_DISTANCIA).First().Id)
                {
                    if (
                        solicitud.NivelAcademicoId ==
                        nivelAcademicoLookup.Where(whr => whr.Codigo == NIVEL_ACADEMICO_POSTGRADO).First().Id)
                    {
                        tipoValidacion = EnumTipoValidacionSolicitudMatricula.CommonValue;
                        mensaje = string.Empty;
                        return GenerarRespuesta(tipoValidacion);
                    }
                }
            }
            // Fallback for combinations that no branch matched.
            tipoValidacion = EnumTipoValidacionSolicitudMatricula.CommonValue;
            mensaje = string.Empty;
            return GenerarRespuesta(tipoValidacion);
        }
    }
}
