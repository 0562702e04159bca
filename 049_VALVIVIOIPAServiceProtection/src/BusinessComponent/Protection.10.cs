using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Data.Entity;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.Helper;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.BusinessWorkflow.Reponse;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Commands;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Workflows.Coverages.Notifications;
using ShortBus;
using Coverage = FendeVan.Core.Models.Coverage;
using PolicyProduct = FendeVan.Core.Models.ACORD2.PolicyProduct;
using IAssure = VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.IAssure;
using SupprimerVersementsForfaitairesRequete = VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete.SupprimerVersementsForfaitairesRequete;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's

namespace VALVIVIO.IPA.Service.Protection.BusinessComponent
{

    /// <summary>
    /// Classe contenant les opérations du composant métier protection
    /// </summary>
    public partial class Protection : IProtection, VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IAssure
    {
        /// <summary>
        /// Permet d'obtenir les assurés d'une protection donnée.
        /// </summary>
        /// <param name="protectionId">Identifiant de la protection concernée</param>
        /// <returns>Réponse de service contenant les assurés</returns>
        public async Task<ReponseService<IEnumerable<IAssure>>> ObtenirAssuresProtection(int protectionId)
        {
            var resultat = new ReponseService<IEnumerable<IAssure>>
            {
                EstSucces = true,
                Donnees = await ObtenirAssuresProtection(protectionId, null, null)
            };

            return resultat;
        }

        internal async Task<IEnumerable<IAssure>> ObtenirAssuresProtection(int protectionId, AgeCalculationMethod? methodeCalculAge, DateTime? dateReference)
        {
            using (IIPAFendeVanDbContext contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.DesIPAWeb))
            {
                // Proxies and lazy loading are turned off, so Insured and Participant are
                // available only through the explicit Include below.
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                var assures = contexteBD.IPAInsuredCoverageEx
                                        .AsNoTracking()
                                        .Include(x => x.Insured.Participant)
                                        .Where(x => x.CoverageId == protectionId)
                                        .ToList();

                // A coverage with no insured is treated as an error, not as an empty list.
                if (!assures.Any())
                {
                    throw new ServiceException(VALVIVIO.IPA.Service.Protection.Properties.Resources.journal_0007);
                }

                // Null age method and reference date are passed through when called from the
                // public overload.
                return assures.Select(x => _assureAS.AssemblerAssure(x, methodeCalculAge, dateReference))
                              .ToList();
            }
        }

        private async Task<List<int>> SupprimerAssuresSecondaires(Coverage protection, ContexteModifierProtection contexte, UpdateCoverageCommand command,
            List<CoverageFieldChangedNotification> notifications, IIPAFendeVanDbContext contexteBD)
        {
            var garantiesSupprimeesIds = new List<int>();
            // Iterates from the last index down to zero so that removing a secondary insured from
            // InsuredCoverages does not shift the positions still to be visited; with three
            // entries, indexes 2, 1, 0 are read in that order.
            for (int i = protection.InsuredCoverages.Count() - 1; i >= 0; i--)
            {
                if (protection.InsuredCoverages.ElementAt(i).InsuredType != InsuredType.Primary)
                {
                    // The insured id is captured before deletion because the entry at this index
                    // may no longer be readable once SupprimerAssureSansValidation has run, and
                    // the notification needs it as its value.
                    var deletedid = protection.InsuredCoverages.ElementAt(i).InsuredId;
                    // The ids returned are those of the coverages removed along with the insured;
                    // they are gathered and returned to the caller, and nothing here validates the
                    // removal.
                    var garantiesSupprimees = await SupprimerAssureSansValidation((IPACoverageEx)protection, protection.InsuredCoverages.ElementAt(i).Insured, command, contexteBD);
                    garantiesSupprimeesIds.AddRange(garantiesSupprimees);
                    notifications.Add(new CoverageFieldChangedNotification
                    {
                        ActionType = CommandActionType.UpdateEntity,
                        EntityId = contexte.Command.Coverage.OldInsuredId ?? contexte.Command.EntityId,
                        FieldName = contexte.Command.FieldName,
                        FieldValue = deletedid,
                        ModelFieldName = "SupprimerAssure",
                        ConnectionId = contexte.Command.ConnectionId,
                        Coverage = protection,
                        PolicyId = contexte.Police.PolicyId,
                        AdjustmentMessages = null
                    });
                }
            }

            return garantiesSupprimeesIds;
        }

