using System.Data;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.CB.Estudios.DalAdo
{
    /// <summary>
    /// Tipos de PropiedadDinamica de estudios
    /// </summary>
    /// <remarks>
    /// Esta clase es capaz de ingresar, modificar o eleminar un objeto PropiedadDinamica.
    /// Además permite cargar un objeto PropiedadDinamica basados en criterios de consulta que
    /// son definidos en la clase criteria.
    /// </remarks>
    /// 
    public class PropiedadDinamicaDao : GenericDaoBase
    {


        public PropiedadDinamicaDao(IDatabase db)
            : base(db)
        {

            SetParameterPrefix("prd_");

            SetAddProcedureName("PKG_ADM_PROPIEDAD_DINAMICA.PRC_INS_PROPIEDAD_DINAMICA");
            SetUpdateProcedureName("PKG_ADM_PROPIEDAD_DINAMICA.PRC_ACT_PROPIEDAD_DINAMICA");
            SetDeleteProcedureName("PKG_ADM_PROPIEDAD_DINAMICA.PRC_ELI_PROPIEDAD_DINAMICA");

            RegisterQuery("PKG_ADM_PROPIEDAD_DINAMICA.PRC_OBT_PROPIEDADES_DINAMICAS");
        }

        #region LoadFields
        /// <summary>
        /// Reconstruye el objeto PropiedadDinamica con las lecturas del DataReader Seguro.
        /// </summary>
        /// <param name="sdr">Un DataReader seguro</param>
        /// <param name="obj">Objeto a cargar.</param>
        /// <remarks>
        /// Utilizar directamente el data reader seguro solo si el campo requerido no está 
        /// definido en los item criteria.
        /// </remarks>

        private void LoadFields(SafeDataReader sdr, PropiedadDinamica obj)
        {
            // The value is kept as a raw object, with no conversion.
            obj.Valor = sdr.GetValue("prd_valor");
        }

        #endregion

        #region CommonSaveParameters

        /// <summary>
        /// Cuando se realiza el ingreso o una modificac7ion, los parámetros comunes deben ser guardados en este método.
        /// </summary>
        /// <param name="obj">Objeto desde el cual se extraen las propiedades</param>
        /// <param name="comando">El comando en el cual se agregarán los parámetros del objeto.</param>

        private void CommonSaveParameters(PropiedadDinamica obj, IDbCommand comando)
        {

            _db.AddParameterWithValue(comando, "prd_valor", obj.Valor);
            _db.AddParameterWithValue(comando, "plp_id", obj.IdPlantilla);


        }

        #endregion
    }
}
