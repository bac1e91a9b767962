/*
 * Runs a yes/no check on a package name through the CSLA data portal. Execute builds a command
 * holding the name, passes it to DataPortal.Execute, and returns Result from the object the portal
 * hands back. BeforeServer and AfterServer bracket that round trip on the client side.
 */
using System;
using Csla;
using Csla.Security;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla.Serialization;
using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [ObjectFactory("Object=ComprobarPaqueteCmd;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ComprobarPaqueteCmd : SyCommandBase<ComprobarPaqueteCmd>
    {
        #region Declaraciones
        /// <summary>
        /// Nothing in this class assigns it; Result reports it as it stands on the command returned
        /// by the portal.
        /// </summary>
        internal bool _result;


        internal string _paquete;

        #endregion

        #region Propiedades


        #endregion

        #region Constructores

        private ComprobarPaqueteCmd(string paquete)
        {
            _paquete = paquete;
        }

        #endregion

        #region Propiedades Públicas

        public bool Result
        {
            get { return _result; }
        }

        #endregion

        #region Factory Methods

        public static bool CanExecuteCommand()
        {
            return true;
        }        

        public static bool Execute(string paquete)
        {
            if (!CanExecuteCommand())
                throw new System.Security.SecurityException("Not authorized to execute command");

            ComprobarPaqueteCmd cmd = new ComprobarPaqueteCmd(paquete);
            cmd.BeforeServer();
            // cmd is replaced by the portal's return value, so AfterServer and Result act on that
            // object and not on the one built above.
            cmd = DataPortal.Execute<ComprobarPaqueteCmd>(cmd);
            cmd.AfterServer();
            return cmd.Result;
        }

        #endregion

        #region Comandos y Manejadores

        private void BeforeServer()
        {
        }

        private void AfterServer()
        {
        }

        #endregion
    }
}
