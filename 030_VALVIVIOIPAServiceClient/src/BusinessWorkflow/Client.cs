using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Interfaces;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using Ninject;
using VALVIVIO.IPA.Service.Client.Interface.BusinessComponent;
using CoverageTypeEnum = FendeVan.Core.Models.Constants.CoverageType;
using ClientInterface = VALVIVIO.IPA.Service.Client.Interface.BusinessWorkflow.IClient;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Core.Models.Tools;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.Service;

namespace VALVIVIO.IPA.Service.Client.BusinessWorkflow
{
    /// <summary>
    /// Workflow facade over the insured-person component: most calls pass straight through, while
    /// deletion also resets product data and marks the policy obsolete.
    /// </summary>
    public class Client : ClientInterface
    {
        private readonly IRenseignementsProfessionnels _serviceRenseignementsProfessionnels;
        private readonly IConfigurationProduit _serviceConfigurationProduit;
        private readonly IEpargne _bcEpargne;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IKernel _kernel;
        private readonly IOutilsEstObsolete _outilsEstObsolete;
        private readonly IClient _client;
        /// <summary>
        /// Savings fields reset once a policy of that product has no product coverage left; order
        /// matters only in that each gets its own update request.
        /// </summary>
        private static readonly IEnumerable<ChampMiseAJourEpargne> _champsAReinitialiser = new[]
        {
            ChampMiseAJourEpargne.DureeModeleFondsUniversel,
            ChampMiseAJourEpargne.CodeModeleFondsUniversel,
        };

        #region Constructeur(s)

        public Client(IClient client,
                      IOutilsEstObsolete outilsEstObsolete,
                      IKernel kernel,
                      IFendeVanDbContextFactory dbContextFactory,
                      IEpargne bcEpargne,
                      IConfigurationProduit serviceConfigurationProduit,
                      IRenseignementsProfessionnels serviceRenseignementsProfessionnels)
        {
            _client = client;
            _outilsEstObsolete = outilsEstObsolete;
            _kernel = kernel;
            _dbContextFactory = dbContextFactory;
            _bcEpargne = bcEpargne;
            _serviceConfigurationProduit = serviceConfigurationProduit;
            _serviceRenseignementsProfessionnels = serviceRenseignementsProfessionnels;
        }

        #endregion

        #region Methodes publiques

        /// <summary>
        /// Adds a placeholder insured: male, non-smoker, not a policyholder, aged 35 as of today,
        /// with fixed test names to be edited later.
        /// </summary>
        public IInfoClient AjouterClient(int idPolice)
        {
            IInfoClient infoClient = new BusinessEntity.InfoClient()
            {
                DateNaissance = DateTimeIPA.Now.AddYears(-35),
                Sexe = "M",
                EstFumeur = false,
                EstPreneur = false,
                Nom = "TestNom",
                Prenom = "TestPrenom",
            };
            IInfoClient AjoutClient = _client.AjouterClient(idPolice, infoClient);

            return AjoutClient;
        }

        public ReponseService CopierClients(CopierClientsRequete requete)
        {
            return _client.CopierClients(requete);
        }

        public ReponseService<IInfoClient> ObtenirClient(int clientId,
                                                         int? policeId)
        {
            return _client.ObtenirClient(clientId, policeId);
        }

        /// <summary>
        /// Obtenir les clients selon les critères passés en paramètre.
        /// </summary>
        /// <param name="policeId">Id de la police associée aux clients.</param>
        /// <param name="ageMinimum">Age minimum du client.</param>
        /// <param name="ageMaximum">Age maximum du client.</param>
        /// <returns>Les clients selon les critères passés en paramètre.</returns>
        public IEnumerable<IInfoClient> ObtenirClients(int policeId,
                                                       int? ageMinimum = null,
                                                       int? ageMaximum = null)
        {
            return _client.ObtenirClients(policeId, ageMinimum, ageMaximum);
        }

        /// <summary>
        /// Obtenir les informations de la personne assurée selon les valeurs de base.
        /// </summary>
        /// <param name="codePlateforme">Le code de la plateforme.</param>
        /// <param name="policeId">L'id de la police.</param>
        /// <param name="noClientPolice">Le numéro de client de police.</param>
        /// <param name="clientRefere">Le client de reference.</param>
        /// <returns>L'info client correspondant aux valeur de base</returns>
        public IInfoClient ObtenirInfoClientValeurParDefaut(string codePlateforme,
                                                            int? policeId,
                                                            int noClientPolice,
                                                            IInfoClient clientRefere)
        {
            return _client.ObtenirInfoClientValeurParDefaut(codePlateforme, policeId, noClientPolice, clientRefere);
        }

