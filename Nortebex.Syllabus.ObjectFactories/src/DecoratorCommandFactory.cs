/*
 * Runs a command object inside one transaction and logs how long it took. Update passes the
 * criteria to the DAO's Execute within a TransactionScope and returns its result, with debug logs
 * of the transaction's identifiers and status around the call. The local identifier is captured
 * once at the start, so the closing timing line names the transaction it measured.
 */
using System.Diagnostics;
using System.Transactions;
using Csla.Core;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Infraestructure.DalAdo.Dao;
using Nortebex.Syllabus.Infrastructure.Logging;

namespace Nortebex.Syllabus.ObjectFactories
{
    public class DecoratorCommandFactory<T> : GenericFactoryBase<T>, ICommandFactory<T>
        where T : IBusinessObject
    {
        private static readonly ILogger log = ServiceLocator.Current.GetInstance<ILoggerFactory>().Create(typeof(DecoratorEditableRootFactory<>));

        public DecoratorCommandFactory(IGenericDao dao)
            : base(dao)
        {
        }
        
        public object Update(T criteria)
        {
            using (var scope = new TransactionScope())
            {
                var stopwatch = Stopwatch.StartNew();
                // Read while the scope is active, because Transaction.Current is set only inside
                // the using block.
                var identifier = Transaction.Current.TransactionInformation.LocalIdentifier;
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
                // Without this call, an exception or early exit makes Dispose roll the transaction
                // back.
                scope.Complete();
                
                // Logged after Complete but before the scope is disposed. The commit happens at
                // Dispose, so the reported time covers Execute and logging but not the commit
                // itself.
                log.InfoFormat("Tiempo del transaccion  {0} : {1}", identifier, stopwatch.Elapsed);
                stopwatch.Stop();

                return result;
            }
        }
    }
}
