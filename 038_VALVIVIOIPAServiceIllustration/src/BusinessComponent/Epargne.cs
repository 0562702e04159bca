using VALVIVIO.IPA.Service.Illustration.BusinessEntity;
using VALVIVIO.IPA.Service.Illustration.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Illustration.Properties;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Utilitaire.Interface;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Notifications;
using ShortBus;
using FendeVan.Clients.Quanedor.Core.Interfaces;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Engines.Notifications;
using FendeVan.Clients.Quanedor.Core.Engines.Validation.Helpers;
using FendeVan.Clients.Quanedor.Core.Engines.Adjustment.Helpers;
using FendeVan.Clients.Quanedor.Core.Engines.Adjustment.Rules;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Workflows.Depot.Notifications;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common;
using IEpargne = VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent.IEpargne;
using IPolice = VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IPolice;

namespace VALVIVIO.IPA.Service.Illustration.BusinessComponent
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Maintainability", "CA1506:Éviter d’avoir un couplage de classe excessif", Justification = "<En attente>")]
    public class Epargne : IEpargne
    {
        #region Attributs
        private readonly IOutilsEstObsolete _outilsEstObsolete;
        private readonly IProtection _serviceProtection;
        private readonly IPolice _servicePolice;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IAdjustmentHelper _adjustmentHelper;
        private readonly IIPAValidationHelper _validationHelper;
        private readonly IMediator _mediator;
        private readonly IConfigurationProduit _serviceConfigurationProduit;
        #endregion
        #region Méthodes
        /// <summary>
        /// La méthode asynchrone qui permet d'initialiser l'épargne d'une police.
        /// </summary>
        /// <param name="requete">La requête qui contient l'identifiant de la police.</param>
        /// <returns>La réponse du service sur la réussite ou non de l'initialisation de l'épargne.</returns>
        public async Task<ReponseService<IInitialiserEpargneReponse>> InitialiserEpargne(IInitialiserEpargneRequete requete)
        {
            ReponseService<IInitialiserEpargneReponse> reponse = new ReponseService<IInitialiserEpargneReponse>();
            using (IIPAFendeVanDbContext contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.NONE))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;
                IPAPolicyEx policeEF = await contexteBD.IPAPolicyEx.Include(i => i.IPAEpargne.IPAVersementRetraits).FirstOrDefaultAsync(c => c.PolicyId == requete.PoliceId);

                if (policeEF == null)
                {
                    throw new ServiceException(Resources.journal_0007);
                }

                ReponseService<IPAPolicyProductConfiguration> reponseObtnConfigPlateforme = _serviceConfigurationProduit.ObtenirConfigurationPlateforme(policeEF.PolicyProductCode);
                //Nettoyage en fonction de l'historique des modes de dépôt
                //------------------------------------------------------
                if (requete.ModeDepot == null)
                {
                    requete.ModeDepot = (ModeDepot)reponseObtnConfigPlateforme.Donnees.IPAConfiguration.IPAEpargne.IPAModeDepotDefaut;
                }
                else
                {
                    _servicePolice.RendrePlateformeObsolete(policeEF, contexteBD);
                }

                // A new savings record gets the platform defaults. An existing record keeps its
                // rates and options, and only the mode-specific fields are reset below.
                if (policeEF.IPAEpargne == null)
                {
                    policeEF.IPAEpargne = new IPAEpargne()
                    {
                        ModeDepot = requete.ModeDepot.Value,
                        TauxImpot = (decimal)reponseObtnConfigPlateforme.Donnees.IPAConfiguration.IPAEpargne.IPATauxImpotDefaut,
                        TauxCompteTransitoire = reponseObtnConfigPlateforme.Donnees.IPAConfiguration.IPAEpargne.IPATauxCompteTransitDefaut,
                        TauxRendementInitial = (decimal)reponseObtnConfigPlateforme.Donnees.IPAConfiguration.IPAEpargne.IPATauxRendementDefaut,
                        TauxRendementDuree = 0,
                        InclureVersements = reponseObtnConfigPlateforme.Donnees.IPAConfiguration.IPAEpargne.IPAInclureVersementForfait,
                        InclureRetraits = reponseObtnConfigPlateforme.Donnees.IPAConfiguration.IPAEpargne.IPAInclureRetrait,
                        CalculerRetraitNet = reponseObtnConfigPlateforme.Donnees.IPAConfiguration.IPAEpargne.IPACalculerRetraitNet
                    };
                }

                // This opens a second context to read the coverages and projection duration, so it
                // does not see unsaved changes on policeEF.
                int dureeProjectionParDefaut = ObtenirDureeProjectionParDefaut(policeEF);
                //Finalisation du nettoyage pour le mode de dépôt
                //----------------------------------------------- 
                if (requete.ModeDepot != null)
                {
                    // Only specified-amount and minimum-annual modes reset fields here. The
                    // duration and fund-value modes keep their current values.
                    switch (requete.ModeDepot)
                    {
                        case ModeDepot.MontantSpecifie:
                            {
                                InitialiserModeDepotSpecifie(policeEF, dureeProjectionParDefaut, (decimal)reponseObtnConfigPlateforme.Donnees.IPAConfiguration.IPAEpargne.IPAMontantDepotDefaut);
                                break;
                            }
                        case ModeDepot.MinimumAnnuel:
                            {
                                InitialiserModeDepotMinimumAnnuel(policeEF);
                                break;
                            }
                    }
                }
                // A duration of 0 means it was never set, so the default projection duration is
                // used.
                if (policeEF.IPAEpargne.TauxRendementDuree == 0)
                {
                    policeEF.IPAEpargne.TauxRendementDuree = dureeProjectionParDefaut;
                }

                await contexteBD.SaveChangesAsync();
                reponse.EstSucces = true;
                return reponse;
            }
        }
        /// <summary>
        /// Obtenir la durée de projection en fonction des couvertures de type TempoA1e colonne 3 du tableau d'activité commerciale.
        /// </summary>
        /// <param name="policeEF">La police de type Entité framework</param>
        private int ObtenirDureeProjectionParDefaut(IPAPolicyEx policeEF)
        {
            var reponseDureeProjection = CalculerDureeProjectionParDefaut(new CalculerDureeProjectionParDefautRequete { PoliceId = policeEF.PolicyId });

            return reponseDureeProjection.Donnees.Duree;
        }
        /// <summary>
        /// Initialise le mode de dépôt à specifie avec les données appropriées.
        /// </summary>
        /// <param name="policeEF">La police de type Entité framework</param>
        /// <param name="dureeProjectionParDefaut">La durée de projection par défaut</param>
        private void InitialiserModeDepotSpecifie(IPAPolicyEx policeEF, int dureeProjectionParDefaut, decimal? montantSpecifie)
        {
            policeEF.IPAEpargne.MontantSpecifie = montantSpecifie;

            // An existing deposit duration is kept. The default is used only when none is set.
            if (policeEF.IPAEpargne.DureeDepot == null)
            {
                policeEF.IPAEpargne.DureeDepot = dureeProjectionParDefaut;
            }

            policeEF.IPAEpargne.ValeurFonds = null;
            policeEF.IPAEpargne.DureeFonds = null;
        }
        /// <summary>
        /// Initialise le mode de dépôt à Minimum annuel avec les données appropriées.
        /// </summary>
        /// <param name="policeEF">La police de type Entité framework</param>
        private void InitialiserModeDepotMinimumAnnuel(IPAPolicyEx policeEF)
        {

            //Le montant spécifié est automatiquement déterminé pour ce mode de dépôt
            policeEF.IPAEpargne.MontantSpecifie = null;
            //La durée de dépôt ne peut être spécifiée: elle est automatiquement déterminée
            policeEF.IPAEpargne.DureeDepot = null;
            policeEF.IPAEpargne.ValeurFonds = null;
            policeEF.IPAEpargne.DureeFonds = null;
        }

        /// <summary>
        /// La méthode qui permet de calculer la durée de projection par défaut.
        /// </summary>
        /// <param name="requete">La requête qui contient l'identifiant de la police.</param>
        /// <returns> La réponse du service qui contien la durée de projection par défaut</returns>
        public ReponseService<ICalculerDureeProjectionParDefautReponse> CalculerDureeProjectionParDefaut(CalculerDureeProjectionParDefautRequete requete)
        {
            ReponseService<ICalculerDureeProjectionParDefautReponse> reponse = new ReponseService<ICalculerDureeProjectionParDefautReponse>();
            using (IIPAFendeVanDbContext contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.NONE))
            {
                //Configuration Base de donnees
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                IPAPolicyEx policyEF = contexteBD.IPAPolicyEx
                .AsNoTracking()
                .Include(i => i.Coverages.Select(s2 => s2.InsuredCoverages.Select(s => s.Insured.Participant)))
                .Include(i => i.Coverages.Select(s2 => s2.InsuredCoverages.Select(s => s.Insured.Policy)))
                .FirstOrDefault(c => c.PolicyId == requete.PoliceId);

                if (policyEF == null)
                {
                    throw new ServiceException(Resources.journal_0007);
                }

                // Only coverages (not options or guarantees) set the default projection duration.
                Coverage[] coverages = policyEF.Coverages.Where(w => w.CoverageType == CoverageType.Coverage).ToArray();

                int dureeProjectionParDefaut;

                //S'il y a des couvertures Tempo A1E, la durée par défaut est déterminée par cette couverture
                if (coverages.Any())
                {
                    // The longest TempOneA1E duration wins. Example: durations 10 and 20 give 20.
                    // A null CoverageDuration as the maximum throws.
                    dureeProjectionParDefaut = coverages.Max(x => x.CoverageDuration).Value;
                }
                //Sinon je donne la durée la plus petite selon la config plateforme
                else
                {
                    dureeProjectionParDefaut = ObtenirDureeFinaleMinimale();
                }

                return new ReponseService<ICalculerDureeProjectionParDefautReponse>() { EstSucces = true, Donnees = new CalculerDureeProjectionParDefautReponse() { Duree = dureeProjectionParDefaut } };
            }
        }
        /// <summary>
        /// Obtenir durée finale minimale
        /// </summary>
        /// <returns>La durée finale minimale</returns>
        private int ObtenirDureeFinaleMinimale()
        {
            // The minimum duration always comes from the configuration of this one product code,
            // whatever product the policy has.
            return _serviceConfigurationProduit.ObtenirConfigurationPlateforme("1037400002").Donnees.IPAConfiguration.IPAEpargne.IPADureeMin;
        }

        /// <summary>
        /// La méthode asynchrone qui permet de supprimer les versements forfaitaires.
        /// </summary>
        /// <param name="requete">La requête qui contient l'identifiant de la police.</param>
        /// <returns> La réponse du service sur la réussite ou non de l'opération.</returns>
        public async Task<ReponseService<bool>> SupprimerVersementsForfaitaires(ISupprimerVersementsForfaitairesRequete requete)
        {
            using (IIPAFendeVanDbContext contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.NONE))
            {
                ConfigurerContexteBD(contexteBD);

                //Obtenir la police 
                IPAPolicyEx policeExt = await contexteBD.IPAPolicyEx.Include(police => police.IPAEpargne.IPAVersementRetraits).FirstOrDefaultAsync(policeEx => policeEx.PolicyId == requete.PoliceId);

                if (policeExt == null)
                {
                    throw new ServiceException(Resources.journal_0004);
                }

                //Obtenir tous les versements forfaitaires et les retraits
                IEnumerable<IPAVersementRetrait> versementsRetraitsASupprimer = policeExt.IPAEpargne.IPAVersementRetraits.Where(w => w.TypeInfoDepot == TypeInfoDepot.Retrait || w.TypeInfoDepot == TypeInfoDepot.VersementForfaitaire);

                if (requete.Duree != null)
                {
                    // With a duration, only rows after it are removed, so the bound is exclusive.
                    // This differs from SupprimerDepotsPersonnalises, where the bound is
                    // inclusive.
                    versementsRetraitsASupprimer = versementsRetraitsASupprimer.Where(w => w.Duree > requete.Duree);
                }

                // The filtered sequence is lazy and is evaluated again on each pass. The index
                // still lines up because Remove on the context does not change the in-memory
                // collection the query reads from.
                for (int cpt = versementsRetraitsASupprimer.Count() - 1; cpt >= 0; cpt--)
                {
                    IPAVersementRetrait versement = versementsRetraitsASupprimer.ToList()[cpt];
                    contexteBD.IPAVersementRetrait.Remove(versement);
                }

                contexteBD.SaveChanges();
            }
            return new ReponseService<bool>() { EstSucces = true };
        }

        /// <summary>
        /// La méthode asynchrone qui permet d'obtenir les versements forfaitaires.
        /// </summary>
        /// <param name="requete">La requête qui contient l'identifiant de l'épargne.</param>
        /// <returns> La réponse du service avec les versements forfaitaires.</returns>
        public async Task<ReponseService<List<IObtenirVersementsForfaitairesReponse>>> ObtenirVersementsForfaitaires(ObtenirVersementsForfaitairesRequete requete)
        {
            ReponseService<List<IObtenirVersementsForfaitairesReponse>> reponse = new ReponseService<List<IObtenirVersementsForfaitairesReponse>>();
            using (IIPAFendeVanDbContext contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.NONE))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                List<IPAVersementRetrait> versementsRetraitsEF = contexteBD.IPAVersementRetrait
                   .AsNoTracking()
                   .Where(c => c.IPA_EpargneId == requete.IdEpargne)
                   .ToList();

                // ToList never returns null. An empty result is returned as an empty list.
                if (versementsRetraitsEF == null)
                {
                    throw new ServiceException(Resources.journal_0007);
                }

                AssemblerObtenirVersementsForfaitaires(reponse, versementsRetraitsEF);

                reponse.EstSucces = true;

                return reponse;
            }
        }
        /// <summary>
        /// Assembler les versements forfaitaires.
        /// </summary>
        /// <param name="reponse">La réponse</param>
        /// <param name="versementsForfaitaires">Les versements forfaitaires</param>
        private static void AssemblerObtenirVersementsForfaitaires(ReponseService<List<IObtenirVersementsForfaitairesReponse>> reponse, List<IPAVersementRetrait> versementsForfaitaires)
        {
            reponse.Donnees = new List<IObtenirVersementsForfaitairesReponse>();
            foreach (IPAVersementRetrait versementForfaitaire in versementsForfaitaires.OrderBy(o => o.Duree))
            {
                reponse.Donnees.Add(new ObtenirVersementsForfaitairesReponse { Duree = versementForfaitaire.Duree, IdEpargne = versementForfaitaire.IPA_EpargneId, Montant = versementForfaitaire.Montant, TypeInfoDepot = versementForfaitaire.TypeInfoDepot });
            }

        }
        /// <summary>
        /// La méthode asynchrone qui permet d'obtenir les dépôts spécifiées.
        /// </summary>
        /// <param name="requete">La requête qui contient l'identifiant de la police.</param>
        /// <returns> La réponse du service avec les dépôts spécifiés.</returns>
        public async Task<ReponseService<List<IObtenirDepotsSpecifiesReponse>>> ObtenirDepotsSpecifies(ObtenirDepotsSpecifiesRequete requete)
        {
            ReponseService<List<IObtenirDepotsSpecifiesReponse>> reponse = new ReponseService<List<IObtenirDepotsSpecifiesReponse>>();
            using (IIPAFendeVanDbContext contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.NONE))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                // When no policy matches, police is null and the deposit query below throws.
                IPAPolicyEx police = contexteBD.IPAPolicyEx
                .AsNoTracking()
                .Include(i => i.IPAEpargne)
                .FirstOrDefault(w => w.PolicyId == requete.IdPolicy);

                List<IPAVersementRetrait> depotsEF = contexteBD.IPAVersementRetrait
                   .AsNoTracking()
                   .Where(c => c.IPA_EpargneId == police.IdEpargne && (int)c.TypeInfoDepot == (int)TypeInfoDepot.Periode)
                   .ToList();

                if (depotsEF == null)
                {
                    throw new ServiceException(Resources.journal_0007);
                }
                reponse.Donnees = new List<IObtenirDepotsSpecifiesReponse>();
                //S'il y a des versment personnalisés, je retourn ceux là
                if (depotsEF.Any())
                {
                    foreach (IPAVersementRetrait depot in depotsEF)
                    {
                        reponse.Donnees.Add(new ObtenirDepotsSpecifiesReponse() { Duree = depot.Duree, Montant = depot.Montant });
                    }
                }
                //Sinon je retourne la valeur généré selon le mode de dépôt.
                else
                {
                    // With no custom rows, one deposit per year is built from the specified
                    // amount. Example: DureeDepot 3 and amount 100 give durations 1, 2 and 3 at
                    // 100 each. A null DureeDepot gives an empty list, and a null amount throws.
                    for (int i = 1; i <= police.IPAEpargne.DureeDepot; i++)
                    {
                        reponse.Donnees.Add(new ObtenirDepotsSpecifiesReponse() { Duree = i, Montant = police.IPAEpargne.MontantSpecifie.Value });
                    }
                }
                reponse.EstSucces = true;
                return reponse;
            }
        }

        /// <summary>
        /// La méthode asynchrone qui permet d'obtenir l'épargne.
        /// </summary>
        /// <param name="requete">La requête qui contient l'identifiant de la police.</param>
        /// <returns> La réponse du service avec les éléments de l'épargne.</returns>
        public async Task<ReponseService<IObtenirEpargneReponse>> ObtenirEpargne(ObtenirEpargneRequete requete)
        {

            ReponseService<IObtenirEpargneReponse> reponse = new ReponseService<IObtenirEpargneReponse>();
            using (IIPAFendeVanDbContext contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.NONE))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                IPAPolicyEx policyEF = await contexteBD.IPAPolicyEx
                .AsNoTracking()
                .Include(I => I.IPAEpargne)
                .Include(I => I.IPAEpargne.IPAVersementRetraits)
                .FirstOrDefaultAsync(c => c.PolicyId == requete.PoliceId);

                // A missing policy and a policy without savings give the same error.
                if (policyEF?.IPAEpargne == null)
                {
                    throw new ServiceException(Resources.journal_0007);
                }

                AssemblerObtenirEpargne(reponse, policyEF.IPAEpargne);

                reponse.EstSucces = true;
                return reponse;
            }
        }
        /// <summary>
        /// Assembler l'épargne.
        /// </summary>
        /// <param name="reponse">La réponse
        /// </param>
        /// <param name="epargneEF">
        /// l'épargne
        /// </param>
        private static void AssemblerObtenirEpargne(ReponseService<IObtenirEpargneReponse> reponse, IPAEpargne epargneEF)
        {
            reponse.Donnees = new ObtenirEpargneReponse()
            {
                ContientVersementForfaitaireOuRetrait = epargneEF.IPAVersementRetraits.Any(a => a.TypeInfoDepot == TypeInfoDepot.VersementForfaitaire || a.TypeInfoDepot == TypeInfoDepot.Retrait),
                ContientDepotParPeriode = epargneEF.IPAVersementRetraits.Any(a => a.TypeInfoDepot == TypeInfoDepot.Periode),
                EpargneId = epargneEF.IdEpargne,
                ModeDepot = epargneEF.ModeDepot,
                MontantSpecifie = epargneEF.MontantSpecifie,
                DureeDepot = epargneEF.DureeDepot,
                ValeurFonds = epargneEF.ValeurFonds,
                DureeFonds = epargneEF.DureeFonds,
                TauxImpot = epargneEF.TauxImpot,
                TauxCompteTransitoire = epargneEF.TauxCompteTransitoire,
                TauxRendementInitial = epargneEF.TauxRendementInitial,
                TauxRendementFinal = epargneEF.TauxRendementFinal,
                TauxRendementDuree = epargneEF.TauxRendementDuree,
                InclureVersements = epargneEF.InclureVersements,
                InclureRetraits = epargneEF.InclureRetraits,
                CalculerRetraitNet = epargneEF.CalculerRetraitNet
            };
        }
        /// <summary>
        /// La méthode asynchrone qui permet de mettre à jour les éléments de l'épargne.
        /// </summary>
        /// <param name="requete">La requête qui contient l'identifiant de la police et les valeurs des attributs de l'épargne.</param>
        /// <returns> La réponse du service sur la réussite ou non de l'opération.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Major Code Smell", "S3776:Cognitive Complexity of methods should not be too high", Justification = "N/A")]
        public async Task<ReponseService> MettreAJourEpargne(MettreAJourEpargneRequete requete)
        {
            var reponse = new ReponseService();
            List<string> ajustementRuleSet = new List<string>();
            List<Task> notificationTasks = new List<Task>();
            List<ValidationMessage> notificationMessages = new List<ValidationMessage>();

            using (IIPAFendeVanDbContext contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.NONE))
            {
                //Configuration Base de donnees
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;
                IPAPolicyEx policeEF = await contexteBD.IPAPolicyEx.Include(i => i.IPAEpargne.IPAVersementRetraits).FirstOrDefaultAsync(c => c.PolicyId == requete.PoliceId);

                //Je lance l'exception si l'illustration n'est pas trouvée.
                if (policeEF == null)
                {
                    throw new ServiceException(Resources.journal_0067);
                }
                //Je lance une exception si les champs sont null ou si la liste contient un champ non défini.
                if (requete.Champs == null || requete.Champs.Any(a => a.NomChamps == default(ChampMiseAJourEpargne)))
                {
                    throw new ServiceException(Resources.journal_0043);
                }

                //Je vais chercher la valeur de chaque champs
                foreach (MettreAJourEpargneNomValeur champs in requete.Champs)
                {
                    // Fields are applied in request order. Changing ModeDepot reinitialises the
                    // mode's settings, so a later field in the same request can overwrite those
                    // defaults.
                    switch (champs.NomChamps)
                    {
                        case ChampMiseAJourEpargne.ModeDepot:
                            {
                                await MettreAJourModeDepot(requete, policeEF, ajustementRuleSet);
                                break;
                            }
                        case ChampMiseAJourEpargne.MontantSpecifie:
                            {
                                await MettreAJourMontantSpecifie(requete, policeEF, ajustementRuleSet, notificationTasks);
                                break;
                            }
                        case ChampMiseAJourEpargne.DureeDepot:
                            {
                                await MettreAJourDureeDepot(requete, policeEF, ajustementRuleSet);
                                break;
                            }
                        case ChampMiseAJourEpargne.TauxImpot:
                            {
                                MettreAJourTauxImpot(requete, policeEF, ajustementRuleSet);
                                break;
                            }
                        case ChampMiseAJourEpargne.TauxCompteTransitoire:
                            {
                                MettreAJourTauxCompteTransitoire(requete, policeEF, ajustementRuleSet);
                                break;
                            }
                        case ChampMiseAJourEpargne.TauxRendementInitial:
                            {
                                MettreAJourTauxRendementInitial(requete, policeEF, ajustementRuleSet);
                                break;
                            }
                        case ChampMiseAJourEpargne.TauxRendementInitialDuree:
                            {
                                MettreAJourTauxRendementInitialDuree(requete, policeEF, ajustementRuleSet);
                                break;
                            }
                        case ChampMiseAJourEpargne.TauxRendementFinal:
                            {
                                MettreAJourTauxRendementFinal(requete, policeEF, ajustementRuleSet);
                                break;
                            }
                        case ChampMiseAJourEpargne.InclureVersements:
                            {
                                MettreAJourInclureVersements(requete, policeEF);
                                break;
                            }
                        case ChampMiseAJourEpargne.InclureRetraits:
                            {
                                MettreAJourInclureRetraits(requete, policeEF);
                                break;
                            }
                        case ChampMiseAJourEpargne.CalculerRetraitNet:
                            {
                                MettreAJourCalculerRetraitNet(requete, policeEF);
                                break;
                            }
                        default:
                            break;
                    }
                }

                //Je call l'ajusteur pour les modifications de dépôt selon la liste des règles à appliquer.
                if (ajustementRuleSet.Any())
                {
                    notificationMessages = await _adjustmentHelper.AdjustEntityAsync(
                            policeEF.IPAEpargne,
                            EntityType.IPAEpargne,
                            ajustementRuleSet.ToArray());
                }

                // Marking the platform out of date and invalidating the calculations happen before
                // the notifications, so listeners see the saved state.
                _servicePolice.RendrePlateformeObsolete(policeEF, contexteBD);
                await _servicePolice.InvaliderCalculsEtSauvegarder(policeEF, contexteBD, false);

                //Place the notifications on the message bus.
                foreach (MettreAJourEpargneNomValeur champs in requete.Champs)
                {
                    Task<Response> depotFieldChangedNotification = _mediator.NotifyAsync(new EpargneFieldChangedNotification
                    {
                        EntityId = policeEF.IPAEpargne.IdEpargne,
                        FieldName = champs.NomChamps.ToString(),
                        ModelFieldName = champs.NomChamps.ToString(),
                        Epargne = policeEF.IPAEpargne,
                        PolicyId = requete.PoliceId,
                        FieldValue = champs.Valeur,
                        AdjustmentMessages = notificationMessages
                    });
                    notificationTasks.Add(depotFieldChangedNotification);
                }

                // Waits for the notifications collected from the field handlers as well as the
                // per-field change notifications.
                await Task.WhenAll(notificationTasks);

                reponse.EstSucces = true;
                return reponse;
            }
        }
        /// <summary>
        /// La méthode asynchrone qui permet de mettre à jour les éléments de l'épargne comprenant taux de rendement et la durée du taux de rendement initial.
        /// </summary>
        /// <param name="requete">La requête qui contient l'identifiant de la police et les valeurs des attributs de l'épargne.</param>
        /// <returns> La réponse du service sur la réussite ou non de l'opération.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Major Code Smell", "S3776:La complexité cognitive des méthodes ne devrait pas être trop élevée", Justification = "<En attente>")]
        public async Task<ReponseService> MettreAJourEpargneTauxRendementInitialDuree(MettreAJourEpargneRequete requete)
        {
            var reponse = new ReponseService();
            List<string> ajustementRuleSet = new List<string>();
            List<Task> notificationTasks = new List<Task>();
            List<ValidationMessage> notificationMessages = new List<ValidationMessage>();

            using (IIPAFendeVanDbContext contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.NONE))
            {
                //Configuration Base de donnees
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;
                IPAPolicyEx policeEF = await contexteBD.IPAPolicyEx.Include(i => i.IPAEpargne.IPAVersementRetraits).FirstOrDefaultAsync(c => c.PolicyId == requete.PoliceId);

                //Je lance l'exception si l'illustration n'est pas trouvée.
                if (policeEF == null)
                {
                    throw new ServiceException(Resources.journal_0067);
                }

                MettreAJourTauxRendementInitialDuree(requete, policeEF, ajustementRuleSet);
                //Je call l'ajusteur pour les modifications de dépôt selon la liste des règles à appliquer.
                if (ajustementRuleSet.Any())
                {
                    notificationMessages = await _adjustmentHelper.AdjustEntityAsync(
                            policeEF.IPAEpargne,
                            EntityType.IPAEpargne,
                            ajustementRuleSet.ToArray());
                }

                // Unlike MettreAJourEpargne, this method does not mark the platform as out of
                // date.
                await _servicePolice.InvaliderCalculsEtSauvegarder(policeEF, contexteBD, false);

                //Place the notifications on the message bus.
                foreach (MettreAJourEpargneNomValeur champs in requete.Champs)
                {
                    Task<Response> depotFieldChangedNotification = _mediator.NotifyAsync(new EpargneFieldChangedNotification
                    {
                        EntityId = policeEF.IPAEpargne.IdEpargne,
                        FieldName = champs.NomChamps.ToString(),
                        ModelFieldName = champs.NomChamps.ToString(),
                        Epargne = policeEF.IPAEpargne,
                        PolicyId = requete.PoliceId,
                        FieldValue = champs.Valeur,
                        AdjustmentMessages = notificationMessages
                    });
                    notificationTasks.Add(depotFieldChangedNotification);
                }

                await Task.WhenAll(notificationTasks);

                reponse.EstSucces = true;

                return reponse;
            }
        }

        /// <summary>
        /// Mettre à jour le mode de dépôt.
        /// </summary>
        /// <param name="requete">La requête</param>
        /// <param name="policeEF">La police</param>
        /// <param name="notificationRuleSet">L'ensemble des règles de notifications</param>
        /// <returns>La tâche asynchrone</returns>
        private async Task MettreAJourModeDepot(MettreAJourEpargneRequete requete, IPAPolicyEx policeEF, List<string> notificationRuleSet)
        {
            if (requete.Champs.First(f => f.NomChamps == ChampMiseAJourEpargne.ModeDepot).Valeur == null)
            {
                throw new ServiceException(Resources.journal_0043);
            }

            // Only the four listed ModeDepot values are accepted. Any other number, or text that
            // is not a number, is rejected with journal_0043.
            bool estDuBonType = int.TryParse(requete.Champs.First(f => f.NomChamps == ChampMiseAJourEpargne.ModeDepot).Valeur.ToString(), out int valeurModeDepot);
            if (!estDuBonType || (valeurModeDepot != (int)ModeDepot.MontantSpecifie && valeurModeDepot != (int)ModeDepot.DureeDepot && valeurModeDepot != (int)ModeDepot.ValeurFonds && valeurModeDepot != (int)ModeDepot.MinimumAnnuel))
            {
                throw new ServiceException(Resources.journal_0043);
            }
            policeEF.IPAEpargne.ModeDepot = (ModeDepot)valeurModeDepot;
            // InitialiserEpargne opens its own context and reloads the policy, so what it changes
            // is saved there and is not reflected in policeEF here. The later save of policeEF can
            // therefore write over fields that InitialiserEpargne has just set, such as
            // MontantSpecifie or DureeDepot.
            await InitialiserEpargne(new InitialiserEpargneRequete { ModeDepot = policeEF.IPAEpargne.ModeDepot, PoliceId = policeEF.PolicyId });
            //Le mode change: si on quittait le mode spécifié, il n'y a plus de dépôts personnalisés.
            if (policeEF.IPAEpargne.ModeDepot != ModeDepot.MontantSpecifie)
            {
                // SupprimerDepotsPersonnalises also runs in its own context and saves at once,
                // while policeEF.IPAEpargne.IPAVersementRetraits still holds the removed rows in
                // memory.
                await SupprimerDepotsPersonnalises(new SupprimerDepotsPersonnalisesRequete() { PoliceId = policeEF.PolicyId });
            }
        }
        /// <summary>
        /// Mettre à jour le montant spécifié.
        /// </summary>
        /// <param name="requete">La requête</param>
        /// <param name="policeEF">La police</param>
        /// <param name="adjustorRuleSet">L'ensemble de règles pour les ajustements</param>
        /// <param name="notificationTasks">L'ensemble des notification de l'épargne</param>
        /// <returns>La tâche asynchrone</returns>
        private async Task MettreAJourMontantSpecifie(MettreAJourEpargneRequete requete, IPAPolicyEx policeEF, List<string> adjustorRuleSet, List<Task> notificationTasks)
        {
            // A null amount is refused only in specified-amount mode. In the other modes the
            // amount can be cleared to null.
            if (policeEF.IPAEpargne.ModeDepot == ModeDepot.MontantSpecifie)
            {
                ValiderValeurNonNullPourEnum(requete, ChampMiseAJourEpargne.MontantSpecifie);
            }

            //Un changement de montant spécifié implique l'ajustement possible du dépôt maximal.
            //Je definie la règle d'ajustement
            adjustorRuleSet.Add("LimitesMontantDepotVU");

            // Reads the first entry for this field. When the same field appears more than once,
            // later entries are still handled by the switch, but they read this same first value.
            if (requete.Champs.First(f => f.NomChamps == ChampMiseAJourEpargne.MontantSpecifie).Valeur == null)
            {
                policeEF.IPAEpargne.MontantSpecifie = null;
            }
            else
            {
                policeEF.IPAEpargne.MontantSpecifie = ObtenirValeurDecimal(requete, ChampMiseAJourEpargne.MontantSpecifie);
            }


            //Le montant change et les dépôts personnalisés deviennent obsolètes: en principe, c'est impossible d'avoir des dépôts personnalisés dans un autre mode que spécifié et on vient de changer de mode ou on eut des
            //dépôt personnalisés, ce qui rendrait incohérent cette modification.
            await SupprimerDepotsPersonnalises(new SupprimerDepotsPersonnalisesRequete() { PoliceId = policeEF.PolicyId });
            //Pour qu'il n'y ait pas de notifications en double lorsque le changement provient d'un dépôt personnalisé
            if (!requete.EstAppelerParDepotPersonnalise)
            {
                //Prépare la notification d'un changement d'un dépôt personnalisé
                //---------------------------------------------------------------
                Task<Response> changementDepotPersonnaliseNotification = _mediator.NotifyAsync(new DepotPersonnaliseEnregistrementNotification()
                {
                    //Dans ce contexte, il retire tous les dépôts personnalisés
                    PossedeVersement = false
                });
                notificationTasks.Add(changementDepotPersonnaliseNotification);
                //---------------------------------------------------------------
            }
        }

        /// <summary>
        /// Mettre à jour la durée du dépôt
        /// </summary>
        /// <param name="requete">La requête</param>
        /// <param name="policeEF">La police</param>
        /// <param name="adjustorRuleSet">L'ensemble de règles pour les ajustements</param>
        /// <returns>La tâche asynchrone</returns>
        private async Task MettreAJourDureeDepot(MettreAJourEpargneRequete requete, IPAPolicyEx policeEF, List<string> adjustorRuleSet)
        {
            // Only minimum-annual mode lets the duration be null, because that mode determines the
            // duration itself.
            if (policeEF.IPAEpargne.ModeDepot != ModeDepot.MinimumAnnuel)
            {
                ValiderValeurNonNullPourEnum(requete, ChampMiseAJourEpargne.DureeDepot);
            }

            //Un changement de durée de dépôt implique un ajustement possible du montant de dépôt maxumum: celui-ci devrait croître à chaque année de durée ajoutée.
            //Je definie la règle d'ajustement
            adjustorRuleSet.Add("LimitesDureeDepotVU");
            if (requete.Champs.First(f => f.NomChamps == ChampMiseAJourEpargne.DureeDepot).Valeur == null)
            {
                policeEF.IPAEpargne.DureeDepot = null;
            }
            else
            {
                policeEF.IPAEpargne.DureeDepot = ObtenirValeurEntiere(requete, ChampMiseAJourEpargne.DureeDepot);
            }

            await MettreAJourVersementRetrait(policeEF);
        }
        /// <summary>
        /// Mettre à jour les versements et les retraits.
        /// </summary>
        /// <param name="policeEF">La police</param>
        /// <returns>La tâche asynchrone</returns>
        private async Task MettreAJourVersementRetrait(IPAPolicyEx policeEF)
        {
            if (policeEF.IPAEpargne.IPAVersementRetraits.Count != 0)
            {
                //Le nombre de versements ne doit pas être plus grand que la durée, sinon on doit réduire les versements en conséquence.
                int nbVersement = policeEF.IPAEpargne.IPAVersementRetraits.Count(v => v.TypeInfoDepot == TypeInfoDepot.Periode);
                // DureeDepot is nullable. When it is null, both comparisons are false, so the flow
                // goes to the distinct-amount branch.
                if (nbVersement > policeEF.IPAEpargne.DureeDepot)
                {
                    // Drops every period deposit from DureeDepot + 1 onward, because the lower
                    // bound is inclusive. Example: with DureeDepot 5 and 7 period deposits,
                    // durations 6 and 7 are removed.
                    await SupprimerDepotsPersonnalises(new SupprimerDepotsPersonnalisesRequete() { PoliceId = policeEF.PolicyId, Duree = policeEF.IPAEpargne.DureeDepot + 1 });
                }
                else if (nbVersement < policeEF.IPAEpargne.DureeDepot && nbVersement > 0)
                {
                    //Il y a moins de versements que la durée, il faut ajouter autant de versement que la durée le prévoit afin de conserver le versement personnalisé connu.
                    //Obtenir la durée maximale pour du savoir ou continuer à créer les versements personnalisé.
                    int dureeMax = policeEF.IPAEpargne.IPAVersementRetraits.Where(v => v.TypeInfoDepot == TypeInfoDepot.Periode).Max(p => p.Duree);
                    // The lookup is limited to period rows, so the last period deposit is the model.
                    IPAVersementRetrait dernierVersement = policeEF.IPAEpargne.IPAVersementRetraits.FirstOrDefault(p => p.TypeInfoDepot == TypeInfoDepot.Periode && p.Duree == dureeMax);
                    // Each iteration saves through CreerVersementRetrait in a separate context, so
                    // one new row is written and calculations are invalidated once per added year.
                    do
                    {
                        dureeMax++;
                        //Creer un nouveau depot specifie
                        CreerVersementRetraitRequete requeteCreerVersementretrait = new CreerVersementRetraitRequete()
                        {
                            PoliceId = policeEF.PolicyId,
                            ListeDureeMontantDepotSpecifie = new List<IDureeMontant>() { new DureeMontant() { Duree = dureeMax, Montant = dernierVersement.Montant } }
                        };
                        await CreerVersementRetrait(requeteCreerVersementretrait);
                    } while (dureeMax < policeEF.IPAEpargne.DureeDepot);

                }
                else
                {
                    //Compte le nombre de montant pour savoir s'il y a un seul montant personnalisé, si c'est le cas suvegarder le mode de depot depuis ce montant
                    int nbMontantDifferent = policeEF.IPAEpargne.IPAVersementRetraits.Select(p => p.Montant).Distinct().Count();
                    if (nbMontantDifferent == 1)
                    {
                        await SupprimerDepotsPersonnalises(new SupprimerDepotsPersonnalisesRequete() { PoliceId = policeEF.PolicyId });
                    }
                }
            }
        }
        /// <summary>
        /// Mettre à jour le taux d'impôt
        /// </summary>
        /// <param name="requete">La requête</param>
        /// <param name="policeEF">La police</param>
        /// <param name="adjustorRuleSet">L'ensemble de règles pour les ajustements</param>
        private void MettreAJourTauxImpot(MettreAJourEpargneRequete requete, IPAPolicyEx policeEF, List<string> adjustorRuleSet)
        {
            ValiderValeurNonNullPourEnum(requete, ChampMiseAJourEpargne.TauxImpot);

            adjustorRuleSet.Add("DepotTauxImpot");
            policeEF.IPAEpargne.TauxImpot = ObtenirValeurDecimal(requete, ChampMiseAJourEpargne.TauxImpot);
        }

        /// <summary>
        /// Mettre à jour le taux compte transitoire
        /// </summary>
        /// <param name="requete">La requête</param>
        /// <param name="policeEF">La police</param>
        /// <param name="notificationRuleSet">L'ensemble de règles pour les ajustements</param>
        private void MettreAJourTauxCompteTransitoire(MettreAJourEpargneRequete requete, IPAPolicyEx policeEF, List<string> notificationRuleSet)
        {
            ValiderValeurNonNullPourEnum(requete, ChampMiseAJourEpargne.TauxCompteTransitoire);

            //Je definie la règle d'ajustement
            notificationRuleSet.Add("DepotCompteTransitoire");
            policeEF.IPAEpargne.TauxCompteTransitoire = ObtenirValeurDecimal(requete, ChampMiseAJourEpargne.TauxCompteTransitoire);
        }

        /// <summary>
        /// Mettre à jour le le taux de rendement Initial
        /// </summary>
        /// <param name="requete">La requête</param>
        /// <param name="policeEF">La police</param>
        /// <param name="notificationRuleSet">L'ensemble de règles pour les ajustements</param>
        private void MettreAJourTauxRendementInitial(MettreAJourEpargneRequete requete, IPAPolicyEx policeEF, List<string> notificationRuleSet)
        {
            ValiderValeurNonNullPourEnum(requete, ChampMiseAJourEpargne.TauxRendementInitial);

            //Je definie la règle d'ajustement
            notificationRuleSet.Add("DepotRendementNetInitial");
            policeEF.IPAEpargne.TauxRendementInitial = ObtenirValeurDecimal(requete, ChampMiseAJourEpargne.TauxRendementInitial);
        }

        /// <summary>
        /// Mettre à jour le le taux de rendement initial et la durée
        /// </summary>
        /// <param name="requete">La requête</param>
        /// <param name="policeEF">La police</param>
        /// <param name="notificationRuleSet">L'ensemble de règles pour les ajustements</param>
        private void MettreAJourTauxRendementInitialDuree(MettreAJourEpargneRequete requete, IPAPolicyEx policeEF, List<string> notificationRuleSet)
        {
            ValiderValeurNonNullPourEnum(requete, ChampMiseAJourEpargne.TauxRendementInitialDuree);

            //Je definie la règle d'ajustement
            notificationRuleSet.Add("DepotDureeRendement");

            policeEF.IPAEpargne.TauxRendementDuree = ObtenirValeurEntiere(requete, ChampMiseAJourEpargne.TauxRendementInitialDuree);

            // This opens another context and reads the coverages from the database, so unsaved
            // changes on policeEF are not taken into account.
            var reponseDureeProjection = CalculerDureeProjectionParDefaut(new CalculerDureeProjectionParDefautRequete { PoliceId = requete.PoliceId });

            // A duration shorter than the default projection needs a final rate, so 0 is supplied
            // when none is set. A duration equal to the projection leaves no room for a final
            // rate, so it is cleared. A longer duration is left as it is.
            if (policeEF.IPAEpargne.TauxRendementDuree < reponseDureeProjection.Donnees.Duree && policeEF.IPAEpargne.TauxRendementFinal == null)
            {
                policeEF.IPAEpargne.TauxRendementFinal = 0m;
            }
            else if (policeEF.IPAEpargne.TauxRendementDuree == reponseDureeProjection.Donnees.Duree && policeEF.IPAEpargne.TauxRendementFinal != null)
            {
                policeEF.IPAEpargne.TauxRendementFinal = null;
            }
        }
        /// <summary>
        /// Mettre à jour le le taux de rendement Final
        /// </summary>
        /// <param name="requete">La requête</param>
        /// <param name="policeEF">La police</param>
        /// <param name="notificationRuleSet">L'ensemble de règles pour les ajustements</param>
        private void MettreAJourTauxRendementFinal(MettreAJourEpargneRequete requete, IPAPolicyEx policeEF, List<string> notificationRuleSet)
        {
            ValiderValeurNonNullPourEnum(requete, ChampMiseAJourEpargne.TauxRendementFinal);

            //Je definie la règle d'ajustement
            notificationRuleSet.Add("DepotMinMaxTauxRendementFinal");
            notificationRuleSet.Add("DepotTauxRendementFinal");
            policeEF.IPAEpargne.TauxRendementFinal = ObtenirValeurDecimal(requete, ChampMiseAJourEpargne.TauxRendementFinal);
        }

        /// <summary>
        /// Mettre à jour la propriété inclure versements
        /// </summary>
        /// <param name="requete">La requête</param>
        /// <param name="policeEF">La police</param>
        private void MettreAJourInclureVersements(MettreAJourEpargneRequete requete, IPAPolicyEx policeEF)
        {
            ValiderValeurNonNullPourEnum(requete, ChampMiseAJourEpargne.InclureVersements);
            policeEF.IPAEpargne.InclureVersements = ObtenirValeurBool(requete, ChampMiseAJourEpargne.InclureVersements);
        }

        /// <summary>
        /// Mettre à jour la propriété inclure retraits
        /// </summary>
        /// <param name="requete">La requête</param>
        /// <param name="policeEF">La police</param>
        private void MettreAJourInclureRetraits(MettreAJourEpargneRequete requete, IPAPolicyEx policeEF)
        {
            ValiderValeurNonNullPourEnum(requete, ChampMiseAJourEpargne.InclureRetraits);
            policeEF.IPAEpargne.InclureRetraits = ObtenirValeurBool(requete, ChampMiseAJourEpargne.InclureRetraits);
        }

        /// <summary>
        /// Mettre à jour la propriété calculer retrait net
        /// </summary>
        /// <param name="requete">La requête</param>
        /// <param name="policeEF">La police</param>
        private void MettreAJourCalculerRetraitNet(MettreAJourEpargneRequete requete, IPAPolicyEx policeEF)
        {
            ValiderValeurNonNullPourEnum(requete, ChampMiseAJourEpargne.CalculerRetraitNet);
            policeEF.IPAEpargne.CalculerRetraitNet = ObtenirValeurBool(requete, ChampMiseAJourEpargne.CalculerRetraitNet);
        }

        /// <summary>
        /// Permet d’obtenir la valeur décimal du type <see cref="decimal"/>.
        /// </summary>
        /// <param name="requete">La requête</param>
        /// <param name="champMiseAJourEpargne">Le champ de type <see cref="ChampMiseAJourEpargne"/>.</param>
        /// <returns>La valeur obtenue ou -1.</returns>
        private decimal ObtenirValeurDecimal(MettreAJourEpargneRequete requete, ChampMiseAJourEpargne champMiseAJourEpargne)
        {
            // Commas are turned into dots and the text is parsed with the invariant culture, so
            // both "1,5" and "1.5" give 1.5. With NumberStyles.Any a thousands separator is also
            // allowed, so "1,000" becomes "1.000", which is 1.
            if (!decimal.TryParse(requete.Champs.First(f => f.NomChamps == champMiseAJourEpargne).Valeur.ToString().Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out decimal valeurDecimal))
            {
                // Text that cannot be parsed gives -1 rather than an exception, and that -1 is
                // stored as the field's value.
                return -1;
            }
            return valeurDecimal;
        }
        /// <summary>
        /// Permet d’obtenir la valeur entiere du type <see cref="int"/> et sinon on lève une exception.
        /// </summary>
        /// <param name="requete">La requête</param>
        /// <param name="champMiseAJourEpargne">Le champ de type <see cref="ChampMiseAJourEpargne"/>.</param>
        /// <returns>La valeur obtenu ou exception.</returns>
        private int ObtenirValeurEntiere(MettreAJourEpargneRequete requete, ChampMiseAJourEpargne champMiseAJourEpargne)
        {
            bool estDuBonType = int.TryParse(requete.Champs.First(f => f.NomChamps == champMiseAJourEpargne).Valeur.ToString(), out int valeurEntiere);
            if (!estDuBonType)
            {
                throw new ServiceException(Resources.journal_0043);
            }
            return valeurEntiere;
        }
        /// <summary>
        /// Permet d’obtenir la valeur du type <see cref="bool"/> et sinon on lève une exception.
        /// </summary>
        /// <param name="requete">La requête</param>
        /// <param name="champMiseAJourEpargne">Le champ de type <see cref="ChampMiseAJourEpargne"/>.</param>
        /// <returns>La valeur obtenu ou exception.</returns>
        private bool ObtenirValeurBool(MettreAJourEpargneRequete requete, ChampMiseAJourEpargne champMiseAJourEpargne)
        {
            bool estDuBonType = bool.TryParse(requete.Champs.First(f => f.NomChamps == champMiseAJourEpargne).Valeur.ToString(), out bool valeur);
            if (!estDuBonType)
            {
                throw new ServiceException(Resources.journal_0043);
            }
            return valeur;
        }
       
        /// <summary>
        /// Je vérifie que la valeur du champs n'est pas null sinon je lance une erreur.
        /// </summary>
        /// <param name="requete">La requête</param>
        /// <param name="champsMiseAJourEpargne">Le champ de type <see cref="ChampMiseAJourEpargne"/>.</param>
        private static void ValiderValeurNonNullPourEnum(MettreAJourEpargneRequete requete, ChampMiseAJourEpargne champsMiseAJourEpargne)
        {
            if (requete.Champs.First(f => f.NomChamps == champsMiseAJourEpargne).Valeur == null)
            {
                throw new ServiceException(Resources.journal_0002);
            }
        }

        /// <summary>
        /// La méthode asynchrone qui permet de supprimer l'épargne.
        /// </summary>
        /// <param name="requete">La requête qui contient l'identifiant de la police.</param>
        /// <returns> La réponse du service sur la réussite ou non de la suppression de l'épargne.</returns>
        public async Task<ReponseService<ISupprimerEpargneReponse>> SupprimerEpargne(ISupprimerEpargneRequete requete)
        {
            ReponseService<ISupprimerEpargneReponse> reponse = new ReponseService<ISupprimerEpargneReponse>();

            using (IIPAFendeVanDbContext contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.NONE))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                IPAPolicyEx policeEF = await contexteBD.IPAPolicyEx.Include(i => i.IPAEpargne.IPAVersementRetraits).FirstOrDefaultAsync(c => c.PolicyId == requete.PoliceId);

                if (policeEF == null)
                {
                    throw new ServiceException(Resources.journal_0007);
                }

                //Je supprime tous les versements en premier
                if (policeEF.IPAEpargne != null)
                {
                    if (policeEF.IPAEpargne.IPAVersementRetraits.Any())
                    {
                        ICollection<IPAVersementRetrait> versementASupprimer = policeEF.IPAEpargne.IPAVersementRetraits.ToList();
                        foreach (IPAVersementRetrait versement in versementASupprimer)
                        {
                            contexteBD.IPAVersementRetrait.Remove(versement);
                        }
                    }

                    // The payments are removed before the savings record, so no child row is left
                    // pointing to it.
                    contexteBD.IPAEpargne.Remove(policeEF.IPAEpargne);

                    // Calculations are flagged as out of date only when a savings record existed.
                    // A policy without one is left unchanged and still returns success.
                    policeEF.CalcResultsAreUpToDate = false;
                    _outilsEstObsolete.RendreObsolete(policeEF.PolicyId);
                    contexteBD.SaveChanges();
                }

                reponse.EstSucces = true;
                return reponse;
            }
        }

        /// <summary>
        /// La méthode asynchrone qui permet de supprimer les dépôts personnalisés.
        /// </summary>
        /// <param name="requete">La requête qui contient l'identifiant de la police.</param>
        /// <returns> La réponse du service sur la réussite ou non de l'opération.</returns>
        public async Task<ReponseService<bool>> SupprimerDepotsPersonnalises(ISupprimerDepotsPersonnalisesRequete requete)
        {
            using (IIPAFendeVanDbContext contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.NONE))
            {
                //Configuration de l'appel à la base de données
                ConfigurerContexteBD(contexteBD);

                //Obtenir la police 
                IPAPolicyEx policeExt = await ObtenirIllustration(contexteBD, requete.PoliceId);

                if (policeExt == null)
                {
                    throw new ServiceException(Resources.journal_0004);
                }

                //Obtenir tous les versements
                List<IPAVersementRetrait> versementsRetraitsASupprimer = ObtenirIPAVersementsRetraitsASupprimer(policeExt, requete.Duree);
                //Supprimer dépôts personnalisés
                SupprimerIPAVersementsRetraits(contexteBD, versementsRetraitsASupprimer);
            }
            return new ReponseService<bool>() { EstSucces = true };
        }
        /// <summary>
        /// Obtenir la police avec ses versements et retraits.
        /// </summary>
        /// <param name="contexteBD">Le contexte base de données</param>
        /// <param name="policeId">L'identifiant de la police</param>
        /// <returns>Les informations de la table de l'entité framework</returns>
        private async Task<IPAPolicyEx> ObtenirIllustration(IIPAFendeVanDbContext contexteBD, int policeId)
        {
            return await contexteBD.IPAPolicyEx.Include(police => police.IPAEpargne.IPAVersementRetraits).FirstOrDefaultAsync(policeEx => policeEx.PolicyId == policeId);
        }
        /// <summary>
        /// Obtenir les versements et retraits à supprimer.
        /// </summary>
        /// <param name="policeExt">La police de l'entity framework</param>
        /// <param name="duree">La durée optionnelle à partir de laquelle il faut supprimer tous les versements.</param>
        /// <returns>Les informations de la table de l'entité framework</returns>
        private List<IPAVersementRetrait> ObtenirIPAVersementsRetraitsASupprimer(IPAPolicyEx policeExt, int? duree)
        {
            // Only period rows are affected. Lump-sum payments and withdrawals are kept.
            List<IPAVersementRetrait> versementsRetraits = policeExt.IPAEpargne.IPAVersementRetraits.FindAll(versement => versement.TypeInfoDepot == TypeInfoDepot.Periode);
            //Supprimer tous les versements personnalisés à parti d'une durée spécifié.
            if (duree.HasValue)
            {
                // The bound is inclusive: rows with a duration greater than or equal to duree are
                // removed.
                versementsRetraits = versementsRetraits.FindAll(versement => versement.Duree >= duree.Value);
            }
            return versementsRetraits;
        }
        /// <summary>
        /// Supprmer les dépôts retraitsversements et retraits de l'illustration.
        /// </summary>
        /// <param name="contexteBD">Le contexte de l'entité frameword</param>
        /// <param name="versementsRetraits">les versements et retraits à supprimer</param>
        private void SupprimerIPAVersementsRetraits(IIPAFendeVanDbContext contexteBD, List<IPAVersementRetrait> versementsRetraits)
        {
            //Supprimer tous les versements personnalisés
            foreach (IPAVersementRetrait versement in versementsRetraits)
            {
                contexteBD.IPAVersementRetrait.Remove(versement);
            }
            contexteBD.SaveChanges();
        }

        /// <summary>
        /// La méthode asynchrone qui permet d'enregistrer les versements ou retraits forfaitaires.
        /// </summary>
        /// <param name="requete">La requête qui contient l'identifiant de la police.</param>
        /// <returns> La réponse du service sur la réussite ou non de l'opération.</returns>
        public async Task<ReponseService<EnregistrerVersForfaitaireRetraitReponse>> EnregistrerVersForfaitaireRetrait(EnregistrerVersForfaitaireRetraitRequete requete)
        {
            List<ValidationMessage> adjustmentMessages = new List<ValidationMessage>();
            using (IIPAFendeVanDbContext contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.NONE))
            {
                //Configuration Base de donnees
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                IPAPolicyEx policyEF = await contexteBD.IPAPolicyEx
                .Include(I => I.IPAEpargne.IPAVersementRetraits)
                .FirstOrDefaultAsync(c => c.PolicyId == requete.PoliceId);

                // When the policy is not found, policyEF is null and this line throws a
                // NullReferenceException instead of the service error.
                if (policyEF.IPAEpargne == null)
                {
                    throw new ServiceException(Resources.journal_0004);
                }

                //Supprimer tous les vers. et retraits forfaitaires
                //Du même coup, je supprime les retraits pour respecter la contraintes 2C IPA-CP-01, 2D pour les retraits, soit une seule liste à la fois peut contenir des valeurs
                IEnumerable<IPAVersementRetrait> versementsRetraitsASupprimer = policyEF.IPAEpargne.IPAVersementRetraits.Where(r => r.TypeInfoDepot == TypeInfoDepot.Retrait || r.TypeInfoDepot == TypeInfoDepot.VersementForfaitaire);

                for (int i = versementsRetraitsASupprimer.Count() - 1; i >= 0; i--)
                {
                    contexteBD.IPAVersementRetrait.Remove(versementsRetraitsASupprimer.ElementAt(i));
                }

                //Enregistrer les versements et les retraits forfaitaires
                if (requete.ListeVersementsForfaitaires != null)
                {
                    foreach (VersementForfaitaireRetrait versementRetrait in requete.ListeVersementsForfaitaires)
                    {
                        EnregistrerVersementForfaitaire(versementRetrait, policyEF);

                    }
                }
                if (requete.ListeRetrait != null)
                {
                    foreach (VersementForfaitaireRetrait versementRetrait in requete.ListeRetrait)
                    {
                        EnregistrerRetrait(versementRetrait, policyEF);
                    }
                }

                // The checks run in sequence, and each stage runs only if the one before it
                // produced no message, so at most one stage reports errors.
                adjustmentMessages.AddRange(await _validationHelper.ValidateEntityAsync(policyEF.IPAEpargne,
                    EntityType.IPAEpargne,
                    new[] { "EpargneCoherenceDureesVFDureesProjection" }));

                if (!adjustmentMessages.Any())
                {
                    adjustmentMessages.AddRange(await _validationHelper.ValidateEntityAsync(policyEF.IPAEpargne,
                        EntityType.IPAEpargne,
                        new[] { "EpargneMontantVersementForfaitaire" }));

                    if (!adjustmentMessages.Any())
                    {
                        adjustmentMessages.AddRange(await _validationHelper.ValidateEntityAsync(policyEF.IPAEpargne,
                            EntityType.IPAEpargne,
                            new[] { "EpargneMontantRetrait" }));
                    }
                }

                // The changes are saved only when every check passes. When a check fails, nothing
                // is saved, and the notification is still sent with the messages.
                if (!adjustmentMessages.Any())
                {
                    _servicePolice.RendrePlateformeObsolete(policyEF, contexteBD);
                    await _servicePolice.InvaliderCalculsEtSauvegarder(policyEF, contexteBD, false);
                }
                Task<Response> enregistrerVersForfaitaireRetraitNotification = _mediator.NotifyAsync(new VersementForfaitaireEnregistrementNotification()
                {
                    AdjustmentMessages = adjustmentMessages,
                    PolicyId = policyEF.PolicyId,
                    PossedeVersement = policyEF.IPAEpargne.IPAVersementRetraits.Any(r => r.TypeInfoDepot == TypeInfoDepot.Retrait || r.TypeInfoDepot == TypeInfoDepot.VersementForfaitaire)
                });
                List<Task> notificationTasks = new List<Task>() { enregistrerVersForfaitaireRetraitNotification };
                await Task.WhenAll(notificationTasks);



                var reponse = new ReponseService<EnregistrerVersForfaitaireRetraitReponse>()
                {
                    EstSucces = !adjustmentMessages.Any()
                };

                return reponse;
            }
        }
        /// <summary>
        /// Enregistrer les versements forfaitaires.
        /// </summary>
        /// 
        /// <param name="versementRetrait">Le versement forfaitaire</param>
        /// <param name="policyEF">La police</param>
        private void EnregistrerVersementForfaitaire(VersementForfaitaireRetrait versementRetrait, IPAPolicyEx policyEF)
        {
            EnregistrerVersementForfaitaireRetrait(versementRetrait, policyEF, TypeInfoDepot.VersementForfaitaire);
        }
        /// <summary>
        /// Enregistrer les Retrais.
        /// </summary>
        /// 
        /// <param name="versementRetrait">Le retrait</param>
        /// <param name="policyEF">La police</param>
        private void EnregistrerRetrait(VersementForfaitaireRetrait versementRetrait, IPAPolicyEx policyEF)
        {
            EnregistrerVersementForfaitaireRetrait(versementRetrait, policyEF, TypeInfoDepot.Retrait);
        }
        /// <summary>
        /// Enregistrer les versements et retraits forfaitaires.
        /// </summary>
        /// <param name="versementRetrait">Le versement forfaitaire ou retrait</param>
        /// <param name="policyEF">La police</param>
        /// <param name="typeDepot">Le type de dépôt <see cref="TypeInfoDepot"/></param>
        private void EnregistrerVersementForfaitaireRetrait(VersementForfaitaireRetrait versementRetrait, IPAPolicyEx policyEF, TypeInfoDepot typeDepot)
        {
            // Rows with a zero amount are skipped, so a zero clears that duration.
            if (versementRetrait.Montant != 0m)
            {
                policyEF.IPAEpargne.IPAVersementRetraits.Add(new IPAVersementRetrait
                {
                    IPA_EpargneId = policyEF.IPAEpargne.IdEpargne,
                    TypeInfoDepot = typeDepot,
                    Duree = versementRetrait.Duree,
                    Montant = versementRetrait.Montant
                });
            }
        }
        /// <summary>
        /// Le constructeur de la classe.
        /// </summary>
        /// <param name="dbContextFactory">La racine de l'application</param>
        /// <param name="serviceProtection">Le service de la protection</param>
        /// <param name="servicePolice">Le service de la police</param>
        /// <param name="outilsEstObsolete">les outils pour affecter l'attribut ou non-obseléte</param>
        /// <param name="adjustmentHelper">L'aide pour effectuer les ajustements nécessaires</param>
        /// <param name="validationHelper">L'aide pour effectuer les validations nécessaires</param>
        /// <param name="mediator">The mediator</param>
        /// <param name="adjustmentRulesProvider">The IPA rules provider</param>
        /// <param name="serviceConfigurationProduit">Le service de configuration du produit</param>
        public Epargne(
            IFendeVanDbContextFactory dbContextFactory,
            IProtection serviceProtection, 
            IPolice servicePolice,
            IOutilsEstObsolete outilsEstObsolete, 
            IAdjustmentHelper adjustmentHelper, 
            IIPAValidationHelper validationHelper,
            IMediator mediator,
            IIPAAdjustmentRulesProvider adjustmentRulesProvider,
            IConfigurationProduit serviceConfigurationProduit)
        {
            _dbContextFactory = dbContextFactory;
            _serviceProtection = serviceProtection;
            _servicePolice = servicePolice;
            _adjustmentHelper = adjustmentHelper;
            _mediator = mediator;
            _serviceConfigurationProduit = serviceConfigurationProduit;
            _outilsEstObsolete = outilsEstObsolete;
            _validationHelper = validationHelper;
        }
        /// <summary>
        /// Configurer les critères d'appels au service pour ne pas avoir d'enregistrement inutilisé dans la structure de retour des données.
        /// </summary>
        /// <param name="contexteBD">Le contexte de la base de données</param>
        public void ConfigurerContexteBD(IIPAFendeVanDbContext contexteBD)
        {
            contexteBD.Configuration.ProxyCreationEnabled = false;
            contexteBD.Configuration.LazyLoadingEnabled = false;
        }
        /// <summary>
        /// Creer retrait versement retrait requete.
        /// </summary>
        /// <param name="requete">Les informations de la requête contenant les informations à insérer en base de données</param>
        /// <returns>Une réponse de type <see cref="ReponseService{T}"/>.</returns>
        public async Task<ReponseService<bool>> CreerVersementRetrait(ICreerVersementRetraitRequete requete)
        {
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.NONE))
            {
                //Configuration Base de donnees
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;
                var policeEF = await contexteBD.IPAPolicyEx
                    .Include(i => i.IPAEpargne.IPAVersementRetraits)
                    .FirstOrDefaultAsync(c => c.PolicyId == requete.PoliceId);

                // When the policy is not found, policeEF is null and this loop throws. The new
                // rows get their epargne key from the navigation property when saved.
                foreach (IDureeMontant itemDureeMontant in requete.ListeDureeMontantDepotSpecifie)
                {
                    policeEF.IPAEpargne.IPAVersementRetraits.Add(new IPAVersementRetrait
                    {
                        Duree = itemDureeMontant.Duree,
                        Montant = itemDureeMontant.Montant,
                        TypeInfoDepot = TypeInfoDepot.Periode
                    });

                }

                _servicePolice.RendrePlateformeObsolete(policeEF, contexteBD);
                await _servicePolice.InvaliderCalculsEtSauvegarder(policeEF, contexteBD, false);
            }
            ReponseService<bool> reponse = new ReponseService<bool>() { Donnees = true, EstSucces = true, Messages = new List<Message>() };
            return reponse;
        }
        #endregion
    }
}
