using System;
using System.Security;
using Nortebex.Syllabus.Framework;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
	#region CmdType

	/// <summary>
	/// Representa un Comando que verifica si el campo no esta duplicado.
	/// </summary>
    [Serializable]
    [ObjectFactory("Object=VerificaCampoDuplicadoCmd;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class VerificaCampoDuplicadoCmd : SyCommandBase<VerificaCampoDuplicadoCmd>
	{
        /// <summary>
        /// Set by the server-side factory and exposed through Result.
        /// </summary>
        internal bool _result;

        #region Factory Methods

        /// <summary>
        /// Inicia la ejecución del comando que verifica si el campo no esta duplicado.
        /// </summary>
        /// <param name="tabla">Tabla a verificar</param>
        /// <param name="idTabla">Columna id de la tabla</param>
        /// <param name="columna">Columna a verificar</param>
        /// <param name="valor">Valor a verificar</param>
        /// <param name="ValorIdTabla">Valor del id de la tabla</param>
        /// <returns>Resultado de la verificación</returns>
        public static bool Execute(string tabla, string idTabla, string columna, object valor, int ValorIdTabla)
        {

            Guard.AgainstNullOrEmptyString(tabla, "tabla");
            Guard.AgainstNullOrEmptyString(columna, "columna");
            // valor is checked by its string form. idTabla is not checked.
            Guard.AgainstNullOrEmptyString(valor.ToString(), "valor");

            VerificaCampoDuplicadoCmd cmd =  new VerificaCampoDuplicadoCmd();
            // ValorIdTabla travels as Parametro, next to the table and column names.
            cmd.Parametro = ValorIdTabla;
            cmd.Tabla = tabla;
            cmd.IdTabla = idTabla;
            cmd.Columna = columna;
            cmd.Valor = valor;
            // The result must be read from the returned command, because the instance that was
            // sent keeps the default false.
            cmd = DataPortal.Execute<VerificaCampoDuplicadoCmd>(cmd);
            return cmd.Result; 
        }
        internal int Parametro { get; set; }
        internal string Tabla { get; set; }
        internal string IdTabla { get; set; }
        internal string Columna { get; set; }
        internal object Valor { get; set; }

        #endregion

        #region Factory Methods


        /// <summary>
        /// Initializes a new instance of the <see cref="VerificaCampoDuplicadoCmd"/> class.
        /// </summary>
        private VerificaCampoDuplicadoCmd()
        {
            /* require use of factory methods !*/
        }
        #endregion

        /// <summary>
        /// False until the server sets _result.
        /// </summary>
        public bool Result
        {
            get { return _result;}
        }
	}
	#endregion
}
