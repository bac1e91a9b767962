/*
 * Reads and saves dynamic property templates through stored procedures. The constructor names the
 * insert, update and delete procedures, plus two reads: one for a single template and one for all
 * templates under a parent id. Save parameters send the name, type and entity code, while both
 * LoadFields overloads read back only the name and type.
 */
#region Namespaces

using System;
using System.Data;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Nucleo.BL;
#endregion
namespace Nortebex.Syllabus.CB.Estudios.DalAdo
{
    public class PlantillaPropiedadDinamicaDao : GenericDaoBase
    {
        #region Constructor

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="db"></param>
        public PlantillaPropiedadDinamicaDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("plp_");

            #region Procedimientos almacenados
            SetAddProcedureName("PKG_ADM_PROPIEDAD_DINAMICA.PRC_INS_PLANTILLA_PROPIEDAD");
            SetUpdateProcedureName("PKG_ADM_PROPIEDAD_DINAMICA.PRC_ACT_PLANTILLA_PROPIEDAD");
            SetDeleteProcedureName("PKG_ADM_PROPIEDAD_DINAMICA.PRC_ELI_PLANTILLA_PROPIEDAD");
            RegisterQuery<PlantillaPropiedadDinamica>("PKG_ADM_PROPIEDAD_DINAMICA.PRC_OBT_PLANTILLA_PROPIEDAD");
            RegisterQuery<SingleCriteria<PlantillaPropiedadDinamicas, int>>("PKG_ADM_PROPIEDAD_DINAMICA.PRC_OBT_PLANTILLAS_PROPIEDAD");
            #endregion
        }
        #endregion

        #region Obtener
        private void LoadFields(SafeDataReader sdr, PlantillaPropiedadDinamica obj)
        {
            obj.Nombre = sdr.GetString("plp_nombre");
            // plp_tipo must be a non-null number, and Convert.ToInt32 also accepts provider
            // decimals.
            obj.TipoValor = Convert.ToInt32(sdr.GetValue("plp_tipo"));
        }
        #endregion

        #region Guardar
        private void CommonSaveParameters(PlantillaPropiedadDinamica obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_plp_nombre",obj.Nombre);
            _db.AddParameterWithValue(comando, "en_plp_tipo",obj.TipoValor);
            // CodigoEntidad is written on save but is not read by either LoadFields overload.
            _db.AddParameterWithValue(comando, "ec_plp_codigo_tabla",obj.CodigoEntidad);
        }
        #endregion

        #region Listado
        /// <summary>
        /// The template list is filtered by the parent's integer id.
        /// </summary>
        private void AddCriteriaParameters(SingleCriteria<PlantillaPropiedadDinamicas, int> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_padre_id",criteria.Value);
        }

        /// <summary>
        /// Reads the same two columns as the full mapping, so a list item and a loaded template
        /// hold the same data.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, PlantillaPropiedadDinamicaInfo obj)
        {
            obj.Nombre = sdr.GetString("plp_nombre");
            obj.TipoValor = Convert.ToInt32(sdr.GetValue("plp_tipo"));
        }
        #endregion
    }
}
