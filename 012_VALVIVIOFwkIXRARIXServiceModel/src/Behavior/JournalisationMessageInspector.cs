using System;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using VALVIVIO.Fwk.IXRARIX.ServiceModel.Journalisation;
using VALVIVIO.Fwk.IXRARIX.ServiceModel.Utility;
using IXRARIXHeader = VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.IXRARIXHeader;

namespace VALVIVIO.Fwk.IXRARIX.ServiceModel.Behavior
{
    /// <summary>
    /// Classe gerant la journalisation des echanges
    /// </summary>
    public class JournalisationMessageInspector : IParameterInspector, IDispatchMessageInspector
    {
        #region Methods

        /// <summary>
        /// Methode qui est appelée avant l'envoi de la réponse d'un appel au service
        /// </summary>
        /// <param name="reply">objet system.servivemodel.channels.message</param>
        public void BeforeSendReply(ref Message reply, object correlationState)
        {
            // Verifier si un context est disponible
            if (OperationContext.Current != null)
            {
                // Saving comes before the header so the confirmation number read next is the one
                // produced by the save; either failing is only traced, so the reply still goes
                // out.
                try {
                    // Enregistrer le journal en base de donnée
                    JournalContext.Current.Journal.SaveJournal();

                    // Ajouter l'en-tete IXRARIX_NumeroConfirmation au message de sortie
                    IXRARIXHeader.NumeroConfirmation.Set(reply, JournalContext.Current.Journal.NumeroConfirmation);
                } catch (Exception ex) {
                	// The exception is swallowed on purpose: a logging or header failure must not
                	// replace the reply already built for the caller.
                	Tracing.Erreur(MethodBase.GetCurrentMethod().Name, ex, "Erreur sur l'evenement BeforeSendReply. La journalisation ou l'ajout du numéro de confirmation a l'entête du message n'ont possiblement pas fonctionné."); 
                }
            }
        }

        /// <summary>
        /// Methode qui est appelée lorqu'une requête est arrivee sur le service
        /// </summary>
        public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
        {
            // No correlation state is needed, so BeforeSendReply receives null here.
            return null;
        }


        /// <summary>
        /// Methode qui est appelée avant l'appel d'une methode sur le service
        /// </summary>
        public object BeforeCall(string operationName, object[] inputs)
        {
            // Verifier si les parametres d'entree ne sont pas nuls
            if (inputs != null)
                JournalContext.Current.Journal.Inputs = inputs;

            // Inputs are stored on the current journal rather than passed as correlation state,
            // which is why AfterCall gets null.
            return null;
        }


        /// <summary>
        /// Methode qui est appelée apres l'appel d'une methode sur le service
        /// </summary>
        public void AfterCall(string operationName, object[] outputs, object returnValue, object correlationState)
        {
            // Verifier si les parametres de sorties ne sont pas nuls
            if (outputs != null)
                JournalContext.Current.Journal.Outputs = outputs;

            // Verifier si la valeur de retour de la methode n'est pas nulle
            if ((returnValue != null))
                JournalContext.Current.Journal.ReturnValue = returnValue;
        }

        #endregion


    }
}
