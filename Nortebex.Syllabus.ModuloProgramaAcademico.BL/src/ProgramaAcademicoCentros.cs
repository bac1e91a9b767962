using System;
using System.Linq;
using System.Data.Objects.SqlClient;
using Csla;
using Csla.Server;
using Csla.Data;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.ModuloProgramaAcademico.BL
{
    /// <summary>
    /// Lista de centros asociados a un programa académico
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=ProgramaAcademicoCentros;Assembly=Nortebex.Syllabus.ModuloProgramaAcademico.BL")]
    public class ProgramaAcademicoCentros : SyEditableChildListBase<ProgramaAcademicoCentros, ProgramaAcademicoCentro>
    {
        #region Métodos de Negocio Base

        /// <summary>
        /// Determina si el ítem puede o no agregarse a la lista
        /// </summary>
        /// <param name="programaAcademicoCentro">Centro a añadir</param>
        /// <returns>Verdadero si se puede añadir falso si no</returns>
        public override bool CanAdd(ProgramaAcademicoCentro programaAcademicoCentro)
        {
            // A base rejection wins before the duplicate check runs.
            if (!base.CanAdd(programaAcademicoCentro)) return false;
            var foreParentProgramaAcademico = this.GetForeParent<ProgramaAcademico>();
            if (foreParentProgramaAcademico != null)
            {
                // All returns true on an empty Centros, so the first centre is always accepted.
                return foreParentProgramaAcademico.Centros.All(item => item.CentroId != programaAcademicoCentro.CentroId);
            }
            // Without a parent program there is nothing to compare against, so the item is
            // accepted.
            return true;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Nueva lista de centros
        /// </summary>
        /// <returns>Nueva lista de centros</returns>
        internal static ProgramaAcademicoCentros NewProgramaAcademicoCentros()
        {
            // Internal, so only this assembly can start an empty centre list.
            return DataPortal.CreateChild<ProgramaAcademicoCentros>();
        }

        /// <summary>
        /// Recupera los registros del programa academico
        /// </summary>
        /// <param name="programaAcademicoId">Programa Academico Id</param>
        /// <returns>Lista de centros</returns>
        internal static ProgramaAcademicoCentros GetProgramaAcademicoCentros(int programaAcademicoId)
        {
            return DataPortal.Fetch<ProgramaAcademicoCentros>(new SingleCriteria<ProgramaAcademicoCentros, int>(programaAcademicoId));
        }

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        private ProgramaAcademicoCentros()
        {
            /* Obligar al uso del Factory Method */
        }

        #endregion
    }
}