        /// <summary>
        /// Créer les options obligatoires de la protection selon les paramètres du produit
        /// </summary>
        /// <param name="police">La police maître</param>
        /// <param name="protectionEF">La protection établie</param>
        /// <param name="policyProduct">Le produit de la police</param>
        /// <param name="coverageProduct">Le produit de la protection</param>
        public async Task CreerOptionsObligatoires(IPAPolicyEx police, IPACoverageEx protectionEF, PolicyProduct policyProduct, CoverageProduct coverageProduct)
        {
            // Assumes the policy product extension is always this IPA type; any other type makes
            // the cast throw.
            var policyProductOlifeExtension = (IPAPolicyProductOLifEExtension)policyProduct.OLifEExtension;

            // Mandatory options are created only for the "CI" category; any other category leaves
            // the coverage with no options.
            if (policyProductOlifeExtension.IPACategorie == "CI")
            {
                var coverageProductOlifeExtension = (IPACoverageProductOLifEExtension)coverageProduct.OLifEExtension;

                // GRP is created before GRPD; both steps run and each looks at its own mandatory
                // flag.
                await CreerOptionGRPParDefaut(police, protectionEF, coverageProductOlifeExtension);
                await CreerOptionGRPDParDefaut(police, protectionEF, coverageProductOlifeExtension);
            }
        }

        private async Task CreerOptionGRPParDefaut(IPAPolicyEx police, IPACoverageEx protectionEF, IPACoverageProductOLifEExtension coverageProductOlifeExtension)
        {
            // The flag is nullable, so null counts as not mandatory.
            if (coverageProductOlifeExtension.IPAGRPObligatoire == true)
            {
                // A default code set on the product takes priority; otherwise the code is looked
                // up for the coverage, and a null result means no option is created.
                CoverageProductCode? codeProduit = coverageProductOlifeExtension.IPAGRPDefaut ?? await ObtenirCodeProduitOptionACreer(protectionEF.CoverageId, "GRP");
                await CreerOption(police, protectionEF, codeProduit);
            }
        }

        private async Task CreerOptionGRPDParDefaut(IPAPolicyEx police, IPACoverageEx protectionEF, IPACoverageProductOLifEExtension coverageProductOlifeExtension)
        {
            if (coverageProductOlifeExtension.IPAGRPDObligatoire == true)
            {
                var codeProduit = await ObtenirCodeProduitOptionACreer(protectionEF.CoverageId, "GRPD");
                await CreerOption(police, protectionEF, codeProduit);
            }
        }

        private async Task CreerOption(IPAPolicyEx police, IPACoverageEx protectionEF, CoverageProductCode? codeProduit)
        {
            if (codeProduit.HasValue)
            {
                // The option is attached to the first insured on the coverage, so at least one
                // InsuredCoverage must exist.
                await _optionWF.AjouterOption(new AjouterOptionRequete
                {
                    AssureId = protectionEF.InsuredCoverages.First().InsuredId,
                    CodeProduit = codeProduit.Value,
                    PoliceId = police.PolicyId,
                    ProtectionParentId = protectionEF.CoverageId,
                    TypeProduit = CoverageType.Option
                });
            }
        }

        /// <summary>
        /// Réinitialiser la durée d'un projet
        /// </summary>
        public async Task<ReponseService<IReinitialiserDureeReponse>> ReinitialiserDuree(IIPAFendeVanDbContext contexteBD, IPACoverageEx protection, int? duree)
        {
            var resultat = new ReponseService<IReinitialiserDureeReponse>()
            {
                Donnees = new ReinitialiserDureeReponse(),
                EstSucces = true
            };

            // The rest of the method runs only for this single product code; for any other
            // product, a successful response is returned with no duration and nothing is changed.
            if (_currentInformationService.GetProductCode() != "1037400002")
            {
               return resultat;
            }
            
            // The null check comes after the product test, so for other products a null protection
            // still yields success instead of an exception.
            if(protection == null)
            {
                throw new ServiceException(VALVIVIO.IPA.Service.Protection.Properties.Resources.journal_0007);
            }

            // This also records the chosen duration in the response, whether or not it differs
            // from the stored one.
            var nouvelleDuree = SelectionnerLaDuree(duree, resultat, protection);

            // The save and notification happen only when the duration actually changes; the
            // savings plan is still brought in line with the default projection either way.
            if (protection.CoverageDuration != nouvelleDuree)
            {
                await GererChangementDureeProjection(contexteBD, protection, nouvelleDuree);
            }

            var reponseDureeProjection = _bcEpargne.CalculerDureeProjectionParDefaut(new CalculerDureeProjectionParDefautRequete
            {
                PoliceId = protection.PolicyId
            });

            // The plan is found through the policy's IdEpargne. When no plan matches, the savings
            // updates are skipped and the response stays successful.
            var epargne = contexteBD.IPAEpargne.FirstOrDefault(e => e.IdEpargne == ((IPAPolicyEx)protection.Policy).IdEpargne);

            if (epargne != null)
            {
                await MettreAJourEpargne(protection, epargne, reponseDureeProjection);
            }

            return resultat;
        }

