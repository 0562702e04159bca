/*
 * Builds the response for an agent's default business card. It loads the agent, the first
 * financial centre, the agent's network and the professional designation names for that network,
 * then copies them into DTOs. For the centre and network name tables, each lookup first tries
 * query.CodeLangue, ignoring case, and otherwise takes any name row of the same record. When the
 * agent has no default card of type IPABusinessCardEx, the response holds only a null
 * BusinessCard.
 */
using FendeVan.Clients.Quanedor.Core.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Workflows.Common;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Agents.Common;
using FendeVan.Core.Workflows.BusinessCards.Common;
using ShortBus;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Core.Workflows.BusinessCards
{
    public class BusinessCardsQueryHandler
        : IAsyncRequestHandler<DefaultBusinessCardQuery, BusinessCardQueryResponse>
    {
        /// <summary>
        /// The factory must return an IPAFendeVanDbContext for the FendeVan schema, because
        /// HandleAsync uses the result of the as-cast without checking it for null.
        /// </summary>
        private readonly IFendeVanDbContextFactory dbContextFactory;
        private readonly ICurrentInformationService currentInformationService;

        public BusinessCardsQueryHandler(IFendeVanDbContextFactory dbContextFactory,
            ICurrentInformationService currentInformationService)
        {
            this.dbContextFactory = dbContextFactory;
            this.currentInformationService = currentInformationService;
        }

        public virtual async Task<BusinessCardQueryResponse> HandleAsync(DefaultBusinessCardQuery query)
        {
            var context = this.dbContextFactory.Get(SchemaName.FendeVan) as IPAFendeVanDbContext;

            // agentX is null when no agent matches or when the entity is not an IPAAgentEx, and
            // each later use of agentX tests for that.
            var agentX = (await context.Agents.FirstOrDefaultAsync(b => b.AgentId == query.AgentId)) as IPAAgentEx;

            // There is no OrderBy, so the database decides which centre row comes first.
            var centreFinancier = context.IPACentreFinancier.FirstOrDefault();
            IPACentreFinancierNom centreFinancierNom = null;
            if (centreFinancier != null)
            {
                // The Count decides between a language match and a fallback. With CodeLangue "fr",
                // a stored "FR" matches because both sides are upper-cased; if the centre only has
                // "EN", that row is taken instead.
                if (context.IPACentreFinancierNom.Count(b => b.IPA_CentreFinancierId == centreFinancier.IPA_CentreFinancierId
                    && b.IPA_CodeLangue.ToUpper() == query.CodeLangue.ToUpper()) > 0)
                {
                    centreFinancierNom = context.IPACentreFinancierNom.FirstOrDefault(b => b.IPA_CentreFinancierId == centreFinancier.IPA_CentreFinancierId
                        && b.IPA_CodeLangue.ToUpper() == query.CodeLangue.ToUpper());
                }
                else
                {
                    centreFinancierNom = context.IPACentreFinancierNom.FirstOrDefault(b => b.IPA_CentreFinancierId == centreFinancier.IPA_CentreFinancierId);
                }
            }

            var reseau = agentX == null ? null : context.IPAReseau.FirstOrDefault(b => b.IPA_ReseauId == agentX.IPA_ReseauId);
            // reseauNom starts as an empty object, not null, so the designation query still runs
            // when no network is found and filters on the empty object's IdReseau. It becomes null
            // only when a network exists but has no name rows at all.
            IPAReseauNom reseauNom = new IPAReseauNom();
            if (reseau != null)
            {
                if (context.IPAReseauNom.Count(b => b.IdReseau == reseau.IPA_ReseauId
                    && b.IPA_CodeLangue.ToUpper() == query.CodeLangue.ToUpper()) > 0)
                {
                    reseauNom = context.IPAReseauNom.FirstOrDefault(b => b.IdReseau == reseau.IPA_ReseauId
                        && b.IPA_CodeLangue.ToUpper() == query.CodeLangue.ToUpper());
                }
                else
                {
                    reseauNom = context.IPAReseauNom.FirstOrDefault(b => b.IdReseau == reseau.IPA_ReseauId);
                }
            }

            // Designation names are filtered by the language from LocalizationHelper, not by
            // query.CodeLangue, and compared with exact equality rather than upper-cased.
            var langue = LocalizationHelper.GetTwoLetterLanguageFromCulture();
            List<IPADesignationProNom> listDesignationProNom = new List<IPADesignationProNom>();

            if (reseauNom != null)
            {
                // The join to IPADesignationPro lets the query filter by the designation's
                // network. Only the name rows are kept, sorted by IPA_Nom.
                listDesignationProNom = context.IPADesignationProNom.Join(context.IPADesignationPro,
                    a => a.IPA_DesignationProId, b => b.IPA_DesignationProId,
                    (a, b) => new { a, b }).Where(b => b.b.IPA_ReseauId == reseauNom.IdReseau &&
                    b.a.IPA_CodeLangue == langue).Select(a => a.a).OrderBy(x => x.IPA_Nom).ToList();
            }

            // This query stays deferred, so the DefaultCard filter below joins it in a single
            // database query. If several cards are marked default, whichever row comes first is
            // returned.
            var businessCards = context.BusinessCards.Where(b => b.AgentId == query.AgentId);
            var businessCard = await businessCards.FirstOrDefaultAsync(b => b.DefaultCard);

            var businessCardExt = businessCard as IPABusinessCardEx;

            // The as-cast already yields null for other types, so this test rejects both a missing
            // card and a plain card.
            if (businessCardExt is IPABusinessCardEx)
            {

                return new BusinessCardQueryResponse
                {
                    Agent = agentX == null ? null : new AgentInformation
                    {
                        AgentId = agentX.AgentId,
                        AgentFirstName = agentX.FirstName,
                        AgentLastName = agentX.LastName,
                        Code = agentX.Code,
                        UserGroup = agentX.UserGroup
                    },
                    IPADesignationProNoms = listDesignationProNom.Select(d => new DesignationProNom
                    {
                        IPA_DesignationProNomId = d.IPA_DesignationProNomId,
                        IPA_CodeLangue = d.IPA_CodeLangue,
                        IPA_Nom = d.IPA_Nom,
                        IPA_DesignationProId = d.IPA_DesignationProId.ToString()
                    }).ToList(),
                    BusinessCard = new BusinessCardInformationEx()
                    {

                        BusinessCardId = businessCardExt.BusinessCardId,
                        AgentId = businessCardExt.AgentId,
                        FirstName = businessCardExt.FirstName,
                        LastName = businessCardExt.LastName,
                        DefaultCard = businessCardExt.DefaultCard,
                        Title = businessCardExt.Title,
                        BusinessPhone = businessCardExt.BusinessPhone,
                        BusinessPhoneExt = businessCardExt.BusinessPhoneExt,
                        CellPhone = businessCardExt.CellPhone,
                        Company = businessCardExt.Company,
                        Email = businessCardExt.Email,
                        Fax = businessCardExt.Fax,
                        IPA_AdresseLigne1 = businessCardExt.IPA_AdresseLigne1,
                        IPA_AdresseLigne2 = businessCardExt.IPA_AdresseLigne2,
                        IPA_CodePostal = businessCardExt.IPA_CodePostal,
                        IPA_CodeProvince = businessCardExt.IPA_CodeProvince,
                        IPA_Ville = businessCardExt.IPA_Ville,
                        IPA_DesignationProId = businessCardExt.IPA_DesignationProId
                    }
                };
            }
            else
            {
                // The agent and designation data loaded above are dropped here; the caller gets
                // only the null card.
                return new BusinessCardQueryResponse
                {
                    BusinessCard = null
                };
            }
        }
    }
}
