/*
 * A command that sends a system code and a user name through the data portal to the factory named
 * in ObjectFactory, and returns the bool it stores in _result. It has the same shape as
 * ExisteSesionActivaCmd: Execute fills the internal inputs, runs the portal, then reads Result.
 */
using System;
using Csla;
using System.Security.Principal;
using Nortebex.Syllabus.Framework;
namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [Csla.Server.ObjectFactory("Object=UserBlockedCmd;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    [NotAuthorize]
    public class UserBlockedCmd : Nortebex.Syllabus.Framework.Csla.Base.SyCommandBase<UserBlockedCmd>
    {
        /// <summary>
        /// Starts false, so if the server side never writes it, the command reports false.
        /// </summary>
        internal bool _result = false;


        #region  Métodos Estáticos
        public static bool Execute(string codigoSistema, string nombreUsuario)
        {
            UserBlockedCmd cmd = new UserBlockedCmd();
            cmd.NombreUsuario = nombreUsuario;
            cmd.CodigoSistema = codigoSistema;
            // Result is read from the instance the portal returns, because the server worked on a
            // copy.
            cmd = DataPortal.Execute<UserBlockedCmd>(cmd);
            return cmd.Result;
        }
        #endregion

        #region Propiedades

        internal string NombreUsuario { get; set; }

        internal string CodigoSistema { get; set; }

        #endregion

        #region Métodos

        private UserBlockedCmd() { }

        #endregion

        #region Propieades

        public bool Result
        {
            get { return _result; }
        }
        #endregion
    }


}
