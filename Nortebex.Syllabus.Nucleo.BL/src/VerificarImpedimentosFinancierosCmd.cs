using System;
using Csla;
using Csla.Server;
using Csla.Serialization;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Core;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// 
    /// Fecha de creación : 10/07/2012
    /// 
    /// Clase que servirá como contenedor de los datos para la clase -> VerificarImpedimentosFinancierosCmd, y que se comunicará con la
    /// capa de acceso a datos para el CRUD de las entidades que representa.
    /// 
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=VerificarImpedimentosFinancierosCmd;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class VerificarImpedimentosFinancierosCmd : SyCommandBase<VerificarImpedimentosFinancierosCmd>
    {
        #region Declaraciones

        /// <summary>
        /// Filled in on the server side of the data portal, since this class has no setter for it;
        /// Result only reads it back after the round trip.
        /// </summary>
        internal bool _result;


        #endregion
        #region Factory Methods

        public static bool Execute(int EnteId)
        {
            VerificarImpedimentosFinancierosCmd cmd = new VerificarImpedimentosFinancierosCmd(EnteId);
            // DataPortal.Execute returns a new instance, so the result has to be read from the
            // returned cmd and not from the original object.
            cmd = DataPortal.Execute(cmd);
            return cmd.Result;
        }

        #endregion

        #region Propiedades

        internal int _EnteId { get; set; }   

        #endregion

        #region  Constructores

        /// <summary>
        /// Private so that the only way to run the check is the static Execute method.
        /// </summary>
        private VerificarImpedimentosFinancierosCmd(int EnteId)
        {
            _EnteId = EnteId;
        }

        #endregion


        #region  Propiedades Publicas

        public bool Result
        {
            get { return _result; }
        }

        #endregion    
    }
}
