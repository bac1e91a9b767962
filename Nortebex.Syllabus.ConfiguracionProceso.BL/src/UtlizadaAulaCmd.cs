/*
 * Command behind EdificioAula.EstaUtilizada that sends a room Id through the data portal and
 * returns a boolean result. Result reports _resultado from the executed copy.
 */
using System;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla.Server;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    [ObjectFactory("Object=UtlizadaAulaCmd;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class UtlizadaAulaCmd : SyCommandBase<UtlizadaAulaCmd >
    {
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
            UtlizadaAulaCmd cmd = new UtlizadaAulaCmd
            {
                Parametro = id
            };

            // cmd is replaced by the returned instance, so Result reflects the executed copy.
            cmd = DataPortal.Execute<UtlizadaAulaCmd>(cmd);
            return cmd.Result;
        }

        private UtlizadaAulaCmd()
        { }

    }
}
