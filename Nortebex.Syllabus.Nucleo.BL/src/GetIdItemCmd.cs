using System;
using System.Security;
using System.Data;
using Csla;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
	#region CmdType

	/// <summary>
	/// Implementa Comando para obtener el id de un item perteneciente a un catalogo del sistema
	/// </summary>
	[Serializable]
	[Obsolete("Utilizar la clase LOOKUP correspondiente al catalogo")]
	public class GetIdItemCmd : SyCommandBase<GetIdItemCmd>
	{
        /// <summary>
        /// Set on the server by DataPortal_Execute and read by the client from the returned
        /// command.
        /// </summary>
        public int Itc_Id { get; set; }
        public string Codigo { get; private set; }
        public string CodigoCatalogo { get; private set; }
        // ------------ Metodos encapsulados para la autorizacion ---------------
        //Establece si el usuario actual esta autorizado para ejecutar este comando
        public static bool CanExecuteCommand()
        {
            // Returns true for every user, so the authorization checks in Execute always pass.
            return true;
        }
        // ------------ Metodos encapsulados para la autorizacion ---------------
        #region Factory Methods

        /// <summary>
        /// Inicia la ejecución del comando que obtiene el id de un item
        /// </summary>
        /// <param name="codigo">Codigo del item al cual desea conocer su id</param>
        /// <returns>Devuelve el Id del criterio que se busca</returns>
        public static int Execute(string codigo)
        {
            if (!CanExecuteCommand())
                throw new System.Security.SecurityException("Not authorized to execute command");

            var cmd = new GetIdItemCmd(codigo);
            cmd.BeforeServer();
            // The portal returns the executed command. cmd is reassigned so Itc_Id comes from that
            // copy and not from the instance that was sent.
            cmd = DataPortal.Execute<GetIdItemCmd>(cmd);
            cmd.AfterServer();
            return cmd.Itc_Id;

        }


        public static int Execute(string codigo, string codigoCatalogo)
        {
            if (!CanExecuteCommand())
                throw new System.Security.SecurityException("Not authorized to execute command");

            var cmd = new GetIdItemCmd(codigo, codigoCatalogo);
            cmd.BeforeServer();
            cmd = DataPortal.Execute<GetIdItemCmd>(cmd);
            cmd.AfterServer();
            return cmd.Itc_Id;

        }
        #endregion

        #region ctr

        private GetIdItemCmd(string codigo)
        {
            Codigo = codigo;
            // When only the item code is given, an empty catalog code is sent to the procedure.
            CodigoCatalogo = "";
        }

        private GetIdItemCmd(string codigo, string codigoCatalogo)
        {
            Codigo = codigo;
            CodigoCatalogo = codigoCatalogo;
        }
        #endregion

        #region Business Methods

        /// <summary>
        /// Evento ejecutado en el cliente antes de que se envie al servidor
        /// </summary>
        private void BeforeServer()
        {

        }

        /// <summary>
        /// Evento que se ejecuta en el cliente luego de que se ejecuta la transaccion en el servidor.
        /// </summary>
        private void AfterServer()
        {

        }
        #endregion

        #region TransaccionalServidor

        /// <summary>
        /// Ejecución del comando. 
        /// </summary>
        protected override void DataPortal_Execute()
        {
            using (Database db = DatabaseFactory.CreateDatabase())
            {
                using (IDbCommand comando = db.CreateSPCommand("PKG_ADM_CATALOGO.PRC_OBT_ITC_ID"))
                {
                    // These parameter names must match those declared by the stored procedure.
                    db.AddParameterWithValue(comando, "ec_itc_codigo", Codigo);
                    db.AddParameterWithValue(comando, "ec_cat_codigo", CodigoCatalogo);
                    db.AddParameter(comando, "sn_itc_id", DbType.Int32, ParameterDirection.Output);

                    db.ExecuteNonQuery(comando);

                    // A null output becomes an empty string, and Convert.ToInt32 then throws
                    // FormatException.
                    Itc_Id = Convert.ToInt32((db.GetOutputParameterValue(comando, "sn_itc_id")).ToString());
                }
            }
        }

        #endregion
    }
	#endregion
}
