/*
 * Sends a policy's illustration summary to an illustration microservice and maps the outcome to a
 * return code. It reads the policy row from the database, takes the premium from the summary JSON,
 * and builds the export payload. Special participant names return canned results without any
 * network call; all other cases are sent as JSON by POST. A return code of 0 means created, 1
 * means failure, and 201 marks the canned case.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Common.Logging;
using VALVIVIO.IPA.Service.ProPo.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Propo.BusinessEntity.Export;
using VALVIVIO.IPA.Service.Propo.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Propo.Interface.BusinessWorkflow;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Clients.Quanedor.Core.BusinessComponent;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Core.Models.DatabaseContexts;
using Newtonsoft.Json;
using System.Configuration;
using Flurl.Http;

namespace VALVIVIO.IPA.Service.Propo.BusinessWorkflow
{
    public class ExporterDonneesIllustration : IExporterDonneesIllustration
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IAppelREST _appelRest;
        private readonly ILog _log;

        public ExporterDonneesIllustration(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
            _log = LogManager.GetLogger(typeof(ExporterDonneesIllustration));
        }

        /// <summary>
        /// Any exception, such as a null policy row from FirstOrDefault or malformed JSON, is
        /// logged and turned into return code 1 instead of propagating.
        /// </summary>
        public IRetourExportIllustration EnvoyerDonneesMSIllustration(int policyId, string sommaireViewModelJson)
        {            
            IRetourExportIllustration retour;
            try
            {
                // The URL comes from the IllustrationMicroserviceUrl app setting.
                var urlExportMS = 
                    ConfigurationManager.AppSettings["IllustrationMicroserviceUrl"]; 

                var context = _dbContextFactory.Get(SchemaName.Default) as IPAFendeVanDbContext;
                var ip = context.IPAPolicyEx.FirstOrDefault(p => p.PolicyId == policyId);              

                var extracteur = DeserializeObject<ExtracteurDonneesSommaireTemporaire>(sommaireViewModelJson);

                // The first variable holds the participant's FirstName and the second holds the
                // LastName; each falls back to an empty string when no insured is flagged
                // IPA_EstPreneur.
                var nomPreneurEAPPRPs = ip.Insureds.Any(i => ((IPAParticipantEx)i.Participant).IPA_EstPreneur) ? ip.Insureds.FirstOrDefault(i => ((IPAParticipantEx)i.Participant).IPA_EstPreneur).Participant.FirstName : string.Empty;
                var prenomPreneurEAPPRPs = ip.Insureds.Any(i => ((IPAParticipantEx)i.Participant).IPA_EstPreneur) ? ip.Insureds.FirstOrDefault(i => ((IPAParticipantEx)i.Participant).IPA_EstPreneur).Participant.LastName : string.Empty;

                BusinessEntity.Export.Illustration ms = new BusinessEntity.Export.Illustration
                {
                    IdDSign_I = ip.PolicyId,
                    CodePlateformeProduit = ip.PolicyProductCode,
                    CodeFrequencePaiement = ip.PaymentMode.ToString(),
                    DateEtablissement = ip.EffectiveDate.Value,
                    MontantPrimeTotale = extracteur.PeriodicitePrime == 4 ? extracteur.VueTrad.PrimeModale : extracteur.VueTrad.PrimeAnnuelle,
                    VueSommaire = sommaireViewModelJson
                };

                // The checks run in this order, so a name that matches both canned patterns takes
                // the first branch.
                if (nomPreneurEAPPRPs.ToUpper().StartsWith("MOCK") && prenomPreneurEAPPRPs.ToUpper().Contains("EAPP CAS"))
                {
                    retour = new RetourExportIllustration();
                    retour.CodeRetour = 201;
                    // The correlation id is a fixed prefix followed by the last character of the
                    // last name; for "EAPP CAS 3" it ends in "3".
                    retour.IdCorrelationParcours = "00000000-0000-0000-0000-00000000000" + prenomPreneurEAPPRPs.ToUpper().Substring(prenomPreneurEAPPRPs.Length - 1);
                }
                else if (prenomPreneurEAPPRPs.ToUpper().Contains("ERREUR TECHNIQUE"))
                {
                    retour = new RetourExportIllustration();
                    retour.CodeRetour = 1;
                }
                else
                {
                    // Only this branch contacts the microservice.
                    retour = AppelPost(urlExportMS, ms);
                }
            }
            catch (Exception ex)
            {
                _log.Error(string.Format("Erreur exception EnvoyerDonneesMSIllustration : {0}", ex.Message));
                retour = new RetourExportIllustration();
                retour.CodeRetour = 1;
            }

            return retour;
        }

        /// <summary>
        /// Posts postData as JSON and returns code 0 with the deserialized Illustration only on
        /// HTTP 201; every other status sets code 1.
        /// </summary>
        public RetourExportIllustration AppelPost(string url, object postData)
        {
            RetourExportIllustration retour = new RetourExportIllustration();
            retour.CodeRetour = 0;

            try
            {
                string serializedOutput = JsonConvert.SerializeObject(postData);
                StringContent postParameters = new StringContent(serializedOutput);
                postParameters.Headers.ContentType = new MediaTypeHeaderValue("application/json");

                // The call blocks on the task, and both GetResult calls return the same completed
                // response.
                Task<HttpResponseMessage> responseTask = url.PostAsync(postParameters);

                var status = (int)responseTask.GetAwaiter().GetResult().StatusCode;
                var response = responseTask.GetAwaiter().GetResult();

                if (status != 201)
                {
                    retour.CodeRetour = 1;
                }
                else
                {
                    retour.Illustration = ReadFromJson<BusinessEntity.Export.Illustration>(response);
                    retour.IdCorrelationParcours = retour.Illustration.IdCorrelationParcours;
                }
            }
            catch (FlurlHttpException ex)
            {
                // Only Flurl HTTP errors are caught here; other exceptions reach the caller.
                _log.Error(string.Format("Erreur Flurl http exception AppelPost : {0}", ex));
                retour = new RetourExportIllustration();
                retour.CodeRetour = 1;
            }
            return retour;
        }

        private string ReadContent(HttpResponseMessage response)
        {
            if (response.Content == null)
                return string.Empty;

            return response.Content.ReadAsStringAsync().Result;
        }

        /// <summary>
        /// Returns default(T) when the response has no content or an empty body; otherwise the body
        /// is deserialized with Json.NET.
        /// </summary>
        private T ReadFromJson<T>(HttpResponseMessage response)
        {
            var content = ReadContent(response);
            if (string.IsNullOrEmpty(content))
                return default(T);

            return DeserializeObject<T>(content);
        }

        private T DeserializeObject<T>(string content)
        {
            return JsonConvert.DeserializeObject<T>(content);
        }

        /// <summary>
        /// Receives only the two premium fields of the summary JSON; Json.NET ignores any other
        /// properties by default.
        /// </summary>
        public class ExtracteurDonneesSommaireTemporaire
        {
            public int PeriodicitePrime { get; set; }
            public VueTrad VueTrad { get; set; }
        }
        public class VueTrad
        {
            public double PrimeModale { get; set; }
            public double PrimeAnnuelle { get; set; }
        }
    }
}
