/*
 * Creates a new illustration. It reads the agent's province from the business card, reuses or
 * creates a portfolio, and builds a policy with its effective date, payment mode, default report,
 * clients and pairing data. It then saves the policy and runs product-specific setup for two
 * platform codes. CreatePortfolio and CreerRapport each open their own context, so the portfolio
 * is saved before the policy exists and the report is built apart from the policy's context. The
 * two public entry points differ only in where the agent id comes from and in whether ABF
 * information is given, and both end in the private CreerIllustration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Data.Entity;

using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Reports.Common;
using VALVIVIO.IPA.Service.Core.Models.Tools;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Engines.Limitation.Limitators;
using FendeVan.Clients.Quanedor.Core.Engines.Limitation.Limitators;
using VALVIVIO.IPA.Service.Core.Models.Models;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Illustration.Properties;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's
using CaseCreationMode = FendeVan.Core.Models.Constants.CaseCreationMode;  // both enums are imported; CreerPortfolioRequete takes the Core one

namespace VALVIVIO.IPA.Service.Illustration.BusinessComponent
{
    public partial class Illustration
    {
        /// <summary>
        /// Uses the current agent and no ABF information, so a non-empty policy gets a single
        /// default client as holder and no pairing reference or ABF number.
        /// </summary>
        public async Task<ReponseService<IPAPolicyEx>> CreerIllustration(CreerIllustrationRequete requete)
        {
            var agentId = _currentInformationService.GetCurrentAgentSync().AgentId;

            return await CreerIllustration(requete, agentId, null);
        }

        /// <summary>
        /// The caller supplies the agent and the ABF information; its clients replace the default
        /// client, and its reference number and ABF number are copied onto the policy.
        /// </summary>
        public async Task<ReponseService<IPAPolicyEx>> CreerIllustrationPourABF(CreerIllustrationRequete requete, int agentId, InformationABFRequete informationAbf)
        {
            return await CreerIllustration(requete, agentId, informationAbf);
        }

        /// <summary>
        /// Steps run in a set order: the policy is added to the context before clients and report
        /// are attached, and it is saved before the product-specific setup, which needs the
        /// PolicyId the save assigns.
        /// </summary>
        private async Task<ReponseService<IPAPolicyEx>> CreerIllustration(CreerIllustrationRequete requete, int agentId, InformationABFRequete informationAbf)
        {
            using (IFendeVanDbContext contexteBD = _dbContextFactory.Get(SchemaName.Live))
            {
                // Without proxies or lazy loading, entities are plain objects and navigation
                // properties hold only what a query explicitly includes.
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                // An agent with no business card, or a card with no province, falls back to code 110.
                var agentBusinessCard = await contexteBD.BusinessCards.AsNoTracking().FirstOrDefaultAsync(a => a.AgentId == agentId);
                var codeProvince = ((IPABusinessCardEx)agentBusinessCard)?.IPA_CodeProvince ?? 110;

                // With a PortfolioId in the request, the existing portfolio is returned as loaded;
                // otherwise a new one is created and saved at once in a separate context. The
                // literal arguments are passed to the assembler as they stand.
                FendeVan.Clients.Quanedor.Core.Models.IPAPortfolioEx portfolioEntite = CreatePortfolio(_assembleurIllustration.AssemblerCreerPortfolioRequete(requete.PortfolioId
                                                                                                                                                                       , "2"
                                                                                                                                                                       , CaseCreationMode.Modified
                                                                                                                                                                       , agentId
                                                                                                                                                                       , codeProvince
                                                                                                                                                                       , requete.Description
                                                                                                                                                                       , ""
                                                                                                                                                                       , requete.IndexeIllustration));

                // Today's date is the starting effective date; CreerEntitePolice may move it back
                // to day 28 of the same month.
                IPAPolicyEx policyEntity = CreerEntitePolice(requete.CodePlateforme, portfolioEntite, codeProvince, DateTimeIPA.Now.Date);

                // An empty policy (CreerPoliceVide) gets no payment mode, no clients and no
                // product-specific setup, but it still gets a report and any ABF data.
                if (!requete.CreerPoliceVide)
                {
                    AssignerModePaiement(policyEntity, requete.Famille);
                }

                // Adding the policy first lets the clients and report join it through its
                // collections; its PolicyId stays unassigned until the save below.
                contexteBD.Policies.Add(policyEntity);
                _currentInformationService.SetProductCode(requete.CodePlateforme);
                // With false, the report has no options, and its language comes from the current
                // culture.
                Report rapport = CreerRapport(policyEntity.PolicyProductCode, false);
                policyEntity.Reports.Add(rapport);

                // Clients come from informationAbf, which is null on the current-agent path, so
                // that path falls back to the default client.
                CreerAjouterClient(requete, policyEntity, informationAbf);

                AjouterElementReferenceApparier(policyEntity, informationAbf);
                // Both flags are set explicitly on every new policy before the save.
                policyEntity.EstPlateformeObsolete = false;
                policyEntity.EstObsolete = false;

                // This save assigns PolicyId and writes the policy together with its report,
                // clients and pairing reference in one call.
                await contexteBD.SaveChangesAsync();

                //Initialiser les valeurs par défaut des renseignements professionnels.
                if (!requete.CreerPoliceVide)
                {
                    // Only these two platform codes get extra setup; any other code ends here with
                    // nothing more done.
                    switch (requete.CodePlateforme)
                    {
                        case "1037400004":
                            // This service receives only the policy id, platform code and family,
                            // not the context used here.
                            _renseignementsProfessionnels.Creer(policyEntity.PolicyId, requete.CodePlateforme, requete.Famille);
                            break;
                        case "1037400005":
                            // This setup receives the entity and this same context, so any changes
                            // it makes can be saved through it.
                            _illustrationSoinsSante.InitialiserPoliceSoinsSante(policyEntity, requete.CodePlateforme, requete.Famille, contexteBD);
                            break;
                    }
                }

                // Success is always reported here; failures in the steps above surface as
                // exceptions instead.
                return new ReponseService<IPAPolicyEx>() { Donnees = policyEntity, EstSucces = true };
            }
        }

        /// <summary>
        /// Ajouter l'élément de référence à apparier
        /// </summary>
        /// <param name="policyEntity">Entité policy</param>
        /// <param name="informationAbf">InformationABF Request</param>
        private static void AjouterElementReferenceApparier(IPAPolicyEx policyEntity, InformationABFRequete informationAbf)
        {
            // With no ABF information, the policy keeps no pairing reference and no ABF number.
            if (informationAbf != null)
            {
                // The pairing reference is built only when its number is non-empty, while the ABF
                // number is copied in any case, even when it is null.
                if (!string.IsNullOrEmpty(informationAbf.NumeroReferenceAppariement))
                {
                    var referenceAppariement = new IPAReferenceAppariement()
                    {
                        NumeroReferenceAppariement = informationAbf.NumeroReferenceAppariement,
                        TransitSource = informationAbf.TransitSource,
                        TransitRemunere = informationAbf.TransitRemunere,
                        CodeOrigineCapsil = informationAbf.CodeOrigineCapsil
                    };

                    policyEntity.ReferenceAppariement = referenceAppariement;
                }

                policyEntity.NumeroAbf = informationAbf.NumeroABF;
            }
        }

        /// <summary>
        /// Créer et ajouter le client à l'entité policy
        /// </summary>
        /// <param name="requete">Requête de création d'illustration</param>
        /// <param name="policyEntity">Police à laquelle ajouter le client</param>
        /// <param name="informationAbf">Information abf pour la création du client</param>
        private void CreerAjouterClient(CreerIllustrationRequete requete, IPAPolicyEx policyEntity, InformationABFRequete informationAbf)
        {
            // An empty policy gets no clients at all, whatever the ABF information holds.
            if (!requete.CreerPoliceVide)
            {
                //InformationAbf null ou clients NULL ou vide
                if (informationAbf == null
                    || informationAbf.Clients == null
                    || !informationAbf.Clients.Any())
                {
                    // With no ABF clients, one default client, numbered 1 and with no referred
                    // client, becomes the holder.
                    var clientParDefaut = CreerClientParDefaut(requete.CodePlateforme, policyEntity.EffectiveDate.Value, 1, null);
                    AjouterClient(policyEntity, clientParDefaut, true);
                }
                else
                {
                    // The product found for the platform code selects the limitator that caps how
                    // many insureds are added.
                    var produitPolice = _serviceProduitPolice.ObtenirProduitPourCodePateforme(requete.CodePlateforme).Donnees;
                    var policyProductLimitator = (IPAPolicyProductLimitator)_limitatorFactory.GetLimitator(produitPolice);

                    int clientNumero = 1;
                    foreach (var client in informationAbf.Clients)
                    {
                        // ABF clients beyond MaxNbOfInsureds are dropped: with a maximum of 2 and
                        // three clients, clients 1 and 2 are added and the loop stops at the
                        // third.
                        if (clientNumero > policyProductLimitator.MaxNbOfInsureds)
                        {
                            break;
                        }

                        // Each client is built from the ABF client and its position, counting from
                        // 1.
                        var clientACreer = CreerClientParDefaut(requete.CodePlateforme, policyEntity.EffectiveDate.Value, clientNumero, client);

                        // Only the first ABF client in list order is marked as holder.
                        var estPreneur = clientNumero == 1;
                        AjouterClient(policyEntity, clientACreer, estPreneur);
                        clientNumero += 1;
                    }
                }
            }
        }

        /// <summary>
        /// Ajouter le client à l'entité policy
        /// </summary>
        /// <param name="policyEntity">Police à laquelle ajouter le client</param>
        /// <param name="client">client à ajouter</param>
        /// <param name="estPreneur">Si le client est le preneur ou non</param>
        private static void AjouterClient(IPAPolicyEx policyEntity, Insured client, bool estPreneur)
        {
            // PortfolioId is already set because the portfolio was loaded or saved first, while
            // PolicyId is not yet assigned; the Insureds collection links the client to the policy
            // on save.
            client.Participant.PortfolioId = policyEntity.PortfolioId;
            client.PolicyId = policyEntity.PolicyId;
            ((IPAParticipantEx)client.Participant).IPA_EstPreneur = estPreneur;
            // Every added client gets the same type and starts with no rating, no table rating and
            // no temporary flat extra.
            client.InsuredType = InsuredType.Amprunteur;
            client.InsuredHasRating = false;
            client.PermTableRating = 0;
            client.TempFlatExtra = 0;
            client.TempFlatExtraDuration = 0;
            policyEntity.Insureds.Add(client);
            // The counter stays equal to the number of clients this method added, since
            // CreerEntitePolice starts it at 0.
            policyEntity.InsuredsCounter++;
        }

        /// <summary>
        /// Assigner le mode de la police de la police en fonction du produit d'épargne
        /// </summary>
        /// <param name="policyEntity">Entité police</param>
        private void AssignerModePaiement(IPAPolicyEx policyEntity, PolicyProductType typeProduit)
        {
            // The payment mode comes from the product configuration for the policy's product code
            // and the requested family.
            var reponseConfigurationPolice = _serviceConfigurationProduit.ObtenirConfigurationPolice(policyEntity.PolicyProductCode, typeProduit);
            policyEntity.PaymentMode = reponseConfigurationPolice.Donnees.PaymentMode;
        }

        private IPAPolicyEx CreerEntitePolice(string codePlateforme, IPAPortfolioEx portfolio, int codeProvince, System.DateTime dateCourante)
        {
            // Counters start at 0, and Reports is created empty so that CreerIllustration can add
            // the report.
            FendeVan.Clients.Quanedor.Core.Models.IPAPolicyEx policyEntity = new IPAPolicyEx
            {
                PortfolioId = portfolio.PortfolioId,
                PolicyProductCode = codePlateforme,
                InsuredsCounter = 0,
                CoveragesCounter = 0,
                IPA_CodeProvince = codeProvince,
                QuickCompareEnabled = false,
                Reports = new List<Report>(),
            };

            // Days 29, 30 and 31 move back to day 28 of the same month: a date on day 30 becomes
            // day 28, while a date on day 15 is kept.
            if (prohibitedCapsilNumber.Contains(dateCourante.Day))
            {
                policyEntity.EffectiveDate = new System.DateTime(dateCourante.Year, dateCourante.Month, 28);
            }
            else
            {
                policyEntity.EffectiveDate = dateCourante;
            }

            return policyEntity;
        }

        public IPAPortfolioEx CreatePortfolio(CreerPortfolioRequete requete)
        {
            using (IPAFendeVanDbContext contexteBD = _dbContextFactory.Get(SchemaName.Live) as IPAFendeVanDbContext)
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;
                // An existing portfolio is returned unchanged; SingleOrDefault gives null when no
                // row matches and throws when several do.
                if (requete.PortfolioId.HasValue)
                {
                    return contexteBD.IPAPortfolioEx.SingleOrDefault(p => p.PortfolioId == requete.PortfolioId.Value);
                }

                // Only the agent's default card is used; when there is none, FirstOrDefault gives
                // 0.
                int businessCardId = contexteBD.BusinessCards.Where(bc => bc.AgentId == requete.AgentId && bc.DefaultCard).Select(bc => bc.BusinessCardId).FirstOrDefault();

                // A card id of 0 is stored as null, and ProvinceCode must have a value. With no
                // description, the name is the product's default case name, a space and the
                // illustration index, so index 3 ends the name with 3.
                IPAPortfolioEx portfolioEntity = new IPAPortfolioEx()
                {
                    AgentId = requete.AgentId,
                    IssueStateCode = requete.ProvinceCode.Value.ToString(),
                    CreationMode = requete.ModeCreation,
                    Name = requete.Description ?? $"{_resourceTool.GetDefaultCaseName(requete.CodeProduit)} {requete.IndexeIllustration}",
                    BusinessCardId = businessCardId == 0 ? (int?)null : businessCardId
                };

                contexteBD.Portfolios.Add(portfolioEntity);

                // This first save assigns PortfolioId, which the next step copies.
                contexteBD.SaveChanges();

                //Mettre le courtier maître (l'Id est défini par le serveur à la création local/ now)
                if (!this._currentInformationService.IsDesktopMode)
                {
                    // Outside desktop mode, the server id is set to the generated id, which needs
                    // a second save.
                    portfolioEntity.PortfolioServerId = portfolioEntity.PortfolioId;
                    contexteBD.SaveChanges();
                }

                return portfolioEntity;
            }
        }

        public Report CreerRapport(string policyProductCode, bool initialiserReportOptions)
        {
            // A context is opened only to read the product's report options.
            using (IFendeVanDbContext contexteBD = _dbContextFactory.Get(SchemaName.Live))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                // This report information carries only a commission override of 100, so the report
                // starts with that override and with no language, designed-for text or notes.
                ReportInformation reportExistant = new ReportInformation()
                {
                    CommissionOverride = 100
                };

                // Because the information has no language, the language is French unless the
                // current culture's two-letter code is en.
                Language language = Language.French;
                if (reportExistant != null && reportExistant.Language.HasValue)
                {
                    language = reportExistant.Language.Value;
                }
                else
                {
                    if (LocalizationHelper.GetTwoLetterLanguageFromCulture() == "en")
                    {
                        language = Language.English;
                    }
                }

                Report rapport = new Report()
                {
                    CommissionOverride = reportExistant?.CommissionOverride,
                    CommissionSummary = reportExistant != null && reportExistant.CommissionSummary,
                    DesignedFor = reportExistant?.DesignedFor,
                    Language = language,
                    UnderwritingRequirements = reportExistant != null && reportExistant.UnderwritingRequirements,
                    ReportOptions = new List<ReportReportOption>(),
                    AttachedFiles = new List<ReportFile>(),
                    ReportNotes = reportExistant?.ReportNotes
                };

                // When asked, each report option of the product is copied with its default value;
                // otherwise ReportOptions stays empty.
                if (initialiserReportOptions)
                {
                    var reportOptions = contexteBD.ReportOptions.Where(r => r.PolicyProductCode == policyProductCode);
                    foreach (var reportOption in reportOptions)
                    {
                        rapport.ReportOptions.Add(new ReportReportOption()
                        {
                            ReportOptionId = reportOption.ReportOptionId,
                            Value = reportOption.DefaultValue
                        });
                    }
                }

                return rapport;
            }
        }
    }
}
