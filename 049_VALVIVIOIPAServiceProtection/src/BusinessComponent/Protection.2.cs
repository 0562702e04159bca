using System; 
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Protection.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Core.Assembleurs.Interface;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Tools.Interfaces;
using VALVIVIO.IPA.Service.Core.Models.Tools;
using VALVIVIO.IPA.Service.Protection.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.BusinessWorkflow.Reponse;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using ShortBus;
using VALVIVIO.IPA.Service.Protection.Interface.Assembleur;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Properties;
using FendeVan.Core.Workflows.Coverages.Notifications;

namespace VALVIVIO.IPA.Service.Protection.BusinessComponent
{
    public class Protection : Interface.BusinessComponent.IProtection, Interface.BusinessComponent.IAssure
    {
        private readonly IResourceTool _ressourceTool;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly FendeVan.Clients.Quanedor.Core.Tools.IBinarySerializationHelper _binarySerializationHelper;
        private readonly IAssembleurRequeteServiceProtection _assembleurRequeteServiceProtection;
        private readonly Interface.Assembleur.IAssure _assureAS;
        private readonly IMediator _mediateur;
        private readonly IPolice _policeWF;
        private readonly IProduitProtection _serviceProduitProtection;
        private readonly IConfigurationProduit _configurationProduitService;
        private readonly IProduitGarantie _serviceProduitGarantie;
        private readonly IDeterminationCodePlan _determinationCodePlan;

        private Interface.BusinessWorkflow.IProtection _protectionWF { get; }

        /// <summary>
        /// Reads the plan-code management method configured for the coverage's product, taking
        /// special quotations into account.
        /// </summary>
        private string ObtenirMethodeGestionCodePlan(IPACoverageEx protection)
        {
            var retourServiceProduitGarantie = _serviceProduitGarantie.ObtenirIPAGarantieComp(protection.Policy.PolicyProductCode, protection.ProductCode, (protection.Policy as IPAPolicyEx).EstCotationSpeciale);

            var methode = retourServiceProduitGarantie.Donnees.IPAGestionCodePlan.IPAMethodeGestionCodePlan.Attributes.tc;

            return methode;
        }

        /// <summary>
        /// The message is added only when the effective date was actually moved. A null result
        /// means the date was already current.
        /// </summary>
        private void MettreAJourDateEtablissement(ReactualiserIllustrationRequete requete, ReponseService<ReactualiserIllustrationReponse> retour)
        {
            var retourMiseAJourEtablissement = MettreAJourDateEtablissement(requete).Donnees;
            if (retourMiseAJourEtablissement != null)
            {
                retour.Donnees.Messages.Add(retourMiseAJourEtablissement);
            }
        }

        public async Task<IPAPolicyEx> ReloadPolice(int policyId)
        {
            // Loads the policy with its coverages, insured coverages and insured participants in
            // one query. Returns null when the id is not found.
            using (var dbContext = (IPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.FendeVan))
            {
                return await dbContext.IPAPolicyEx.Where(p => p.PolicyId == policyId)
                    .Include(p => p.Coverages.Select(co => co.InsuredCoverages))
                    .Include(p => p.Insureds.Select(s => s.Participant))
                    .FirstOrDefaultAsync();
            }
        }

