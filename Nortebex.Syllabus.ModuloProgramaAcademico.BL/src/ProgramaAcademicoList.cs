using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Recursos.BL;
using System.Linq;
using Nortebex.Syllabus.Framework.Core;
using System.Collections.Generic;

namespace Nortebex.Syllabus.ModuloProgramaAcademico.BL
{
    /// <summary>
    /// Read only, pageable list of programs. TotalResultSetCount holds the full match count, which
    /// may exceed the items in this page.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=ProgramaAcademicoList;Assembly=Nortebex.Syllabus.ModuloProgramaAcademico.BL")]
    public class ProgramaAcademicoList : SyReadOnlyRootListBase<ProgramaAcademicoList, ProgramaAcademicoListInfo>, IPagedList<ProgramaAcademicoListInfo>
    {
        /// <summary>
        /// Numero total de elementos en el resultset
        /// </summary>
        public int TotalResultSetCount { get; set; }

        /// <summary>
        /// Recupera todos los programas academicos con sus 
        /// </summary>
        /// <param name="criteria">Criterios de búsqueda</param>
        /// <param name="start">Inicio de la paginación</param>
        /// <param name="limit">Limite de la paginación</param>
        /// <returns>Lista de programas academicos</returns>
        public static ProgramaAcademicoList Get(ProgramaAcademicoListCriteria criteria, int start, int limit)
        {
            // A null criteria here throws ArgumentException, not ArgumentNullException as the
            // other overloads do.
            if (criteria == null) throw new ArgumentException(Mensajes.CriteriaNula);
            // The broken rules text becomes the exception message, so callers see why the criteria
            // failed.
            if (!criteria.IsValid) throw new ArgumentException(criteria.BrokenRulesCollection.ToString());
            return DataPortal.Fetch<ProgramaAcademicoList>(new PagingCriteria(criteria, start, limit));
        }

        public static ProgramaAcademicoList Get(ProgramaAcademicoCriteria criteria)
        {
            if (criteria == null) { throw new ArgumentNullException(Mensajes.CriteriaNula); }
            if (!criteria.IsValid) throw new ArgumentException();

            return DataPortal.Fetch<ProgramaAcademicoList>(criteria);
        }

        /// <summary>
        /// Recupera todos los programas academicos que cumplen con los criterios de modalidad, nivel academico y sistema
        /// </summary>
        /// <param name="criteria">Criterios de búsqueda por modalidad, nivel y sistema</param>
        /// <returns>Lista de Programas Academicos</returns>
        public static ProgramaAcademicoList Get(ProgramaAcademicoModNacSieCriteria criteria)
        {
            if (criteria == null) throw new ArgumentNullException(Mensajes.CriteriaNula);
            if (!criteria.IsValid) throw new ArgumentException();

            return DataPortal.Fetch<ProgramaAcademicoList>(criteria);
        }

        /// <summary>
        /// Recupera todos los programas academicos sin criterios 
        /// </summary>
        /// <returns>Lista de programas academicos</returns>
        public static ProgramaAcademicoList Get()
        {
            return DataPortal.Fetch<ProgramaAcademicoList>();
        }


        /// <summary>
        /// Método que obtiene todos los programas que se encuentran vigentes en relación con el periodo
        /// academico de la entidad del periodo... de acuerdo al criterio especificado
        /// </summary>
        /// <param name="criteria">Criterio</param>
        /// <returns>lista de programas academicos</returns>
        public static ProgramaAcademicoList Get(ProgramaAcademicoTodosCriteria criteria, int start, int limit)
        {
            // No null or validity check here, unlike the other overloads; the criteria goes
            // straight into PagingCriteria.
            return DataPortal.Fetch<ProgramaAcademicoList>(new PagingCriteria(criteria, start, limit));
        }

        /// <summary>
        /// Recupera los programas academicos que se encuentran vigentes en relación con la fecha de aprobación y la fecha de caducidad
        /// </summary>
        /// <returns>Lista vigente</returns>
        public List<ProgramaAcademicoListInfo> GetProgramaAcademicosVigentes()
        {
            // Uses the date returned by GetFechaSistemaCmd, not the local machine clock.
            DateTime fechaSistema = GetFechaSistemaCmd.Execute();

            // Filters only the items already loaded in this page. A program is in force when
            // approved on or before the system date and its expiry is either DateTime.MinValue,
            // meaning none, or on or after that date; both bounds are inclusive, so expiry equal
            // to the system date still counts.
            return this.Where(programaAcademicoListInfo => programaAcademicoListInfo.FechaAprobacion <= fechaSistema &&
                                                                    (programaAcademicoListInfo.FechaCaducidad == DateTime.MinValue ||
                                                                              programaAcademicoListInfo.FechaCaducidad >= fechaSistema)).ToList();
        }

        /// <summary>
        /// Obliga al uso de los factory methods
        /// </summary>
        private ProgramaAcademicoList()
        {
        }

        /// <summary>
        /// Recupera todos los programas academicos con sus 
        /// </summary>
        /// <param name="criteria">Criterios de búsqueda</param>
        /// <param name="start">Inicio de la paginación</param>
        /// <param name="limit">Limite de la paginación</param>
        /// <returns>Lista de programas academicos</returns>
        public static ProgramaAcademicoList Get(ServicioProgramaAcademicoCriteria criteria, int start, int limit)
        {
            if (criteria == null) { throw new ArgumentNullException(Mensajes.CriteriaNula); }
            if (!criteria.IsValid) { throw new ArgumentException(); }

            return DataPortal.Fetch<ProgramaAcademicoList>(new PagingCriteria(criteria, start, limit));
        }
    }
}
