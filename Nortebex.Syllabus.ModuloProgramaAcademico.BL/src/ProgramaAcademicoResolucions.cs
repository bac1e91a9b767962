using System;
using System.Data.Objects.SqlClient;
using Csla;
using Csla.Server;
using Csla.Data;
using Nortebex.Syllabus.Recursos.BL;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloProgramaAcademico.BL
{
    /// <summary>
    /// Editable child list of a program's approval resolutions; a resolution counts as duplicate
    /// when both its number and its organization match.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=ProgramaAcademicoResolucions;Assembly=Nortebex.Syllabus.ModuloProgramaAcademico.BL")]
    public class ProgramaAcademicoResolucions : SyEditableChildListBase<ProgramaAcademicoResolucions, ProgramaAcademicoResolucion>
    {

        #region Métodos de Negocio Base

        /// <summary>
        /// Determina si el ítem puede o no agregarse a la lista
        /// </summary>
        /// <param name="programaAcademicoResolucion"></param>
        /// <returns></returns>
        public override bool CanAdd(ProgramaAcademicoResolucion programaAcademicoResolucion)
        {
            // Starts true so an item is accepted when no parent program is found.
            bool puedeAgregar = true;
            //Se comprueba que el item se pueda añadir en primer lugar
            if (!base.CanAdd(programaAcademicoResolucion))
            {
                return false;
            }
            //recupera el padre y comprueba que no exista el item seleccionado en la lista Resoluciones del programa académico
            if (this.GetForeParent<ProgramaAcademico>() != null)
            {
                foreach (ProgramaAcademicoResolucion item in this.GetForeParent<ProgramaAcademico>().Resoluciones)
                {
                    // Both fields must match: the same number under a different organization is
                    // still allowed, e.g. number 10 from organization 3 and number 10 from
                    // organization 5 can coexist. The string comparison is exact and case
                    // sensitive.
                    if (item.NumeroResolucion == programaAcademicoResolucion.NumeroResolucion && item.OrganizacionId == programaAcademicoResolucion.OrganizacionId)
                    {
                        puedeAgregar = false;
                        break;
                    }
                }
            }
            return puedeAgregar;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// El método NewProgramaAcademicoResoluciones nos permite obtener una instancia de tipo ProgramaAcademicoResolucions
        /// </summary>
        /// <returns></returns>
        public static ProgramaAcademicoResolucions NewProgramaAcademicoResoluciones()
        {
            return DataPortal.CreateChild<ProgramaAcademicoResolucions>();
        }

        /// <summary>
        /// Se recuperan las Resoluciones de un programa académico
        /// </summary>
        /// <param name="padreId"></param>
        /// <returns></returns>
        internal static ProgramaAcademicoResolucions GetProgramaAcademicoResoluciones(int padreId)
        {
            // Fetched by the parent program's id.
            return DataPortal.Fetch<ProgramaAcademicoResolucions>(new SingleCriteria<ProgramaAcademicoResolucions, int>(padreId));
        }

        private ProgramaAcademicoResolucions()
        {
            /* Obligar al uso del Factory Method */
        }

        #endregion

    }
}
