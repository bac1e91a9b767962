/*
 * Looks up the code of an approval type, by its id, for the report of components and credits, and
 * stores that code in the command object.
 */
using System;
using System.Text;
using Csla.Data;
using System.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.ExpedienteEstudiantil.BL;
using System.Data.Common;
using Nortebex.Syllabus.Infraestructure.DalAdo;


namespace Nortebex.Syllabus.ExpedienteEstudiantil.DalAdo
{
    public class ReporteComponentesCreditosDao : GenericDaoBase
    {
        public ReporteComponentesCreditosDao(IDatabase db) : base(db)
        {
            this.RegisterQuery<ReporteComponentesCreditosCmd>("PKG_SGA_REGISTRO_ACADEMIC.PRC_ID_TIPO_RPT_COES_CREDITOS");
        }

        private void AddCriteriaParameters(ReporteComponentesCreditosCmd criteria, IDbCommand comando)
        {
            this._db.AddParameterWithValue(comando, "en_fap_id", criteria.TipoId);
            // The procedure returns its rows through this output parameter, not through a plain
            // result set.
            this._db.AddParameter(comando, "sq_resultados", DbType.Object, ParameterDirection.Output);            
        }

        private void LoadFields(IDbCommand comando, ReporteComponentesCreditosCmd obj)
        {
            SafeDataReader drd = this._db.ExecuteSafeDataReader(comando);
            // Only the first row is read; if there is no row, or the reader is null, the result is
            // an empty string.
            if (drd != null && drd.Read())
                obj._result = drd.GetString("fap_codigo");
            else
                obj._result = "";
        }
    }
}
