using System.Data;
using Csla.Data;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ConfiguracionSistema.BL;

namespace Nortebex.Syllabus.ConfiguracionSistema.DalAdo
{
    /// <summary>
    /// Implementación de DAO para ADO.NET para <see cref="AmbitoGenericList"/>: los valores (Id,
    /// código y nombre) del origen de datos de la variable de negocio de un ámbito.
    /// </summary>
    public class AmbitoGenericDao : GenericDaoBase
    {
        /// <summary>
        /// Construye una instancia de este tipo.
        /// </summary> 
        public AmbitoGenericDao(IDatabase db)
            : base(db)
        {
            // parámetros con este prefijo son populados automáticamente por GenericDaoBase
            SetParameterPrefix("amb_");
            RegisterQuery<AmbitoGenericoCriterio>("PKG_SGA_AMBITO_SISTEMA.PRC_OBT_AMBITO_GENERICO");
        }

        void AddCriteriaParameters(AmbitoGenericoCriterio criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_origen_dato", criteria.OrigenDato);
        }

        void LoadFields(SafeDataReader sdr, ItemInfo item)
        {
            item.Codigo = sdr.GetString("amb_codigo");
            item.Nombre = sdr.GetString("amb_nombre");
        }
    }
}
