/*
 * Gets an int result for an identification type and number by sending a command through the CSLA
 * data portal. Execute builds the command from both inputs, passes it to the portal, and returns
 * the Result of the instance the portal hands back. The permission check always passes as written.
 */
using System;
using System.Security;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;


namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable()]
    [ObjectFactory("Object=ObtenerIdentificacionCmd;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ObtenerIdentificacionCmd: SyCommandBase<ObtenerIdentificacionCmd>
    {
        /// <summary>
        /// These fields are public, so code outside the class can read or overwrite the inputs and
        /// the result directly.
        /// </summary>
        public int _tipo_identificacion;
        public string _identificacion;
        public int _result;

        #region factory methods

        /// <summary>
        /// Obtener identificador
        /// </summary>
        /// <param name="tipo_identificacion">identificador tipo identificacion</param>
        /// <param name="identificacion">identificacion del cliente</param>
        /// <returns></returns>

        private ObtenerIdentificacionCmd(int tipo_identificacion, string identificacion)
        {
            _identificacion = identificacion;
            _tipo_identificacion = tipo_identificacion;
        }

        public static bool CanExecuteCommand()
        {
            return true;
        }

        public static int Execute(int tipo_identificacion, string identificacion)
        {
            if (!ObtenerIdentificacionCmd.CanExecuteCommand())
                throw new System.Security.SecurityException("Not authorized to execute command");

            var cmd = new ObtenerIdentificacionCmd(tipo_identificacion, identificacion);
            cmd.BeforeServer();
            // The returned instance may not be the one that was sent, as when the call crosses a
            // process boundary, so cmd is reassigned before Result is read.
            cmd = DataPortal.Execute<ObtenerIdentificacionCmd>(cmd);
            cmd.AfterServer();
            return cmd.Result;
        }
        #endregion

        private ObtenerIdentificacionCmd()
        {
            /* require use of factory methods */
        }

        public int Result
        {
            get { return _result; }
        }
        /// <summary>
        /// metodo previo a la ejecucion del llamado
        /// </summary>
        private void BeforeServer()
        {
        }
        /// <summary>
        /// metodo posterior a la ejecucion del llamado
        /// </summary>
        private void AfterServer()
        {
        }
    }
}
