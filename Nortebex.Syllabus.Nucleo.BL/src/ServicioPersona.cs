using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.Serialization;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Implementación del servicio de personas
    /// </summary>
    [Serializable]
    public class ServicioPersona: IServicioPersona
    {       

        /// <summary>
        /// Recupera una lista de personas dependiendo de los parámetros ingresados
        /// </summary>
        /// <param name="criterioAvanzado">Criterio de busqueda de personas</param>
        /// <param name="start">Inicio del desplazamiento dentro de la lista</param>
        /// <param name="limit">Tamaño de la página a mostrar</param>
        /// <param name="totalRegistros">Total de registros</param>
        /// <returns>Una lista de personas</returns>
        public List<IPersonaInfo> GetListPersonas(IPersonaCriterioAvanzado criterioAvanzado, int start, int limit, out int totalRegistros)
        {
            // The as cast gives null for any other implementation of IPersonaCriterioAvanzado, and
            // that null is what gets passed to GetPersonaList.
            PersonaCriterioAvanzado criterio = criterioAvanzado as PersonaCriterioAvanzado;
            PersonaList result = PersonaList.GetPersonaList(criterio, start, limit);
            // The total of all matching rows, not just the rows on this page, which lets the
            // caller build the pager.
            totalRegistros = result.TotalResultSetCount;
            return result.ToList<IPersonaInfo>();
        }
        /// <summary>
        /// Recupera la persona dependiendo del ID ingresado
        /// </summary>
        /// <param name="id">Id de persona</param>
        /// <returns>La persona completa</returns>
        public IPersonaInfo GetPersona(int id)
        {
            return PersonaSimpleInfo.GetDatosBasicos(id);
        }
        
    }
}
