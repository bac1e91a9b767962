using System;
using System.Data;
using Nortebex.Syllabus.ExpedienteEstudiantil.BL;
using Csla.Data;

namespace Nortebex.Syllabus.ExpedienteEstudiantil.DalAdo
{
    /// <summary>
    /// Acceso a datos para verificar el expediente de un estudiante en una variación
    /// </summary>
    public class ExpedienteVariacionEstudianteDao : Nortebex.Syllabus.Infraestructure.DalAdo.GenericDaoBase
    {
        /// <summary>
        /// Constructor de la clase ExpedienteVariacionEstudianteDao
        /// </summary>
        /// <param name="db">
        /// Bd
        /// </param>
        public ExpedienteVariacionEstudianteDao(Nortebex.Syllabus.Framework.Dal.IDatabase db)
            : base(db)
        {
            // The parameter prefix is set before the query is registered, so the base class has it
            // ready when it builds parameters for this command.
            this.SetParameterPrefix("..._");
            
            // Registers this command type with the procedure that checks whether a student already
            // has a file in a given curricular variation.
            this.RegisterQuery<ExpedienteVariacionEstudianteCmd>("PKG_SGA_EXPEDIENTE.PRC_VRF_ID_EXPEDIENTE");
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
        private void AddCriteriaParameters(ExpedienteVariacionEstudianteCmd criteria, IDbCommand comando)
        {
            // Parameter names must match the stored procedure's argument names exactly, since the
            // procedure is called by name.
            this._db.AddParameterWithValue(comando, "en_ecv_id", criteria._EstructuraCurricularVariacionId);
            this._db.AddParameterWithValue(comando, "en_ent_id_edt", criteria._EstudianteId);
            // The procedure returns its answer through this output parameter instead of a result
            // set, so it has to be declared before the command runs.
            this._db.AddParameter(comando, "sn_resultado", DbType.Int32, ParameterDirection.Output);
        }

        /// <summary>
        /// carga el campo del procedimiento
        /// </summary>
        /// <param name="comando"></param>
        private void LoadFields(IDbCommand comando, ExpedienteVariacionEstudianteCmd criteria)
        {
            // Reads the procedure's output after execution and stores it on the command object for
            // the business layer.
            int result;
            
            // If the output text does not parse as an integer, TryParse leaves result at 0, so the
            // command reports 0 rather than throwing.
            int.TryParse(this._db.GetOutputParameterValue(comando, "sn_resultado").ToString(), out result);

            // Written straight to the backing field of the command object, so callers read the
            // value the procedure returned.
            criteria._result = result;
        }
    }
}
