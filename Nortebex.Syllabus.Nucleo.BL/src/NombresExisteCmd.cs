using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [ObjectFactory("Object=NombresExisteCmd;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class NombresExisteCmd : SyCommandBase<NombresExisteCmd>
    {
        /// <summary>
        /// Indica si ya existe una persona con los mismos nombres y apellidos. La consulta corre
        /// en el data portal.
        /// </summary>
        public static bool Execute(string primerNombre, string segundoNombre, string primerApellido, string segundoApellido)
        {
            NombresExisteCmd cmd = new NombresExisteCmd();
            cmd.PrimerNombre = primerNombre;
            cmd.SegundoNombre = segundoNombre;
            cmd.PrimerApellido = primerApellido;
            cmd.SegundoApellido = segundoApellido;
            cmd = DataPortal.Execute<NombresExisteCmd>(cmd);

            return cmd.Result;
        }
        internal string PrimerNombre { get; set; }
        internal string SegundoNombre { get; set; }
        internal string PrimerApellido { get; set; }
        internal string SegundoApellido { get; set; }
        internal bool _result;
        private NombresExisteCmd() { /* Require use of factory methods */ }

        /// <summary>
        /// Resultado con el que retorna el Command
        /// </summary>
        public bool Result { get { return _result; } }
    }
}
