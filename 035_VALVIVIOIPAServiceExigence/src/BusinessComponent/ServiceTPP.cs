#region

using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Xml.Serialization;
using Common.Logging;
using VALVIVIO.IPA.Service.Exigence.Assembleur;
using VALVIVIO.IPA.Service.Exigence.BusinessEntity;
using VALVIVIO.IPA.Service.Exigence.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Exigence.Interface.BusinessEntity;

#endregion

namespace VALVIVIO.IPA.Service.Exigence.BusinessComponent
{
    /// <summary>
    /// Service pour obtenir les exigences de souscriptions
    /// </summary>
    public class ServiceTPP : IServiceTPP
    {
        /// <summary>
        /// Contient le client pour le service TPP
        /// </summary>
        private TPP42.IGestionReglesExigences _svcTPP;

        /// <summary>
        /// log 
        /// </summary>
        private readonly ILog _log = LogManager.GetLogger(typeof(ServiceTPP));

        /// <summary>
        /// initialise une nouvelle instance du service
        /// </summary>
        /// <param name="svcTPP">service TPP</param>
        public ServiceTPP(TPP42.IGestionReglesExigences svcTPP)
        {
            // The client is kept for the life of this instance and every call goes through it;
            // this class never opens, closes or disposes it.
            _svcTPP = svcTPP;
        }

        /// <summary>
        /// Obtenir les exigences d'un XPert par le service TPP 42
        /// </summary>
        /// <param name="requete">contient la liste des regles, conditions et les plans s'ils y en a</param>
        /// <returns>Retourne la liste des exigences de selection</returns>
        public IExigencesReply ObtenirExigenceXPert(IExigencesRequest requete)
        {

            // The request is built before the try block, so an exception thrown while assembling
            // it reaches the caller instead of becoming a reply with a return code.
            AssemblerExigencesXPertRequest assembleurRequest = new AssemblerExigencesXPertRequest();
            TPP42.ObtenirReglesExigencesRequest requestTPP = assembleurRequest.AssemblerRequest(requete);
            // Starts as an empty response so the response assembler always receives an object,
            // even when the call below does not assign one.
            TPP42.ObtenirReglesExigencesResponse replyTPP = new TPP42.ObtenirReglesExigencesResponse();

            try
            {
                // Both the request and the reply are serialized to XML for the debug log, so each
                // call pays for two serializations whatever the log level.
                string xmlRequestTPP = ToXML(requestTPP);
                _log.Debug("UT - IPA 5.10 - Appel TPP4.2 (request) :\n" + xmlRequestTPP);
               
                // The service contract uses the XmlSerializer format, so what is logged above has
                // the same shape as what is sent.
                replyTPP = _svcTPP.ObtenirReglesExigences(requestTPP);

                string xmlReplyTPP = ToXML(replyTPP);
                _log.Debug("UT - IPA 5.10 - Appel TPP4.2 (reply) :\n" + xmlReplyTPP);
            }
            catch (FaultException fex)
            {
                _log.Error(fex.ToString());

                // A service fault gives a reply with return code 1 and the fault's message, and it
                // skips the response assembler entirely.
                return new ExigencesReply() { CodeRetour = 1, Message = fex.Message };
            }
            catch (Exception ex)
            {
                _log.Error(ex.ToString());

                return new ExigencesReply() { CodeRetour = 1, Message = ex.Message };
            }

            
            // Reached after a successful call; the assembler sorts the groups of requirements into
            // per-insured and general lists.
            AssemblerExigencesXPertResponse assembleurResponse = new AssemblerExigencesXPertResponse();
            IExigencesReply reponse = assembleurResponse.AssemblerRetour(replyTPP);

            return reponse;
        }

        /// <summary>
        /// transforme l'objet reçu en chaine de caractère XML
        /// </summary>
        /// <param name="replyTPP">retour du service concerné</param>
        /// <returns></returns>
        private string ToXML(object replyTPP)
        {
            // A new serializer is built for the runtime type on every call, so derived types are
            // written with their own members.
            StringWriter writer = new StringWriter();

            XmlSerializer ser = new XmlSerializer(replyTPP.GetType());
            ser.Serialize(writer, replyTPP);

            return writer.ToString();
        }
    }
}
