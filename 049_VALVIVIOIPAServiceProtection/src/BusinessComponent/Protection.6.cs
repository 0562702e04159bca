using AutoMapper;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.Helper;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Utilitaire.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Utilitaire.Interface.BusinessEntity.Requete;
using FluentValidation;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Commands;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.Coverages.Notifications;
using Ninject;
using ShortBus;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

using Ressources = VALVIVIO.IPA.Service.Protection.Properties.Resources;
using ValidationConstantes = FendeVan.Core.Infrastructure.Constants.ValidationConstants;
using ModelsConstants = FendeVan.Core.Models.Constants;
using Types = FendeVan.Clients.Quanedor.Core.Types;
using IPARenseignementProPersonnelRepository = VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.Repository;
using ExtensionEntityFramework = FendeVan.Clients.Quanedor.Core.DAL.Extensions;
using ValidationMessage = FendeVan.Core.Workflows.Validation.Common.ValidationMessage;

namespace VALVIVIO.IPA.Service.Protection.BusinessComponent
{
    public partial class Protection : IProtection, IAssure
    {
        public async Task<ReponseService<IObtenirAgePremiereProtectionReponse>> ObtenirAgePremiereProtection(IObtenirAgePremiereProtectionRequete requete)
        {
            var agePremiereProtection = 0;
            var estSucces = false;
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.IPA))
            {
                // Proxies and lazy loading are switched off, so only what Include loads is
                // available. Every navigation used below must be listed in this Include.
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;
                var policy = contexteBD.Policies.Include(i => i.Coverages.Select(c => c.InsuredCoverages.Select(ic => ic.Insured.Participant))).FirstOrDefault(p => p.PolicyId == requete.PolicyId);
                if (policy != null && policy.Coverages.Any())
                {
                    // First throws when the policy has coverages but none of them is a
                    // MainProtection.
                    var premiereProtection = policy.Coverages.First(x => x.CoverageType == CoverageType.MainProtection);
                    // With a single insured, the age is that person's age at the policy's
                    // effective date. With several insured, an equivalent age is computed from the
                    // coverage instead.
                    if (premiereProtection.InsuredCoverages.Count() == 1)
                    {
                        // DateOfBirth and EffectiveDate are read with .Value, so a null on either
                        // throws here instead of producing an age.
                        agePremiereProtection =
                            _dateTool.NearestByMonthsBirthdayAgeFromDob(
                                premiereProtection.InsuredCoverages.First().Insured.Participant.DateOfBirth.Value, policy.EffectiveDate.Value);

                        estSucces = true;
                    }
                    else
                    {
                        ICalculAgeEquivResponse retourCalculAge = CalculerAgeEquivalent(premiereProtection.CoverageId);
                        agePremiereProtection = retourCalculAge.Age.Value;
                        estSucces = true;
                    }
                }

            }

