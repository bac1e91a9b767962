using System;
using System.Collections.Generic;
using System.Linq;
using Nortebex.Syllabus.ModuloProgramaAcademico.BL;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Core;

namespace Nortebex.Syllabus.ModuloProgramaAcademico.BL
{
    /// <summary>
    /// Interface del Programa academico
    /// </summary>
    public interface IProgramaAcademicoListInfo
    {
        /// <summary>
        /// Obtener codigo del programa academico.
        /// </summary>
        string Codigo { get;  }

        /// <summary>
        /// Obtener nombre del programa academico.
        /// </summary>
        string Nombre { get; }

        /// <summary>
        /// Obtener fecha de caducidad del programa academico.
        /// </summary>
        DateTime FechaCaducidad { get; }

        /// <summary>
        /// Obtener titulo nombre del programa academico.
        /// </summary>
        string TituloNombre { get; }

        /// <summary>
        /// Obtener nombre de la modalidad del programa academico.
        /// </summary>
        string NombreModalidad { get; }

        /// <summary>
        /// Obtener nombre de la unidad academica del programa academico.
        /// </summary>
        string NombreUnidadAcademica { get; }

        /// <summary>
        /// Obtener nombre del nivel academico del programa academico.
        /// </summary>
        string NombreNivelAcademico { get; }

        /// <summary>
        /// Obtener total de unidades de aprobacion del programa academico.
        /// </summary>
        int TotalUnidadesAprobacion { get; }

        /// <summary>
        /// Obtener fecha de aprobacion del programa academico.
        /// </summary>
        DateTime FechaAprobacion { get; }

        /// <summary>
        /// Obtener y establecer el Identificador de la modalidad.
        /// </summary>
        int ModalidadId { get; set; }

        /// <summary>
        /// Obtener y establecer el Identificador del nivel academico.
        /// </summary>
        int NivelAcademicoId { get; set; }

        /// <summary>
        /// Obtener y establecer el Identificador de la unidad academica.
        /// </summary>
        int UnidadAcademicaId { get; set; }

        /// <summary>
        /// Obtener y establecer numero de periodo.
        /// </summary>
        int NumeroPeriodo { get; set; }

        /// <summary>
        /// Obtener y establecer el Identificador del sistema de estudio.
        /// </summary>
        int SistemaEstudioId { get; set; }

        /// <summary>
        /// Obtener y establecer nombre de sistema de estudio.
        /// </summary>
        string SistemaEstudioNombre { get; set; }

        /// <summary>
        /// Obtener y establecer codigo de sistema de estudio.
        /// </summary>
        string SistemaEstudioCodigo { get; set; }

        /// <summary>
        /// Obtener y establecer el Identificador de la forma de aprobacion.
        /// </summary>
        int FormaAprobacionId { get; set; }

        /// <summary>
        /// Obtener y establecer nombre de forma de aprobacion.
        /// </summary>
        string FormaAprobacionNombre { get; set; }

        /// <summary>
        /// Obtener y establecer codigo de forma de aprobacion.
        /// </summary>
        string FormaAprobacionCodigo { get; set; }

        /// <summary>
        /// Obtener y establecer el Identificador del programa academico.
        /// </summary>
        int Id { get; set; }
    }

    /// <summary>
    /// Interface para el servicio del programa academico
    /// </summary>
    public interface IServicioProgramaAcademico
    {
        /// <summary>
        /// Devuelve la lista de programas academicos vigentes a la fecha del sistema
        /// </summary>
        List<IProgramaAcademicoListInfo> GetProgramasAcademicosVigentes();

        /// <summary>
        /// Devuelve la lista de programas academicos vigentes a la fecha del sistema y por unidad academica
        /// </summary>
        List<IProgramaAcademicoListInfo> GetProgramaAcademico(int unidadAcademicaId);
    }

    /// <summary>
    /// Clase de servicio para obtener datos del programa academico
    /// </summary>
    [Serializable]
    public class ServicioProgramaAcademico: IServicioProgramaAcademico
    {
        /// <summary>
        /// Operacion para obtener la lista de programas academicos.
        /// </summary>
        /// <returns>Retorna la lista de programas academicos.</returns>
        public List<IProgramaAcademicoListInfo> GetProgramasAcademicosVigentes()
        {
            // The whole programme list is loaded and filtered here in memory, so the result
            // reflects the data at the moment of the call.
            var lista = ProgramaAcademicoList.Get();

            // The cut-off date comes from GetFechaSistemaCmd rather than DateTime.Now, so the
            // filter follows the system date even when it differs from the machine clock.
            DateTime fechaSistema = GetFechaSistemaCmd.Execute();
            // A programme counts as in force when its approval date is on or before the system
            // date and it either has no expiry (FechaCaducidad left at DateTime.MinValue) or
            // expires on or after that date. Both bounds are inclusive, so a programme approved or
            // expiring exactly at the system date is kept. For example, with the system date at 1
            // March, one approved on 1 March and expiring on 1 March is returned, and one expiring
            // on 28 February is not.
            return lista.Where(info => (info.FechaAprobacion <= fechaSistema && (info.FechaCaducidad == DateTime.MinValue || info.FechaCaducidad >= fechaSistema))).ToList<IProgramaAcademicoListInfo>();
        }

        /// <summary>
        /// Operacion para obtener los programas academicos por unidad academica
        /// </summary>
        public List<IProgramaAcademicoListInfo> GetProgramaAcademico(int unidadAcademicaId)
        {
            // The whole programme list is loaded on every call and filtered in memory; nothing is
            // cached between calls.
            var lista = ProgramaAcademicoList.Get();

            DateTime fechaSistema = GetFechaSistemaCmd.Execute();
            // The in-force filter must stay the same as in GetProgramasAcademicosVigentes, so that
            // this method returns exactly the in-force programmes of one academic unit.
            var listaPrograma = lista.Where(info => (info.FechaAprobacion <= fechaSistema && (info.FechaCaducidad == DateTime.MinValue || info.FechaCaducidad >= fechaSistema))).ToList<IProgramaAcademicoListInfo>();
            // The unit filter runs after the date filter, so an id with no matching programmes, or
            // a unit whose programmes have all expired, gives an empty list, not null.
            return listaPrograma.Where(info => (info.UnidadAcademicaId == unidadAcademicaId)).ToList<IProgramaAcademicoListInfo>();
           }
    }
}
