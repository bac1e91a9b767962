/*
 * Runs a data portal command for one integer id and returns the boolean the command produces. The
 * only public entry point is the static Execute.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Server;
using System.Data.SqlClient;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    [ObjectFactory("Object=UsadoOrganizacionApoyoCmd;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class UsadoOrganizacionApoyoCmd : SyCommandBase<UsadoOrganizacionApoyoCmd>
    {
        #region Factory Methods

        public static bool Execute(int id)
        {
            UsadoOrganizacionApoyoCmd cmd = new UsadoOrganizacionApoyoCmd();
            cmd.Parametro = id;
            // The data portal returns the executed command, which can be a different instance, so
            // the reference is replaced before Result is read.
            cmd = DataPortal.Execute<UsadoOrganizacionApoyoCmd>(cmd);
            
            return cmd.Result;   
        }
        #endregion

        #region Propertie
        internal int Parametro { get; set; }

        #endregion

        #region Constructors

        private UsadoOrganizacionApoyoCmd()
        {
            // require use of factory methods
        }

        #endregion

        /// <summary>
        /// Starts false. Only code in this assembly can set it, because the field is internal.
        /// </summary>
        internal bool _result = new bool();
        public bool Result
        {
            get { return _result; }
        }
    }
}