            // When no policy or no coverage is found, this returns EstSucces false with an age of
            // 0. The 0 is not a real age.
            return new ReponseService<IObtenirAgePremiereProtectionReponse>
            {
                EstSucces = estSucces,
                Donnees = new ObtenirAgePremiereProtectionReponse
                {
                    AgePremiereProtection = agePremiereProtection
                }
            };
        }

        #region Public

        public ReponseService SupprimerCouverture(SupprimerCouvertureRequete requete)
        {
            // A null coverage is ignored and still reported as success.
            if (requete.Couverture != null)
            {
                // Children go first, then the case transaction, then the insured links, so that no
                // dependent row still points at this coverage when it is removed. Each child goes
                // through the same full removal.
                SupprimerCouverturesEnfant(requete.Couverture, requete.ContexteBD);
                SupprimerCaseTransaction(requete.Couverture, requete.ContexteBD);
                SupprimerInsuredCoverage(requete.Couverture, requete.ContexteBD);
                // Nothing is saved here. The caller owns the context and must call SaveChanges.
                requete.ContexteBD.Coverages.Remove(requete.Couverture);
            }

            return new ReponseService
            {
                EstSucces = true
            };
        }

        #endregion Public

        #region Validation

        public List<Message> ValiderParametres(int? policeId)
        {
            var listeAValider = new List<Message>();

            if (!policeId.HasValue)
            {
                listeAValider.Add(new Message
                {
                    Description = Ressources.journal_0004,
                    Severite = Message.SeveriteEnum.Erreur
                });
            }

            return listeAValider;
        }

        #endregion Validation

        #region Public

        public List<int> ObtenirProtectionIds(int policeId)
        {
            var listeProtection = new List<int>();
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.IPA))
            {
                // Only MainProtection coverages are listed, and no tracking is needed because only
                // the ids are read.
                var protections = contexteBD.Coverages.AsNoTracking().Where(protection => protection.PolicyId == policeId && protection.CoverageType == CoverageType.MainProtection).Select(protection => protection.CoverageId);
                listeProtection.AddRange(protections);
            }

            return listeProtection;
        }

        #endregion Public

        #region Private

        private void SupprimerCouverturesEnfant(Coverage couverture, IIPAFendeVanDbContext contexteBD)
        {
            if (couverture.ChildCoverages != null && couverture.ChildCoverages.Any())
            {
                // Children are walked from the last index down, because each recursive call
                // removes that child from the context, which can shrink ChildCoverages while the
                // loop is still running.
                for (int index = couverture.ChildCoverages.Count() - 1; index >= 0; index--)
                {
                    SupprimerCouverture(new SupprimerCouvertureRequete
                    {
                        Couverture = couverture.ChildCoverages.ElementAt(index),
                        ContexteBD = contexteBD
                    });
                }
            }
        }

        private void SupprimerInsuredCoverage(Coverage couverture, IIPAFendeVanDbContext contexteBD)
        {
            // The loop runs backwards because Remove on the context can take the link out of
            // InsuredCoverages, which would shift the indexes still ahead in a forward loop.
            for (int index = couverture.InsuredCoverages.Count - 1; index >= 0; index--)
            {
                contexteBD.InsuredCoverages.Remove(couverture.InsuredCoverages.ElementAt(index));
            }
        }

        private void SupprimerCaseTransaction(Coverage couverture, IIPAFendeVanDbContext contexteBD)
        {
            if (couverture.CaseTransactions != null && couverture.CaseTransactions.Any())
            {
                // Only the first case transaction is removed, even when the coverage holds
                // several.
                contexteBD.CaseTransactions.Remove(couverture.CaseTransactions.FirstOrDefault());
            }
        }

        #endregion Private

        public async Task<ReponseService> ModifierProduitProtection(IIPAFendeVanDbContext contexteBD, IPACoverageEx protection, ContexteModifierProtection contexte, UpdateCoverageCommand command, List<CoverageFieldChangedNotification> notifications)
        {
            // For a special quotation, the field name of the outgoing command is changed to the
            // policy product code.
            if (protection.Policy.EstCotationSpeciale)
            {
                command.ModelFieldName = "PolicyProductCode";
            }

            CoverageProduct coverageProduct = _serviceProduitProtection.ObtenirProduit(contexte.Protection.CodeProtection, protection.CoverageLivesType, false).Donnees;

            // No product exists for this code with the current lives type. Secondary insured are
            // removed, the amount is reset to the configured default and the lives type is
            // switched to the configured one, then the product is looked up again.
            if (coverageProduct == null)
            {
                await SupprimerAssuresSecondaires(protection, contexte, command, notifications, contexteBD);
                protection.IPA_OffrePreferentielle = false;

                var montantDefaut = contexte.CoverageConfiguration.CaseTransactions.First().Amount;
                foreach (var elem in protection.CaseTransactions)
                {
                    elem.Amount = montantDefaut;
                }

                protection.CoverageLivesType = contexte.CoverageConfiguration.CoverageLivesType;

                await _mediateur.NotifyAsync(new CoverageFieldChangedNotification
                {
                    ActionType = FendeVan.Core.Infrastructure.Types.Enums.CommandActionType.Edit,
                    EntityId = protection.CoverageId,
                    FieldName = "ProtectionSelectionnee",
                    FieldValue = ((int)protection.CoverageLivesType).ToString(),
                    ModelFieldName = "CoverageLivesType",
                    ConnectionId = contexte.Command.ConnectionId,
                    Coverage = protection,
                    PolicyId = protection.PolicyId,
                    AdjustmentMessages = null
                });

                // If this second lookup also returns null, the ProductCode comparison below
                // throws.
                coverageProduct = _serviceProduitProtection.ObtenirProduit(contexte.Protection.CodeProtection, protection.CoverageLivesType, false).Donnees;
            }

            // Options are cleared only when the product actually changes, because existing options
            // may not fit a different product.
            if (protection.ProductCode != coverageProduct.ProductCode)
            {
                await SupprimerOptions(protection, true);
            }

            await MettreAJourProduit(protection, contexte, coverageProduct);

            return new ReponseService
            {
                EstSucces = true
            };
        }

        public async Task<ReponseService> ModifierTypeProtection(IIPAFendeVanDbContext contexteBD, IPACoverageEx protection, ContexteModifierProtection contexte, UpdateCoverageCommand command, List<CoverageFieldChangedNotification> notifications, bool effectuerNotification = true)
        {
            CoverageProduct coverageProduct = _serviceProduitProtection.ObtenirProduit(contexte.Protection.CodeProtection, protection.CoverageLivesType, false).Donnees;

            await MettreAJourProduit(protection, contexte, coverageProduct);

            // This save runs before the insured are adjusted, so AjouterAssure works against the
            // updated product and lives type.
            await contexteBD.SaveChangesAsync();

            var requete = new AjouterAssureRequete
            {
                PoliceId = protection.PolicyId,
                ProtectionId = protection.CoverageId,
                Command = command,
                DoitEffectuerNotifications = effectuerNotification,
                Protection = protection
            };

            var compteAssures = protection.InsuredCoverages.Count();
            switch (protection.CoverageLivesType)
            {
                case CoverageLivesType.OnePerson:
                    // A one-person coverage keeps only its first insured, and the extra ones are
                    // removed.
                    if (compteAssures > 1)
                    {
                        contexte.Command.ActionType = FendeVan.Core.Infrastructure.Types.Enums.CommandActionType.Delete;
                        await SupprimerAssuresSecondaires(protection, contexte, command, notifications, contexteBD);
                    }
                    break;
                case CoverageLivesType.TwoPeoples:
                    // A two-person coverage with a single insured gets a second one. The command
                    // is then turned into a Delete carrying the new insured's id.
                    if (compteAssures == 1)
                    {
                        var reponseAjouterAssure = await AjouterAssure(requete);

                        if (!reponseAjouterAssure.EstSucces)
                        {
                            return reponseAjouterAssure;
                        }

                        contexte.Command.ActionType = FendeVan.Core.Infrastructure.Types.Enums.CommandActionType.Delete;
                        contexte.Command.FieldValue = reponseAjouterAssure.Donnees.InsuredId;
                    }
                    break;
                default:
                    if (compteAssures == 1)
                    {
                        var reponseAjouterAssure = await AjouterAssure(requete);

                        if (!reponseAjouterAssure.EstSucces)
                        {
                            return reponseAjouterAssure;
                        }

                        contexte.Command.ActionType = FendeVan.Core.Infrastructure.Types.Enums.CommandActionType.Delete;
                        contexte.Command.FieldValue = reponseAjouterAssure.Donnees.InsuredId;
                    }
                    else if (compteAssures > 2)
                    {
                        // In the default branch, the first non-primary insured is kept and any
                        // others are removed, which leaves two insured. With four insured, that is
                        // 1 primary plus 3 others, and the last 2 are removed.
                        var assuresASupprimer = protection.InsuredCoverages.Where(x => x.InsuredType != InsuredType.PrimaryInsured).Skip(1).Select(s => s.Insured).ToArray();
                        // Removal runs from the last entry to the first. The Delete notification
                        // carries the id of each insured removed.
                        for (int indexInsured = assuresASupprimer.Count() - 1; indexInsured >= 0; indexInsured--)
                        {
                            await SupprimerAssureSansValidation(protection, assuresASupprimer.ElementAt(indexInsured), command, contexteBD);

                            if (effectuerNotification)
                            {
                                notifications.Add(new CoverageFieldChangedNotification
                                {
                                    ActionType = FendeVan.Core.Infrastructure.Types.Enums.CommandActionType.Delete,
                                    EntityId = contexte.Command.Coverage.OldInsuredId ?? contexte.Command.EntityId,
                                    FieldName = contexte.Command.FieldName,
                                    FieldValue = assuresASupprimer.ElementAt(indexInsured).InsuredId,
                                    ModelFieldName = "SupprimerAssure",
                                    ConnectionId = contexte.Command.ConnectionId,
                                    Coverage = protection,
                                    PolicyId = contexte.Police.PolicyId,
                                    AdjustmentMessages = null
                                });
                            }
                        }
                    }
                    break;
            }

            await SupprimerOptions(protection, true);

            // Eligibility is checked only outside special quotations.
            if (!protection.Policy.EstCotationSpeciale)
            {
                var reponseVerifierAdmissibilite = await VerifierAdmissibilite(protection);
                if (!reponseVerifierAdmissibilite.EstSucces)
                {
                    return reponseVerifierAdmissibilite;
                }
            }

            return new ReponseService
            {
                EstSucces = true
            };
        }

        public async Task<ReponseService> ModifierMontantProtection(IPACoverageEx protection, ContexteModifierProtection contexte)
        {
            // The first transaction's amount is saved so every transaction can be restored if
            // validation rejects the new amount.
            var montantOriginal = protection.CaseTransactions.First().Amount;

            foreach (CaseTransaction caseTransaction in protection.CaseTransactions)
            {
                caseTransaction.Amount = contexte.Protection.Montant;
            }

            var validationMessages = ValiderAdmissibiliteUnderwritingClass(protection);
            contexte.ValidationMessages.AddRange(validationMessages);
            // Underwriting-class messages are downgraded to warnings. Outside a special quotation,
            // the amount and the command value are rolled back and the change fails. A special
            // quotation keeps the new amount and goes on.
            if (validationMessages.Any())
            {
                foreach (var message in validationMessages)
                {
                    message.Type = FendeVan.Core.Infrastructure.Types.Enums.ValidationMessageType.Warning;
                }

                if (!protection.Policy.EstCotationSpeciale)
                {
                    contexte.Command.FieldValue = montantOriginal;

                    foreach (CaseTransaction caseTransaction in protection.CaseTransactions)
                    {
                        caseTransaction.Amount = montantOriginal;
                    }

                    return new ReponseService
                    {
                        EstSucces = false
                    };
                }
            }

            // The autonomy option and the monthly disability annuity are adjusted after the amount
            // is accepted and before eligibility is checked, so that check sees the adjusted
            // values.
            await AjusterOptionAutonomie(protection, contexte);
            await AjusterInvaliditeRenteMensuelle(protection, contexte);

            var reponseVerifierAdmissibilite = await VerifierAdmissibilite(protection);
            if (!reponseVerifierAdmissibilite.EstSucces)
            {
                return reponseVerifierAdmissibilite;
            }

            return new ReponseService { EstSucces = true };
        }

        public ReponseService ModifierOffrePreferentielle(IPACoverageEx protectionEF, ContexteModifierProtection contexte)
        {
            contexte.NotificationRuleSet.Add("PreferentialOfferIsValid");

            var offrePrefDemandee = protectionEF.IPA_OffrePreferentielle;
            var offrePrefEligible = _serviceOffrePreferentielle.EstAdmissible(protectionEF);

            // The requested offer is kept only when the coverage is eligible for it, otherwise it
            // is turned off.
            protectionEF.IPA_OffrePreferentielle = protectionEF.IPA_OffrePreferentielle && offrePrefEligible;

            // An error is added only when the offer was requested but the coverage is not
            // eligible. Turning it off on its own adds no message.
            if (offrePrefDemandee && !offrePrefEligible)
            {
                contexte.ValidationMessages.Add(new ValidationMessage
                {
                    Key = "CoverageInsuredPreferentialOfferIsEligible",
                    EntityId = protectionEF.CoverageId,
                    EntityInfo = (_serviceUtilitaireIllustration.ObtenirNoCouverture(protectionEF).Donnees ?? 0) + 1,
                    EntityType = FendeVan.Core.Infrastructure.Types.Enums.EntityType.Coverage,
                    Type = FendeVan.Core.Infrastructure.Types.Enums.ValidationMessageType.Error
                });

                return new ReponseService
                {
                    EstSucces = false,
                    Messages = new List<Message>()
                };
            }

            return new ReponseService
            {
                EstSucces = true
            };
        }

        public async Task<ReponseService> ModifierEstTransformation(IPACoverageEx protectionEF, ContexteModifierProtection contexte)
        {
            // Only setting the conversion flag adds a warning. Clearing it adds none.
            if (protectionEF.EstTransformation)
            {
                var validationMessage = new ValidationMessage
                {
                    EntityId = protectionEF.CoverageId,
                    EntityInfo = (_serviceUtilitaireIllustration.ObtenirNoCouverture(protectionEF).Donnees ?? 0) + 1,
                    EntityType = FendeVan.Core.Infrastructure.Types.Enums.EntityType.Coverage,
                    Type = FendeVan.Core.Infrastructure.Types.Enums.ValidationMessageType.Warning
                };

                // The message key depends on the product. The CI category takes precedence over
                // the product code and participation option check.
                if (((IPAPolicyProductOLifEExtension)contexte.PolicyProduct.OLifEExtension).IPACategorie == "CI")
                {
                    validationMessage.Key = "EstTransformationModifieMG";
                }
                else if (contexte.PolicyProduct.ProductCode == "1037400003" && (protectionEF.Policy.IPAParticipation.CodeOptionParticipation == FendeVan.Clients.Quanedor.Core.Types.Enums.CodeOptionParticipation.PC || 
                                                                                protectionEF.Policy.IPAParticipation.CodeOptionParticipation == FendeVan.Clients.Quanedor.Core.Types.Enums.CodeOptionParticipation.RB))
                {
                    validationMessage.Key = "EstTransformationModifiePAR";
                }
                else
                {
                    validationMessage.Key = "EstTransformationModifie";
                }

                contexte.ValidationMessages.Add(validationMessage);
            }
            return new ReponseService
            {
                EstSucces = true
            };
        }
    }
}
