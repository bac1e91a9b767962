/*
 * Asks through the CSLA data portal whether a building number is already used within a campus
 * (sede). The static Execute is the only entry point. The private constructor stores edificioId,
 * numero and sedeId, DataPortal.Execute runs the command, and Result exposes the internal _result
 * flag of the returned instance.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Csla;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    [ObjectFactory("Object=ExisteNumeroEdificioEnLaSedeCmd;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class ExisteNumeroEdificioEnLaSedeCmd : SyCommandBase<ExisteNumeroEdificioEnLaSedeCmd>
    {
        #region Propiedades
        /// <summary>
        /// This is nullable, so a call can omit the building id. The value is passed on exactly as
        /// given.
        /// </summary>
        internal int? _edificioId
        {
            get;
            set;
        }
        internal int _numero
        {
            get;
            set;
        }
        internal int _sedeId
        {
            get;
            set;
        }
        #endregion

        #region variable
        internal bool _result;
        #endregion

        #region NewObject
        public static bool Execute(int? edificioId, int numero, int sedeId)
        {
            var cmd = new ExisteNumeroEdificioEnLaSedeCmd(edificioId, numero, sedeId);
            cmd = DataPortal.Execute<ExisteNumeroEdificioEnLaSedeCmd>(cmd);
            return cmd.Result;
        }
        private ExisteNumeroEdificioEnLaSedeCmd(int? edificioId, int numero, int sedeId)
        {
            /* Require use of factory methods */
            _edificioId = edificioId;
            _numero = numero;
            _sedeId = sedeId;
        }
        #endregion

        #region Metodos
        public bool Result
        {
            get { return _result; }
        }
        #endregion
    }
}
