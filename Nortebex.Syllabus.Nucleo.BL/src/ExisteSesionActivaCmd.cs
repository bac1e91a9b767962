/*
 * A command that sends a system code and a user name through the data portal to the factory named
 * in ObjectFactory, and returns the bool that the server side stores in _result.
 */
using System;
using Csla;
using Nortebex.Syllabus.Framework;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [Csla.Server.ObjectFactory("Object=ExisteSesionActivaCmd;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    [NotAuthorize]
    public class ExisteSesionActivaCmd : Nortebex.Syllabus.Framework.Csla.Base.SyCommandBase<ExisteSesionActivaCmd>
    {
        /// <summary>
        /// The field is internal so the factory in this assembly can write it. It stays false if
        /// the server side never sets it.
        /// </summary>
        internal bool _result = false;


        #region  Métodos Estáticos
        public static bool Execute(string codigoSistema, string nombreUsuario)
        {
            ExisteSesionActivaCmd cmd = new ExisteSesionActivaCmd();
            cmd.NombreUsuario = nombreUsuario;
            cmd.CodigoSistema = codigoSistema;
            // The portal hands back a new instance after the server run, so Result must be read
            // from the reassigned cmd, not from the one built above.
            cmd = DataPortal.Execute<ExisteSesionActivaCmd>(cmd);
            return cmd.Result;
        }
        #endregion

        #region Propiedades

        internal string NombreUsuario { get; set; }

        internal string CodigoSistema { get; set; }

        #endregion

        #region Métodos

        private ExisteSesionActivaCmd() { }

        #endregion

        #region Propieades

        public bool Result
        {
            get { return _result; }
        }
        #endregion
    }


}
