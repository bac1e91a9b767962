/*
 * Command that reports whether the account for a username is active. Execute wraps the username in
 * a command, runs it through DataPortal.Execute and returns Result from the returned instance. The
 * class defines no DataPortal_Execute, so the server-side work goes to the object factory named in
 * the attribute.
 */
namespace Nortebex.Syllabus.Nucleo.BL
{
    using System;

    using Csla;
    using Csla.Data;

    using Framework.Csla;
    using Framework.Csla.Base;
    using Framework.Dal;

    [Serializable()]
    [Csla.Server.ObjectFactory("Object=IsActiveAccountCmd;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class IsActiveAccountCmd : SyCommandBase<IsActiveAccountCmd>
    {

        public static bool CanExecuteCommand()
        {
            return true;
        }


        private IsActiveAccountCmd(string username)
        {
            this.Username = username;
        }

        public static bool Execute(string username)
        {
            if (!CanExecuteCommand())
            {
                throw new System.Security.SecurityException("Not authorized to execute command");
            }

            IsActiveAccountCmd cmd = new IsActiveAccountCmd(username);
            cmd.BeforeServer();
            cmd = DataPortal.Execute<IsActiveAccountCmd>(cmd);
            cmd.AfterServer();

            return cmd.Result;
        }

        /// <summary>
        /// Stays false unless the executing side sets it, so a command that sets nothing reads as
        /// an inactive account.
        /// </summary>
        public bool Result { get; set; }
        public string Username { get; private set; }
        

        private void BeforeServer()
        {
        }

        private void AfterServer()
        {
        }

    }
}
