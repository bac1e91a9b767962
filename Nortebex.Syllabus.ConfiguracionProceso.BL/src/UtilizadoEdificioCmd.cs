/*
 * Command that sends a building Id through the data portal and returns a boolean result. Result
 * reports _resultado from the executed copy.
 */
using System;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla.Server;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    [ObjectFactory("Object=UtilizadoEdificioCmd;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class UtilizadoEdificioCmd : SyCommandBase<UtilizadoEdificioCmd>
    {
        /// <summary>
        /// Internal, so only this assembly can set the result.
        /// </summary>
        internal bool _resultado;
        public bool Result
        {
            get
            {
                return _resultado;
            }
        }

        internal int Parametro { get; set; }

        public static bool Execute(int id)
        {
            UtilizadoEdificioCmd cmd = new UtilizadoEdificioCmd
            {
                Parametro = id
            };

            // cmd is replaced by the instance DataPortal.Execute returns, and Result is read from
            // that copy.
            cmd = DataPortal.Execute<UtilizadoEdificioCmd>(cmd);
            return cmd.Result;
        }

        private UtilizadoEdificioCmd()
        { }

    }
}
