/*
 * A command that turns a session id into an integer using the stored procedure
 * PKG_SEG_USUARIO.PRC_OBT_USUARIO_SESION. Execute builds the command with the id and runs it
 * through the data portal. Because there is no ObjectFactory attribute, the portal calls
 * DataPortal_Execute on this class. Execute then returns Result from the copy the portal hands
 * back. BeforeServer and AfterServer run on the calling side just before and after the portal
 * call, and both have empty bodies.
 */
using System;
using System.Data;
using Nortebex.Syllabus.Framework.Dal;
using Csla;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Framework.Csla.Base;
using System.Security.Principal;
using System.Security;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    public class GetUsuarioSesionCmd : SyCommandBase<GetUsuarioSesionCmd>
    {
        #region Atributos
        /// <summary>
        /// Set in the constructor and serialized with the command to the server side.
        /// </summary>
        private int _idSesion;

        /// <summary>
        /// Defaults to 0, which is also what Result reports when the output value cannot be parsed.
        /// </summary>
        private int _result;
        #endregion

        #region Métodos

        /// <summary>
        /// This returns true, so with this body the SecurityException in Execute is never thrown.
        /// </summary>
        public static bool CanExecuteCommand()
        {
            return true;
        }
        
        public static int Execute(int idSesion)
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Not authorized to execute command");

            GetUsuarioSesionCmd cmd = new GetUsuarioSesionCmd(idSesion);
            cmd.BeforeServer();
            // Reassignment is needed because the portal returns the server's copy, and only that
            // copy holds _result.
            cmd = DataPortal.Execute<GetUsuarioSesionCmd>(cmd);
            cmd.AfterServer();
            return cmd.Result;
        }

        private GetUsuarioSesionCmd(int idSesion) 
        {
            _idSesion = idSesion;
        }
        #endregion

        #region Propieades

        public int Result
        {
            get { return _result; }

        }
        #endregion

        #region DataPortal

        private void BeforeServer()
        {

        }

        private void AfterServer()
        {

        }

        protected override void DataPortal_Execute()
        {

            using (Database database = DatabaseFactory.CreateDatabase())
            {
                using (IDbCommand command = database.CreateSPCommand("PKG_SEG_USUARIO.PRC_OBT_USUARIO_SESION"))
                {
                    database.AddParameterWithValue(command, "en_sesion", _idSesion);
                    database.AddParameter(command, "sn_resultado", DbType.Int32, ParameterDirection.Output);
                    database.ExecuteNonQuery(command);

                    int result = 0;
                    // The output value is turned into text and parsed. If TryParse fails, result
                    // is 0, so non-numeric or empty output yields 0.
                    int.TryParse(database.GetOutputParameterValue(command, "sn_resultado").ToString(), out result);
                    _result = result;                    
                }
            }          
              
        }
        #endregion
    }
}
