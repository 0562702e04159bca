#region

using System.IO;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Xml.Serialization;
using Common.Logging;
using VALVIVIO.IPA.Service.Exigence.Assembleur;
using VALVIVIO.IPA.Service.Exigence.BusinessEntity;
using VALVIVIO.IPA.Service.Exigence.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Exigence.Interface.BusinessEntity;
using VALVIVIO.TPP.ReglesExigences;

#endregion

namespace VALVIVIO.IPA.Service.Exigence.BusinessComponent
{
    /// <summary>
    /// Service pour obtenir les exigences de souscriptions
    /// </summary>
    public class ServiceTPPLocal : IServiceTPP
    {
        /// <summary>
        /// Contient le service TPP
        /// </summary>
        private GestionReglesExigences _svcTPP;

        /// <summary>
        /// log 
        /// </summary>
        private readonly ILog _log = LogManager.GetLogger(typeof(ServiceTPPLocal));

        /// <summary>
        /// initialise une nouvelle instance du service
        /// </summary>
        public ServiceTPPLocal()
        {
            // The engine is created in-process once per instance and is reused for every request
            // made through this instance.
            _svcTPP = new  GestionReglesExigences();
        }

        /// <summary>
        /// Obtenir les exigences d'un XPert par le service TPP 42
        /// </summary>
        /// <param name="requete">contient la liste des regles, conditions et les plans s'ils y en a</param>
        /// <returns>Retourne la liste des exigences de selection</returns>
        public IExigencesReply ObtenirExigenceXPert(IExigencesRequest requete)
        {

            AssemblerExigencesXPertRequest assembleurRequest = new AssemblerExigencesXPertRequest();
            // The local engine takes its own contract types, built from Lists, not the arrays the
            // proxy uses, so it has its own assembler methods.
            VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities.Request.ObtenirReglesExigencesRequest requestTPP = assembleurRequest.AssemblerRequestLocal(requete);
            VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities.Response.ObtenirReglesExigencesResponse replyTPP = new VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities.Response.ObtenirReglesExigencesResponse();

            try
            {
                // The same debug XML logging as the remote service, so traces from the two modes
                // can be compared.
                string xmlRequestTPP = ToXML(requestTPP);
                _log.Debug("UT - IPA 5.10 - Appel TPP4.2 (request) :\n" + xmlRequestTPP);

                replyTPP = _svcTPP.ObtenirReglesExigences(requestTPP);

                string xmlReplyTPP = ToXML(replyTPP);
                _log.Debug("UT - IPA 5.10 - Appel TPP4.2 (reply) :\n" + xmlReplyTPP);
            }
            catch (FaultException fex)
            {
                // A FaultException gives return code 1 with its message. Nothing is logged here,
                // and other exceptions are not caught, so they reach the caller.
                return new ExigencesReply() { CodeRetour = 1, Message = fex.Message };
            }
      
            AssemblerExigencesXPertResponse assembleurResponse = new AssemblerExigencesXPertResponse();
            // The local response types differ from the proxy types, so AssemblerRetourLocal does
            // the same sorting on them.
            IExigencesReply reponse = assembleurResponse.AssemblerRetourLocal(replyTPP);

            return reponse;
        }

        /// <summary>
        /// transforme l'objet reçu en chaine de caractère XML
        /// </summary>
        /// <param name="replyTPP">retour du service concerné</param>
        /// <returns></returns>
        private string ToXML(object replyTPP)
        {
            StringWriter writer = new StringWriter();

            XmlSerializer ser = new XmlSerializer(replyTPP.GetType());
            ser.Serialize(writer, replyTPP);

            return writer.ToString();
        }
    }
}
