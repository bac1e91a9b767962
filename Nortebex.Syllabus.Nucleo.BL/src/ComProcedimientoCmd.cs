/*
 * Runs a named procedure through the CSLA data portal and returns a success flag. Execute checks
 * permission, wraps the name in a command, sends it through the portal, and returns the flag that
 * the instance coming back carries.
 */
using System;
using System.Security;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;


namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable()]
    [ObjectFactory("Object=ComProcedimientoCmd;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ComProcedimientoCmd: SyCommandBase<ComProcedimientoCmd>
    {
        /// <summary>
        /// This field is only read here, through Result; it is internal so code elsewhere in this
        /// assembly can fill it during execution.
        /// </summary>
        internal bool _result;
        internal string _procedimiento;

        #region factory methods


        public static bool CanExecuteCommand()
        {
            return true;
        }

        public static bool Execute(string procedimiento)
        {
            if (!ComProcedimientoCmd.CanExecuteCommand())
                throw new System.Security.SecurityException("Not authorized to execute command");

            var cmd = new ComProcedimientoCmd(procedimiento);
            cmd.BeforeServer();
            // The portal may return a different instance from the one sent, such as a copy when
            // the call crosses a process boundary, so cmd is reassigned before Result is read.
            cmd = DataPortal.Execute<ComProcedimientoCmd>(cmd);
            cmd.AfterServer();
            return cmd.Result;
        }
        private ComProcedimientoCmd(string procedimiento)
        {
            this._procedimiento = procedimiento;
        }
        #endregion

        public bool Result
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
