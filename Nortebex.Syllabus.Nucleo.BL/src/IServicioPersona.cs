using System.Collections.Generic;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Define los metodos comunes que pueden ser utilizados
    /// para personas
    /// </summary>
    public interface IServicioPersona
    {
        /// <summary>
        /// Método que devuelve una lista de personas a
        /// partir del criterio avanzado especificado por el
        /// usuario
        /// </summary>
        /// <param name="criterioAvanzado">
        /// Clase que contiene los parámetrs de la búsqueda avanzada
        /// </param>
        /// <param name="start">
        /// Inicio del paginado
        /// </param>
        /// <param name="limit">
        /// Máximo número de registros a retornar
        /// </param>
        /// <param name="total_registros">
        /// Total de resultados encontrados
        /// </param>
        /// <returns>
        /// Colección de personas filtrada por los criterios de búsqueda
        /// </returns>
        List<IPersonaInfo> GetListPersonas(IPersonaCriterioAvanzado criterioAvanzado, int start, int limit, out int total_registros);
        /// <summary>
        /// Returns the basic information of the person with the given id.
        /// </summary>
        IPersonaInfo GetPersona(int id);
    }
}
