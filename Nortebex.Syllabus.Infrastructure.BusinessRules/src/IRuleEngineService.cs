using System;
using System.Collections.Generic;

namespace Nortebex.Syllabus.Infrastructure.BusinessRules
{
    /// <summary>
    /// Define los métodos de un servicio de motor de reglas.
    /// </summary>
    public interface IRuleEngineService
    {
        /// <summary>
        /// Ejecuta las reglas de negocio asociados al conjunto de reglas especificado.
        /// </summary>
        /// <param name="ruleFlowName">Nombre del conjunto de reglas.</param>
        /// <param name="processDate">Fecha y hora actual.</param>
        /// <param name="parameters">Objetos que representan los elementos de entrada a ser procesados por las reglas.</param>
        /// <returns>Objetos que representan los elementos de salida generados después del procesamiento de las reglas.</returns>
        IDictionary<string, object> Execute(string ruleFlowName,
                                            DateTime processDate,
                                            params object[] parameters);

        /// <summary>
        /// Limpia o elimina todos los objetos que han sido insertados dentro del motor de reglas.
        /// </summary>
        void ResetEngine();

        /// <summary>
        /// Libera la regla que ha sido ejecutada para que pueda ser referenciada por otras reglas.
        /// </summary>
        void ResetRule();

        /// <summary>
        /// Elimina del motor de reglas un objeto en específico.
        /// </summary>
        /// <param name="nombre">Nombre del objeto</param>
        void RetractParameter(string nombre);
    }
}
