/*
 * Lists selection conditions through one stored procedure. LoadFields copies the name and the
 * condition text from each row into a CondicionSeleccionInfo.
 */
using System.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ModuloSistemaEstudios.BL;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.DalAdo
{
    public class CondicionSeleccionDao : GenericDaoBase
    {
        public CondicionSeleccionDao(IDatabase db) : base(db)
        {
            SetParameterPrefix("cse_"); //prefijo de parametros
            // Registered without a criteria type, and this class declares no
            // AddCriteriaParameters, so no input values are added here.
            RegisterQuery("PKG_SGA_CONDICION_SELECCION.PRC_OBT_CONDICIONES_SELECCION");
        }


        #region [Independientes]

        private void LoadFields(Csla.Data.SafeDataReader sdr, CondicionSeleccionInfo item)
        {
           item.Nombre = sdr.GetString("cse_nombre");
           item.DetalleCondicion = sdr.GetString("cse_condicion");            
        }
        #endregion


    }
}
