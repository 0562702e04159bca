/*
 * Registers, as a Ninject module, the handler class that answers each query request type. A
 * ShortBus mediator that resolves IAsyncRequestHandler or IRequestHandler for a given request and
 * response pair gets the handler bound here. Load does all the work when the kernel loads the
 * module, and it calls TalbeRioQueryHandlerBindings part way through to add named bindings. Every
 * binding is a singleton, so one handler instance serves every resolution of that binding for the
 * kernel's lifetime, and any field it keeps is shared across those requests. A binding that lists
 * several interfaces shares one instance among them, while separate Bind calls for the same class
 * each create their own instance. One Rebind replaces whatever was bound for its interface before
 * it runs.
 */
using System.Collections.Generic;
using ShortBus;
using FendeVan.Core.Workflows.BusinessCards.Queries;

namespace FendeVan.Clients.Quanedor.Core.Infrastructure.Ninject
{
    /// <summary>
    /// The base class is written with global::Ninject because a bare Ninject here would first be
    /// looked up among the enclosing namespaces. Inside
    /// FendeVan.Clients.Quanedor.Core.Infrastructure, that lookup finds the Ninject namespace this
    /// class lives in, and Ninject.Modules would then fail to resolve.
    /// </summary>
    public class QueryHandlerModule : global::Ninject.Modules.NinjectModule
    {
        /// <summary>
        /// Runs when the module is loaded into a kernel. Each statement binds one handler
        /// interface, closed over a request type and its response type, to a concrete handler. A
        /// request type that has no binding for the interface a caller asks for gets no handler
        /// from this module.
        /// </summary>
        public override void Load()
        {
            // The Workflows prefix is resolved through the enclosing namespaces, not through the
            // using directive. So these BusinessCards types are different from the
            // DefaultBusinessCardQuery and BusinessCardQueryResponse imported from FendeVan.Core
            // below. Both bindings can exist side by side without conflict.
            Bind<IAsyncRequestHandler<Workflows.BusinessCards.DefaultBusinessCardQuery, Workflows.BusinessCards.BusinessCardQueryResponse>>()
                .To<Workflows.BusinessCards.BusinessCardsQueryHandler>().InSingletonScope();

            // This binding uses the imported core query types and the core handler.
            Bind<IAsyncRequestHandler<DefaultBusinessCardQuery, BusinessCardQueryResponse>>()
                .To<FendeVan.Core.Workflows.BusinessCards.Queries.DefaultBusinessCardQueryHandler>().InSingletonScope();

            // The single-card query and the list query each have their core handler.
            Bind<IAsyncRequestHandler<BusinessCardQuery, BusinessCardQueryResponse>>()
                .To<FendeVan.Core.Workflows.BusinessCards.Queries.BusinessCardQueryHandler>().InSingletonScope();
            // The list query has its own response type, BusinessCardsQueryResponse. The two
            // queries above share BusinessCardQueryResponse, and all three are bound through the
            // async interface only.
            Bind<IAsyncRequestHandler<BusinessCardsQuery, BusinessCardsQueryResponse>>()
                .To<FendeVan.Core.Workflows.BusinessCards.Queries.BusinessCardsQueryHandler>().InSingletonScope();


            // Core here is a relative name, found through the enclosing namespaces before
            // FendeVan.Core is ever reached. So it names FendeVan.Clients.Quanedor.Core or a
            // nearer Core, not the FendeVan.Core written out in full elsewhere. Both interfaces
            // are in one Bind call, so async and sync requests share one handler instance.
            Bind<ShortBus.IAsyncRequestHandler<Core.Workflows.Participants.Queries.IPAParticipantsExQuery, Core.Workflows.Participants.Queries.IPAParticipantsExQueryResponse>,
                                IRequestHandler<Core.Workflows.Participants.Queries.IPAParticipantsExQuery, Core.Workflows.Participants.Queries.IPAParticipantsExQueryResponse>>()
                .To<Core.Workflows.Participants.Queries.IPAParticipantsExQueryHandler>().InSingletonScope();

            // The async binding for this query is its own Bind call, and the sync binding below is
            // another. The two interfaces therefore resolve to two separate singleton instances of
            // the same handler class, not the single shared instance of the previous binding.
            Bind<ShortBus.IAsyncRequestHandler<VALVIVIO.IPA.Service.Garantie.Workflow.Queries.CalculAgeEquivQuery, VALVIVIO.IPA.Service.Garantie.Workflow.Queries.CalculAgeEquivResponse>>()
                .To<VALVIVIO.IPA.Service.Garantie.Workflow.Queries.CalculAgeEquivQueryHandler>().InSingletonScope();

            // This is the sync counterpart of the binding above. Any state the handler keeps
            // through this interface is not seen through the async one, because each binding owns
            // its own instance.
            Bind<IRequestHandler<VALVIVIO.IPA.Service.Garantie.Workflow.Queries.CalculAgeEquivQuery, VALVIVIO.IPA.Service.Garantie.Workflow.Queries.CalculAgeEquivResponse>>()
                .To<VALVIVIO.IPA.Service.Garantie.Workflow.Queries.CalculAgeEquivQueryHandler>().InSingletonScope();

            // The talberio bindings are all named, so they only satisfy requests that ask for
            // that name. The unnamed bindings in this method keep serving every other request.
            TalbeRioQueryHandlerBindings();

            // The template list query and the single template query below are separate request
            // types with their own handlers. Both can be reached only through the async interface.
            Bind<ShortBus.IAsyncRequestHandler<FendeVan.Core.Workflows.CaseTemplates.Queries.TemplatesQuery, FendeVan.Core.Workflows.CaseTemplates.Queries.TemplatesQueryResponse>>()
                .To<FendeVan.Core.Workflows.CaseTemplates.Queries.TemplatesQueryHandler>().InSingletonScope();

            Bind<ShortBus.IAsyncRequestHandler<FendeVan.Core.Workflows.CaseTemplates.Queries.TemplateQuery, FendeVan.Core.Workflows.CaseTemplates.Queries.TemplateQueryResponse>>()
                .To<FendeVan.Core.Workflows.CaseTemplates.Queries.TemplateQueryHandler>().InSingletonScope();


            // SaveCaseTemplateQuery lives in the Portfolios namespace, not in CaseTemplates. A
            // search for template handlers by namespace alone would miss this binding.
            Bind<ShortBus.IAsyncRequestHandler<FendeVan.Core.Workflows.Portfolios.Queries.SaveCaseTemplateQuery, FendeVan.Core.Workflows.Portfolios.Queries.SaveCaseTemplateQueryResponse>>()
                .To<FendeVan.Core.Workflows.Portfolios.Queries.SaveCaseTemplateQueryHandler>().InSingletonScope();


            // The agent existence check lists its async and sync interfaces in one Bind call, so
            // both resolve to the same handler instance.
            Bind<ShortBus.IAsyncRequestHandler<FendeVan.Core.Workflows.Agents.Queries.AgentExistsQuery, FendeVan.Core.Workflows.Agents.Queries.AgentExistsQueryResponse>,
                IRequestHandler<FendeVan.Core.Workflows.Agents.Queries.AgentExistsQuery, FendeVan.Core.Workflows.Agents.Queries.AgentExistsQueryResponse>>()
                .To<FendeVan.Core.Workflows.Agents.Queries.AgentExistsQueryHandler>().InSingletonScope();

            // The single agent query follows the same shared async and sync pattern.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Agents.Queries.AgentQuery, FendeVan.Core.Workflows.Agents.Queries.AgentQueryResponse>,
                IRequestHandler<FendeVan.Core.Workflows.Agents.Queries.AgentQuery, FendeVan.Core.Workflows.Agents.Queries.AgentQueryResponse>>()
                .To<FendeVan.Core.Workflows.Agents.Queries.AgentQueryHandler>().InSingletonScope();

            // AgentFromIdQuery is async only, unlike the agent queries around it. A synchronous
            // request for it finds no binding in this module.
            Bind<ShortBus.IAsyncRequestHandler<FendeVan.Core.Workflows.Agents.Queries.AgentFromIdQuery, FendeVan.Core.Workflows.Agents.Queries.AgentFromIdQueryResponse>>()
                .To<FendeVan.Core.Workflows.Agents.Queries.AgentFromIdQueryHandler>().InSingletonScope();

            // AgentsFromCodeQuery and AgentsQuery below each share one instance between their
            // async and sync interfaces.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Agents.Queries.AgentsFromCodeQuery, FendeVan.Core.Workflows.Agents.Queries.AgentsFromCodeQueryResponse>,
                IRequestHandler<FendeVan.Core.Workflows.Agents.Queries.AgentsFromCodeQuery, FendeVan.Core.Workflows.Agents.Queries.AgentsFromCodeQueryResponse>>()
                .To<FendeVan.Core.Workflows.Agents.Queries.AgentsFromCodeQueryHandler>().InSingletonScope();

            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Agents.Queries.AgentsQuery, FendeVan.Core.Workflows.Agents.Queries.AgentsQueryResponse>,
                IRequestHandler<FendeVan.Core.Workflows.Agents.Queries.AgentsQuery, FendeVan.Core.Workflows.Agents.Queries.AgentsQueryResponse>>()
                .To<FendeVan.Core.Workflows.Agents.Queries.AgentsQueryHandler>().InSingletonScope();


            // PolicyQuery has both interfaces on one instance. PolicyByEAppQuery further down is
            // bound async only.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Policies.Queries.PolicyQuery, FendeVan.Core.Workflows.Policies.Queries.PolicyQueryResponse>,
                IRequestHandler<FendeVan.Core.Workflows.Policies.Queries.PolicyQuery, FendeVan.Core.Workflows.Policies.Queries.PolicyQueryResponse>>()
                .To<FendeVan.Core.Workflows.Policies.Queries.PolicyQueryHandler>().InSingletonScope();


            // PortfolioQuery binds both interfaces to one instance, while PortfolioRenameQuery
            // below is async only.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Portfolios.Queries.PortfolioQuery, FendeVan.Core.Workflows.Portfolios.Queries.PortfolioQueryResponse>,
                IRequestHandler<FendeVan.Core.Workflows.Portfolios.Queries.PortfolioQuery, FendeVan.Core.Workflows.Portfolios.Queries.PortfolioQueryResponse>>()
                .To<FendeVan.Core.Workflows.Portfolios.Queries.PortfolioQueryHandler>().InSingletonScope();

            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Portfolios.Queries.PortfolioRenameQuery, FendeVan.Core.Workflows.Portfolios.Queries.PortfolioRenameQueryResponse>>()
                .To<FendeVan.Core.Workflows.Portfolios.Queries.PortfolioRenameQueryHandler>().InSingletonScope();

            // This binds the Quanedor CaseSummaryQuery, which is a different type from any core
            // CaseSummaryQuery. Callers must send the Quanedor type to reach this handler.
            Bind<IAsyncRequestHandler<FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Queries.CaseSummaryQuery, FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Queries.CaseSummaryQueryResponse>>()
                .To<FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Queries.CaseSummaryQueryHandler>().InSingletonScope();

            // The three case summary detail queries use core types and core handlers, unlike the
            // Quanedor CaseSummaryQuery just above. They are the plan summary, optional benefits
            // and withdrawals and loans queries, and each is async only.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Portfolios.Queries.CaseSummaryPlanSummaryQuery, FendeVan.Core.Workflows.Portfolios.Queries.CaseSummaryPlanSummaryQueryResponse>>()
                .To<FendeVan.Core.Workflows.Portfolios.Queries.CaseSummaryPlanSummaryQueryHandler>().InSingletonScope();

            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Portfolios.Queries.CaseSummaryOptionalBenefitsQuery, FendeVan.Core.Workflows.Portfolios.Queries.CaseSummaryOptionalBenefitsQueryResponse>>()
                .To<FendeVan.Core.Workflows.Portfolios.Queries.CaseSummaryOptionalBenefitsQueryHandler>().InSingletonScope();

            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Portfolios.Queries.CaseSummaryWithdrawalsAndLoansQuery, FendeVan.Core.Workflows.Portfolios.Queries.CaseSummaryWithdrawalsAndLoansQueryResponse>>()
                .To<FendeVan.Core.Workflows.Portfolios.Queries.CaseSummaryWithdrawalsAndLoansQueryHandler>().InSingletonScope();

            // The response is the generic SearchQueryResponse closed over SearchPortfolioInfo.
            // That closed generic is part of the service type, so a request must declare exactly
            // this response to match. SearchTemplateQuery below closes the same generic over
            // SearchTemplateInfo, which makes a distinct service type.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Portfolios.Queries.SearchPortfolioQuery, FendeVan.Core.Workflows.Common.Responses.SearchQueryResponse<FendeVan.Core.Workflows.Portfolios.Queries.SearchPortfolioInfo>>>()
                .To<FendeVan.Core.Workflows.Portfolios.Queries.SearchPortfolioQueryHandler>().InSingletonScope();


            // The Quanedor illustration search has the same shape, with its own generic response
            // RechercherIllustrationsQueryResponse closed over RechercherIllustrationsInfo. It is
            // async only.
            Bind<ShortBus.IAsyncRequestHandler<FendeVan.Clients.Quanedor.Core.Workflows.Recherche.Queries.RechercherIllustrationsQuery, FendeVan.Clients.Quanedor.Core.Workflows.Recherche.Queries.RechercherIllustrationsQueryResponse<FendeVan.Clients.Quanedor.Core.Workflows.Recherche.Queries.RechercherIllustrationsInfo>>>()
                .To<FendeVan.Clients.Quanedor.Core.Workflows.Recherche.Queries.RechercherIllustrationsQueryHandler>().InSingletonScope();

            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.CaseTemplates.Queries.SearchTemplateQuery, FendeVan.Core.Workflows.Common.Responses.SearchQueryResponse<FendeVan.Core.Workflows.CaseTemplates.Queries.SearchTemplateInfo>>>()
                .To<FendeVan.Core.Workflows.CaseTemplates.Queries.SearchTemplateQueryHandler>().InSingletonScope();


            // The response here is a plain IEnumerable<string> rather than a dedicated response
            // class. A caller must request the handler closed over exactly that sequence type.
            // Both interfaces are in one call and share one instance.
            Bind<IRequestHandler<FendeVan.Core.Workflows.PolicyProducts.Queries.PolicyProductCodesQuery, IEnumerable<string>>,
                IAsyncRequestHandler<FendeVan.Core.Workflows.PolicyProducts.Queries.PolicyProductCodesQuery, IEnumerable<string>>>()
                .To<FendeVan.Core.Workflows.PolicyProducts.Queries.PolicyProductCodesQueryHandler>().InSingletonScope();

            // The core PolicyProductQuery is answered by the core handler, and only for sync
            // dispatch. Its response is the ACORD2 PolicyProduct model itself.
            Bind<IRequestHandler<FendeVan.Core.Workflows.PolicyProducts.Queries.PolicyProductQuery, FendeVan.Core.Models.ACORD2.PolicyProduct>>()
                .To<FendeVan.Core.Workflows.PolicyProducts.Queries.PolicyProductQueryHandler>().InSingletonScope();


            // AllUnderwritingClassProductsQuery sits under PolicyProducts, while
            // ApplicableUnderwritingClassProductsQuery sits under Insureds. They are distinct
            // request types with distinct handlers, and both are async only.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.PolicyProducts.Queries.AllUnderwritingClassProductsQuery, FendeVan.Core.Workflows.PolicyProducts.Queries.AllUnderwritingClassProductsQueryResponse>>()
                .To<FendeVan.Core.Workflows.PolicyProducts.Queries.AllUnderwritingClassProductsQueryHandler>().InSingletonScope();


            // The filtered insured list has its own response type, separate from the
            // InsuredsQueryResponse used by the unfiltered list below. It is async only.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Insureds.Queries.FilteredInsuredsListQuery, FendeVan.Core.Workflows.Insureds.Queries.FilteredInsuredsListQueryResponse>>()
                .To<FendeVan.Core.Workflows.Insureds.Queries.FilteredInsuredsListQueryHandler>().InSingletonScope();

            // The core query is answered by the core handler when no name is given. Under the
            // talberio name, the same query goes to the handler bound in
            // TalbeRioQueryHandlerBindings.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Insureds.Queries.InsuredQueryInfoFromInsuredEntityQuery, FendeVan.Core.Workflows.Insureds.Queries.InsuredQueryInfoFromInsuredEntityQueryResponse>>()
                .To<FendeVan.Core.Workflows.Insureds.Queries.InsuredQueryInfoFromInsuredEntityQueryHandler>().InSingletonScope();

            // The single insured query and the insured list query below each resolve to their own
            // core handler, through the async interface only.
            Bind<ShortBus.IAsyncRequestHandler<FendeVan.Core.Workflows.Insureds.Queries.InsuredQuery, FendeVan.Core.Workflows.Insureds.Queries.InsuredQueryResponse>>()
                .To<FendeVan.Core.Workflows.Insureds.Queries.InsuredQueryHandler>().InSingletonScope();

            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Insureds.Queries.InsuredsQuery, FendeVan.Core.Workflows.Insureds.Queries.InsuredsQueryResponse>>()
                .To<FendeVan.Core.Workflows.Insureds.Queries.InsuredsQueryHandler>().InSingletonScope();

            // InsuredMiniQuery is sync only here, while the plural InsuredsMiniQuery below is
            // async only. The first is answered by a Quanedor handler, the second by the core's.
            Bind<IRequestHandler<FendeVan.Core.Workflows.Insureds.Queries.InsuredMiniQuery, FendeVan.Core.Workflows.Insureds.Queries.InsuredMiniQueryResponse>>()
                .To<FendeVan.Clients.Quanedor.Core.Workflows.Insureds.Queries.InsuredMiniQueryHandler>().InSingletonScope();

            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Insureds.Queries.InsuredsMiniQuery, FendeVan.Core.Workflows.Insureds.Queries.InsuredsMiniQueryResponse>>()
                .To<FendeVan.Core.Workflows.Insureds.Queries.InsuredsMiniQueryHandler>().InSingletonScope();

            // InsuredsInCoveragesQuery and ApplicableUnderwritingClassProductsQuery below are both
            // insured queries bound through the async interface only.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Insureds.Queries.InsuredsInCoveragesQuery, FendeVan.Core.Workflows.Insureds.Queries.InsuredsInCoveragesQueryResponse>>()
                .To<FendeVan.Core.Workflows.Insureds.Queries.InsuredsInCoveragesQueryHandler>().InSingletonScope();

            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Insureds.Queries.ApplicableUnderwritingClassProductsQuery, FendeVan.Core.Workflows.Insureds.Queries.ApplicableUnderwritingClassProductsQueryResponse>>()
                .To<FendeVan.Core.Workflows.Insureds.Queries.ApplicableUnderwritingClassProductsQueryHandler>().InSingletonScope();


            // PermanentRatingsQuery is a PolicyProducts query, bound async only to the core
            // handler.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.PolicyProducts.Queries.PermanentRatingsQuery, FendeVan.Core.Workflows.PolicyProducts.Queries.PermanentRatingsQueryResponse>>()
                .To<FendeVan.Core.Workflows.PolicyProducts.Queries.PermanentRatingsQueryHandler>().InSingletonScope();


            // SavePortfolioQuery lives in FendeVan.Core.Quanedor, which is a different namespace
            // from both FendeVan.Core and FendeVan.Clients.Quanedor.Core.
            Bind<IAsyncRequestHandler<FendeVan.Core.Quanedor.Workflows.Portfolios.Queries.SavePortfolioQuery, FendeVan.Core.Quanedor.Workflows.Portfolios.Queries.SavePortfolioQueryResponse>>()
                .To<FendeVan.Core.Quanedor.Workflows.Portfolios.Queries.SavePortfolioQueryHandler>().InSingletonScope();


            // Two CoverageQuery types exist. This line binds the Quanedor one, and the next
            // binding covers the core one with its own handler. The two are resolved
            // independently.
            Bind<IAsyncRequestHandler<FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Queries.CoverageQuery, FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Queries.CoverageQueryResponse>>()
                .To<FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Queries.CoverageQueryHandler>().InSingletonScope();

            // A caller holding the core CoverageQuery reaches this core handler, and one sending
            // the Quanedor type reaches the other. Which handler runs depends only on the
            // request's declared type, not on its content.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Coverages.Queries.CoverageQuery, FendeVan.Core.Workflows.Coverages.Queries.CoverageQueryResponse>>()
                .To<FendeVan.Core.Workflows.Coverages.Queries.CoverageQueryHandler>().InSingletonScope();

            // The list query CoveragesQuery is async only. CoverageMinimalQuery below binds async
            // and sync in one call and shares one instance.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Coverages.Queries.CoveragesQuery, FendeVan.Core.Workflows.Coverages.Queries.CoveragesQueryResponse>>()
                .To<FendeVan.Core.Workflows.Coverages.Queries.CoveragesQueryHandler>().InSingletonScope();

            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Coverages.Queries.CoverageMinimalQuery, FendeVan.Core.Workflows.Coverages.Queries.CoverageMinimalQueryResponse>,
                IRequestHandler<FendeVan.Core.Workflows.Coverages.Queries.CoverageMinimalQuery, FendeVan.Core.Workflows.Coverages.Queries.CoverageMinimalQueryResponse>>()
                .To<FendeVan.Core.Workflows.Coverages.Queries.CoverageMinimalQueryHandler>().InSingletonScope();


            // The list form AnnuitiesMiniQuery is async only. AnnuityMiniQuery below binds both
            // interfaces to one shared instance.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Annuities.Queries.AnnuitiesMiniQuery, FendeVan.Core.Workflows.Annuities.Queries.AnnuitiesMiniQueryResponse>>()
                .To<FendeVan.Core.Workflows.Annuities.Queries.AnnuitiesMiniQueryHandler>().InSingletonScope();

            // A sync request for AnnuityMiniQuery and an async one reach the same object, because
            // both interfaces are listed in this single Bind.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Annuities.Queries.AnnuityMiniQuery, FendeVan.Core.Workflows.Annuities.Queries.AnnuityMiniQueryResponse>,
                IRequestHandler<FendeVan.Core.Workflows.Annuities.Queries.AnnuityMiniQuery, FendeVan.Core.Workflows.Annuities.Queries.AnnuityMiniQueryResponse>>()
                .To<FendeVan.Core.Workflows.Annuities.Queries.AnnuityMiniQueryHandler>().InSingletonScope();


            // This one handler answers the single, list and mini case transaction queries. All
            // four interfaces share one singleton instance. Under the talberio name,
            // CaseTransactionQuery is instead handled by CaseTransactionQueryHandler.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.CaseTransactions.Queries.CaseTransactionQuery, FendeVan.Core.Workflows.CaseTransactions.Queries.CaseTransactionQueryResponse>,
                IRequestHandler<FendeVan.Core.Workflows.CaseTransactions.Queries.CaseTransactionQuery, FendeVan.Core.Workflows.CaseTransactions.Queries.CaseTransactionQueryResponse>,
                IAsyncRequestHandler<FendeVan.Core.Workflows.CaseTransactions.Queries.CaseTransactionsQuery, FendeVan.Core.Workflows.CaseTransactions.Queries.CaseTransactionsQueryResponse>,
                IAsyncRequestHandler<FendeVan.Core.Workflows.CaseTransactions.Queries.CaseTransactionMiniQuery, FendeVan.Core.Workflows.CaseTransactions.Queries.CaseTransactionMiniQueryResponse>>()
                .To<FendeVan.Core.Workflows.CaseTransactions.Queries.CaseTransactionsQueryHandler>().InSingletonScope();

            // This sync binding for CaseTransactionMiniQuery is a separate Bind call, so it
            // creates a second singleton of CaseTransactionsQueryHandler. That instance differs
            // from the one shared by the four interfaces above, so async and sync mini requests
            // run on different instances.
            Bind<IRequestHandler<FendeVan.Core.Workflows.CaseTransactions.Queries.CaseTransactionMiniQuery, FendeVan.Core.Workflows.CaseTransactions.Queries.CaseTransactionMiniQueryResponse>>()
                .To<FendeVan.Core.Workflows.CaseTransactions.Queries.CaseTransactionsQueryHandler>().InSingletonScope();

            // This binds the Quanedor ReportQuery. The core ReportQuery on the next binding is a
            // different type and also goes to a Quanedor handler, IPAReportQueryHandler.
            Bind<ShortBus.IAsyncRequestHandler<FendeVan.Clients.Quanedor.Core.Workflows.Reports.Queries.ReportQuery, FendeVan.Clients.Quanedor.Core.Workflows.Reports.Queries.ReportQueryResponse>>()
                .To<FendeVan.Clients.Quanedor.Core.Workflows.Reports.Queries.ReportQueryHandler>().InSingletonScope();

            // The core report query is answered by the Quanedor IPAReportQueryHandler, not by a
            // core handler.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Reports.Queries.ReportQuery, FendeVan.Core.Workflows.Reports.Queries.ReportQueryResponse>>()
                .To<FendeVan.Clients.Quanedor.Core.Workflows.Reports.Queries.IPAReportQueryHandler>().InSingletonScope();

            // IllustrationResponseQuery and IllustrationResponseExistsQuery below each share one
            // instance between async and sync. The XML response query that follows them is async
            // only.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Illustration.Queries.IllustrationResponseQuery, FendeVan.Core.Workflows.Illustration.Queries.IllustrationResponseQueryResponse>,
                 IRequestHandler<FendeVan.Core.Workflows.Illustration.Queries.IllustrationResponseQuery, FendeVan.Core.Workflows.Illustration.Queries.IllustrationResponseQueryResponse>>()
                .To<FendeVan.Core.Workflows.Illustration.Queries.IllustrationResponseQueryHandler>().InSingletonScope();

            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Illustration.Queries.IllustrationResponseExistsQuery, FendeVan.Core.Workflows.Illustration.Queries.IllustrationResponseExistsQueryResponse>,
                IRequestHandler<FendeVan.Core.Workflows.Illustration.Queries.IllustrationResponseExistsQuery, FendeVan.Core.Workflows.Illustration.Queries.IllustrationResponseExistsQueryResponse>>()
                .To<FendeVan.Core.Workflows.Illustration.Queries.IllustrationResponseExistsQueryHandler>().InSingletonScope();

            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Illustration.Queries.IllustrationXmlResponseQuery, FendeVan.Core.Workflows.Illustration.Queries.IllustrationXmlResponseQueryResponse>>()
                .To<FendeVan.Core.Workflows.Illustration.Queries.IllustrationXmlResponseQueryHandler>().InSingletonScope();

            // SerializePortfolioQuery is a Portfolios query bound async only.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Portfolios.Queries.SerializePortfolioQuery, FendeVan.Core.Workflows.Portfolios.Queries.SerializePortfolioQueryResponse>>()
                .To<FendeVan.Core.Workflows.Portfolios.Queries.SerializePortfolioQueryHandler>().InSingletonScope();

            // UserAdminQuery binds both interfaces to one instance. The plural UserAdminsQuery
            // below is async only.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.UserAdmins.Queries.UserAdminQuery, FendeVan.Core.Workflows.UserAdmins.Queries.UserAdminQueryResponse>,
                IRequestHandler<FendeVan.Core.Workflows.UserAdmins.Queries.UserAdminQuery, FendeVan.Core.Workflows.UserAdmins.Queries.UserAdminQueryResponse>>()
                .To<FendeVan.Core.Workflows.UserAdmins.Queries.UserAdminQueryHandler>().InSingletonScope();

            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.UserAdmins.Queries.UserAdminsQuery, FendeVan.Core.Workflows.UserAdmins.Queries.UserAdminsQueryResponse>>()
                .To<FendeVan.Core.Workflows.UserAdmins.Queries.UserAdminsQueryHandler>().InSingletonScope();


            // The role queries mix dispatch styles. RolesQuery and RoleQuery are sync only, while
            // RolesFromNamesQuery binds both interfaces to one instance. An async request for
            // RolesQuery or RoleQuery finds no binding in this module.
            Bind<IRequestHandler<FendeVan.Core.Workflows.Roles.Queries.RolesQuery, FendeVan.Core.Workflows.Roles.Queries.RolesQueryResponse>>()
                .To<FendeVan.Core.Workflows.Roles.Queries.RolesQueryHandler>().InSingletonScope();

            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Roles.Queries.RolesFromNamesQuery, FendeVan.Core.Workflows.Roles.Queries.RolesFromNamesQueryResponse>,
                IRequestHandler<FendeVan.Core.Workflows.Roles.Queries.RolesFromNamesQuery, FendeVan.Core.Workflows.Roles.Queries.RolesFromNamesQueryResponse>>()
                .To<FendeVan.Core.Workflows.Roles.Queries.RolesFromNamesQueryHandler>().InSingletonScope();

            Bind<IRequestHandler<FendeVan.Core.Workflows.Roles.Queries.RoleQuery, FendeVan.Core.Workflows.Roles.Queries.RoleQueryResponse>>()
                .To<FendeVan.Core.Workflows.Roles.Queries.RoleQueryHandler>().InSingletonScope();


            // RolePermissionsQuery is sync only, so it can be dispatched only through
            // IRequestHandler.
            Bind<IRequestHandler<FendeVan.Core.Workflows.RolePermissions.Queries.RolePermissionsQuery, FendeVan.Core.Workflows.RolePermissions.Queries.RolePermissionsQueryResponse>>()
                .To<FendeVan.Core.Workflows.RolePermissions.Queries.RolePermissionsQueryHandler>().InSingletonScope();


            // AgentRolesQuery shares one instance between both interfaces. AgentsRolesQuery below,
            // despite its nearly identical name, is a different type that is async only.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.AgentRoles.Queries.AgentRolesQuery, FendeVan.Core.Workflows.AgentRoles.Queries.AgentRolesQueryResponse>,
                IRequestHandler<FendeVan.Core.Workflows.AgentRoles.Queries.AgentRolesQuery, FendeVan.Core.Workflows.AgentRoles.Queries.AgentRolesQueryResponse>>()
                .To<FendeVan.Core.Workflows.AgentRoles.Queries.AgentRolesQueryHandler>().InSingletonScope();

            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.AgentRoles.Queries.AgentsRolesQuery, FendeVan.Core.Workflows.AgentRoles.Queries.AgentsRolesQueryResponse>>()
                .To<FendeVan.Core.Workflows.AgentRoles.Queries.AgentsRolesQueryHandler>().InSingletonScope();

            // PermissionsFromNamesQuery and PermissionQuery are sync only. PermissionsQuery
            // between them binds both interfaces to one instance, with the sync interface listed
            // first.
            Bind<IRequestHandler<FendeVan.Core.Workflows.Permissions.Queries.PermissionsFromNamesQuery, FendeVan.Core.Workflows.Permissions.Queries.PermissionsFromNamesQueryResponse>>()
                .To<FendeVan.Core.Workflows.Permissions.Queries.PermissionsFromNamesQueryHandler>().InSingletonScope();

            Bind<IRequestHandler<FendeVan.Core.Workflows.Permissions.Queries.PermissionsQuery, FendeVan.Core.Workflows.Permissions.Queries.PermissionsQueryResponse>,
                IAsyncRequestHandler<FendeVan.Core.Workflows.Permissions.Queries.PermissionsQuery, FendeVan.Core.Workflows.Permissions.Queries.PermissionsQueryResponse>>()
                .To<FendeVan.Core.Workflows.Permissions.Queries.PermissionsQueryHandler>().InSingletonScope();

            Bind<IRequestHandler<FendeVan.Core.Workflows.Permissions.Queries.PermissionQuery, FendeVan.Core.Workflows.Permissions.Queries.PermissionQueryResponse>>()
                .To<FendeVan.Core.Workflows.Permissions.Queries.PermissionQueryHandler>().InSingletonScope();


            // The singular and plural XML request queries are separate types with separate
            // handlers. Like the response flags query below, they are async only.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Illustration.Queries.IllustrationXmlRequestQuery, FendeVan.Core.Workflows.Illustration.Queries.IllustrationXmlRequestQueryResponse>>()
                .To<FendeVan.Core.Workflows.Illustration.Queries.IllustrationXmlRequestQueryHandler>().InSingletonScope();

            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Illustration.Queries.IllustrationsXmlRequestQuery, FendeVan.Core.Workflows.Illustration.Queries.IllustrationsXmlRequestQueryResponse>>()
                .To<FendeVan.Core.Workflows.Illustration.Queries.IllustrationsXmlRequestQueryHandler>().InSingletonScope();

            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Illustration.Queries.IllustrationResponseFlagsQuery, FendeVan.Core.Workflows.Illustration.Queries.IllustrationResponseFlagsQueryResponse>>()
                .To<FendeVan.Core.Workflows.Illustration.Queries.IllustrationResponseFlagsQueryHandler>().InSingletonScope();


            // ProductsPermissionsQuery is async only. The two lookups that follow, by permission
            // ids and by user name and product code, are sync only.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.ProductPermissions.Queries.ProductsPermissionsQuery, FendeVan.Core.Workflows.ProductPermissions.Queries.ProductsPermissionsQueryResponse>>()
                .To<FendeVan.Core.Workflows.ProductPermissions.Queries.ProductsPermissionsQueryHandler>().InSingletonScope();

            Bind<IRequestHandler<FendeVan.Core.Workflows.ProductPermissions.Queries.ProductsPermissionsFromPermissionIdsQuery, FendeVan.Core.Workflows.ProductPermissions.Queries.ProductsPermissionsFromPermissionIdsQueryResponse>>()
                .To<FendeVan.Core.Workflows.ProductPermissions.Queries.ProductsPermissionsFromPermissionIdsQueryHandler>().InSingletonScope();

            Bind<IRequestHandler<FendeVan.Core.Workflows.ProductPermissions.Queries.ProductPermissionFromUserNameAndProductCodeQuery, FendeVan.Core.Workflows.ProductPermissions.Queries.ProductPermissionFromUserNameAndProductCodeQueryResponse>>()
                .To<FendeVan.Core.Workflows.ProductPermissions.Queries.ProductPermissionFromUserNameAndProductCodeQueryHandler>().InSingletonScope();

            // AgentDelegatesQuery is bound async only to the core handler.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.AgentDelegates.Queries.AgentDelegatesQuery, FendeVan.Core.Workflows.AgentDelegates.Queries.AgentDelegatesQueryResponse>>()
                .To<FendeVan.Core.Workflows.AgentDelegates.Queries.AgentDelegatesQueryHandler>().InSingletonScope();

            // UnderwritingRequirementQuery binds async and sync in one call, so both share one
            // handler instance.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.UnderwritingRequirements.Queries.UnderwritingRequirementQuery, FendeVan.Core.Workflows.UnderwritingRequirements.Queries.UnderwritingRequirementQueryResponse>,
                IRequestHandler<FendeVan.Core.Workflows.UnderwritingRequirements.Queries.UnderwritingRequirementQuery, FendeVan.Core.Workflows.UnderwritingRequirements.Queries.UnderwritingRequirementQueryResponse>>()
                .To<FendeVan.Core.Workflows.UnderwritingRequirements.Queries.UnderwritingRequirementQueryHandler>().InSingletonScope();


            // OnlyDesktopTokenQuery shares one instance between its async and sync interfaces.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.DesktopTokens.Queries.OnlyDesktopTokenQuery, FendeVan.Core.Workflows.DesktopTokens.Queries.OnlyDesktopTokenQueryResponse>,
                IRequestHandler<FendeVan.Core.Workflows.DesktopTokens.Queries.OnlyDesktopTokenQuery, FendeVan.Core.Workflows.DesktopTokens.Queries.OnlyDesktopTokenQueryResponse>>()
                .To<FendeVan.Core.Workflows.DesktopTokens.Queries.OnlyDesktopTokenQueryHandler>().InSingletonScope();


            // The request type PortfolioByAgentQuery is paired with
            // PortfolioIsAccessibleByAgentQueryResponse and handled by
            // PortfolioIsAccessibleByAgentQueryHandler. The service is matched on this exact
            // request and response pair, so a request that declares any other response type will
            // not reach this handler.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Portfolios.Queries.PortfolioByAgentQuery, FendeVan.Core.Workflows.Portfolios.Queries.PortfolioIsAccessibleByAgentQueryResponse>,
                 IRequestHandler<FendeVan.Core.Workflows.Portfolios.Queries.PortfolioByAgentQuery, FendeVan.Core.Workflows.Portfolios.Queries.PortfolioIsAccessibleByAgentQueryResponse>>()
                .To<FendeVan.Core.Workflows.Portfolios.Queries.PortfolioIsAccessibleByAgentQueryHandler>().InSingletonScope();


            // GetAvailableCaseTransactionMethodsQuery and its response sit directly in the
            // CaseTransactions.Queries namespace.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.CaseTransactions.Queries.GetAvailableCaseTransactionMethodsQuery, FendeVan.Core.Workflows.CaseTransactions.Queries.GetAvailableCaseTransactionMethodsQueryResponse>>()
                .To<FendeVan.Core.Workflows.CaseTransactions.Queries.GetAvailableCaseTransactionMethodsQueryHandler>().InSingletonScope();

            // The request type is in the InformQueries sub-namespace, but its response and handler
            // are in CaseTransactions.Queries itself. The classes query below and the types query
            // further down keep request, response and handler all in InformQueries.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.CaseTransactions.Queries.InformQueries.GetAvailableCaseTransactionUnitsQuery, FendeVan.Core.Workflows.CaseTransactions.Queries.GetAvailableCaseTransactionUnitsQueryResponse>>()
                .To<FendeVan.Core.Workflows.CaseTransactions.Queries.GetAvailableCaseTransactionUnitsQueryHandler>().InSingletonScope();

            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.CaseTransactions.Queries.InformQueries.GetAvailableCaseTransactionClassesQuery, FendeVan.Core.Workflows.CaseTransactions.Queries.InformQueries.GetAvailableCaseTransactionClassesQueryResponse>>()
                .To<FendeVan.Core.Workflows.CaseTransactions.Queries.InformQueries.GetAvailableCaseTransactionClassesQueryHandler>().InSingletonScope();

            // InterestRatesQuery is async only, whereas EconomicScenariosQuery below is sync only.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.InterestRates.Queries.InterestRatesQuery, FendeVan.Core.Workflows.InterestRates.Queries.InterestRatesQueryResponse>>()
                .To<FendeVan.Core.Workflows.InterestRates.Queries.InterestRatesQueryHandler>().InSingletonScope();

            Bind<IRequestHandler<FendeVan.Core.Workflows.EconomicScenarios.Queries.EconomicScenariosQuery, FendeVan.Core.Workflows.EconomicScenarios.Queries.EconomicScenariosQueryResponse>>()
                .To<FendeVan.Core.Workflows.EconomicScenarios.Queries.EconomicScenariosQueryHandler>().InSingletonScope();

            // FundClassAssetAllocationsQuery and AssetAllocationsQuery further down are distinct
            // request types with their own handlers, and both are async only.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.FundClassAssetAllocations.Queries.FundClassAssetAllocationsQuery, FendeVan.Core.Workflows.FundClassAssetAllocations.Queries.FundClassAssetAllocationsQueryResponse>>()
                .To<FendeVan.Core.Workflows.FundClassAssetAllocations.Queries.FundClassAssetAllocationsQueryHandler>().InSingletonScope();

            // RateOfReturnQuery is bound async only to its core handler.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.RateOfReturn.Queries.RateOfReturnQuery, FendeVan.Core.Workflows.RateOfReturn.Queries.RateOfReturnQueryResponse>>()
                .To<FendeVan.Core.Workflows.RateOfReturn.Queries.RateOfReturnQueryHandler>().InSingletonScope();

			// The transaction types query completes the InformQueries group alongside units and
			// classes. It is async only.
			Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.CaseTransactions.Queries.InformQueries.GetAvailableCaseTransactionTypesQuery, FendeVan.Core.Workflows.CaseTransactions.Queries.InformQueries.GetAvailableCaseTransactionTypesQueryResponse>>()
                .To<FendeVan.Core.Workflows.CaseTransactions.Queries.InformQueries.GetAvailableCaseTransactionTypesQueryHandler>().InSingletonScope();


            // CheckListQuery is bound async only to its core handler.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.CheckList.Queries.CheckListQuery, FendeVan.Core.Workflows.CheckList.Queries.CheckListQueryResponse>>()
                .To<FendeVan.Core.Workflows.CheckList.Queries.CheckListQueryHandler>().InSingletonScope();


            // GraphDetailsQuery has its own response type. It is separate from
            // GraphsQueryResponse, which the policy and annuity graph queries at the end of Load
            // share.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Graphs.Queries.GraphDetailsQuery, FendeVan.Core.Workflows.Graphs.Queries.GraphDetailsQueryResponse>>()
                .To<FendeVan.Core.Workflows.Graphs.Queries.GraphDetailsQueryHandler>().InSingletonScope();


            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.AssetAllocations.Queries.AssetAllocationsQuery, FendeVan.Core.Workflows.AssetAllocations.Queries.AssetAllocationsQueryResponse>>()
                .To<FendeVan.Core.Workflows.AssetAllocations.Queries.AssetAllocationsQueryHandler>().InSingletonScope();


            // Rebind, unlike Bind, first removes every binding already registered in the kernel
            // for this service, including any added by modules loaded earlier, and then adds this
            // one. A module loaded later that calls Bind for the same service adds a second
            // binding beside it. The request FilterCovOptionsWithInsuredByClientSpecificQuery is
            // paired with FilterCovOptionsByClientSpecificQueryResponse, whose name lacks
            // WithInsured.
            Rebind<IAsyncRequestHandler<FendeVan.Core.Workflows.CovOptions.Queries.FilterCovOptionsWithInsuredByClientSpecificQuery, FendeVan.Core.Workflows.CovOptions.Queries.FilterCovOptionsByClientSpecificQueryResponse>>()
                .To<FendeVan.Core.Workflows.CovOptions.Queries.FilterCovOptionsWithInsuredByClientSpecificQueryHandler>().InSingletonScope();


            // PlanTypeChangeQuery is an Annuities query bound async only.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Annuities.Queries.PlanTypeChangeQuery, FendeVan.Core.Workflows.Annuities.Queries.PlanTypeChangeQueryResponse>>()
                .To<FendeVan.Core.Workflows.Annuities.Queries.PlanTypeChangeQueryHandler>().InSingletonScope();

            // PortfolioByEAppQuery shares one instance between both interfaces.
            // PortfolioPoliciesEAppQuery below, under EApp, is async only.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Portfolios.Queries.PortfolioByEAppQuery, FendeVan.Core.Workflows.Portfolios.Queries.PortfolioByEAppQueryResponse>,
                IRequestHandler<FendeVan.Core.Workflows.Portfolios.Queries.PortfolioByEAppQuery, FendeVan.Core.Workflows.Portfolios.Queries.PortfolioByEAppQueryResponse>>()
                .To<FendeVan.Core.Workflows.Portfolios.Queries.PortfolioByEAppQueryHandler>().InSingletonScope();

            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.EApp.Queries.PortfolioPoliciesEAppQuery, FendeVan.Core.Workflows.EApp.Queries.PortfolioPoliciesEAppQueryResponse>>()
                .To<FendeVan.Core.Workflows.EApp.Queries.PortfolioPoliciesEAppQueryHandler>().InSingletonScope();

            // The request and response come from FendeVan.Shared.Infrastructure, while the handler
            // lives in FendeVan.Core.
            Bind<IAsyncRequestHandler<FendeVan.Shared.Infrastructure.Workflows.Portfolios.Queries.PortfolioInfoByEAppQuery, FendeVan.Shared.Infrastructure.Workflows.Portfolios.Queries.PortfolioInfoByEAppQueryResponse>>()
                .To<FendeVan.Core.Workflows.Portfolios.Queries.PortfolioInfoByEAppQueryHandler>().InSingletonScope();

            // EAppByPolicyQuery binds both interfaces to one instance, whereas PolicyByEAppQuery
            // below is async only.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.EApp.Queries.EAppByPolicyQuery, FendeVan.Core.Workflows.EApp.Queries.EAppByPolicyQueryResponse>,
                IRequestHandler<FendeVan.Core.Workflows.EApp.Queries.EAppByPolicyQuery, FendeVan.Core.Workflows.EApp.Queries.EAppByPolicyQueryResponse>>()
                .To<FendeVan.Core.Workflows.EApp.Queries.EAppByPolicyQueryHandler>().InSingletonScope();

            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Policies.Queries.PolicyByEAppQuery, FendeVan.Core.Workflows.Policies.Queries.PolicyByEAppQueryResponse>>()
                .To<FendeVan.Core.Workflows.Policies.Queries.PolicyByEAppQueryHandler>().InSingletonScope();

            // CaseIsDirtyQuery is a Portfolios query bound async only.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Portfolios.Queries.CaseIsDirtyQuery, FendeVan.Core.Workflows.Portfolios.Queries.CaseIsDirtyQueryResponse>>()
                .To<FendeVan.Core.Workflows.Portfolios.Queries.CaseIsDirtyQueryHandler>().InSingletonScope();


            // GetCaseTransactionQuery and GetCaseTransactionsQuery are types distinct from
            // CaseTransactionQuery and CaseTransactionsQuery bound earlier, and they have their
            // own handlers. A request must use the exact type to land on the intended handler.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.CaseTransactions.Queries.GetCaseTransactionQuery, FendeVan.Core.Workflows.CaseTransactions.Queries.GetCaseTransactionQueryResponse>>()
                .To<FendeVan.Core.Workflows.CaseTransactions.Queries.GetCaseTransactionQueryHandler>().InSingletonScope();

            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.CaseTransactions.Queries.GetCaseTransactionsQuery, FendeVan.Core.Workflows.CaseTransactions.Queries.GetCaseTransactionsQueryResponse>>()
                .To<FendeVan.Core.Workflows.CaseTransactions.Queries.GetCaseTransactionsQueryHandler>().InSingletonScope();


            // Both graph queries share GraphsQueryResponse; both are async only.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Graphs.Queries.GraphsForPolicyQuery, FendeVan.Core.Workflows.Graphs.Queries.GraphsQueryResponse>>()
                .To<FendeVan.Core.Workflows.Graphs.Queries.GraphsForPolicyQueryHandler>().InSingletonScope();

            // This annuity graph query has the same response type as the policy graph query above.
            // The service type still differs because the request type differs, so each resolves to
            // its own handler.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Graphs.Queries.GraphsForAnnuityQuery, FendeVan.Core.Workflows.Graphs.Queries.GraphsQueryResponse>>()
                .To<FendeVan.Core.Workflows.Graphs.Queries.GraphsForAnnuityQueryHandler>().InSingletonScope();
        }


