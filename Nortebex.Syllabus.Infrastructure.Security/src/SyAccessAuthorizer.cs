using System.Collections.Generic;
using System.Linq;
using Nortebex.Syllabus.Framework;

namespace Nortebex.Syllabus.Infrastructure.Security
{
    /// <summary>
    /// Autorizador de acceso al sistema: aplica las reglas de acceso registradas, de menor a mayor
    /// prioridad. Una regla que no deja ingresar lanza su excepción y detiene la verificación. Es un
    /// singleton del contenedor, así que la lista de reglas se protege de accesos simultáneos.
    /// </summary>
    public class SyAccessAuthorizer : IAccessAuthorizer
    {
        private readonly List<IAccessRule> _reglas = new List<IAccessRule>();

        public void AppendAccessRule(IAccessRule rule)
        {
            Guard.AgainstArgumentNull(rule, "rule");
            lock (_reglas)
            {
                _reglas.Add(rule);
            }
        }

        public void CheckRules(string codigoSistema, string username)
        {
            List<IAccessRule> reglas;
            lock (_reglas)
            {
                reglas = _reglas.OrderBy(r => r.Priority).ToList();
            }
            foreach (IAccessRule regla in reglas)
            {
                regla.CheckRule(codigoSistema, username);
            }
        }

        public int RuleAccessCount
        {
            get
            {
                lock (_reglas)
                {
                    return _reglas.Count;
                }
            }
        }
    }
}
