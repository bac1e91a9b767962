/*
 * A command that sends two integer ids through the data portal to the factory named in
 * ObjectFactory and returns the integer that the server side stores in _result. The ids are set in
 * the private constructor and travel with the serialized command, so the static Execute is the
 * only way to run it.
 */
using System;
using Csla;
using Nortebex.Syllabus.Framework;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [Csla.Server.ObjectFactory("Object=ObtenerEstadoVariacionExpedienteEstudianteCmd;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ObtenerEstadoVariacionExpedienteEstudianteCmd : Nortebex.Syllabus.Framework.Csla.Base.SyCommandBase<ObtenerEstadoVariacionExpedienteEstudianteCmd>
    {
        /// <summary>
        /// The field is internal so the factory can write it. It stays 0 if the server side never
        /// sets it, and callers cannot tell that case from a real 0.
        /// </summary>
        internal int _result = 0;


        #region  Métodos Estáticos
        public static int Execute(int EstructuraCurricularVariacionId, int EnteId)
        {
            ObtenerEstadoVariacionExpedienteEstudianteCmd cmd = new ObtenerEstadoVariacionExpedienteEstudianteCmd(EstructuraCurricularVariacionId, EnteId);
            // The portal returns a different instance, and only that instance carries the server's
            // result.
            cmd = DataPortal.Execute<ObtenerEstadoVariacionExpedienteEstudianteCmd>(cmd);
            return cmd.Result;
        }
        #endregion

        #region Propiedades

        /// <summary>
        /// Despite the underscore prefix, these are internal auto-properties read by the factory.
        /// The constructor fills them in the same order as Execute's parameters:
        /// EstructuraCurricularVariacionId, then EnteId.
        /// </summary>
        internal int _EstructuraCurricularVariacionId { get; set; }

        internal int _EnteId { get; set; }

        #endregion

        #region Métodos

        private ObtenerEstadoVariacionExpedienteEstudianteCmd(int EstructuraCurricularVariacionId, int EnteId) 
        { 
            _EstructuraCurricularVariacionId = EstructuraCurricularVariacionId;
            _EnteId = EnteId;
        }

        #endregion

        #region Propiedades

        public int Result
        {
            get { return _result; }
        }
        #endregion
    }


}
