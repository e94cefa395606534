/*
 * Wraps each sale provider service call in one shared flow: Run opens a proxy, sets branch office
 * credentials, lets the subclass's RunCommand make the call and build the response, then closes or
 * aborts the proxy. Exceptions from the call are turned into coded responses instead of escaping.
 * Business rule exceptions fill Business, and communication and other errors fill Response. When
 * RunCommand produced nothing, a blank TResponse carries whichever of the two was set.
 */
using VallaLio.Seed.NLayer.ExceptionHandling;
using VallaLio.Seed.Validator;
using VallaLio.Solution.LoyaltyApplication.Infrastructure;
using VallaLio.Solution.LoyaltyApplication.Service;
using VallaLio.Solution.LoyaltyPosProvider.Service.PosProviderContext.Code;
using VallaLio.Solution.LoyaltyPosProvider.Service.PosProviderContext.Response;
using System;
using System.Configuration;
using System.Linq;
using System.Security.Cryptography;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.PosProviderContext.RunQuery
{
    /// <summary>
    /// Implementar classe concreta com base no Template Method Pattern.
    /// Intuito de evitar a repetição do controle de erro e sem a necessidade de uma classe abstrata
    /// </summary>
    /// <typeparam name="TResponse">Tipo da resposta a ser retornada do servidor</typeparam>
    internal abstract class RunServerQuery<TResponse>
        where TResponse : BaseResponse, new()
    {
        /// <summary>
        /// Subclasses read args by position with casts, so a missing or wrongly typed argument
        /// throws here and ends up as the Fail code through the catch-all.
        /// </summary>
        protected abstract TResponse RunCommand(SaleProviderSvcProxy saleSvc, params object[] args);

        /// <summary>
        /// Returns the RunCommand result unchanged on success; after a caught failure it returns a
        /// new TResponse whose payload properties keep their defaults.
        /// </summary>
        public TResponse Run(params object[] args)
        {
            // Stays empty unless a BusinessRulesException arrives, so communication failures
            // report no business rules.
            ResponseData[] businessResponseData = { };
            // Left null after a business rule failure; the Response setter then turns it into the
            // Ok code, so such responses show Ok plus the rule list.
            ResponseData communicationResponseData = null;
            // Non-null only when RunCommand returned a response.
            TResponse serverResponse = null;

            try
            {
                using (SaleProviderSvcProxy saleSvc = new SaleProviderSvcProxy())
                {
                    //INICIO DOS SETUPS

                    try
                    {
                        // INICIO IMPLEMENTAÇÃO DE CHAMADAS REMOTAS

                        if (saleSvc.ClientCredentials != null) // Se utilizar credenciais
                        {
                            // The user name is the BranchOfficeId app setting, read on each run; a
                            // missing key gives null.
                            saleSvc.ClientCredentials.UserName.UserName = ConfigurationManager.AppSettings["BranchOfficeId"];
                            // The password is derived from that user name and the local time at
                            // this moment, not UTC.
                            saleSvc.ClientCredentials.UserName.Password =
                                CredentialsValidatorHelper.Generate(saleSvc.ClientCredentials.UserName.UserName, DateTime.Now);
                        }

                        // serverResponse is assigned only if RunCommand returns, so any exception
                        // inside it leaves serverResponse null.
                        serverResponse = RunCommand(saleSvc, args);

                        // FIM IMPLEMENTAÇÃO DE CHAMADAS REMOTAS
                    }
                    catch (BusinessRulesException be)
                    {
                        // The report is copied entry by entry into Business, in report order.
                        businessResponseData = be.Report.Select(r => new ResponseData()
                        {
                            Code = r.Code,
                            Message = r.Message
                        }).ToArray();
                    }

                    // TRATAMENTO DE ERROS de comunicação WCF
                    catch (System.ServiceModel.EndpointNotFoundException)
                    {
                        // Each WCF failure type maps to its own entry in the shared code table,
                        // with that entry's description as the message.
                        var code = CodeConst.ResponseCode.EndpointNotFoundException;
                        communicationResponseData = new ResponseData()
                        {
                            Code = code.Code,
                            Message = code.Description
                        };
                    }
                    catch (System.ServiceModel.ProtocolException)
                    {
                        var code = CodeConst.ResponseCode.ProtocoloException;
                        communicationResponseData = new ResponseData()
                        {
                            Code = code.Code,
                            Message = code.Description
                        };
                    }
                    catch (System.ServiceModel.Security.SecurityNegotiationException)
                    {
                        var code = CodeConst.ResponseCode.SecurityNegotiationException;
                        communicationResponseData = new ResponseData()
                        {
                            Code = code.Code,
                            Message = code.Description
                        };
                    }
                    catch (System.ServiceModel.Security.MessageSecurityException)
                    {
                        var code = CodeConst.ResponseCode.MessageSecurityException;
                        communicationResponseData = new ResponseData()
                        {
                            Code = code.Code,
                            Message = code.Description
                        };
                    }
                    catch (System.ServiceModel.ServiceActivationException)
                    {
                        var code = CodeConst.ResponseCode.ServiceActivationException;
                        communicationResponseData = new ResponseData()
                        {
                            Code = code.Code,
                            Message = code.Description
                        };
                    }
                    catch (InvalidOperationException)
                    {
                        communicationResponseData = new ResponseData()
                        {
                            Code = CodeConst.ResponseCode.InvalidOperationException.Code,
                            Message = CodeConst.ResponseCode.InvalidOperationException.Description
                        };
                    }
                    catch (System.Exception ex)
                    {
                        // Catch-all for everything else, including cast errors from RunCommand
                        // arguments. Example: a TimeoutException with message X gives the Fail
                        // description, a newline, then "[TimeoutException]: X".
                        var code = CodeConst.ResponseCode.Fail;
                        communicationResponseData = new ResponseData()
                        {
                            Code = code.Code,
                            Message = code.Description + "\n" +
                                string.Format("[{0}]: {1}", ex.GetType().Name, ex.Message)
                        };
                    }
                    finally
                    {
                        // A faulted channel is aborted rather than closed, since Close on a
                        // faulted WCF channel throws.
                        if (saleSvc.State == System.ServiceModel.CommunicationState.Faulted) saleSvc.Abort();
                        else
                        {
                            // A Close that times out or fails after the command aborts instead,
                            // so the response already received is kept.
                            try { saleSvc.Close(); }
                            catch (System.ServiceModel.CommunicationException) { saleSvc.Abort(); }
                            catch (TimeoutException) { saleSvc.Abort(); }
                        }
                    }
                }
            }
            catch (CryptographicException)
            {
                // Only CryptographicExceptions thrown outside the inner try reach this point, such
                // as those raised while creating or disposing the proxy; ones raised by the
                // credentials helper or RunCommand go to the catch-all and report Fail.
                communicationResponseData = new ResponseData()
                {
                    Code = CodeConst.ResponseCode.CryptographicException.Code,
                    Message = CodeConst.ResponseCode.CryptographicException.Description
                };
            }

            // On success the response is returned exactly as RunCommand built it.
            TResponse response = serverResponse;

            // Monta response caso o serverResponse dê erro (Exception)
            if (serverResponse == null)
            {
                // Built through the new() constraint; Business is set before Response, and both
                // setters turn null into their defaults.
                response = new TResponse()
                {
                    Business = businessResponseData,
                    Response = communicationResponseData
                };
            }

            return response;
        }
    }
}
