using System;
using System.Text;
using Nortebex.Syllabus.ExpedienteEstudiantil.BL;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using System.Data;
using Nortebex.Syllabus.Framework.Dal;
using Csla.Data;
using Nortebex.Syllabus.Infraestructure.ErrorHandling.Handler.Exceptions;
using Csla;
using Nortebex.Syllabus.Infraestructure.ErrorHandling.Exceptions;

namespace Nortebex.Syllabus.ExpedienteEstudiantil.DalAdo
{
    /// <summary>
    /// Acceso a datos de la tabla VariacionProgramaAcademicoDao
    /// </summary>
    public class VariacionProgramaAcademicoDao : GenericDaoBase
    {
        /// <summary>
        /// Constructor de la clase VariacionProgramaAcademicoDao
        /// </summary>
        /// <param name="db">
        /// Bd
        /// </param>
        public VariacionProgramaAcademicoDao(IDatabase db) : base(db)
        {
            // The only query is the list of program variations for one student.
            this.SetParameterPrefix("ecv_");

            this.RegisterQuery<SingleCriteria<VariacionProgramaAcademicoList, int>>("PKG_SGA_REGISTRO_ACADEMIC.PRC_OBT_PROGRAMA_VARIA_EST");
        }

        /// <summary>
        /// Agregar los parametros criterios
        /// </summary>
        /// <param name="criteria">
        /// Criterios de la busqueda.
        /// </param>
        /// <param name="comando">
        /// Comando de la consulta.
        /// </param>
        private void AddCriteriaParameters(SingleCriteria<VariacionProgramaAcademicoList, int> criteria, IDbCommand comando)
        {
            // The student id is the single criterion passed to the procedure.
            this._db.AddParameterWithValue(comando, "en_ent_id", criteria.Value);
        }

        /// <summary>
        /// Each row gives the variation name and its approval form. FormaAprobacionId can later be
        /// passed to the credits report lookup.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, VariacionProgramaAcademicoInfo obj)
        {
            // "programavariacion" is a column name taken straight from the procedure's result,
            // with no prefix.
            obj.Nombre = sdr.GetString("programavariacion");
            obj.FormaAprobacionId = Convert.ToInt32(sdr.GetValue("fap_id"));
            obj.FormaAprobacionNombre = sdr.GetString("fap_nombre");
        }
    }
}
