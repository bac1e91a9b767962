/*
 * Lists academic programmes for one training area through a single procedure keyed by an int
 * single criteria. That int is sent as en_area_formacion_id. Each row becomes an ItemInfo holding
 * only the programme name, in upper case.
 */
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Nucleo.BL;
using System;
using System.Data;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    /// <summary>
    /// Método de acceso a datos de programa académico.
    /// </summary>
    public class ProgramaAcademicoAreaFormacionDao: GenericDaoBase
    {

        #region Constructor
        /// <summary>
        /// Constructor completo 
        /// </summary>
        public ProgramaAcademicoAreaFormacionDao(IDatabase db) : base(db)
        {
            SetParameterPrefix("pra_");
            RegisterQuery<SingleCriteria<ProgramaAcademicoAreaFormacionLookup, int>>("PKG_SGA_PROGRAMA_ACADEMICO.PRC_OBT_PRO_ACADEM_AREA_FORMA");
        }
        #endregion

        #region Métodos Privados

        private void LoadFields(SafeDataReader sdr, ItemInfo item)
        {
            // ToUpper follows the current culture's casing rules, so the same name can come out
            // differently under a Turkish locale, where "i" becomes a dotted capital.
            item.Nombre = sdr.GetString("pra_nombre").ToUpper();
        }

        /// <summary>
        /// This criteria overload is protected, while the other such overloads in these classes are
        /// private.
        /// </summary>
        protected void AddCriteriaParameters(SingleCriteria<ProgramaAcademicoAreaFormacionLookup, int> criteria, IDbCommand command)
        {
            _db.AddParameterWithValue(command, "en_area_formacion_id", criteria.Value);
        }

        #endregion
    }
}
