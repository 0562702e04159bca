/*
 * Builds the concept screen's view model for the current policy and produces a comparison XML file
 * on request. ObtenirViewModel reads the policy id and product code from the current-information
 * service. It then gathers product groupings, platform configuration, the policy's clients,
 * concept and tract data, and whether a comparison file exists, and hands all of it to the
 * concepts assembler. CreerXmlComparaison first creates a temporary illustration and uses its id
 * to create the XML, then deletes the portfolio that the illustration produced before returning
 * the outcome.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Client.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Client.Interface.Services;
using VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Commands;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Clients.Quanedor.Web.Assembleurs.Interface;
using FendeVan.Clients.Quanedor.Web.Assembleurs.Requete.Interface;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Extensions;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Notifications.Concept;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Repositories.Services;
using ShortBus;
using FendeVan.Clients.Quanedor.Web.BusinessWorkflow.Interface;

namespace FendeVan.Clients.Quanedor.Web.BusinessWorkflow
{
    /// <summary>
    /// Implements IConcept by calling remote services and assemblers in sequence; it keeps no state
    /// beyond the dependencies set once in the constructor.
    /// </summary>
    public class Concepts : IConcept
    {
        private readonly VALVIVIO.IPA.Service.Client.Interface.BusinessWorkflow.IClient _serviceClient;
        private readonly VALVIVIO.IPA.Service.Concept.Interface.BusinessWorkflow.IConcept _serviceConcept;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IConceptsViewModel _assembleurConcepts;
        private readonly IAssembleurRequete _assembleurRequete;
        private readonly IMediator _mediator;
        private readonly INotificationConcept _notificationConcept;
        private readonly IConfigurationProduit _serviceConfigurationProduit;
        private readonly VALVIVIO.IPA.Service.Produit.Interface.Service.IRegroupementProduit _serviceRegroupementProduit;
        public Concepts(ICurrentInformationService currentInformationService, VALVIVIO.IPA.Service.Client.Interface.BusinessWorkflow.IClient serviceClient, VALVIVIO.IPA.Service.Concept.Interface.BusinessWorkflow.IConcept serviceConcept, IConceptsViewModel assembleurConcepts, IAssembleurRequete assembleurRequete, IMediator mediator, INotificationConcept notificationConcept, IConfigurationProduit serviceConfigurationProduit,
            VALVIVIO.IPA.Service.Produit.Interface.Service.IRegroupementProduit serviceRegroupementProduit)
        {
            _currentInformationService = currentInformationService;
            _serviceClient = serviceClient;
            _assembleurConcepts = assembleurConcepts;
            _serviceConcept = serviceConcept;
            _assembleurRequete = assembleurRequete;
            _mediator = mediator;
            _notificationConcept = notificationConcept;
            _serviceConfigurationProduit = serviceConfigurationProduit;
            _serviceRegroupementProduit = serviceRegroupementProduit;
        }

        /// <summary>
        /// Expects a current policy, since its id is read with .Value. The estCotationSpeciale flag
        /// only changes which product groupings are requested; every other call here ignores it.
        /// </summary>
        public async Task<ConceptViewModel> ObtenirViewModel(bool estCotationSpeciale)
        {
            
            var policyId = _currentInformationService.GetPolicyId().Value;
            var productCode = _currentInformationService.GetPolicyProduct().ProductCode;

            // Récupération de la liste des Regroupements produits du produit sélectionné.

            var retourService = _serviceRegroupementProduit.ObtenirRegroupementProduits(productCode, estCotationSpeciale);
           

            // récupération des informations de la configuration du produit IPA
            var IPAConfiguration = _serviceConfigurationProduit.ObtenirConfigurationPlateforme(productCode).Donnees;

            // Both filter arguments are passed as null, and the clients are copied into a list
            // with ToList before reaching the assembler.
            var infosClients = _serviceClient.ObtenirClients(policyId, null, null).ToList();

            // The concept/tract request and the comparison-file check below both use the
            // two-letter language of the current culture, for example "fr" or "en".
            var retourServiceObtenirTract = _serviceConcept.ObtenirConceptEtTract(new VALVIVIO.IPA.Service.Concept.BusinessEntity.Requete.ObtenirConceptEtTractRequete { Langue = LocalizationHelper.GetTwoLetterLanguageFromCulture() });

            var retourFichierComparaisonExiste = _serviceConcept.FichierComparaisonExiste(new FichierComparaisonExisteRequete { Langue = LocalizationHelper.GetTwoLetterLanguageFromCulture() });

            // Defaults to false so that a failed existence check is treated the same as no
            // comparison file; the service's answer is used only when EstSucces is true.
            var fichierComparaisonExiste = false;
            if (retourFichierComparaisonExiste.EstSucces)
            {
                fichierComparaisonExiste = retourFichierComparaisonExiste.Donnees;
            }

            // Every piece of gathered data is combined by the assembler; this method does no
            // shaping of its own.
            var model = _assembleurConcepts.AssemblerConcepts(policyId, retourService.Donnees, retourServiceObtenirTract.Donnees, fichierComparaisonExiste, infosClients, IPAConfiguration);

            return model;
        }

        /// <summary>
        /// Returns an anonymous object whose shape depends on the path. It is { Success = false }
        /// when the temporary illustration fails, and { EstSucces, GuidFichierXml, ListeCallback }
        /// otherwise, so callers must handle both property sets.
        /// </summary>
        public async Task<object> CreerXmlComparaison(int regroupementSelect, int typeProtectionSelect, decimal montant,
            IEnumerable<int> listeidassure, string plateforme, int idPolice)
        {
            object result = new {Success = false};

            // The assembler turns the platform, selected grouping, protection type, amount,
            // insured ids and policy id into the request. The XML step depends on the reply's
            // IllustrationId and the cleanup on its PortfolioId.
            var reponseCreationIllustrationTemporaire = await _serviceConcept.CreerIllustrationTemporaire(_assembleurRequete.AssemblerCreerIllustrationTemporaireRequete(plateforme, regroupementSelect, typeProtectionSelect, montant, listeidassure, idPolice));

            if (reponseCreationIllustrationTemporaire.EstSucces)
            {
                // The temporary illustration's id is sent as PoliceId, so the XML is built from
                // that illustration rather than from idPolice.
                var reponseCreationXml = await _serviceConcept.CreerXmlComparaison(new CreerXmlComparaisonRequete
                {
                    PoliceId = reponseCreationIllustrationTemporaire.Donnees.IllustrationId
                });

                //Attention: on se sert de l'information 'Portfolio' pour essentiellement 'aviser' via Signal-r qu'un
                //           portfolio est présent. Cette information ne sera jamais utilisé indépendemment dans les
                //           modules. Cependant, pour ne pas perturber le fonctionnement standard, on effectue un
                //           effacement des éléments crées plus haut. Le portfolio comme tel n'est pas utilisé
                //           dans ce contexte-ci.
                //           On efface le tout.
                await _mediator.RequestThrowAsync(new DeletePortfolioCommand {PortfolioIds = new List<int>(){ reponseCreationIllustrationTemporaire.Donnees.PortfolioId}, SourceSchema = FendeVan.Core.Models.Constants.SchemaName.None});

                // ListeCallback is read from the notification service only after the XML and
                // delete calls have been awaited, so it reflects what that service holds at this
                // point.
                result = new { reponseCreationXml.EstSucces, reponseCreationXml.Donnees.GuidFichierXml , _notificationConcept.ListeCallback};
            }

            return result;
        }

    }
}
