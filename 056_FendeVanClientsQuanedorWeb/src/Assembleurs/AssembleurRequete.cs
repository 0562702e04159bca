/*
 * Converts web field-change input into request objects for the protection, illustration,
 * participation and savings services, and builds a few other requests straight from scalar
 * arguments. The insured and coverage methods get an UpdateCoverageCommand from AssemblerCommande,
 * carrying policy, connection, entity and raw value. They then switch on the raw FieldName to
 * choose the service ModelFieldName and copy a parsed FieldValue into one property of the business
 * entity. The option, participation and savings methods build their requests without a command,
 * each with its own field-name mapping. Every method returns newly built objects.
 */
using VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete.Participation;
using VALVIVIO.IPA.Service.Protection.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Observateur;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Workflows.Common;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Commands;
using FendeVan.Clients.Quanedor.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Clients.Quanedor.Web.Helper;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using System;
using System.Collections.Generic;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs
{
    /// <summary>
    /// Has no fields; every method works only from its arguments and, for the user search, an app
    /// setting.
    /// </summary>
    public class AssembleurRequete : IAssembleurRequete
    {
        /// <summary>
        /// Builds an update request for the insured ClientId on the given policy and protection.
        /// ProtectionId here comes from fieldChangeModel.ProtectionId, but AssemblerCommande reads
        /// EntityId.Value, so EntityId must still be set.
        /// </summary>
        public IModifierAssureRequete AssemblerModifierAssureRequete(FieldChangeInputModel fieldChangeModel)
        {

            var modifierAssureRequeste = new ModifierAssureRequete()
            {
                PoliceId = fieldChangeModel.PolicyId,
                ProtectionId = fieldChangeModel.ProtectionId,
                Assure = Observateur.Observer<VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.IAssure>(new VALVIVIO.IPA.Service.Protection.BusinessEntity.Assure()),
                Command = AssemblerCommande(fieldChangeModel)
            };
            // Switches on the raw FieldName, not the command's trimmed FieldName, so a name with a
            // "__" prefix falls into default and is sent whole as ModelFieldName.
            switch (fieldChangeModel.FieldName)
            {
                case "ClasseSelectionnee":
                    // The UI field ClasseSelectionnee is sent as UnderwritingRiskClass, and only
                    // the class extracted from the selected identifier is copied into Assure.
                    modifierAssureRequeste.Command.ModelFieldName = "UnderwritingRiskClass";
                    modifierAssureRequeste.Assure.Classe = fieldChangeModel.FieldValue.ExtractUnderwritingClassProductFromIdentifier().Value;
                    break;
                default:
                    modifierAssureRequeste.Command.ModelFieldName = fieldChangeModel.FieldName;
                    break;
            }
            modifierAssureRequeste.AssureId = fieldChangeModel.ClientId;
            // Set after the switch, so it overrides the Add default from AssemblerCommande for
            // every field name.
            modifierAssureRequeste.Command.ActionType = CommandActionType.Update;
            return modifierAssureRequeste;
        }

        /// <summary>
        /// Builds a coverage change request for protection EntityId. Each known UI field name maps
        /// to a service field name, and the parsed value goes into one property of an otherwise
        /// empty Protection. An unknown name leaves ModelFieldName unassigned and Protection empty,
        /// while the command still carries the raw FieldValue.
        /// </summary>
        public ModifierProtectionRequete AssemblerModifierProtectionRequete(FieldChangeInputModel fieldChangeModel)
        {
            var modifierProtectionRequeste = new ModifierProtectionRequete()
            {
                PoliceId = fieldChangeModel.PolicyId,
                ProtectionId = fieldChangeModel.EntityId.Value,
                Protection = new VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Protection(),
                DoitEffectuerNotifications = true,
                Command = AssemblerCommande(fieldChangeModel)
            };

            switch (fieldChangeModel.FieldName)
            {
                case "ProtectionSelectionnee":
                    modifierProtectionRequeste.Command.ModelFieldName = "CoverageLivesType";
                    // Choosing a coverage type is sent as an Add; the other cases keep the Add
                    // that AssemblerCommande set.
                    modifierProtectionRequeste.Command.ActionType = CommandActionType.Add;
                    // FieldValue must be an integer string, since int.Parse throws otherwise; the
                    // number is cast straight to CoverageLivesType.
                    modifierProtectionRequeste.Protection.TypeProtection = (CoverageLivesType)int.Parse(fieldChangeModel.FieldValue);
                    break;
                case "FamilleSelectionnee":
                    modifierProtectionRequeste.Command.ModelFieldName = "PolicyProductCode";
                    modifierProtectionRequeste.Protection.CategorieId = (PolicyProductType)int.Parse(fieldChangeModel.FieldValue);
                    break;
                case "ProduitSelectionne":
                    modifierProtectionRequeste.Command.ModelFieldName = "TermID";
                    // The selected product code is passed on as text, under the service name
                    // TermID.
                    modifierProtectionRequeste.Protection.CodeProtection = fieldChangeModel.FieldValue;
                    break;
                case "PeriodeIndemnisationSelectionnee":
                    modifierProtectionRequeste.Command.ModelFieldName = "PeriodeIndemnisation";
                    // The indemnity and waiting period values are copied as text without parsing.
                    modifierProtectionRequeste.Protection.PeriodeIndemnisation = fieldChangeModel.FieldValue;
                    break;
                case "PeriodeAttenteSelectionnee":
                    modifierProtectionRequeste.Command.ModelFieldName = "PeriodeAttente";
                    modifierProtectionRequeste.Protection.PeriodeAttente = fieldChangeModel.FieldValue;
                    break;
                case "Montant":
                    modifierProtectionRequeste.Command.ModelFieldName = "SolvedAmount";
                    // Blank input gives 0. Otherwise the trimmed text is parsed under the current
                    // culture with currency styles minus parentheses, so under an English culture
                    // "$1,500.50" gives 1500.50, while "(5)" throws instead of becoming -5.
                    modifierProtectionRequeste.Protection.Montant = string.IsNullOrWhiteSpace(fieldChangeModel.FieldValue) ? 0 : decimal.Parse(fieldChangeModel.FieldValue.Trim(), System.Globalization.NumberStyles.Currency & ~System.Globalization.NumberStyles.AllowParentheses);
                    break;
                case "resetDuree":
                    modifierProtectionRequeste.Command.ModelFieldName = "resetDuree";
                    // Resetting sends a zero duration under its own model field name resetDuree,
                    // separate from the Duree case below.
                    modifierProtectionRequeste.Protection.Duree = 0;
                    break;
                case "Duree":
                    modifierProtectionRequeste.Command.ModelFieldName = "Duree";
                    // Blank input sets the duration to 0; any other text must parse as an integer.
                    modifierProtectionRequeste.Protection.Duree = string.IsNullOrWhiteSpace(fieldChangeModel.FieldValue) ? 0 : int.Parse(fieldChangeModel.FieldValue);
                    break;
                case "OffrePreferentiel":
                    modifierProtectionRequeste.Command.ModelFieldName = "IPA_OffrePreferentielle";
                    // Convert.ToBoolean accepts "true" or "false" in any letter case, returns
                    // false for null and throws for other text.
                    modifierProtectionRequeste.Protection.OffrePreferentielle = Convert.ToBoolean(fieldChangeModel.FieldValue);
                    break;
                case "EstTransformation":
                    modifierProtectionRequeste.Command.ModelFieldName = "EstTransformation";
                    modifierProtectionRequeste.Protection.EstTransformation = Convert.ToBoolean(fieldChangeModel.FieldValue);
                    break;
                case "CodeProduitSupplementaire":
                    modifierProtectionRequeste.Command.ModelFieldName = "CodeProduitSupplementaire";
                    // Convert.ToInt32 returns 0 for null and throws for non-numeric text; the
                    // integer is then cast to CoverageProductCode.
                    modifierProtectionRequeste.Protection.CodeProduitSupplementaire = (CoverageProductCode)Convert.ToInt32(fieldChangeModel.FieldValue);
                    break;
            }

            return modifierProtectionRequeste;
        }

        /// <summary>
        /// Builds the UpdateCoverageCommand shared by the insured and coverage requests. It
        /// defaults to an Add with notifications on and an empty CoverageInformation, which callers
        /// fill in along with ModelFieldName. EntityId.Value is read here, so every caller needs
        /// EntityId set.
        /// </summary>
        private UpdateCoverageCommand AssemblerCommande(FieldChangeInputModel fieldChangeModel)
        {
            var command = new UpdateCoverageCommand
            {
                ActionType = CommandActionType.Add,
                PolicyId = fieldChangeModel.PolicyId,
                ConnectionId = fieldChangeModel.ConnectionId,
                Coverage = new CoverageInformation(),
                EntityId = fieldChangeModel.EntityId.Value,
                FieldValue = fieldChangeModel.FieldValue,
                EffectuerNotifications = true
            };
            // With a "__" separator, only the text after its first occurrence is kept, so
            // "modelCouverture__Montant" becomes "Montant"; names without it are copied whole.
            if (fieldChangeModel.FieldName.IndexOf("__", StringComparison.Ordinal) > -1)
            {
                command.FieldName = fieldChangeModel.FieldName.Substring(fieldChangeModel.FieldName.IndexOf("__", StringComparison.Ordinal) + 2);
            }
            else
            {
                command.FieldName = fieldChangeModel.FieldName;
            }

            return command;
        }

        /// <summary>
        /// Builds a request replacing insured ClientId with the insured whose id is in FieldValue,
        /// on protection EntityId. FieldValue is parsed with the current culture for
        /// AssureAjouteId, so it must hold an integer. The command records both the old and the new
        /// id in its Coverage.
        /// </summary>
        public IRemplacerAssureRequete AssemblerRemplacerAssureRequete(FieldChangeInputModel fieldChangeModel)
        {
            var r = new RemplacerAssureRequete()
            {
                PoliceId = fieldChangeModel.PolicyId,
                ProtectionId = fieldChangeModel.EntityId.Value,
                AssureAjouteId = int.Parse(fieldChangeModel.FieldValue, LocalizationHelper.GetCurrentCulture()),
                AssureRetireId = fieldChangeModel.ClientId,
                Command = AssemblerCommande(fieldChangeModel)
            };
            // Both replace methods send the change under InsuredId, with OldInsuredId naming the
            // insured being removed.
            r.Command.ModelFieldName = "InsuredId";
            r.Command.Coverage.OldInsuredId = fieldChangeModel.ClientId;
            r.Command.EffectuerNotifications = true;
            if (!string.IsNullOrWhiteSpace(fieldChangeModel.FieldValue))
            {
                r.Command.Coverage.InsuredId = int.Parse(fieldChangeModel.FieldValue, LocalizationHelper.GetCurrentCulture());
            }

            return r;
        }

        /// <summary>
        /// Same steps as AssemblerRemplacerAssureRequete, adding TypeAssure for the health care
        /// request.
        /// </summary>
        public RemplacerAssureSoinsSanteRequete AssemblerRemplacerAssureSoinsSanteRequete(FieldChangeInputModel fieldChangeModel)
        {
            // TypeAssure is Primary only when the raw FieldName equals "modelInfoAssurePrincipal"
            // exactly; any other name, including one with a "__" prefix, gives Secondary.
            var r = new RemplacerAssureSoinsSanteRequete()

            {
                PoliceId = fieldChangeModel.PolicyId,
                ProtectionId = fieldChangeModel.EntityId.Value,
                AssureAjouteId = int.Parse(fieldChangeModel.FieldValue, LocalizationHelper.GetCurrentCulture()),
                AssureRetireId = fieldChangeModel.ClientId,
                TypeAssure = fieldChangeModel.FieldName == "modelInfoAssurePrincipal" ? InsuredType.Primary : InsuredType.Secondary,
                Command = AssemblerCommande(fieldChangeModel)
            };
            r.Command.ModelFieldName = "InsuredId";
            r.Command.Coverage.OldInsuredId = fieldChangeModel.ClientId;
            r.Command.EffectuerNotifications = true;
            if (!string.IsNullOrWhiteSpace(fieldChangeModel.FieldValue))
            {
                r.Command.Coverage.InsuredId = int.Parse(fieldChangeModel.FieldValue, LocalizationHelper.GetCurrentCulture());
            }

            return r;
        }

        /// <summary>
        /// Builds a request adding an insured to protection EntityId, sent under model field
        /// AjouterAssure.
        /// </summary>
        public VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.IAjouterAssureRequete AssemblerAjouterAssureRequete(FieldChangeInputModel fieldChangeModel)
        {

            var request = new AjouterAssureRequete()
            {
                PoliceId = fieldChangeModel.PolicyId,
                ProtectionId = fieldChangeModel.EntityId.Value,
                Command = AssemblerCommande(fieldChangeModel)
            };

            request.Command.ModelFieldName = "AjouterAssure";
            // Blank FieldValue leaves InsuredId at the default of the new CoverageInformation;
            // otherwise it must parse as an integer in the current culture.
            if (!string.IsNullOrWhiteSpace(fieldChangeModel.FieldValue))
            {
                request.Command.Coverage.InsuredId = int.Parse(fieldChangeModel.FieldValue, LocalizationHelper.GetCurrentCulture());
            }

            return request;
        }

        public IObtenirAssuresRequete AssemblerObtenirAssuresRequete(int policeId)
        {
            return new ObtenirAssuresRequete()
            {
                PoliceId = policeId
            };
        }

        /// <summary>
        /// MaxResultats is read from the RechercheUtilisateur_MaxResultats app setting on each
        /// call; the other arguments are copied as given.
        /// </summary>
        public IRechercheUtilisateursRequete AssemblerRechercheUtilisateurRequete(string langue, string NomUtilisateur, string PrenomUtilisateur, 
            int? reseauId)
        {
            return new RechercheUtilisateursRequete()
            {
                Langue = langue,
                NomUtilisateur = NomUtilisateur,
                PrenomUtilisateur = PrenomUtilisateur,
                ReseauId = reseauId,
                MaxResultats = AppSettings.Get<int>("RechercheUtilisateur_MaxResultats")
            };
        }

        /// <summary>
        /// Builds an option change request for PolicyId. ProtectionId takes EntityId itself, not
        /// EntityId.Value as the coverage methods do.
        /// </summary>
        public IModifierOptionRequete AssemblerModifierOptionRequete(FieldChangeInputModel fieldChangeModel)
        {
            var modifierOptionRequete = new ModifierOptionRequete()
            {
                PoliceId = fieldChangeModel.PolicyId,
                Option = Observateur.Observer<VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.IOption>(new VALVIVIO.IPA.Service.Protection.BusinessEntity.Option { ProtectionId = fieldChangeModel.EntityId})
            };
            modifierOptionRequete.Option.ProtectionId = fieldChangeModel.EntityId;
            // Only MontantOption and SurprimePermanante are handled; any other field name returns
            // a request carrying just the policy and protection ids.
            switch (fieldChangeModel.FieldName)
            {
                case "MontantOption":
                    // Blank input gives null, not 0; otherwise Convert.ToDecimal parses the text
                    // under the current culture.
                    if (String.IsNullOrWhiteSpace(fieldChangeModel.FieldValue))
                    {
                        modifierOptionRequete.Option.Montant = null;
                    }
                    else
                    {
                        modifierOptionRequete.Option.Montant = Convert.ToDecimal(fieldChangeModel.FieldValue);
                    }
                    break;
                case "SurprimePermanante":
                    // Blank input gives null; otherwise the text must parse as an integer
                    // percentage.
                    if (String.IsNullOrWhiteSpace(fieldChangeModel.FieldValue))
                    {
                        modifierOptionRequete.Option.PourcentageSurprimePrime = null;
                    }
                    else
                    {
                        modifierOptionRequete.Option.PourcentageSurprimePrime = Convert.ToInt32(fieldChangeModel.FieldValue);
                    }
                    break;
            }
            return modifierOptionRequete;
        }

        /// <summary>
        /// Renaming and status changes both build a ModifierIllustrationRequete, each setting only
        /// its own property besides PortfolioId.
        /// </summary>
        public IModifierIllustrationRequete AssemblerRenommerIllustrationRequete(int portfolioId, string nouveauNom)
        {
            return new ModifierIllustrationRequete()
            {
                PortfolioId = portfolioId,
                NomIllustration = nouveauNom
            };
        }

        public IApparierReferenceRequete AssemblerApparierReferenceRequete(int policyId, string numeroReferenceAppariement, string transitRemunere, string transitSource, string codeOrigineCapsil)
        {
            return new ApparierReferenceRequete()
            {
                PoliceId = policyId,
                NumeroReferenceAppariement = numeroReferenceAppariement,
                TransitRemunere = transitRemunere,
                TransitSource = transitSource,
                CodeOrigineCapsil = codeOrigineCapsil
            };
        }

        public IDupliquerIllustrationRequete AssemblerDupliquerIllustrationRequete(int portfolioId, string nouveauNom)
        {
            return new DupliquerIllustrationRequete()
            {
                PortfolioId = portfolioId,
                NomIllustration = nouveauNom
            };
        }

        public VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete.IObtenirPortfolioRequete AssemblerObtenirPortfolioRequete(int agentId, List<int> portfolioIds)
        {
            return new ObtenirPortfolioRequete()
            {
                AgentId = agentId,
                PortfolioIds = portfolioIds
            };
        }

        /// <summary>
        /// status is nullable and is passed on as given.
        /// </summary>
        public VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete.IModifierIllustrationRequete AssemblerModifierStatus(int portfolioId, int? status)
        {
            return new ModifierIllustrationRequete()
            {
                PortfolioId = portfolioId,
                Status = status
            };
        }

        /// <summary>
        /// Builds a participation update for PolicyId; the same FieldName drives both the value
        /// conversion and the target field, with notification turned on.
        /// </summary>
        public MettreAJourParticipationRequete AssemblerModifierVieParticipationRequete(FieldChangeInputModel fieldChangeModel)
        {
            return new MettreAJourParticipationRequete()
            {
                IdPolice = fieldChangeModel.PolicyId,
                Valeur = ConvertirValeurParticipation(fieldChangeModel.FieldName, fieldChangeModel.FieldValue),
                NomChamps = ConvertirNomChampParticipation(fieldChangeModel.FieldName),
                DoitEffectuerNotification = true
            };
        }

        /// <summary>
        /// Only the two abbreviated payment fields become enum values. Enum.Parse is
        /// case-sensitive, also accepts a numeric string and throws on a name not in the enum.
        /// Every other field passes the raw string, including DureePaiementAbrege.
        /// </summary>
        private object ConvertirValeurParticipation(string nomChamp, string valeur)
        {
            switch (nomChamp)
            {
                case "CodePaiementAbrege":
                    return Enum.Parse(typeof(CodePaiementAbrege), valeur);
                case "TypeDureePaiementAbrege":
                    return Enum.Parse(typeof(TypeDureePaiementAbrege), valeur);
                default:
                    return valeur;
            }

        }

        /// <summary>
        /// Maps UI field names to the service update field. Several differ in name, such as
        /// CodeParticipation to OptionParticipation or DureeGarantie to CodeDureeSupplement, and
        /// any unknown name maps to Vide.
        /// </summary>
        private ChampMiseAJourParticipation ConvertirNomChampParticipation(string nomChamp)
        {
            switch (nomChamp)
            {
                case "TauxImpot":
                    return ChampMiseAJourParticipation.TauxImpot;
                case "CodeParticipation":
                    return ChampMiseAJourParticipation.OptionParticipation;
                case "CodePaiementAbrege":
                    return ChampMiseAJourParticipation.PaiementAbrege;
                case "DureePaiementAbrege":
                    return ChampMiseAJourParticipation.DureePaiementAbregeSpecifie;
                case "TypeDureePaiementAbrege":
                    return ChampMiseAJourParticipation.TypePaiementAbregeSpecifie;
                case "DureeGarantie":
                    return ChampMiseAJourParticipation.CodeDureeSupplement;
                case "EstMontantMaxSupplement":
                    return ChampMiseAJourParticipation.IndicateurMontantAssuranceSupplementaireMax;
                case "Montant":
                    return ChampMiseAJourParticipation.MontantAssuranceProtection;
                case "MontantSupplement":
                    return ChampMiseAJourParticipation.MontantAssuranceSupplementaire;
                case "MontantTotalAssurance":
                    return ChampMiseAJourParticipation.MontantTotalAssurance;
                default:
                    return ChampMiseAJourParticipation.Vide;
            }
        }

        /// <summary>
        /// Builds a savings update holding a single name-value pair, with PoliceId taken from
        /// EntityId rather than PolicyId. Each known field name yields a one-element list carrying
        /// the raw FieldValue, and an unknown name leaves Champs unassigned.
        /// </summary>
        public MettreAJourEpargneRequete AssemblerModifierEpargneRequete(FieldChangeInputModel fieldChangeModel)
        {
            var request = new MettreAJourEpargneRequete();
            request.PoliceId = fieldChangeModel.EntityId.Value;

            switch (fieldChangeModel.FieldName)
            {
                case "Montant":
                    request.Champs = new List<MettreAJourEpargneNomValeur>()
                        {
                             new MettreAJourEpargneNomValeur()
                            {
                                NomChamps = ChampMiseAJourEpargne.MontantSpecifie,
                                Valeur = fieldChangeModel.FieldValue
                              },
                        };
                    break;

                case "Periode":
                    request.Champs = new List<MettreAJourEpargneNomValeur>()
                        {
                             new MettreAJourEpargneNomValeur()
                            {
                                NomChamps = ChampMiseAJourEpargne.DureeDepot,
                                Valeur = fieldChangeModel.FieldValue
                              },
                        };
                    break;
                case "TauxCompteTransitoire":
                    request.Champs = new List<MettreAJourEpargneNomValeur>()
                        {
                            new MettreAJourEpargneNomValeur()
                            {
                                NomChamps = ChampMiseAJourEpargne.TauxCompteTransitoire,
                                Valeur = fieldChangeModel.FieldValue
                              },
                        };
                    break;
               
                case "TauxRendementInitialDuree":
                    request.Champs = new List<MettreAJourEpargneNomValeur>()
                        {
                            new MettreAJourEpargneNomValeur()
                            {
                                NomChamps = ChampMiseAJourEpargne.TauxRendementInitialDuree,
                                Valeur = fieldChangeModel.FieldValue
                              },
                        };
                    break;
                case "TauxRendementFinal":
                    request.Champs = new List<MettreAJourEpargneNomValeur>()
                        {
                            new MettreAJourEpargneNomValeur()
                            {
                                NomChamps = ChampMiseAJourEpargne.TauxRendementFinal,
                                Valeur = fieldChangeModel.FieldValue
                              },
                        };
                    break;
                case "TauxRendementInitial":
                    request.Champs = new List<MettreAJourEpargneNomValeur>()
                        {
                            new MettreAJourEpargneNomValeur()
                            {
                                NomChamps = ChampMiseAJourEpargne.TauxRendementInitial,
                                Valeur = fieldChangeModel.FieldValue
                              },
                        };
                    break;
                case "TauxImpot":
                    request.Champs = new List<MettreAJourEpargneNomValeur>()
                        {
                             new MettreAJourEpargneNomValeur()
                            {
                                NomChamps = ChampMiseAJourEpargne.TauxImpot,
                                Valeur = fieldChangeModel.FieldValue
                              },
                        };
                    break;
            }
            // Checked after the switch, so any name containing "ModeDepot" overrides a list set
            // above and is sent as ModeDepot. The match is a case-sensitive substring test.
            if (fieldChangeModel.FieldName.Contains("ModeDepot"))
            {
                request.Champs = new List<MettreAJourEpargneNomValeur>()
                        {
                             new MettreAJourEpargneNomValeur()
                            {
                                NomChamps = ChampMiseAJourEpargne.ModeDepot,
                                Valeur = fieldChangeModel.FieldValue
                              },
                        };
            }
            return request;
        }

        /// <summary>
        /// typeProtection is cast straight to CoverageLivesType; every other argument is copied
        /// into the request as given.
        /// </summary>
        public VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity.Requete.CreerIllustrationTemporaireRequete AssemblerCreerIllustrationTemporaireRequete(string plateforme, int regroupementId, int typeProtection, decimal montant, IEnumerable<int> assureIds, int idPolice)
        {
            return new VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity.Requete.CreerIllustrationTemporaireRequete()
            {
                Plateforme = plateforme,
                RegroupementId = regroupementId,
                TypeProtection = (CoverageLivesType)typeProtection,
                Montant = montant,
                AssureIds = assureIds,
                IdPolice = idPolice
            };
        }

        /// <summary>
        /// indexeIllustration defaults to 1 when the caller omits it; the other arguments are
        /// copied into the request unchanged.
        /// </summary>
        public CreerIllustrationRequete AssemblerCreerIllustrationRequete(string codePlateforme, int? portfolioId, PolicyProductType famille, string productCode, string optionProductCode, string description, bool creerPoliceVide, int indexeIllustration = 1)
        {
            return new CreerIllustrationRequete()
            {
                CodePlateforme = codePlateforme,
                PortfolioId = portfolioId,
                Famille = famille,
                ProductCode = productCode,
                OptionProductCode = optionProductCode,
                IndexeIllustration = indexeIllustration,
                Description = description,
                CreerPoliceVide = creerPoliceVide
            };
        }
    }
}