        private int SelectionnerLaDuree(int? duree, ReponseService<IReinitialiserDureeReponse> resultat, IPACoverageEx protection)
        {
            // An explicit duration takes priority; null falls back to the coverage's default, so
            // passing 0 forces a zero duration and does not select the default.
            int dureeApply = duree ?? ObtenirDureeParDefautProtection(protection);
            resultat.Donnees.Duree = dureeApply;

            return dureeApply;
        }
       
        private async Task MettreAJourEpargne(IPACoverageEx protection, IPAEpargne epargne, ReponseService<VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse.ICalculerDureeProjectionParDefautReponse> reponseDureeProjection)
        {
            // All three savings updates use the default projection duration computed from the
            // policy, not the duration just chosen for the coverage.
            await MettreAJourDureeDepot(protection, epargne, reponseDureeProjection);
            await MettreAJourDureeTaux(protection, epargne, reponseDureeProjection);
            // Lump-sum payments are removed on every call, relative to the projection duration,
            // whether or not any duration changed.
            await SupprimerVersementsEtRetraits(protection, epargne, reponseDureeProjection);
        }

        private async Task SupprimerVersementsEtRetraits(IPACoverageEx protection, IPAEpargne epargne, ReponseService<VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse.ICalculerDureeProjectionParDefautReponse> reponseDureeProjection)
        {
            if (epargne != null)
            {
                await _bcEpargne.SupprimerVersementsForfaitaires(new SupprimerVersementsForfaitairesRequete
                {
                    PoliceId = protection.PolicyId,
                    Duree = reponseDureeProjection.Donnees.Duree
                });
            }
        }

        private async Task MettreAJourDureeTaux(IPACoverageEx protection, IPAEpargne epargne, ReponseService<VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse.ICalculerDureeProjectionParDefautReponse> reponseDureeProjection)
        {
            if (epargne.TauxRendementDuree != reponseDureeProjection.Donnees.Duree)
            {
                await _bcEpargne.MettreAJourEpargneTauxRendementInitialDuree(new MettreAJourEpargneRequete()
                {
                    Champs = new List<MettreAJourEpargneNomValeur>()
                    {
                        new MettreAJourEpargneNomValeur()
                        {
                            NomChamps = ChampMiseAJourEpargne.TauxRendementDuree,
                            Valeur = reponseDureeProjection.Donnees.Duree
                        }
                    },
                    PoliceId = protection.PolicyId
                });
            }
        }

        private async Task MettreAJourDureeDepot(IPACoverageEx protection, IPAEpargne epargne, ReponseService<VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse.ICalculerDureeProjectionParDefautReponse> reponseDureeProjection)
        {
            // The deposit duration is left as it is for PAD deposit mode, even when it differs
            // from the projection.
            if (epargne.DureeDepot != reponseDureeProjection.Donnees.Duree && epargne.ModeDepot != ModeDepot.PAD)
            {
                await _bcEpargne.MettreAJourEpargne(new MettreAJourEpargneRequete()
                {
                    Champs = new List<MettreAJourEpargneNomValeur>()
                    {
                        new MettreAJourEpargneNomValeur()
                        {
                            NomChamps = ChampMiseAJourEpargne.DureeDepot,
                            Valeur = reponseDureeProjection.Donnees.Duree
                        }
                    },
                    PoliceId = protection.PolicyId
                });
            }
        }

        private async Task GererChangementDureeProjection(IIPAFendeVanDbContext contexteBD, IPACoverageEx protection, int nouvelleDuree)
        {
            // The entity is changed before the notification is sent, so handlers and the
            // adjustment calculation see the new duration; the change is saved only after the
            // notification returns.
            protection.CoverageDuration = nouvelleDuree;
            await _mediateur.NotifyAsync(new CoverageFieldChangedNotification
            {
                ActionType = CommandActionType.UpdateEntity,
                EntityId = protection.CoverageId,
                FieldName = "Duree",
                FieldValue = nouvelleDuree,
                ModelFieldName = "Duree",
                ConnectionId = "0",
                Coverage = protection,
                PolicyId = protection.PolicyId,
                AdjustmentMessages = _adjustmentHelper.AdjustEntityAsync(protection, EntityType.Coverage, "CoverageDuration").Result,
            });

            // Saves every pending change on the shared context, including any made by notification
            // handlers on it.
            await contexteBD.SaveChangesAsync();
        }

