/*
 * Rejects access for inactive accounts: CheckRule asks CuentaUsuarioInactivaCmd about the system
 * code and username and throws CuentaUsuarioInactivaAccessException when it returns true,
 * otherwise returning without effect.
 */
namespace Nortebex.Syllabus.Nucleo.BL
{
    using Framework;
    using Framework.Exceptions;

    public class CuentaInactivaAccessRule : IAccessRule
    {
        #region Implementation of IAccessRule

        public string Name { get; set; }
        public int Priority { get; set; }

        public void CheckRule(string codigoSistema, string username)
        {
            if (CuentaUsuarioInactivaCmd.Execute(codigoSistema,username))
            {
                throw new CuentaUsuarioInactivaAccessException();
            }
        }
        #endregion
    }
}
