using System;
using System.Xml.Serialization;
using System.Reflection;
using Csla;
using Csla.Data;
using Csla.Serialization;
using Csla.Validation;
using Csla.Rules;
using Csla.Rules.CommonRules;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Core;

namespace Nortebex.Syllabus.ConfiguracionSistema.BL
{
    //Datos en memoria
	/// <summary>
	///	Objeto de negocio que verifica si un calendario es utilizado
	/// </summary>
	/// <remarks>
    ///	<para>
    ///	Propiedades del objeto:
    /// </para>
    /// </remarks>
	[Serializable]
	[Csla.Server.ObjectFactory("Object=CalendarioEsUtilizadoCmd;Assembly=Nortebex.Syllabus.ConfiguracionSistema.BL")]
	public class CalendarioEsUtilizadoCmd : SyCommandBase<CalendarioEsUtilizadoCmd>
	{
        #region Variables

        /// <summary>
        /// Stays false unless something in this assembly sets it during execution.
        /// </summary>
        internal bool _result;
        private int _calendarioId; 

        #endregion

        #region Factory Methods
		
		/// <summary>
		///	Obtiene una nueva instancia de la clase <see cref="CalendarioEsUtilizadoCmd" />.
		/// </summary>
		public static bool Execute(int calendarioId)
		{   
		    var entity = new CalendarioEsUtilizadoCmd();
		    // Must be set before the portal call, because the command object carries this id
		    // through DataPortal.Execute.
		    entity.CalendarioId = calendarioId;
			// Reassigned because the portal may return a different instance than the one sent, and
			// the result lives on the returned object.
			entity = DataPortal.Execute<CalendarioEsUtilizadoCmd>(entity);
            return entity.Result;
		}
		
		#endregion

		#region Constructor

		/// <summary>
		/// Inicializa una nueva instancia de la clase <see cref="CalendarioEsUtilizadoCmd" />.
		/// </summary>
		private CalendarioEsUtilizadoCmd()
		{

			/* Al usar este constructor debemos: 
             *  1) Usar el operador new para crear el comando e inicializar los datos. 
             *  2) Registrar en DataPortal el comando a ejecutar.  */
		}

        #endregion

        #region Propiedades

        /// <summary>
        /// Internal so only this assembly can set the id; external callers supply it only through
        /// Execute.
        /// </summary>
        internal int CalendarioId
        {
            get { return _calendarioId; }
            set { _calendarioId = value; }
        }

        public bool Result
        {
            get { return _result; }
        }


        #endregion

        #region Transaccionales
        
        #endregion
	}
}
