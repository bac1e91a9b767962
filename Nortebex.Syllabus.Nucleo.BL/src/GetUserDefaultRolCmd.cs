/*
 * Data portal command that returns a role id for a username. Execute builds the command, sends it
 * through DataPortal.Execute and returns Result from the object that comes back, not from the
 * local one.
 */
namespace Nortebex.Syllabus.Nucleo.BL
{
    using System;

    using Csla;

    [Serializable]
    public class GetUserDefaultRolCmd : CommandBase
    {
        public static bool CanExecuteCommand()
        {
            return true;
        }

        public static int Execute(string nombreUsuario)
        {
            if (!CanExecuteCommand())
            {
                throw new System.Security.SecurityException("Not authorized to execute command");
            }
            

            GetUserDefaultRolCmd cmd = new GetUserDefaultRolCmd(nombreUsuario);
            cmd.BeforeServer();
            // cmd is reassigned because the data portal may hand back a different instance, and
            // that instance carries the Result set on the server side.
            cmd = DataPortal.Execute<GetUserDefaultRolCmd>(cmd);
            cmd.AfterServer();

            return cmd.Result;
        }

        private GetUserDefaultRolCmd(string username)
        {
            this.Username = username;
        }

        public string Username { get; private set; }
        public int Result { get; set; }

        private void BeforeServer()
        {
        }

        private void AfterServer()
        {
        }

        protected override void DataPortal_Execute()
        {
            // Sets 1 whatever the username; Username is carried but not read here.
            this.Result = 1;
        }
    }
}
