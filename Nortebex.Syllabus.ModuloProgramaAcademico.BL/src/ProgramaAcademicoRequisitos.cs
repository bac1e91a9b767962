using System;
using System.Data.Objects.SqlClient;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloProgramaAcademico.BL
{    
    /// <summary>
    /// Editable child list of a program's admission requirements; CanAdd rejects a requirement
    /// already present on the parent program.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=ProgramaAcademicoRequisitos;Assembly=Nortebex.Syllabus.ModuloProgramaAcademico.BL")]
    public class ProgramaAcademicoRequisitos : SyEditableChildListBase<ProgramaAcademicoRequisitos, ProgramaAcademicoRequisito>
    {
        #region Métodos de Negocio Base

        /// <summary>
        /// Determina si el ítem puede o no agregarse a la lista
        /// </summary>
        /// <param name="programaAcademicoRequisito"></param>
        /// <returns></returns>
        public override bool CanAdd(ProgramaAcademicoRequisito programaAcademicoRequisito)
        {
            // Starts true so an item is accepted when no parent program is found.
            bool puedeAgregar = true;
            //Se comprueba que el item se pueda añadir en primer lugar
            if (!base.CanAdd(programaAcademicoRequisito))
            {
                return false;
            }
            //recupera el padre y comprueba que no exista el item seleccionado en la lista Requisitos del programa académico
            if (this.GetForeParent<ProgramaAcademico>() != null)
            {
                // Checks the parent's Requisitos, not this list, so duplicates are caught against
                // what the program actually holds; matching is by RequisitoId only.
                foreach (ProgramaAcademicoRequisito item in this.GetForeParent<ProgramaAcademico>().Requisitos)
                {
                    if (item.RequisitoId == programaAcademicoRequisito.RequisitoId)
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
        /// Nueva lista de requisitos
        /// </summary>
        /// <returns></returns>
        public static ProgramaAcademicoRequisitos NewProgramaAcademicoRequisitos()
        {
            // Created as a child, so it is saved through its parent rather than on its own.
            return DataPortal.CreateChild<ProgramaAcademicoRequisitos>();
        }

        /// <summary>
        /// Se recuperan los requisitos de un programa académico
        /// </summary>
        /// <param name="padreId"></param>
        /// <returns></returns>
        internal static ProgramaAcademicoRequisitos GetProgramaAcademicoRequisitos(int padreId)
        {
            // Fetched by the parent program's id; requisitos of another program are never mixed
            // in.
            return DataPortal.Fetch<ProgramaAcademicoRequisitos>(new SingleCriteria<ProgramaAcademicoRequisitos, int>(padreId));
        }

        private ProgramaAcademicoRequisitos()
        {
            /* Obligar al uso de los Factoy Method y la invocación a los mismos DataPortal.Create, DataPortal.Fetch */
        }

        #endregion

    }
}
