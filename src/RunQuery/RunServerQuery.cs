/*
 * Runs one remote call through a service provider's proxy and turns failures into a response
 * object instead of letting them escape. Run fetches the proxy, hands it with the caller's
 * arguments to the subclass's RunCommand, and returns that result. Each listed exception type maps
 * to its code and description in the shared response code table, and business rule exceptions fill
 * the Business list. Only a message security failure rebuilds the proxy and tries again.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceModel.Security;
using VallaLio.Seed.NLayer.Application;
using VallaLio.Seed.NLayer.ExceptionHandling;
using VallaLio.Solution.LoyaltyPosProvider.Service.Response;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.RunQuery
{
    internal abstract class RunServerQuery<TSvc, TISvc, TResponse>
        where TSvc : ApplicationClientBase<TISvc>, new()
        where TISvc : class
        where TResponse : BaseResponse, new()
    {
        /// <summary>
        /// Subclasses read args by position and cast them, so callers must pass them in the order
        /// the subclass expects.
        /// </summary>
        protected abstract TResponse RunCommand(TSvc service, params object[] args);

        public TResponse Run(BaseServiceProvider serviceProvider, params object[] args)
        {
            var businessData = new ResponseData[0];
            ResponseData responseData = null;
            TResponse response = default(TResponse);
            // Two passes are allowed: the first attempt, plus one retry after a message security
            // failure. Every other path breaks out after the first pass.
            const int errorLimit = 2;
            for (var i = 0; i < errorLimit; i++)
            {
                try
                {
                    var service = serviceProvider.GetProxy<TSvc, TISvc>();
                    // A missing proxy is reported as not initialized instead of being thrown.
                    if (service == null)
                    {
                        responseData = new ResponseData { Code = Code.CodeConst.ResponseCode.ServiceNotInitializedException.Code, Message = Code.CodeConst.ResponseCode.ServiceNotInitializedException.Description };
                    }
                    else
                    {
                        response = RunCommand(service, args);
                    }
                    break;
                }
                catch (BusinessRulesException ex)
                {
                    // responseData is not set here. On a first attempt it is still null, so the
                    // built response carries the Ok status together with these messages.
                    businessData = ex.Report.Select(r => new ResponseData { Code = r.Code, Message = r.Message }).ToArray();
                    break;
                }
                catch (CryptographicException)
                {
                    responseData = new ResponseData { Code = Code.CodeConst.ResponseCode.CryptographicException.Code, Message = Code.CodeConst.ResponseCode.CryptographicException.Description };
                    break;
                }
                catch (InvalidOperationException)
                {
                    responseData = new ResponseData { Code = Code.CodeConst.ResponseCode.InvalidOperationException.Code, Message = Code.CodeConst.ResponseCode.InvalidOperationException.Description };
                    break;
                }
                catch (EndpointNotFoundException)
                {
                    responseData = new ResponseData { Code = Code.CodeConst.ResponseCode.EndpointNotFoundException.Code, Message = Code.CodeConst.ResponseCode.EndpointNotFoundException.Description };
                    break;
                }
                catch (ProtocolException)
                {
                    responseData = new ResponseData { Code = Code.CodeConst.ResponseCode.ProtocoloException.Code, Message = Code.CodeConst.ResponseCode.ProtocoloException.Description };
                    break;
                }
                catch (SecurityNegotiationException)
                {
                    responseData = new ResponseData { Code = Code.CodeConst.ResponseCode.SecurityNegotiationException.Code, Message = Code.CodeConst.ResponseCode.SecurityNegotiationException.Description };
                    break;
                }
                catch (MessageSecurityException)
                {
                    responseData = new ResponseData { Code = Code.CodeConst.ResponseCode.MessageSecurityException.Code, Message = Code.CodeConst.ResponseCode.MessageSecurityException.Description };
                    // Rebuilds the proxy before the retry. If the second attempt fails the same
                    // way, the loop ends and this code is returned.
                    serviceProvider.NewProxy<TSvc, TISvc>();
                    continue;
                }
                catch (ServiceActivationException)
                {
                    responseData = new ResponseData { Code = Code.CodeConst.ResponseCode.ServiceActivationException.Code, Message = Code.CodeConst.ResponseCode.ServiceActivationException.Description };
                    break;
                }
                catch (Exception ex)
                {
                    // Other exceptions add their type name and message to the Fail description.
                    // For example, a TimeoutException gives the description, a newline, then
                    // "[TimeoutException]: " and its message.
                    responseData = new ResponseData { Code = Code.CodeConst.ResponseCode.Fail.Code, Message = Code.CodeConst.ResponseCode.Fail.Description + "\n" + string.Format("[{0}]: {1}", ex.GetType().Name, ex.Message) };
                    break;
                }
            }
            // A non-null result from RunCommand is returned unchanged. Otherwise a new TResponse
            // carries the collected messages, and its setters turn a null status into Ok.
            return response ?? new TResponse { Business = businessData, Response = responseData };
        }
    }
}