        /// <summary>
        /// Binds the handlers used for the talberio product group. Every binding here is named with
        /// PolicyProductGroupCode.TalbeRio.ToString(), so callers must resolve with that same string.
        /// Renaming the enum member changes the name, and any caller still using the old string
        /// stops finding these handlers. Each binding stays a singleton.
        /// </summary>
        private void TalbeRioQueryHandlerBindings()
        {
            // The same core query is also bound unnamed to the core handler in Load; the talberio
            // name takes the core's TalbeRio handler.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Insureds.Queries.InsuredQueryInfoFromInsuredEntityQuery, FendeVan.Core.Workflows.Insureds.Queries.InsuredQueryInfoFromInsuredEntityQueryResponse>>()
                .To<FendeVan.Core.Workflows.Insureds.Queries.TalbeRio.InsuredQueryInfoFromInsuredEntityQueryHandler>()
                .InSingletonScope()
                .Named(FendeVan.Core.Models.Constants.PolicyProductGroupCode.TalbeRio.ToString());

            // The async and sync interfaces for CaseTransactionQuery are bound in separate calls.
            // Each therefore holds its own singleton of CaseTransactionQueryHandler under the
            // talberio name.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.CaseTransactions.Queries.CaseTransactionQuery, FendeVan.Core.Workflows.CaseTransactions.Queries.CaseTransactionQueryResponse>>()
                .To<FendeVan.Core.Workflows.CaseTransactions.Queries.CaseTransactionsQueryHandler>()
                .InSingletonScope().Named(FendeVan.Core.Models.Constants.PolicyProductGroupCode.TalbeRio.ToString());

            // Like the async binding above, this targets CaseTransactionsQueryHandler, the same
            // class that the unnamed bindings in Load use. The talberio name therefore selects
            // separate instances of that class, not a different class.
            Bind<IRequestHandler<FendeVan.Core.Workflows.CaseTransactions.Queries.CaseTransactionQuery, FendeVan.Core.Workflows.CaseTransactions.Queries.CaseTransactionQueryResponse>>()
                .To<FendeVan.Core.Workflows.CaseTransactions.Queries.CaseTransactionsQueryHandler>()
                .InSingletonScope().Named(FendeVan.Core.Models.Constants.PolicyProductGroupCode.TalbeRio.ToString());

            // GetCaseTransactionAgeYearQuery returns the general CaseTransactionQueryResponse
            // rather than a response type of its own. It is bound async only, and only under the
            // talberio name.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.CaseTransactions.Queries.TalbeRio.GetCaseTransactionAgeYearQuery, FendeVan.Core.Workflows.CaseTransactions.Queries.CaseTransactionQueryResponse>>()
                .To<FendeVan.Core.Workflows.CaseTransactions.Queries.TalbeRio.GetCaseTransactionAgeYearQueryHandler>()
                .InSingletonScope().Named(FendeVan.Core.Models.Constants.PolicyProductGroupCode.TalbeRio.ToString());

            // GetAvailableAmountQuery and GetExpectedAmountQuery below each list async and sync in
            // one call. Under the talberio name, both dispatch styles therefore share one handler
            // instance per query.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.CaseTransactions.Queries.TalbeRio.GetAvailableAmountQuery, FendeVan.Core.Workflows.CaseTransactions.Queries.TalbeRio.GetAvailableAmountQueryResponse>,
                IRequestHandler<FendeVan.Core.Workflows.CaseTransactions.Queries.TalbeRio.GetAvailableAmountQuery, FendeVan.Core.Workflows.CaseTransactions.Queries.TalbeRio.GetAvailableAmountQueryResponse>>()
                .To<FendeVan.Core.Workflows.CaseTransactions.Queries.TalbeRio.GetAvailableAmountQueryHandler>()
                .InSingletonScope().Named(FendeVan.Core.Models.Constants.PolicyProductGroupCode.TalbeRio.ToString());

            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.CaseTransactions.Queries.TalbeRio.GetExpectedAmountQuery, FendeVan.Core.Workflows.CaseTransactions.Queries.TalbeRio.GetExpectedAmountQueryResponse>,
                IRequestHandler<FendeVan.Core.Workflows.CaseTransactions.Queries.TalbeRio.GetExpectedAmountQuery, FendeVan.Core.Workflows.CaseTransactions.Queries.TalbeRio.GetExpectedAmountQueryResponse>>()
                .To<FendeVan.Core.Workflows.CaseTransactions.Queries.TalbeRio.GetExpectedAmountQueryHandler>()
                .InSingletonScope().Named(FendeVan.Core.Models.Constants.PolicyProductGroupCode.TalbeRio.ToString());

            // PolicyLimitQuery is bound only under the talberio name here. A request made
            // without that name gets no handler from this module.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Validation.Queries.PolicyLimitQuery, FendeVan.Core.Workflows.Validation.Queries.PolicyLimitQueryResponse>,
                IRequestHandler<FendeVan.Core.Workflows.Validation.Queries.PolicyLimitQuery, FendeVan.Core.Workflows.Validation.Queries.PolicyLimitQueryResponse>>()
                .To<FendeVan.Core.Workflows.Validation.Queries.PolicyLimitQueryHandler>()
                .InSingletonScope().Named(FendeVan.Core.Models.Constants.PolicyProductGroupCode.TalbeRio.ToString());

            // This talberio ReportQuery is a separate type from the two report queries bound
            // in Load. It resolves only by name.
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.Reports.Queries.TalbeRio.ReportQuery,
                    FendeVan.Core.Workflows.Reports.Queries.TalbeRio.ReportQueryResponse>>()
                .To<FendeVan.Core.Workflows.Reports.Queries.TalbeRio.ReportQueryHandler>()
                .InSingletonScope().Named(FendeVan.Core.Models.Constants.PolicyProductGroupCode.TalbeRio.ToString());
        }
    }
}
