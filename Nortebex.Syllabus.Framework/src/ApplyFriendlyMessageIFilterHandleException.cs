/*
 * Turns a caught exception into a user-facing outcome by setting TypeResult (Error, Warning or
 * Information) and Message on the supplied result and returning it. Each test compares the exact
 * runtime type via GetType(), so a subclass is not matched by its base type's case. A
 * DataPortalException is classified by its BusinessException: first the inner chain is searched
 * for concurrency exceptions, then the top-level business exception is mapped. An HttpException
 * with code 404 or 403 is rethrown instead of mapped, and a type that is not listed leaves result
 * as the caller passed it.
 */
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Exceptions;
using Csla;
using Recursos = Nortebex.Syllabus.Framework.Recursos;

namespace Nortebex.Syllabus.Framework
{
    public class ApplyFriendlyMessageIFilterHandleException : IFilterHandleException
    {
        public HandleExceptionResult HandleException(System.Exception originalException, HandleExceptionResult result)
        {

            var exceptionType = originalException;

            // Standalone check ahead of the else-if chain. A SyDataBaseException becomes an Error
            // carrying its MessageFriend. Because the chain compares other exact types, it then
            // matches nothing further.
            if (exceptionType.GetType() == typeof(SyDataBaseException))
            {
                var daoException = (SyDataBaseException) exceptionType;
                result.TypeResult = TypeResult.Error;
                result.Message = daoException.MessageFriend;
            }

            // Main else-if chain: only the first branch whose type equals the exception's type
            // runs. A duplicate-account exception becomes an Error with its own FriendlyMessage.
            if (exceptionType.GetType() == typeof(SyCuentaDuplicadaException))
            {
                var sysException = (SyCuentaDuplicadaException)exceptionType;
                result.TypeResult = TypeResult.Error;
                result.Message = sysException.FriendlyMessage;
            }
            else
                if (exceptionType.GetType() == typeof(SyExceptionFriendlyMessage))
                {
                    var sysException = (SyExceptionFriendlyMessage)exceptionType;

                    // SyExceptionFriendlyMessage does not derive from SyException, so it needs
                    // this separate case; it is reported as a Warning.
                    result.TypeResult = TypeResult.Warning;
                    result.Message = sysException.FriendlyMessage;
                }
                else
                    if (exceptionType.GetType() == typeof(DataPortalException))
                    {
                        var portException = (DataPortalException)exceptionType;
                        // From here on, the wrapped business exception decides the outcome, not
                        // the DataPortalException itself.
                        var innerException = portException.BusinessException;
                        // Walks the business exception and each InnerException below it. A
                        // concurrency exception at any depth returns immediately as a Warning and
                        // skips the top-level checks. Example: a business exception wrapping a
                        // ConcurrenciaException yields Warning with ErrorDeConcurrencia.
                        while (innerException != null)
                        {
                            if (innerException.GetType() == typeof(SyDataBaseConcurrencia))
                            {
                                var daoException = innerException as SyDataBaseConcurrencia;
                                result.TypeResult = TypeResult.Warning;
                                result.Message = daoException.MessageFriend;

                                return result;
                            }
                            if (innerException.GetType() == typeof(ConcurrenciaException))
                            {
                                result.TypeResult = TypeResult.Warning;
                                result.Message = Recursos.ErrorDeConcurrencia;
                                return result;

                            }
                            innerException = innerException.InnerException;
                        }

                        // Three standalone checks on the top-level business exception only. All of
                        // them map to Warning with the generic concurrency text. A type matched
                        // here matches nothing in the chain that follows, so its result stands.
                        if (portException.BusinessException.GetType() == typeof(SyDataBaseDupValOnIndex))
                        {
                            result.TypeResult = TypeResult.Warning;
                            result.Message = Recursos.ErrorDeConcurrencia;
                        }
                        if (portException.BusinessException.GetType() == typeof(SyDataBaseParentKeyNotFound))
                        {
                            result.TypeResult = TypeResult.Warning;
                            result.Message = Recursos.ErrorDeConcurrencia;
                        }
                        if (portException.BusinessException.GetType() == typeof(SyDataBaseIntegrityReferential))
                        {
                            result.TypeResult = TypeResult.Warning;
                            result.Message = Recursos.ErrorDeConcurrencia;
                        }

                        if(portException.BusinessException.GetType() == typeof(ConcurrenciaException))
                        {
                          result.TypeResult = TypeResult.Warning;
                          result.Message = Recursos.ErrorDeConcurrencia;
                        }
                        else if (portException.BusinessException.GetType() == typeof(PaginacionMaximoValorException))
                        {
                                // A paging-limit exception wrapped by the data portal is a
                                // Warning, whereas the same exception arriving unwrapped is
                                // reported as Information.
                                result.TypeResult = TypeResult.Warning;
                                result.Message = Recursos.ErrorDePaginacionMaximoValor; 
                        }
                        else if (portException.BusinessException.GetType() == typeof(System.Security.SecurityException))
                        {
                            result.TypeResult = TypeResult.Warning;
                            result.Message = Recursos.ErrorSeguridad;
                        }
                        else if (portException.BusinessException.GetType() == typeof(EliminacionException))
                        {
                            result.TypeResult = TypeResult.Warning;
                            result.Message = Recursos.NoEliminarDatosUtilizadosOtroProceso;
                        }
                        else
                            if (portException.BusinessException.GetType() == typeof(SyDataBaseException))
                            {
                                // Database errors keep their own MessageFriend and are reported as
                                // Error, not as Warning like the concurrency cases.
                                var daoException = (SyDataBaseException) portException.BusinessException;
                                result.TypeResult = TypeResult.Error;
                                result.Message = daoException.MessageFriend;

                            } else if (portException.BusinessException.GetType() == typeof(SyDataBaseCuentaDuplicadaException))
                            {
                                var sysException =
                                    (SyDataBaseCuentaDuplicadaException)portException.BusinessException;
                                result.TypeResult = TypeResult.Error;
                                // A duplicate account wrapped by the data portal shows a fixed
                                // resource text rather than any message taken from the exception.
                                result.Message = Framework.Recursos.CuentaYaAsignadaException;

                            }
                    }
                    else
                        if (exceptionType.GetType() == typeof(System.Security.SecurityException))
                        {
                            // The remaining branches handle exceptions that reach the filter
                            // unwrapped; a security exception is a Warning here, as in the wrapped
                            // case.
                            result.TypeResult = TypeResult.Warning;
                            result.Message = Recursos.ErrorSeguridad;
                        }
                        else if (exceptionType.GetType() == typeof(ConcurrenciaException))
                        {
                            result.TypeResult = TypeResult.Warning;
                            result.Message = Recursos.ErrorDeConcurrencia;
                        }
                        else if (exceptionType.GetType() == typeof(PaginacionMaximoValorException))
                        {
                            result.TypeResult = TypeResult.Information;
                            result.Message = Recursos.ErrorDePaginacionMaximoValor;
                        }
                        else if (exceptionType.GetType() == typeof(ItemDuplicadoException))
                        {
                            result.TypeResult = TypeResult.Information;
                            result.Message = Recursos.ErrorItemDuplicado;
                        }
                        else if (exceptionType.GetType() == typeof(System.Web.HttpException))
                        {
                            var ex = originalException as System.Web.HttpException;
                            // Only 404 and 403 are rethrown, so they propagate to the caller of
                            // HandleException; any other HTTP code leaves result untouched.
                            if (ex.GetHttpCode() == (int)System.Net.HttpStatusCode.NotFound
                                || ex.GetHttpCode() == (int)System.Net.HttpStatusCode.Forbidden)
                            {
                                throw exceptionType;
                            }
                        }
                        else if (exceptionType.GetType() == typeof(UniqueSessionAccessException))
                        {
                            result.TypeResult = TypeResult.Error;
                            // These three access exceptions override Message to return their
                            // resource text, so Message already carries the user-facing wording.
                            result.Message = exceptionType.Message;
                        }
                        else if (exceptionType.GetType() == typeof(CuentaUsuarioInactivaAccessException))
                        {
                            result.TypeResult = TypeResult.Error;
                            result.Message = exceptionType.Message;
                        }
                        else if (exceptionType.GetType() == typeof(LdapUsernameOrPasswordException))
                        {
                            result.TypeResult = TypeResult.Error;
                            result.Message = exceptionType.Message;
                        }
                        else if (exceptionType.GetType() == typeof(UsuarioNoExistenteException))
                        {
                            var sysException = (UsuarioNoExistenteException) exceptionType;
                            // A missing user is reported as Information, the mildest level, with
                            // its FriendlyMessage.
                            result.TypeResult = TypeResult.Information;
                            result.Message = sysException.FriendlyMessage;
                        }
                        else if (exceptionType.GetType() == typeof (ParametrizacionNoExistenteException))
                        {
                            result.TypeResult = TypeResult.Warning;
                            // Both parameter exceptions derive from SyException, so the cast reads
                            // the FriendlyMessage their constructors built.
                            result.Message = ((SyException) exceptionType).FriendlyMessage;
                        }
                        else if (exceptionType.GetType() == typeof (ParametroNoExistenteException))
                        {
                            result.TypeResult = TypeResult.Warning;
                            result.Message = ((SyException) exceptionType).FriendlyMessage;
                        }
                        else if (exceptionType.GetType() == typeof (ServicioNoDisponibleException))
                        {
                            result.TypeResult = TypeResult.Error;
                            // An unavailable service is an Error showing its friendly text, which
                            // names the service when one was given.
                            result.Message = ((ServicioNoDisponibleException)exceptionType).FriendlyMessage;
                        } 
                        else if (exceptionType.GetType() == typeof(SyNullSessionException))
                        {
                            result.TypeResult = TypeResult.Error;
                            // An expired session is an Error showing the SessionExpirada text set
                            // by the SyNullSessionException constructors.
                            result.Message = ((SyNullSessionException)exceptionType).FriendlyMessage;
                        }
            // Reached on every path except the early concurrency returns and the HTTP rethrow.
            return result;
        }
    }
}
