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
	///	Objeto de negocio que obtiene el limite de fechas para los calendarios
	/// </summary>
	/// <remarks>
    ///	<para>
    ///	Propiedades del objeto:
    /// </para>
    /// </remarks>
	[Serializable]
	[Csla.Server.ObjectFactory("Object=GetCalendarioFechaActualizacionCmd;Assembly=Nortebex.Syllabus.ConfiguracionSistema.BL")]
	public class GetCalendarioFechaActualizacionCmd : SyCommandBase<GetCalendarioFechaActualizacionCmd>
	{
        #region Variables

        /// <summary>
        /// Internal rather than private so code elsewhere in this assembly can write the result
        /// during execution; this class never assigns it itself.
        /// </summary>
        internal DateTime _result;

        #endregion

        #region Factory Methods
		
		/// <summary>
		///	Obtiene una nueva instancia de la clase <see cref="GetCalendarioFechaActualizacionCmd" />.
		/// </summary>
		public static DateTime Execute()
		{   
		    var entity = new GetCalendarioFechaActualizacionCmd();	
			// DataPortal.Execute returns the executed command, which may be a different instance
			// from the one passed in, so the reference must be replaced before reading Result.
			entity = DataPortal.Execute<GetCalendarioFechaActualizacionCmd>(entity);
            // If nothing assigned _result during execution, this is DateTime.MinValue.
            return entity.Result;
		}
		
		#endregion

		#region Constructor

		/// <summary>
		/// Inicializa una nueva instancia de la clase <see cref="GetCalendarioFechaActualizacionCmd" />.
		/// </summary>
		private GetCalendarioFechaActualizacionCmd()
		{

			/* Al usar este constructor debemos: 
             *  1) Usar el operador new para crear el comando e inicializar los datos. 
             *  2) Registrar en DataPortal el comando a ejecutar.  */
		}

        #endregion

        #region Propiedades

        /// <summary>
        /// Read-only and internal, so outside callers only see the date returned by Execute.
        /// </summary>
        internal DateTime Result
        {
            get { return _result; }
        }


        #endregion

        #region Transaccionales
        
        #endregion
	}
}
