namespace Nortebex.Syllabus.ModuloEstructuraCurricular.BL
{
    using System;
    using Csla.Server;
    using Nortebex.Syllabus.Framework.Csla.Base;

    /// <summary>
    /// Indica si la variación de estructura curricular identificada por Parametro está en uso y
    /// por tanto no se puede eliminar.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=EstructuraCurricularVariacionCmd;Assembly=Nortebex.Syllabus.ModuloEstructuraCurricular.BL")]
    public class EstructuraCurricularVariacionCmd : SyCommandBase<EstructuraCurricularVariacionCmd>
    {
        internal bool _result;
        public bool Result { get { return _result; } }

        /// <summary>
        /// Id de la variación.
        /// </summary>
        internal int Parametro { get; set; }

        private EstructuraCurricularVariacionCmd()
        { /* Evitar creación por medio de new */ }
    }
}
