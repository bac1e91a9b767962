/*
 * Asks through the CSLA data portal whether a building name already exists in a campus (sede), and
 * returns a bool. Callers use only the static Execute, which builds the command from its three
 * inputs, runs it and reads Result.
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
    [ObjectFactory("Object=ExisteNombreEdificioSedeCmd;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class ExisteNombreEdificioSedeCmd : SyCommandBase<ExisteNombreEdificioSedeCmd>
    {
        #region Propiedades
        internal int? _edificioId
        {
            get;
            set;
        }
        internal string _nombre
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
        public static bool Execute(int? edificioId, string nombre, int sedeId)
        {
            var cmd = new ExisteNombreEdificioSedeCmd(edificioId, nombre, sedeId);
            // The answer is read from the instance that DataPortal.Execute returns, not the one
            // passed in, because the data portal may hand back a different object. Reassigning cmd
            // is what makes the executed Result visible.
            cmd = DataPortal.Execute<ExisteNombreEdificioSedeCmd>(cmd);
            return cmd.Result;
        }
        private ExisteNombreEdificioSedeCmd(int? edificioId, string nombre, int sedeId)
        {
            /* Require use of factory methods */
            _edificioId = edificioId;
            _nombre = nombre;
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
