/*
 * Command that sends an axis Id through the data portal and returns a boolean result. Result reads
 * _result from the instance that DataPortal.Execute returns.
 */
using System;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla.Server;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    [ObjectFactory("Object=EjeFormacionCmd;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class EjeFormacionCmd : SyCommandBase<EjeFormacionCmd>
    {
        #region properties

        /// <summary>
        /// Public field behind Result; the command instance returned by the portal carries its
        /// value.
        /// </summary>
        public bool _result;

        #endregion


        #region metodos

        public static bool Execute(int ejeFormacionId)
        {
            EjeFormacionCmd cmd = new EjeFormacionCmd();
            cmd.Parametro = ejeFormacionId;

            // The returned instance replaces cmd, so Result is read from the executed copy.
            cmd = DataPortal.Execute(cmd);
            return cmd.Result;

        }
        
        #endregion


        public int Parametro { get; set; }

        private EjeFormacionCmd()
        { }

        public bool Result
        {
            get
            {
                return _result;
            }
        }
    }
}
