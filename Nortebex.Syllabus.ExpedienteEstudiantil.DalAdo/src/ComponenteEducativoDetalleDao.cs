using System;
using System.Text;
using Nortebex.Syllabus.ExpedienteEstudiantil.BL;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Framework.Common.Util;
using System.Data;
using Nortebex.Syllabus.Framework.Dal;
using Csla.Data;
using Nortebex.Syllabus.Infraestructure.ErrorHandling.Handler.Exceptions;
using Csla;
using Nortebex.Syllabus.Infraestructure.ErrorHandling.Exceptions;

namespace Nortebex.Syllabus.ExpedienteEstudiantil.DalAdo
{
    /// <summary>
    /// Acceso a datos de la tabla COE
    /// </summary>
    public class ComponenteEducativoDetalleDao : GenericDaoBase
    {
        /// <summary>
        /// Constructor de la clase ComponenteEducativoDetalleDao
        /// </summary>
        /// <param name="db">
        /// Bd
        /// </param>
        public ComponenteEducativoDetalleDao(IDatabase db) : base(db)
        {
            // Both registrations below call the same procedure: one is used for the list and one
            // for a single item, and both share the mapping in LoadFields.
            this.SetParameterPrefix("coe_");
            this.RegisterQuery<SingleCriteria<ComponenteEducativoDetalleList, int>>("PKG_SGA_REGISTRO_ACADEMIC.PRC_OBT_REGISTRO_ACADEMICO");
			// The info type is registered as well, so the base class can fill each row of the list
			// through LoadFields.
			this.RegisterQuery<ComponenteEducativoDetalleInfo>("PKG_SGA_REGISTRO_ACADEMIC.PRC_OBT_REGISTRO_ACADEMICO");
        }

        /// <summary>
        /// Carga los campos de safadaread en el componente educativo
        /// </summary> 
        /// <param name="sdr">
        /// Datos consultados
        /// </param>
        /// <param name="item">
        /// Objeto a cargar los datos
        /// </param>
        private void LoadFields(SafeDataReader sdr, ComponenteEducativoDetalleInfo item)
        {
            // Numeric columns are read with GetValue and Convert.ToInt32 so the mapping works
            // whatever numeric type the provider returns. A database null would make
            // Convert.ToInt32 return 0.
            item.ComponenteId = Convert.ToInt32(sdr.GetValue("coe_id"));
            // SafeDataReader.GetString returns an empty string instead of null when the column is
            // null, so the name fields never hold null.
            item.ComponenteNombre = sdr.GetString("coe_nombre");
            item.ComponenteGrupoId = Convert.ToInt32(sdr.GetValue("gcr_id"));
            item.ComponenteGrupo = sdr.GetString("gcr_nombre");
            item.ComponentePeriodoAcademicoId = Convert.ToInt32(sdr.GetValue("pac_id"));
            item.ComponentePeriodoAcademicoNombre = sdr.GetString("pac_nombre");
            // The credit count comes from the approved units column of the academic record, not
            // from a credits column of the component.
            item.ComponenteNroCreditos = Convert.ToInt32(sdr.GetValue("rea_unidades_aprob"));
            item.ComponenteEstadoId = Convert.ToInt32(sdr.GetValue("etr_id"));
            item.ComponenteEstadoNombre = sdr.GetString("etr_nombre");
            item.ComponenteParaleloId = Convert.ToInt32(sdr.GetValue("prl_id"));
            item.ComponenteParaleloNombre = sdr.GetString("prl_nombre");
            item.ComponenteEsquemaEvaluacionId = Convert.ToInt32(sdr.GetValue("esq_id"));
            item.ComponenteEsquemaEvaluacionNombre = sdr.GetString("esq_nombre");  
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
        private void AddCriteriaParameters(SingleCriteria<ComponenteEducativoDetalleList, int> criteria, IDbCommand comando)
        {
            // The single integer criterion is the only input the procedure takes. The list is
            // therefore keyed by that one id.
            this._db.AddParameterWithValue(comando, "en_id", criteria.Value);
        }
    }
}
