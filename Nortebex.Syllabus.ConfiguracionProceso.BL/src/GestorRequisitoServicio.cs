/*
 * Turns requisito-per-service lists into plain RequisitoDTO lists for a service code. One overload
 * builds a criteria, lets the list validate it, fetches one page from a start offset and reports
 * the full row count. The other fetches every row for the code. Both keep only the id and name of
 * each row, converting the decimal id to int.
 */
using System;
using System.Collections.Generic;
using Csla;
using Csla.Data;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    public class GestorRequisitoServicio : IRequisitoServicio
    {
        /// <summary>
        /// Retorna requisitos paginados
        /// </summary>
        /// <param name="codigo">Codigo del servicio</param>
        /// <param name="start">rango inicial</param>
        /// <param name="total">Total de Registros</param>
        /// <returns>Lista de requisitos</returns>
        public List<RequisitoDTO> GetRequisitos(string codigo, int start, out int total)
        {
            RequisitoServicioCriteria criteria = RequisitoServicioCriteria.New();
            criteria.ServicioCodigo = codigo;
            // Throws ArgumentException before any fetch if the criteria breaks its rules, for
            // example when the code is an empty string.
            RequisitoServicioList lRequisitos = RequisitoServicioList.Get(criteria, start);

            // This is the count of the whole result set, not of the returned page, so callers can
            // work out how many pages exist.
            total = lRequisitos.TotalResultSetCount;
            // The explicit decimal-to-int cast drops any fraction (12.0 becomes 12) and throws
            // OverflowException for values outside the int range.
            var result = lRequisitos.Select(info => new RequisitoDTO() { Id = (int)info.RequisitoId, Nombre = info.RequisitoNombre }).ToList();
            return result;
        }

        /// <summary>
        /// Retorna todos los requisitos para un servicio
        /// </summary>
        public List<RequisitoDTO> GetRequisitos(string codigo)
        {
            RequisitoServicioList lRequisitos = RequisitoServicioList.Get(codigo);
            // Unpaged: every row for the code is mapped in one pass, with the same cast rules as
            // the paged overload.
            var result = lRequisitos.Select(info => new RequisitoDTO() { Id = (int)info.RequisitoId, Nombre = info.RequisitoNombre }).ToList();
            return result;   
        }
    }

    [Obsolete]
    public class RequisitoDTO
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
    }
}
