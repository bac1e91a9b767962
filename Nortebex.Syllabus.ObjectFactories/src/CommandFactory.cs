/*
 * Runs a command object inside one transaction: Update hands the criteria to the DAO's Execute and
 * returns whatever it produces. TransactionScope creates an ambient transaction that the DAO's
 * work can join. The transaction's identifiers and status are logged at debug level before and
 * after the call. The DAO comes from GenericFactoryBase, which rejects any DAO that does not
 * implement IInternalGenericDao.
 */
using System.Transactions;
using Csla.Core;
using CommonServiceLocator;
using Nortebex.Syllabus.Infraestructure.DalAdo.Dao;
using Nortebex.Syllabus.Infrastructure.Logging;

namespace Nortebex.Syllabus.ObjectFactories
{
    public class CommandFactory<T> : GenericFactoryBase<T>, ICommandFactory<T>
        where T : IBusinessObject
    {
        /// <summary>
        /// Built from the open generic type, so every closed CommandFactory&lt;T&gt; writes to one
        /// logger.
        /// </summary>
        private static readonly ILogger log = ServiceLocator.Current.GetInstance<ILoggerFactory>().Create(typeof(CommandFactory<>));

        public CommandFactory(IGenericDao dao)
            : base(dao)
        {
        }
        
        public object Update(T criteria)
        {
            using (var scope = new TransactionScope())
            {
                log.DebugFormat("Iniciando transactionScope => LocalIdentifier {0} DistributedIdentifier {1} Status {2} ",
                    System.Transactions.Transaction.Current.TransactionInformation.LocalIdentifier,
                    System.Transactions.Transaction.Current.TransactionInformation.DistributedIdentifier,
                    System.Transactions.Transaction.Current.TransactionInformation.Status);
                var result = Dao.Execute(criteria);
                
                log.InfoFormat("Se ejecuta el comando {0} con el criterio {1} ", typeof (T).Name, criteria);

                log.DebugFormat("Finalizando transactionScope => LocalIdentifier {0} DistributedIdentifier {1} Status {2} ",
                    System.Transactions.Transaction.Current.TransactionInformation.LocalIdentifier,
                    System.Transactions.Transaction.Current.TransactionInformation.DistributedIdentifier,
                    System.Transactions.Transaction.Current.TransactionInformation.Status);
                // The transaction commits only if Complete is reached. An exception from Execute
                // leaves the using block without it, and the transaction rolls back on Dispose.
                scope.Complete();

                return result;
            }
        }
    }
}