        /// <summary>
        /// Obtenir les informations de la personne assurée selon les valeurs de base.
        /// </summary>
        /// <param name="codePlateforme">Le code de la plateforme.</param>
        /// <param name="dateEffective">La date effective de la plateforme.</param>
        /// <param name="noClientPolice">Le numéro de client de police.</param>
        /// <param name="clientRefere">Le client de reference.</param>
        /// <returns>L'info client correspondant aux valeur de base</returns>
        public IInfoClient ObtenirInfoClientValeurParDefaut(string codePlateforme,
                                                            DateTime dateEffective,
                                                            int noClientPolice,
                                                            IInfoClient clientRefere)
        {
            return _client.ObtenirInfoClientValeurParDefaut(codePlateforme, dateEffective, noClientPolice, clientRefere);
        }

        /// <summary>
        /// Supprimer un client.
        /// </summary>
        /// <param name="idInsured">Id de l'assuré à supprimer.</param>
        /// <param name="policeId">Id de la police de l'assuré.</param>
        /// <returns>La réponse du service.</returns>
        public async Task<ReponseService> SupprimerClient(int idInsured,
                                                           int policeId)
        {
            // One context serves the whole deletion, so the coverage list, the policy row and the
            // professional-data removal all see the same schema.
            using (IIPAFendeVanDbContext contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.IPA))
            {
                // Read without tracking, so changes to this object are never saved; a missing
                // policy yields null and the next line would throw.
                var police = await contexteBD.IPAPolicyEx.AsNoTracking().Where(x => x.PolicyId == policeId).FirstOrDefaultAsync();

                // Plateforme soins de santé
                if (police.PolicyProductCode == "1037400005")
                {
                    // This product code gets its own handling, which receives the shared context;
                    // every other product goes through the generic coverage removal.
                    await _client.GererPlateformeSoinsSante(idInsured, police, contexteBD);
                }
                else
                {
                    //Si c'est une police d'une autre plateforme
                    await _client.SupprimerProtectionsGarantiesEtOptionsClient(idInsured, police);
                }

                //Supprime le client dans la base de donnée 
                await _client.SupprimerClient(idInsured);
                // Read after the deletion, so the emptiness checks below see only the product
                // coverages that remain once this insured's have been removed.
                var protectionRestantes = await contexteBD.Coverages.Where(x => x.PolicyId == policeId && x.CoverageType == CoverageTypeEnum.Coverage).ToListAsync();

                #region Temporaire
                // Identification produit C
                // Condition pour read compte fonds universel
                if (!protectionRestantes.Any() && police.PolicyProductCode == "1037400002")
                {
                    // The minimum duration comes from the platform configuration and seeds the
                    // duration field reset below.
                    ReponseService<IPAPolicyProductConfiguration> reponseObtnConfigPlateforme = _serviceConfigurationProduit.ObtenirConfigurationPlateforme("1037400002");
                    var duree = reponseObtnConfigPlateforme.Donnees.IPAConfiguration.IPAEpargne.IPADureeMin;

                    // Each field is sent as a separate update request, one call per field.
                    foreach (ChampMiseAJourEpargne champ in _champsAReinitialiser)
                    {
                        // Both fields receive the minimum duration, except the duration field
                        // under single deposit, which is cleared.
                        var valeurDuree = (int?)duree;
                        if (champ == ChampMiseAJourEpargne.DureeModeleFondsUniversel && police.IPAEpargne.ModeDepot == ModeDepot.Unique)
                        {
                            valeurDuree = null;
                        }

                        await _bcEpargne.MettreAJourEpargne(new MettreAJourEpargneRequete()
                        {
                            Champs = new List<MettreAJourEpargneNomValeur>()
                            {
                                new MettreAJourEpargneNomValeur()
                                {
                                    NomChamps = champ,
                                    Valeur = valeurDuree
                                }
                            },
                            PoliceId = policeId
                        });
                    }
                }


                // Produit Prestige - Revenu
                if (!protectionRestantes.Any() && police.PolicyProductCode == "1037400004")
                {
                    // Professional data is removed through the shared context, so nothing is
                    // stored until the save on the next line.
                    _serviceRenseignementsProfessionnels.Supprimer(policeId, contexteBD);

                    await contexteBD.SaveChangesAsync();
                }
            }
            #endregion

            // Runs after every deletion path, so any computed results for the policy are marked
            // stale.
            _outilsEstObsolete.RendreObsolete(policeId);
            return new ReponseService { EstSucces = true };

        }
        #endregion

    }
}
