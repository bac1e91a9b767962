/*
 * Asks the security database whether a user already has an active session in a given system. The
 * parameterless constructor resolves the database named SyllabusSecurity from the service locator
 * instead of taking one as an argument. AddCriteriaParameters sends the login and system code and
 * declares an integer output, and LoadFields reads that output back and stores it as a boolean on
 * the command object.
 */
using Csla.Data;
using Nortebex.Syllabus.Framework.Dal;

using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Nucleo.BL;
using System.Data;
using CommonServiceLocator;
using System;


namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    public class ExisteSesionActivaDao : GenericDaoBase
    {
        public ExisteSesionActivaDao()
            : base(ServiceLocator.Current.GetInstance<IDatabase>("SyllabusSecurity"))
        {
            RegisterQuery<ExisteSesionActivaCmd>("PKG_SEG_SESION.PRC_OBT_SESION_ACTIVA_USUARIO");
        }

        protected void AddCriteriaParameters(ExisteSesionActivaCmd obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_login", obj.NombreUsuario);
            _db.AddParameterWithValue(comando, "ec_sistema", obj.CodigoSistema);
            _db.AddParameter(comando, "sn_sesion_activa", DbType.Int32, ParameterDirection.Output);
        }

        protected void LoadFields(IDbCommand comando, ExisteSesionActivaCmd item)
        {
            // Convert.ToInt32 turns a null output into 0, which ends as false.
            int sesionActiva = Convert.ToInt32(_db.GetOutputParameterValue(comando, "sn_sesion_activa"));

            // Any positive value means active, so 2 gives true, while 0 or a negative value gives
            // false.
            item._result = sesionActiva > 0;
        }
    }
}
