namespace Nortebex.Syllabus.ModuloSistemaEstudios.BL
{
    using System;
    using Csla.Server;
    using Nortebex.Syllabus.Framework.Csla.Base;

    /// <summary>
    /// Indica si la forma de aprobación identificada por Parametro está en uso.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=FormaAprobacionCmd;Assembly=Nortebex.Syllabus.ModuloSistemaEstudios.BL")]
    public class FormaAprobacionCmd : SyCommandBase<FormaAprobacionCmd>
    {
        internal bool _result;
        public bool Result { get { return _result; } }

        /// <summary>
        /// Id de la forma de aprobación.
        /// </summary>
        internal int Parametro { get; set; }

        private FormaAprobacionCmd()
        { /* Evitar creación por medio de new */ }
    }
}