        /// <summary>
        /// Returns true when deleting a main coverage also deleted at least one other coverage.
        /// </summary>
        public async Task<bool> ReactualiserProtectionPrincipale(ReactualiserIllustrationRequete requete, ReponseService<ReactualiserIllustrationReponse> retour, DateTime dateDerniereActualisation)
        {
            var garantieOuOptionAEteSupprime = false;

            // Only main coverages are checked, and the list is copied first so the loop is not
            // affected by the deletions made inside it.
            var couverturesPrincipalesAValider = requete.Police.Coverages.Where(w => w.CoverageType == CoverageType.ProductCoverage).ToList();
            
            foreach (var protection in couverturesPrincipalesAValider)
            {
                // The plan code is worked out at the last refresh date and again at today's date.
                // A difference between them means the plan changed since the last refresh.
                string codePlanDerniereActualisation =_determinationCodePlan.DeterminerCodePlan(new DeterminerCodePlanRequete() { Protection = ( IPACoverageEx )protection,  Date = dateDerniereActualisation  }).Donnees.CodePlan;

                string codePlanDateDuJour = _determinationCodePlan.DeterminerCodePlan(new DeterminerCodePlanRequete() { Protection = (IPACoverageEx)protection, Date = DateTimeIPA.UtcNow.Date }).Donnees.CodePlan;
                // A null plan code for today means the coverage can no longer be sold. The
                // effective date is moved forward before the coverage is deleted.
                if (codePlanDateDuJour == null)
                {
                    MettreAJourDateEtablissement(requete, retour);
                    //la protection n'est plus vendable, on la supprime
                    var retourSupprimerProtection = await _protectionWF.SupprimerProtection(_assembleurRequeteServiceProtection.AssemblerSupprimerProtectionRequete(protection, false,false));
                    // The deleted ids include the main coverage itself, so a count above one means
                    // that riders or options were deleted along with it.
                    if (retourSupprimerProtection.Donnees.ProtectionsSupprimeesIds.Count > 1)
                    {
                        garantieOuOptionAEteSupprime = true;
                    }
                    
                    retour.Donnees.Messages.Add(ObtenirMessageRetour(protection, "message.IPA0101"));
                }                
                else if (codePlanDerniereActualisation != codePlanDateDuJour)
                {
                    //la protection a été modifiée depuis la dernière actualisation
                    MettreAJourDateEtablissement(requete, retour);

                    retour.Donnees.Messages.Add(ObtenirMessageRetour(protection, "message.IPA0100"));
                }
            }
            return garantieOuOptionAEteSupprime;
        }

        /// <summary>
        /// Messages are typed as errors and take the coverage's display name as their only
        /// parameter.
        /// </summary>
        private ValidationMessage ObtenirMessageRetour(Coverage protection, string cleMessage)
        {

            return new ValidationMessage
            {
                Key = cleMessage,
                Type = ValidationMessageType.Error,
                Parameters = new List<object>
                                    {
                                        ObtenirParametreNomProtection(protection)
                                    }
            };
        }

        private string ObtenirParametreNomProtection(Coverage protection)
        {
            switch (protection.CoverageType)
            {                
                case CoverageType.ProductCoverage:
                    var produitProtection = _serviceProduitProtection.ObtenirProduit(protection.ProductCode, true).Donnees;
                    return _ressourceTool.GetValue($"produit.{((IPACoverageProductOLifEExtension)produitProtection.OLifEExtension).IPACodeProtection}");
                case CoverageType.Rider:
                case CoverageType.FormRider:
                    return _ressourceTool.GetValue($"garantie.{(int)protection.ProductCode}.ss");
                case CoverageType.Benefit:
                    // These two product codes name their benefits with the "avenant" resource
                    // prefix, while every other product uses "option".
                    string nomRessource = (protection.Policy.PolicyProductCode == "1037400004" || protection.Policy.PolicyProductCode == "1037400005") ? "avenant" : "option";
                    return _ressourceTool.GetValue($"{nomRessource}.{(int)protection.ProductCode}");               
                default:
                    // Any other coverage type has no resource name and fails here.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// The date saved under the key "DateDerniereActualisation" takes priority. If it is
        /// missing, the snapshot policy's modification date is used, and if there is no snapshot,
        /// the current policy's modification date.
        /// </summary>
        public async Task<DateTime> ObtenirDateDerniereActualisation(IPAPolicyEx police)
        {
            //si l'illus a une date de dernière actualisation dans les BinaryDocumentData
            using (var contexteBD = (IPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.FendeVan))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                var binaryDocumentData = await contexteBD.BinaryDocumentDefs.AsNoTracking().Include(x => x.BinaryDocumentData).FirstOrDefaultAsync(x => x.PolicyId == police.PolicyId && x.DocumentKey == "DateDerniereActualisation");
                var donneesBinaire = binaryDocumentData?.BinaryDocumentData?.DocumentData;
                if (donneesBinaire != null)
                {
                    return _binarySerializationHelper.Deserialize<DateTime>(donneesBinaire);
                }
            }
            //sinon c'est la date de modification de la police pour la date du snapshot
            using (var contexteBD = (IPASnapshotDbContext)_dbContextFactory.Get(SchemaName.FendeVanSnapshot))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                var policeSnapshot = contexteBD.IPAPolicyEx.AsNoTracking().Include(i => i.Portfolio).FirstOrDefault(f => f.PolicyId == police.PolicyId);
                // Only the date part is kept, so that it matches the date-only comparisons used
                // for plan codes.
                return policeSnapshot?.Portfolio.ModifiedDate.Date ?? police.Portfolio.ModifiedDate.Date;
            }
        }

