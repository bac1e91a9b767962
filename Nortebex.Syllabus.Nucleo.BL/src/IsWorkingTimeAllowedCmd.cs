/*
 * Command that asks whether a user, acting under a given role id, is allowed at the current
 * working time. Execute packs username and rolId into the command, sends it through
 * DataPortal.Execute and returns Result of the returned instance. With no DataPortal_Execute in
 * the class, the work goes to the object factory named in the attribute.
 */
namespace Nortebex.Syllabus.Nucleo.BL
{
    using System;

    using Csla;
    using Csla.Data;

    using Framework.Csla;
    using Framework.Csla.Base;

    [Serializable()]
    [Csla.Server.ObjectFactory("Object=IsWorkingTimeAllowedCmd;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class IsWorkingTimeAllowedCmd : SyCommandBase<IsWorkingTimeAllowedCmd>
    {
        public static bool CanExecuteCommand()
        {
            return true;
        }


        private IsWorkingTimeAllowedCmd(string username, int rolId)
        {
            this.Username = username;
            this.RolId = rolId;
        }

        public static bool Execute(string username, int rolId)
        {
            if (!CanExecuteCommand())
            {
                throw new System.Security.SecurityException("Not authorized to execute command");
            }

            IsWorkingTimeAllowedCmd cmd = new IsWorkingTimeAllowedCmd(username, rolId);
            cmd.BeforeServer();
            // The returned object replaces cmd because the data portal may hand back a copy;
            // reading Result from the original would miss the value set on the server.
            cmd = DataPortal.Execute<IsWorkingTimeAllowedCmd>(cmd);
            cmd.AfterServer();

            return cmd.Result;
        }

        public bool Result { get; set; }
        public string Username { get; private set; }
        public int RolId { get; private set; }


        private void BeforeServer()
        {
        }

        private void AfterServer()
        {

        }

    }
}
