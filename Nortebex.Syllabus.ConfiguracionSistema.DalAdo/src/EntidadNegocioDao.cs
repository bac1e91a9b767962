using Csla;
using Csla.Data;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Infrastructure.Logging;
using Nortebex.Syllabus.ConfiguracionSistema.BL;
using Nortebex.Syllabus.Recursos.Dal;

namespace Nortebex.Syllabus.ConfiguracionSistema.DalAdo
{
    /// <summary>
    /// Implementación de DAO para ADO.NET para <see cref="EntidadNegocio"/>.
    /// </summary>
    /// <remarks>Nombre de clase generada originalmente: BaseEntidadDalAdo</remarks>
    public class EntidadNegocioDao : GenericDaoBase
    {
        /// <summary>
        /// Construye una instancia de este tipo.
        /// </summary> 
        public EntidadNegocioDao(IDatabase db)
            : base(db)
        {
            // parámetros con este prefijo son populados automáticamente por GenericDaoBase
            SetParameterPrefix("..._");
            // Only write procedures are set and no query is registered, so this DAO has no read
            // mapping.
            SetAddProcedureName("Constantes.PRC_INS_...");
            SetUpdateProcedureName("Constantes.PRC_ACT_...");
            SetDeleteProcedureName("Constantes.PRC_ELI_...");
        }
    }
}
