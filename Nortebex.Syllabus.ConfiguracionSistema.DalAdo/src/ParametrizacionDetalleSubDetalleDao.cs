/*
 * Saves sub-detail values of a parametrization through the same insert, update and delete
 * procedures as ParametrizacionDetalleDao. It also binds the parametrization id, which it first
 * copies from the item's grandparent. Loading reads only the value column.
 */
using System;
using Csla;
using Csla.Data;
using System.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ConfiguracionSistema.BL;
using Nortebex.Syllabus.Recursos.Dal;

namespace Nortebex.Syllabus.ConfiguracionSistema.DalAdo
{
    /// <summary>
    /// Implementación de DAO para ADO.NET para <see cref="ParametrizacionDetalleSubDetalle"/>.
    /// </summary>
    /// <remarks>Nombre de clase generada originalmente: IndParametrizacionDetalleDalAdo</remarks>
    public class ParametrizacionDetalleSubDetalleDao : GenericDaoBase
    {
        /// <summary>
        /// Construye una instancia de este tipo.
        /// </summary> 
        public ParametrizacionDetalleSubDetalleDao(IDatabase db)
            : base(db)
        {
            // parámetros con este prefijo son populados automáticamente por GenericDaoBase
            SetParameterPrefix("prd_");
            SetAddProcedureName("PKG_SGA_PAM_DETALLE.PRC_INS_PAM_DETALLE");
            SetUpdateProcedureName("PKG_SGA_PAM_DETALLE.PRC_ACT_PAM_DETALLE");
            SetDeleteProcedureName("PKG_SGA_PAM_DETALLE.PRC_ELI_PAM_DETALLE");
            RegisterQuery<ParametrizacionDetalleSubDetalle>("PKG_SGA_PAM_DETALLE.PRC_OBT_PAM_DETALLE_CHILD");
        }

        void LoadFields(SafeDataReader sdr, ParametrizacionDetalleSubDetalle item)
        {
			item.Valor = sdr.GetString("prd_valor");
        }
        
        void CommonSaveParameters(ParametrizacionDetalleSubDetalle obj, IDbCommand comando)
        {
             // obj.Parent must be a ParametrizacionDetalleSubDetalles collection, or this cast
             // throws InvalidCastException.
             var parent = (ParametrizacionDetalleSubDetalles)obj.Parent;
           
            // The grandparent is matched by its simple type name. Only a ParametrizacionDetalle or
            // a nested ParametrizacionDetalleSubDetalle supplies the id; for any other
            // grandparent, ParametrizacionId keeps its current value.
            if (parent.Parent.GetType().Name.Equals(typeof (ParametrizacionDetalle).Name))
            {  
                obj.ParametrizacionId = ((ParametrizacionDetalle) parent.Parent).ParametrizacionId;
            }
            else if (parent.Parent.GetType().Name.Equals(typeof(ParametrizacionDetalleSubDetalle).Name))
            {
                // A nested item copies whatever ParametrizacionId its parent sub-detail holds at
                // that moment.
                obj.ParametrizacionId = ((ParametrizacionDetalleSubDetalle)parent.Parent).ParametrizacionId;
            }
            
			_db.AddParameterWithValue(comando, "ec_prd_valor", obj.Valor);
			// pam_id is bound here, which the detail DAO does not do for the same procedures.
			_db.AddParameterWithValue(comando, "en_pam_id", obj.ParametrizacionId);
			_db.AddParameterWithValue(comando, "en_asi_id", obj.AmbitoNegocioId);
		}
    }
}
