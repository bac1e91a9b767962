namespace Nortebex.Syllabus.ModuloProgramaAcademico.BL
{
    using System;
    using Csla;
    using Csla.Server;
    using System.Data.Objects.SqlClient;
    using Nortebex.Syllabus.Framework.Csla.Base;

    /// <summary>
    /// Command object that reports whether the program academic identified by Parametro is in use.
    /// The ObjectFactory attribute routes its execution to the named factory, so the work runs
    /// there and not in this class.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=ProgramaAcademicoCmd;Assembly=Nortebex.Syllabus.ModuloProgramaAcademico.BL")]
    public class ProgramaAcademicoCmd : SyCommandBase<ProgramaAcademicoCmd>
    {
        /// <summary>
        /// Stays internal so the factory in this assembly can set it after executing; callers only
        /// read it through Result.
        /// </summary>
        internal bool _result;
        public bool Result { get { return _result; } }

        /// <summary>
        /// Asignar al objecto un int que contiene la información a usar
        /// </summary>
        internal int Parametro { get; set; }

        /// <summary>
        /// Private so instances come only from VerificarUsado, which always fills Parametro before
        /// executing.
        /// </summary>
        private ProgramaAcademicoCmd()
        { /* Evitar creación por medio de new */ }

        public static bool VerificarUsado(int id)
        {
            ProgramaAcademicoCmd cmd = new ProgramaAcademicoCmd();
            cmd.Parametro = id;
            // DataPortal.Execute may return a different instance than the one passed in, so the
            // result must be read from the returned object.
            cmd = DataPortal.Execute<ProgramaAcademicoCmd>(cmd);
            return cmd.Result;
        }


    }
}
