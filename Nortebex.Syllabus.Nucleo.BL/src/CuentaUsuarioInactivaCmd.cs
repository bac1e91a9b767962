using System;

using Csla;
using Csla.Security;

using Nortebex.Syllabus.Framework.Csla.Base;
using System.ComponentModel.DataAnnotations;
using Nortebex.Syllabus.Framework.Dal;
using Csla.Data;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Command that deactivates the account records tied to a system code and user name; the work
    /// is done by the object factory named in the attribute.
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("Object=CuentaUsuarioInactivaCmd;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class CuentaUsuarioInactivaCmd : SyCommandBase<CuentaUsuarioInactivaCmd>
    {
        /// <summary>
        /// Permite ejecutar el comando que inactica los registros SID relacionados a una cuenta y sistema.
        /// </summary>
        /// <param name="codigoSistema">Codigo del sistema.</param>
        /// <param name="nombreUsuario">Nombre de usuario de la cuenta.</param>
        /// <returns>Resultado de la ejecución.</returns>
        public static bool Execute(string codigoSistema, string nombreUsuario)
        {
            CuentaUsuarioInactivaCmd cmd = new CuentaUsuarioInactivaCmd();
            cmd.NombreUsuario = nombreUsuario;
            cmd.CodigoSistema = codigoSistema;
            // The executed instance comes back from the portal, so Result must be read from the
            // returned object, not the original.
            cmd = Csla.DataPortal.Execute<CuentaUsuarioInactivaCmd>(cmd);
            return cmd.Result;
        }

        #region Propiedades

        internal string NombreUsuario { get; set; }
        internal string CodigoSistema { get; set; }
        internal bool _result;

        #endregion

        #region Constructores

        private CuentaUsuarioInactivaCmd()
        {
        }
        #endregion

        /// <summary>
        /// Resultado de la ejecución de la operacion.
        /// </summary>
        public bool Result
        {
            get { return _result; }
        }
    }
}
