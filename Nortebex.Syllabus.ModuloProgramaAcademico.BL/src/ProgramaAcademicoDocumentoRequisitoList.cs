using System;
using Csla;
using Csla.Server;
using Csla.Data;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.ModuloProgramaAcademico.BL
{
    /// <summary>
    /// Clase que maneja la lista con información de documentos de requisito de estudio
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=ProgramaAcademicoDocumentoRequisitoList;Assembly=Nortebex.Syllabus.ModuloProgramaAcademico.BL")]
    public class ProgramaAcademicoDocumentoRequisitoList : SyReadOnlyRootListBase<ProgramaAcademicoDocumentoRequisitoList, ProgramaAcademicoDocumentoRequisitoInfo>
    {
        /// <summary>
        /// Permite obtener la lista de documentos de requisito de estudio de acuerdo a los criterios recibidos por parámetros
        /// </summary>
        /// <param name="criteria">Criterio de búsqueda</param>
        /// <returns></returns>
        public static ProgramaAcademicoDocumentoRequisitoList GetEstudioDocumentoRequisitoList(ProgramaAcademicoDocumentoRequisitoCriteria criteria)
        {
            // A null criteria throws ArgumentNullException before any fetch; an invalid criteria
            // throws ArgumentException with no message.
            if (criteria == null) throw new ArgumentNullException(Mensajes.CriteriaNula);
            if (!criteria.IsValid) throw new ArgumentException();

            return DataPortal.Fetch<ProgramaAcademicoDocumentoRequisitoList>(criteria);
        }

        /// <summary>
        /// Constructor que obliga a usar los factory methods.
        /// </summary>
        private ProgramaAcademicoDocumentoRequisitoList()
        {
        }
    }
}
