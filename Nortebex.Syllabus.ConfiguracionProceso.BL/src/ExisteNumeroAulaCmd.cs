/*
 * Checks through the data portal whether a classroom number already exists in a given building,
 * and returns the bool answer. Execute creates the command with the parameterless private
 * constructor, fills idEdificio and NumeroAula, then executes it.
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
    [ObjectFactory("Object=ExisteNumeroAulaCmd;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class ExisteNumeroAulaCmd : SyCommandBase<ExisteNumeroAulaCmd>
    {
        #region Propiedades
        internal int idEdificio
        {
            get;
            set;
        }
        internal int NumeroAula
        {
            get;
            set;
        }
        #endregion

        #region variable
        internal bool _result;
        #endregion

        #region NewObject
        public static bool Execute(int id, int Numero)
        {
            var cmd = new ExisteNumeroAulaCmd();
            cmd.idEdificio = id;
            cmd.NumeroAula = Numero;
            // Result is taken from the returned instance, because the data portal may return a
            // different object than the one sent.
            cmd = DataPortal.Execute<ExisteNumeroAulaCmd>(cmd);
            return cmd.Result;
        }

        private ExisteNumeroAulaCmd()
        {
            /* Require use of factory methods */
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
