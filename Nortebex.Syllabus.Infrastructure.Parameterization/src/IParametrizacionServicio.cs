#region Referecias
using System.Collections.Generic;
using Nortebex.Syllabus.Infrastructure.Bom;
#endregion

namespace Nortebex.Syllabus.Infrastructure.Parameterization
{
    /// <summary>
    /// Interface que contiene los metodos que se utilizan para validar los procesos
    /// </summary>
    public interface IParametrizacionServicio
    {    
        /// <summary>
        ///  Método que permite hacer la validación de las parámetros asociados a las reglas de negocio que necesiten validación
        /// </summary>
        /// <param name="servicio">Nombre del servicio que contiene la regla de validación a ser ejecutada. Por ejemplo: Matriculacion</param>
        /// <param name="actividad">Nombre de la actividad que contiene la regla de validación a ser ejecutada. Por ejemplo: AprobarArrastreNuevasMaterias</param>
        /// <param name="parametros">Parámetros de entrada de la regla de validación</param>
        /// <param name="mensaje">Mensage en caso de error</param>
        /// <returns>Respuesta de la ejecución de la regla de validación.</returns>
        IRespuesta Validar(string servicio, 
                           string actividad, 
                           Dictionary<string, object> parametros, out string mensaje);
    }
}
