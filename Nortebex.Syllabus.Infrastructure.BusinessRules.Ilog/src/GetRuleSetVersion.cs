/*
 * Command object that returns the "major.minor" version of the rule set published for a flow on a
 * given date. Execute builds the command from the flow name and date and sends it through the CSLA
 * data portal. On the server side, DataPortal_Execute loads every publication of the flow and
 * keeps the one whose window contains the date. It then fetches that publication's RuleSet and
 * formats the version into _result. RepositorioIlog.ObtenerVersion is the caller shown here, and
 * the engine service uses the string as the version segment of its execution path.
 */
using System;
using System.Linq;
using Csla;
using System.Data.SqlClient;
using System.Security;
using Nortebex.Syllabus.Framework.Dal;

namespace Nortebex.Syllabus.Infrastructure.BusinessRules.Ilog
{
    [Serializable()]
    public class GetRuleSetVersion : CommandBase
    {

        /// <summary>
        /// Returns true unconditionally, so the authorization check in Execute never throws.
        /// </summary>
        public static bool CanExecuteCommand()
        {
            return true;
        }

        private GetRuleSetVersion(string ruleflowName, DateTime date)
        {
            _ruleflowName = ruleflowName;
            _date = date;
        }

        public static string Execute(string ruleflowName, DateTime date)
        {

            if (!CanExecuteCommand())
                throw new System.Security.SecurityException("Not authorized to execute command");

            var cmd = new GetRuleSetVersion(ruleflowName, date);

            cmd.BeforeServer();

            // A remote data portal returns a deserialized copy, so cmd is reassigned and Result is
            // read from the returned instance rather than from the original object.
            cmd = Csla.DataPortal.Execute(cmd);

            cmd.AfterServer();
            return cmd.Result;

        }

        readonly DateTime _date;
        readonly string _ruleflowName;
        string _result;

        public string Result { get { return _result; } }
        public string RuleflowName { get { return _ruleflowName; } }

        public DateTime Date { get { return _date; } }


        #region server side code

        private void BeforeServer()
        {

        }

        private void AfterServer()
        {

        }

        /// <summary>
        /// Codigo que se ejecutara en el servidor al invocar este 
        /// caso de uso asi este en una capa diferente ya que no existe
        /// referencia entra esta clase y la capad de Persistencia
        /// </summary>
        protected override void DataPortal_Execute()
        {

            var result = PublicacionList.Get(RuleflowName);

            PublicacionInfo row;

            
            try
            {
                // The window is half-open, FechaInicio <= Date < FechaVigencia. For example, a row
                // starting on day 1 with FechaVigencia on day 10 matches days 1 through 9 but not
                // day 10. SingleOrDefault yields null when no row matches and throws when two or
                // more match.
                row = result.SingleOrDefault(x=>Date>=x.FechaInicio && Date < x.FechaVigencia);
            }
            catch (Exception ex)
            {
                throw new Exception("existe mas de un ruleset en vigencia");
            }


            if (row != null)
            {
                RuleSet ruleset = RuleSet.GetRuleSet(row.RuleSetId);
                // MajorVersion 3 and MinorVersion 2 give "3.2".
                _result=string.Format("{0}.{1}",ruleset.MajorVersion,ruleset.MinorVersion);
            }
            else
            {
                // Reached when no publication window contains Date.
                throw new Exception("no existe un ruleset vigente");
            }

        }
        #endregion

    }
}