        public ReponseService<ValidationMessage> MettreAJourDateEtablissement(ReactualiserIllustrationRequete requete)
        {
            // The date is left alone when it is already today or the 28th of the current month,
            // which is the value written on days 29 to 31. Only then is the policy reloaded,
            // marked obsolete and given the IPA0099 message, so a repeat call on the same day
            // returns success with no message.
            if (requete.Police.EffectiveDate.Value.Date != DateTimeIPA.UtcNow.Date && (requete.Police.EffectiveDate.Value.Date != new DateTime(DateTimeIPA.UtcNow.Date.Year, DateTimeIPA.UtcNow.Month, 28)))
            {
                using (var contexteBD = _dbContextFactory.Get(SchemaName.FendeVan) as IIPAFendeVanDbContext)
                {
                    contexteBD.Configuration.ProxyCreationEnabled = false;
                    contexteBD.Configuration.LazyLoadingEnabled = false;

                    var policies = contexteBD.IPAPolicyEx.First(f => f.PolicyId == requete.Police.PolicyId);

                    // Days 29, 30 and 31 are clamped to the 28th, a day that exists in every
                    // month. For example, on 31 March the effective date becomes 28 March.
                    if (DateTimeIPA.UtcNow.Date.Day == 29 || DateTimeIPA.UtcNow.Date.Day == 30 || DateTimeIPA.UtcNow.Date.Day == 31)
                    {
                        policies.EffectiveDate = new DateTime(DateTimeIPA.UtcNow.Date.Year, DateTimeIPA.UtcNow.Date.Month, 28);
                    }
                    else
                    {
                        policies.EffectiveDate = DateTimeIPA.UtcNow.Date;
                    }

                    policies.EstObsolete = true;
                    policies.EstPlateformeObsolete = true;
                    policies.CalcResultsAreUpToDate = false;
                    // The new date is copied back onto the request's policy so later steps in the
                    // same refresh see it, because the entity saved here comes from a separate
                    // context.
                    requete.Police.EffectiveDate = policies.EffectiveDate;
                    contexteBD.SaveChanges();
                }

                return new ReponseService<ValidationMessage>
                {
                    EstSucces = true,
                    Donnees = new ValidationMessage
                    {
                        Key = "message.IPA0099",
                        Type = ValidationMessageType.Error
                    }
                };
            }

            return new ReponseService<ValidationMessage>() { EstSucces = true };

        }

