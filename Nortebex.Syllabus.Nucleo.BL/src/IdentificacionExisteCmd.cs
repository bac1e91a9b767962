/*
 * Runs a check on an identification string through the data portal: Execute stores the string in
 * Parametro, sends the command and returns Result from the instance the portal hands back.
 */
using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [ObjectFactory("Object=IdentificacionExisteCmd;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class IdentificacionExisteCmd : SyCommandBase<IdentificacionExisteCmd>
    {
        public static bool Execute(string identificacion)
        {
            IdentificacionExisteCmd cmd = new IdentificacionExisteCmd();
            cmd.Parametro = identificacion;
            // The returned instance replaces the local one because the portal may return a
            // different object, and that object carries the result.
            cmd = DataPortal.Execute<IdentificacionExisteCmd>(cmd);

            return cmd.Result;
        }
        internal string Parametro { get; set; }
        /// <summary>
        /// Starts as true, so Result reports true unless the executing side changes it.
        /// </summary>
        internal bool _result = true;
        private IdentificacionExisteCmd() { /* Require use of factory methods */ }

        /// <summary>
        /// Resultado con el que retorna el Command
        /// </summary>
        public bool Result { get { return _result; } }
    }
}
