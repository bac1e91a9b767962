/*
 * Turns a JSON array of business variables and their chosen values into a list of
 * VariablesNegocio, then copies that list onto either a CalendarioActividad or a Parametrizacion.
 * The constructor reads the JSON once and stores a validation message instead of throwing when a
 * combo value is empty; HasLastError and GetLastError expose that message. Each Setter adds the
 * chosen values the target lacks, removes target entries of the same variable whose value was not
 * chosen, and counts both in TotalAgregados and TotalEliminados. These counters are never reset,
 * so they add up across Setter calls on one instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Nortebex.Syllabus.ConfiguracionProceso.BL;
using Nortebex.Syllabus.ConfiguracionSistema.BL;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    /// <summary>
    /// Clase que permite crear la combinacion de ambitos
    /// </summary>
    [Serializable]
    public class CombinacionAmbitos
    {
        /// <summary>
        /// Mensaje de error
        /// </summary>
        private string _msgError;
        
        /// <summary>
        /// Each token must carry Id, VariableNegocioId, Codigo, Nombre, UserControlCodigo and
        /// valor. The two combo codes and a blank control code read valor as an array of objects
        /// with Codigo, Nombre and Id. Every other code reads valor as one string, used as code,
        /// name and id alike.
        /// </summary>
        public CombinacionAmbitos(JArray tareas, DateTime fechaInicio, DateTime? fechFin, int servicioActividadId, string nombreActividad)
        {
            FechaFin = fechFin;
            FechaInicio = fechaInicio;
            ServicioActividad = servicioActividadId;
            NombreActividad = nombreActividad;
            foreach (JToken item in tareas)
            {
                VariablesNegocio variableNegocio = new VariablesNegocio();
                variableNegocio.Id = Convert.ToInt32((int) item["Id"]);
                variableNegocio.VariableNegocioId = Convert.ToInt32((int) item["VariableNegocioId"]);
                variableNegocio.Codigo = (string) item["Codigo"];
                variableNegocio.Nombre = (string) item["Nombre"];
                variableNegocio.UserControlCodigo = (string) item["UserControlCodigo"];
                if (variableNegocio.UserControlCodigo == JavaScriptItem.ComboBoxMultiple || variableNegocio.UserControlCodigo == JavaScriptItem.ComboBoxSimple || variableNegocio.UserControlCodigo.Trim().Length == 0)
                {
                    // An empty valor array sets the error, and the break leaves the whole loop, so
                    // this variable and every later token are dropped and variablesNegocios stays
                    // partial.
                    if (item["valor"].HasValues == false)
                    {
                        _msgError = "No se ha seteado el valor, en: " + variableNegocio.Nombre;
                        break;
                    }
                    JArray jArrayAmbito = (JArray) item["valor"];
                    foreach (var jToken in jArrayAmbito)
                    {
                        variableNegocio.ambitos.Add(new AmbitoValor()
                        {
                            Codigo = (string)jToken["Codigo"],
                            Nombre = (string)jToken["Nombre"],
                            Id = Convert.ToInt32((int)jToken["Id"])
                        });
                    }
                }
                else
                {
                    string val = (string)item["valor"];
                    variableNegocio.ambitos.Add(new AmbitoValor()
                    {
                        Codigo = val,
                        Nombre = val,
                        Id = val
                    });
                }

                variablesNegocios.Add(variableNegocio);
            }
        }

        /// <summary>
        /// Obtener el mensaje de error
        /// </summary>
        public string GetLastError()
        {
            return _msgError;
        }

        /// <summary>
        /// Tiene error
        /// </summary>
        public bool HasLastError()
        {
            return !string.IsNullOrEmpty(_msgError);
        }

        public DateTime FechaInicio { get; set; }
        public DateTime? FechaFin { get; set; }
        public int ServicioActividad { get; set; }
        public string NombreActividad { get; set; }
        public int TotalAgregados { get; set; }
        public int TotalEliminados { get; set; }
       
        /// <summary>
        /// Counts every chosen value the Setters walk over, including ones already present in the
        /// target and so not added.
        /// </summary>
        public int totalTareas { get; set; }   
        /// <summary>
        /// Filled by the constructor in token order, and read by both Setter overloads and by
        /// TieneAmbitos.
        /// </summary>
        internal List<VariablesNegocio> variablesNegocios = new List<VariablesNegocio>();

        /// <summary>
        /// Retorna True si existe algun ambito configurado
        /// </summary>
        public bool TieneAmbitos()
        {
            // True as soon as one variable has at least one value; an empty token array gives
            // false.
            return variablesNegocios.Where(whr => whr.ambitos.Count > 0).Count() > 0;
        }



        /// <summary>
        /// Writes the dates, service id and chosen values onto actividadEditar, or onto a new
        /// CalendarioActividad when none is passed, then adds it to actividades or replaces the
        /// existing item there. The returned argument carries the collection's message, and
        /// Agregado is true only when that message is blank.
        /// </summary>
        public EventAddArgument Setter(
            Nortebex.Syllabus.ConfiguracionSistema.BL.CalendarioActividads actividades,
            CalendarioActividad actividadEditar = null)
        {
             bool isEdit = false;
            if (actividadEditar != null)
            {
                isEdit = true;
            }
            // Passing actividadEditar sets isEdit, which sends the save through ReplaceItem even
            // if the edited object is still new.
            CalendarioActividad parametrizacion = actividadEditar ?? CalendarioActividad.New();
            parametrizacion.FechaInicio = FechaInicio.Date;
            parametrizacion.FechaFin = (DateTime)FechaFin;
            parametrizacion.ServicioActividadId = ServicioActividad;
            // Existing ambitos are cleared first, so the duplicate check below only filters
            // repeats among the chosen values themselves, such as the same VariableNegocioId and
            // value listed twice.
            if (parametrizacion.Ambitos.Count() > 0)
            {
                parametrizacion.Ambitos.Clear();
            }
            foreach (var combinacion in variablesNegocios)
            {
                // Values are added in name order within each variable.
                var lst = combinacion.ambitos.OrderBy(x => x.Nombre);
                foreach (var ambito in lst)
                {
                    if (parametrizacion.Ambitos.Where(whr => 
                        whr.VariableNegocioId == combinacion.VariableNegocioId & 
                        whr.Valor == Convert.ToInt32(ambito.Id)).Count() == 0)
                    {

                        CalendarioActividadAmbito ambRes =
                            CalendarioActividadAmbito.New();
                        ambRes.AmbitoNegocioId = combinacion.Id;
                        ambRes.Nombre = ambito.Nombre;
                        ambRes.Valor = Convert.ToInt32(ambito.Id);
                        ambRes.VariableNegocioNombre = combinacion.Nombre;
                        ambRes.VariableNegocioId = combinacion.VariableNegocioId;
                        ambRes.CodigoVariableNegocio = combinacion.Codigo;

                        parametrizacion.Ambitos.Add(ambRes);
                        TotalAgregados++;
                    }
                    totalTareas++;
                }
            }

            //eliminando elementos que no se deben guardar 
            var copy = new List<CalendarioActividadAmbito>();
            // An ambito is removed when some variable with its VariableNegocioId lacks its value;
            // ambitos whose variable is absent from variablesNegocios are kept. Removals are
            // gathered in copy first so the collection is not changed while it is being
            // enumerated.
            foreach (var ambito in parametrizacion.Ambitos)
            {
                if (variablesNegocios.Where(whr => whr.VariableNegocioId == ambito.VariableNegocioId)
                    .Any(
                        whr =>
                            !whr.ambitos.Any(
                                wherem => (Convert.ToInt32(wherem.Id) == ambito.Valor))))
                {
                    copy.Add(ambito);
                }
            }
            foreach (var ambito in copy)
            {
                parametrizacion.Ambitos.Remove(ambito);
                TotalEliminados++;
            }
                var obj = new EventAddArgument()
            {
                actividad = parametrizacion,
                Mensaje =
                    (parametrizacion.IsNew && isEdit == false ? actividades.Add(parametrizacion) : actividades.ReplaceItem(parametrizacion))
            };
            obj.Agregado = obj.Mensaje.Trim().Length == 0 ? true : false;
            return obj;
        }

        /// <summary>
        /// Merges the chosen values into parametrizacion.Detalles without clearing it, comparing
        /// values as strings. Example: with variable 5 chosen as {1, 2} and details (5,"2"),
        /// (5,"3"), (7,"9"), detail (5,"1") is added, (5,"3") is removed and (7,"9") stays because
        /// no chosen variable has id 7, giving TotalAgregados 1, TotalEliminados 1 and totalTareas
        /// 2.
        /// </summary>
        public EventGuardarArgument Setter(
            Parametrizacion parametrizacion)
        {
            foreach (var combinacion in variablesNegocios)
            {
                foreach (var ambito in combinacion.ambitos)
                {
                    if (parametrizacion.Detalles.Where(whr =>
                        whr.VariableNegocioId == combinacion.VariableNegocioId &
                        whr.Valor == ambito.Id.ToString()).Count() == 0)
                    {

                        ParametrizacionDetalle ambRes =
                            ParametrizacionDetalle.New();
                        ambRes.AmbitoNegocioId = combinacion.Id;
                        ambRes.Nombre = ambito.Nombre;
                        ambRes.Valor = ambito.Id.ToString();
                        ambRes.VariableNegocioNombre = combinacion.Nombre;
                        ambRes.VariableNegocioId = combinacion.VariableNegocioId;

                        parametrizacion.Detalles.Add(ambRes);
                        TotalAgregados++;
                    }
                    totalTareas++;
                }
            }
            //eliminando elementos que no se deben guardar 
            var copy = new List<ParametrizacionDetalle>();
            foreach (ParametrizacionDetalle ambito in parametrizacion.Detalles)
            {
                foreach (VariablesNegocio wherem in variablesNegocios.Where(whr => whr.VariableNegocioId == ambito.VariableNegocioId))
                {
                    var where = wherem.ambitos.Where(whr => whr.Id.ToString() == ambito.Valor);
                    if (where == null || where.Any() == false)
                    {
                        copy.Add(ambito);
                    }
                }
                
            }
            foreach (var ambito in copy)
            {
                parametrizacion.Detalles.Remove(ambito);
                TotalEliminados++;
            }
            // Agregado is always true here and Mensaje is left unset, unlike in the calendar
            // overload.
            var obj = new EventGuardarArgument()
            {
                actividad = parametrizacion,
                Agregado = true
            };
            return obj;
        }
    }
}