        public async Task<ReponseService<ValidationMessage>> MettreAJourDateEtablissementAvecDureeValidation(ReactualiserIllustrationRequete requete)
        {
            var resultats = new ReponseService<ValidationMessage> { EstSucces = true };

            // Special quotations never have their effective date moved by this method.
            if (!requete.Police.EstCotationSpeciale)
            {
                IPALimitConfiguration limites = _configurationProduitService.ObtenirLimites(requete.Police.PolicyProductCode).Donnees;
                var dureeEnMoisIllustrationValide = limites.IPADureeIllustrationValide;

                var dateProduction = DateTimeIPA.UtcNow.Date;

                // Same clamp to the 28th as in MettreAJourDateEtablissement, so both methods set
                // the same date on a given day.
                if (dateProduction.Day > 28)
                {
                    dateProduction = new DateTime(dateProduction.Year, dateProduction.Month, 28);
                }

                // With a 6-month validity and a production date of 28 August, the minimum is 28
                // February, and any effective date before it is moved forward.
                DateTime dateMinimum = dateProduction.AddMonths(-dureeEnMoisIllustrationValide);

                if (requete.Police.EffectiveDate < dateMinimum)
                {
                    requete.Police.EffectiveDate = dateProduction;
                    requete.Police.EstObsolete = true;
                    requete.Police.EstPlateformeObsolete = true;
                    requete.Police.CalcResultsAreUpToDate = false;
                    // This saves through the context carried by the request, which must be
                    // tracking requete.Police for these changes to be stored.
                    await requete.DBContext.SaveChangesAsync();

                    // For these two product codes the date is still moved and saved, but no
                    // IPA0093 message is returned.
                    if (requete.Police.PolicyProductCode != "1037400004" && requete.Police.PolicyProductCode != "1037400005")
                    {
                        resultats.Donnees = new ValidationMessage
                        {
                            Key = "message.IPA0093",
                            Type = ValidationMessageType.Error,
                            Parameters = new List<object>
                                    {
                                        dureeEnMoisIllustrationValide
                                    }
                        };
                    }
                }
            }
            return resultats;
        }

        public async Task<ReponseService> ModifierAssure(IModifierAssureRequete requete)
        {
            using (var dbContext = _dbContextFactory.Get(SchemaName.FendeVan) as IIPAFendeVanDbContext)
            {
                dbContext.Configuration.ProxyCreationEnabled = false;
                dbContext.Configuration.LazyLoadingEnabled = false;

                // Finds the policy through a coverage that both has the requested id and carries
                // the requested insured, so a mismatched pair gives null.
                var police = await dbContext.IPAPolicyEx
                    .Include(i => i.Coverages.Select(s => s.CaseTransactions))
                    .Include(i => i.Coverages.Select(s => s.InsuredCoverages.Select(s2 => s2.Insured.Participant)))
                    .FirstOrDefaultAsync(f => f.Coverages.Any(a => a.CoverageId == requete.ProtectionId && a.InsuredCoverages.Any(a2 => a2.InsuredId == requete.AssureId)));

                if (police == null)
                    throw new ServiceException(Resources.journal_0004);

                var assureEF = police.Coverages.First(x => x.CoverageId == requete.ProtectionId).InsuredCoverages.First(x => x.InsuredId == requete.AssureId) as IPAInsuredCoverageEx;
                var changements = _assureAS.AjusterAssure(requete.Assure, assureEF);

                // The platform is made obsolete and the calculations invalidated only when the
                // adjustment reported changes, so an unchanged insured saves nothing.
                if (changements.Any())
                {
                    _policeWF.RendrePlateformeObsolete(police, dbContext);
                    await _policeWF.InvaliderCalculsEtSauvegarder(police, dbContext, true);

                    // Enleve la notification si la modification est la surprime general (ce changement va etre enregistre exclusivement pour la protection principale).
                    // On doit appeler les tranformations uniquement approprie aux changements d'assure d'assurance base.

                    if (!requete.Command.ModelFieldName.Contains("Surprime"))
                        await _mediateur.NotifyAsync(new CoverageFieldChangedNotification
                        {
                            ActionType = requete.Command.ActionType,
                            EntityId = requete.Command.EntityId,
                            FieldName = requete.Command.FieldName,
                            FieldValue = requete.Command.FieldValue,
                            ModelFieldName = requete.Command.ModelFieldName,
                            ConnectionId = requete.Command.ConnectionId,
                            Coverage = assureEF.Coverage,
                            PolicyId = requete.Command.PolicyId
                        });
                }

            }
            return new ReponseService { EstSucces = true };
        }
    }
}