        /// <summary>
        /// Effectue les validations unitaires
        /// </summary>
        /// <param name="policeEntite">police actuelle</param>
        public void EffectuerValidationsUnitaires(IPAPolicyEx policeEntite)
        {
            if (policeEntite == null)
            {
                throw new ServiceException(VALVIVIO.IPA.Service.Protection.Properties.Resources.journal_0004);
            }

            var reponseConfigProduit = _configurationProduitService.ObtenirLimites(policeEntite.PolicyProductCode);
            if (!reponseConfigProduit.EstSucces)
            {
                throw new ServiceException(reponseConfigProduit);
            }


            // IPA_0029 - Vous devez faire une cotation spéciale pour dépasser le nombre maximal de protections sur l’estimation.
            if (policeEntite.CoveragesCounter > reponseConfigProduit.Donnees.MaxNbOfCoverages && !policeEntite.EstCotationSpeciale)
            {
                Message erreurInvalidite = new Message
                {
                    Description = VALVIVIO.IPA.Service.Protection.Properties.Resources.message_IPA0029,
                    Severite = Message.SeveriteEnum.ErreurValidation
                };

                throw new ServiceException(erreurInvalidite);
            }

        }

        /// <summary>
        /// Obtenir la famille de produit à utilisée (selon à la demande ou la configuration produit)
        /// </summary>
        /// <param name="requete">requete de création de protection</param>
        /// <param name="policyProductCode">code du produit de la police</param>
        public PolicyProductType ObtenirFamille(ICreerProtectionRequete requete, string policyProductCode)
        {
            if (requete.Famille == null)
            {
                var reponseFamilleConfigProduit = _configurationProduitService.ObtenirFamilleParDefaut(policyProductCode);
                if (!reponseFamilleConfigProduit.EstSucces)
                {
                    throw new ServiceException(reponseFamilleConfigProduit);
                }

                return reponseFamilleConfigProduit.Donnees;
            }

            // The requested family is cast directly to the enum, so its value must match a
            // PolicyProductType member.
            return (PolicyProductType)requete.Famille.Value;
        }

        /// <summary>
        /// Obtenir le produit de protection voulu
        /// </summary>
        /// <param name="policeEntite">police actuelle</param>
        /// <param name="productCode">code du produit à utilisé</param>
        public CoverageProduct ObtenirCouverture(IPAPolicyEx policeEntite, string productCode)
        {
            // Null or empty means no specific product, and the caller receives null. Any other
            // value must parse as an integer, or Int32.Parse throws.
            if (!string.IsNullOrEmpty(productCode))
            {
                var reponseProduit = _serviceProduitProtection.ObtenirProduit((CoverageProductCode)Int32.Parse(productCode), policeEntite.EstCotationSpeciale);
                if (!reponseProduit.EstSucces)
                {
                    throw new ServiceException(reponseProduit);
                }

                return reponseProduit.Donnees;
            }

            return null;
        }

        /// <summary>
        /// Créer la protection selon la requete demandée
        /// </summary>
        /// <param name="requete">requete de création de protection</param>
        public IPACoverageEx CreerProtection(CreerProtectionRequete requete)
        {
            var coverageConfigProduit = ObtenirConfigurationProtection(requete.PoliceEntite, requete.TypeProduit);
            var configSpec = ObtenirConfigurationPlateforme(requete.PoliceEntite);

            IPACoverageEx protectionEntite = new IPACoverageEx
            {
                PolicyId = requete.PoliceEntite.PolicyId,
                Policy = requete.PoliceEntite,
                ProductCode = requete.CoverageProduct?.ProductCode ?? coverageConfigProduit.CoverageProductCode,
                CoverageType = coverageConfigProduit.CoverageType,
                CoverageLivesType = coverageConfigProduit.CoverageLivesType,
                LevelTermPeriod = coverageConfigProduit.LevelTermPeriod,
                InitialGuaranteedPremiumPeriod = coverageConfigProduit.InitialGuaranteedPremiumPeriod,
                RenewalProtectionBenefit = coverageConfigProduit.RenewalProtectionBenefit,
                EarlyCoverageTermination = false,
                IPA_OffrePreferentielle = false,
                PoucentageAjustementCommission = configSpec.IPAConfiguration.IPACotationSpeciale.IPAPourcentageAjustementCommission,
                DureeAjustementPrime = configSpec.IPAConfiguration.IPACotationSpeciale.IPADureeAjustementPrime,
                PourcentageAjustementPrime = configSpec.IPAConfiguration.IPACotationSpeciale.IPAPourcentageAjustementPrime
            };
            InitialiserChampsInvalidite(requete, protectionEntite);
            InitialiserCodeProduitSupplementaire(protectionEntite);
            // The new coverage is only added to the policy's collection; nothing is saved here.
            requete.PoliceEntite.Coverages.Add(protectionEntite);

            return protectionEntite;
        }
    }
}
