using Csla;
using Csla.Data;
using System.Text;
using System.Data;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.DalAdo
{
    using Nortebex.Syllabus.ModuloSistemaEstudios.BL;
    using Nortebex.Syllabus.Infraestructure.DalAdo;
    using Nortebex.Syllabus.Framework.Dal;
    using Nortebex.Syllabus.Framework.Common.Exceptions;

    /// <summary>
    /// Clase que implementa todas las funcionalidades míninas para el acceso a los datos
    /// de la entidad: FORMA SELECCION COMPONENTE, que se encuentra en la base de datos, en las siguientes 
    /// tablas: FSE_COE, Las acciones que contempla esta clase son: Agregar, Eliminar, Actualizar, 
    /// etcétera.
    /// </summary>
    public class FormaSeleccionComponenteDao : GenericDaoBase
    {
        #region Constructors

        /// <summary>
        /// The parameter prefix "fsc_" differs from the "coe_" columns read below.
        /// </summary>
        public FormaSeleccionComponenteDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("fsc_");

            SetAddProcedureName("PKG_SGA_FSE_COE.PRC_INS_FSE_COE");
            SetUpdateProcedureName("PKG_SGA_FSE_COE.PRC_ACT_FSE_COE");
            SetDeleteProcedureName("PKG_SGA_FSE_COE.PRC_ELI_FSE_COE");

            // Only the editable type has a registered query. It loads components through the same
            // procedure name as the package's list.
            RegisterQuery<FormaSeleccionComponente>("PKG_SGA_FSE_COE.PRC_OBT_FSE_COES");
        }

        #endregion

        #region Work

        void LoadFields(SafeDataReader sdr, FormaSeleccionComponente item)
        {

            // Code and name come from the joined educational component and are only shown, never
            // saved.
            item.ComponenteEducativoId = System.Convert.ToInt32(sdr.GetValue("coe_id"));
            item.Codigo = sdr.GetString("coe_codigo");
            item.Nombre = sdr.GetString("coe_nombre");
        }

        /// <summary>
        /// Only the component id is sent on save. Any other parameters the insert or update
        /// procedures need must come from outside this method.
        /// </summary>
        void CommonSaveParameters(FormaSeleccionComponente obj, IDbCommand comando)
        {

            _db.AddParameterWithValue(comando, "en_coe_id", obj.ComponenteEducativoId);
        }

        #endregion
    }
}
