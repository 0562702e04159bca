using System;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using VALVIVIO.Fwk.IXRARIX.ServiceModel.Utility;

namespace VALVIVIO.Fwk.IXRARIX.ServiceModel.Behavior
{
    /// <summary>
    /// Implementation du IErrorHandler de WCF
    /// </summary>
    public class IXRARIXErrorHandler : IErrorHandler
    {

        #region Methods

        /// <summary>
        /// Implementation de la methode HandleError de l'interface IErrorHandler 
        /// </summary>
        public bool HandleError(Exception error)
        {
            // Returning false tells WCF the error was not fully handled, so the session and
            // instance context are not kept alive on that account; logging happens in ProvideFault
            // instead.
            return false;
        }


        /// <summary>
        /// Implementation de la methode ProvideFault de l'interface IErrorHandler
        /// </summary>
        public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
        {
            
            // Verifier si une information de context est disponible
            if (OperationContext.Current != null)
            {

                // Verifier si l'exception est de type generique
                if (error.GetType().IsGenericType)
                {
                    // Parcourir tous les endpoints du service
                    foreach (var ep in OperationContext.Current.EndpointDispatcher.ChannelDispatcher.Host.Description.Endpoints)
                    {
                        // Parcourir toutes les operations de chaque endpoint
                        foreach (var op in ep.Contract.Operations)
                        {
                            // Parcourir toutes les exceptions de chaque operation
                            foreach (var ex in op.Faults)
                            {
                                // Verifier si le type de l'exception est identique a celui de l'exception generee
                                if (error.GetType().GetGenericArguments()[0].Equals(ex.DetailType))
                                {
                                    // Journaliser l'exception
                                    Tracing.Erreur(MethodBase.GetCurrentMethod().Name, error, string.Format("Message : {0}{1}FaultException : {2}{3}StackTrace : {4}", error.Message, Environment.NewLine, Convert.ToString(fault), Environment.NewLine, error.StackTrace));

                                    // Remplir le context du journal implicitement
                                    Journalisation.JournalContext.Current.Journal.Exception = string.Format("<Message>{0}</Message><FaultException>{1}</FaultException><StackTrace>{2}</StackTrace>", error.Message, Convert.ToString(fault), error.StackTrace);
                                    // A typed fault declared by some operation is treated as an
                                    // application result, so it sets the applicative return code
                                    // and leaves the technical return code untouched.
                                    Journalisation.JournalContext.Current.Journal.CodeRetourApplicatif = "1";
                                    // Returning here keeps the generic "technical error" code 99
                                    // below from overwriting the applicative result.
                                    return;
                                }
                            }
                        }
                    }
                }

                // Verifier si l'exception generee est de type FaultException
                if (error is FaultException)
                {

                    // Caster l'exception
                    FaultException exception = (FaultException)error;

                    // Verifier si le code d'erreur correspond a une erreur d'authentification
                    if (exception.Code.SubCode != null && string.Compare(exception.Code.SubCode.Namespace, "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd") == 0 && string.Compare(exception.Code.SubCode.Name, "FailedAuthentication") == 0)
                    {
                        // Journaliser l'exception
                        Tracing.Erreur(MethodBase.GetCurrentMethod().Name, error, "Access Denied");

                        // Remplir le context du journal implicitement
                        Journalisation.JournalContext.Current.Journal.CodeRetour = "1";
                        // A WS-Security FailedAuthentication subcode is logged as access denied
                        // with code 1; returning skips the generic code 99.
                        return;
                    }
                }

                // Journaliser l'exception
                Tracing.Erreur(MethodBase.GetCurrentMethod().Name, error, "Erreur technique");

                // Remplir le context du journal implicitement
                Journalisation.JournalContext.Current.Journal.CodeRetour = "99";
            }
        }

        #endregion

    }
}
