using System;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Clase que controla la consulta a base de datos para comprobar la
    /// existencia de una relacion usuario sistema
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("Object=CuentaSistemaExisteCmd;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class CuentaSistemaExisteCmd : SyCommandBase<CuentaSistemaExisteCmd>
    {

        #region Atributos y Propiedades

        /// <summary>
        /// Filled during execution on the server side and read back through Result after the
        /// command returns.
        /// </summary>
        internal bool _result;

        /// <summary>
        /// Obtiene el login.
        /// </summary>
        internal string Login { get; set; }

        /// <summary>
        /// Obtiene el código del sistema.
        /// </summary>
        internal string SistemaCodigo { get; set; }

        /// <summary>
        /// Obtiene el resultado.
        /// </summary>
        public bool Result { get { return this._result; } }

        #endregion

        #region Constructores y Finalizadores

        /// <summary>
        /// Ejecuta el comando.
        /// </summary>
        /// <param name="login">El login.</param>
        /// <param name="sistemaCodigo">El código del sistema.</param>
        /// <returns></returns>
        public static bool Execute(string login, string sistemaCodigo)
        {
            // Login and system code travel with the command object to the data portal, which
            // returns a new instance holding the result.
            CuentaSistemaExisteCmd objCuentaSistemaExisteCmd = new CuentaSistemaExisteCmd();
            objCuentaSistemaExisteCmd.Login = login;
            objCuentaSistemaExisteCmd.SistemaCodigo = sistemaCodigo;
            // The returned object replaces the local one; reading Result from the original
            // instance would give the default false.
            objCuentaSistemaExisteCmd = DataPortal.Execute<CuentaSistemaExisteCmd>(objCuentaSistemaExisteCmd);
            return objCuentaSistemaExisteCmd.Result;
        }

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="CuentaSistemaExisteCmd"/>.
        /// </summary>
        private CuentaSistemaExisteCmd()
        {
        }

        #endregion
    }
}
