/*
 * Registers with a Ninject kernel the ShortBus request handler behind each command the web
 * application sends, plus one version helper. When the mediator dispatches a command, it asks the
 * container for IAsyncRequestHandler (or IRequestHandler on the synchronous path) closed over that
 * command's request and response types. Each binding here therefore decides which class runs for a
 * command. Every binding uses singleton scope, so each binding's instance lives as long as the
 * kernel and is shared by concurrent requests. Load registers the bindings in order, replaces a
 * few earlier ones with Rebind, and ends by calling ConfigureMiseAJourBinding.
 */
using FendeVan.Clients.Quanedor.Core.Workflows.DocumentProposition.Commands;
using FendeVan.Clients.Quanedor.Core.Workflows.DesktopTokens.Commands;
using FendeVan.Clients.Quanedor.Core.Workflows.Entreprise.Commands;
using FendeVan.Clients.Quanedor.Core.Workflows.Illustration.Commands;
using FendeVan.Clients.Quanedor.Core.Workflows.Policies.Commands;
using FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Commands;
using FendeVan.Clients.Quanedor.Core.Workflows.Reports.Commands;
using FendeVan.Core.Workflows.Annuities.Commands;
using FendeVan.Core.Workflows.Agents.Commands;
using FendeVan.Core.Workflows.CaseAuthority.Commands;
using FendeVan.Core.Workflows.BusinessCards.Commands;
using FendeVan.Core.Workflows.CaseTemplates.Commands;
using FendeVan.Core.Workflows.CaseTransactions.Commands;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Coverages.Commands;
using FendeVan.Core.Workflows.Documents;
using FendeVan.Core.Workflows.EApp.Command;
using FendeVan.Core.Workflows.FundClassAssetAllocations.Commands;
using FendeVan.Core.Workflows.Graphs.Commands;
using FendeVan.Core.Workflows.Illustration.Commands;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Workflows.Insureds.Commands;
using FendeVan.Core.Workflows.NewBusiness.Command;
using FendeVan.Core.Workflows.Navigations.Commands;
using FendeVan.Core.Workflows.AgentDelegates.Command;
using FendeVan.Core.Workflows.AgentRoles.Commands;
using FendeVan.Core.Workflows.UpdateService.Commands;
using FendeVan.Core.Workflows.Policies.Commands;
using FendeVan.Core.Workflows.Portfolios.Commands;
using FendeVan.Core.Workflows.Reports.Commands;
using FendeVan.Core.Workflows.RolePermissions.Commands;
using FendeVan.Core.Workflows.Roles.Commands;
using FendeVan.Core.Workflows.UserAdmins.Commands;
using FendeVan.Core.Workflows.Validation.Commands;
using Ninject.Modules;
using ShortBus;
// The web deletes its portfolios, policies and reports through the Quanedor handlers.
using DeletePortfolioCommand = FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Commands.DeletePortfolioCommand;
using DeletePortfolioCommandResponse = FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Commands.DeletePortfolioCommandResponse;
using DeletePortfolioCommandHandler = FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Commands.DeletePortfolioCommandHandler;
using DeletePolicyCommandHandler = FendeVan.Clients.Quanedor.Core.Workflows.Policies.Commands.DeletePolicyCommandHandler;
using SaveIllustrationResponseCommandHandler = FendeVan.Clients.Quanedor.Core.Workflows.Illustration.Commands.SaveIllustrationResponseCommandHandler;
using UpdateReportCommand = FendeVan.Clients.Quanedor.Core.Workflows.Reports.Commands.UpdateReportCommand;
using UpdateReportCommandHandler = FendeVan.Clients.Quanedor.Core.Workflows.Reports.Commands.UpdateReportCommandHandler;
using CreateReportCommandHandler = FendeVan.Clients.Quanedor.Core.Workflows.Reports.Commands.CreateReportCommandHandler;
using VersionHelper = FendeVan.Desktop.CoreNew.Helpers.VersionHelper;
using UpdateParticipantCommand = FendeVan.Clients.Quanedor.Core.Workflows.Participants.Commands.UpdateParticipantCommand;
using UpdateParticipantCommandResponse = FendeVan.Clients.Quanedor.Core.Workflows.Participants.Commands.UpdateParticipantCommandResponse;
using UpdateParticipantCommandHandler = FendeVan.Clients.Quanedor.Core.Workflows.Participants.Commands.UpdateParticipantCommandHandler;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject
{
    /// <summary>
    /// A Ninject module holds no state of its own; the kernel calls Load once when the module is
    /// loaded, and every registration lands in that kernel. Because handlers are singletons, their
    /// constructor dependencies are also resolved once, at first activation, and are kept for the
    /// kernel's lifetime, so a handler must not keep per-request data in fields.
    /// </summary>
    public class CommandHandlerModule : NinjectModule
    {
        /// <summary>
        /// Statement order matters wherever Rebind appears. Rebind removes every binding for its
        /// service type that the kernel holds at that moment, including bindings from modules
        /// loaded before this one, and then adds its own. A Rebind placed above the Bind it repeats
        /// would not remove that Bind, and the kernel would end with two bindings for one service.
        /// </summary>
        public override void Load()
        {
            // UpdateCaseTransactionsFromLastYearCommand is bound again further down, with Rebind (as
            // for CreateReportCommand and GenerateReportCommand), so one binding stands.
            Bind<IAsyncRequestHandler<UpdateCaseTransactionsFromLastYearCommand, UpdateCaseTransactionsFromLastYearCommandResponse>>().To<UpdateCaseTransactionsFromLastYearCommandHandler>().InSingletonScope();
            // The guest agent command below answers with this same CreateAgentCommandResponse
            // type, so callers of either command name that response type in SendAsync.
            Bind<IAsyncRequestHandler<CreateAgentCommand, CreateAgentCommandResponse>>().To<CreateAgentCommandHandler>().InSingletonScope();
            // WithConstructorArgument gives the string "Guest" to the constructor parameter named
            // defaultRole, matching it by name. Renaming that parameter in the handler means the
            // value no longer reaches it. Since the scope is singleton, the value is applied once,
            // when the instance is first created.
            Bind<IAsyncRequestHandler<CreateGuestAgentCommand, CreateAgentCommandResponse>>().To<CreateGuestAgentCommandHandler>().InSingletonScope().WithConstructorArgument("defaultRole", "Guest");
            Bind<IAsyncRequestHandler<UpdateAgentCommand, CommandResponse>>().To<UpdateAgentCommandHandler>().InSingletonScope();
            // Portfolio creation and the business card link on the next line are separate commands
            // with separate handlers.
            Bind<IAsyncRequestHandler<CreatePortfolioCommand, CreatePortfolioCommandResponse>>().To<CreatePortfolioCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<SetPortfolioBusinessCardCommand, CommandResponse>>().To<SetPortfolioBusinessCardCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<CreateCaseTransactionsCommand, CreateCaseTransactionsCommandResponse>>().To<CreateCaseTransactionsCommandHandler>().InSingletonScope();
            // The request type is used under the name it has here; the mediator matches request
            // and response types exactly, so the caller must send this class with this response
            // type.
            Bind<IAsyncRequestHandler<IPAActualiserPrimesCommand, IPAActualiserPrimesCommandResponse>>().To<IPAActualiserPrimesCommandHandler>().InSingletonScope();
            // One binding serves four service types, so all four resolve to a single shared
            // UpdateCaseTransactionCommandHandler instance. The ResetAmount command is bound for
            // both the async and the synchronous interface, while the amount and transaction-types
            // commands can be sent only through the async path. The handler class has to implement
            // all four interfaces for To<> to accept it.
            Bind<IAsyncRequestHandler<UpdateCaseTransactionAmountCommand, CommandResponse>, IAsyncRequestHandler<UpdateCaseTransactionTransactionTypesCommand, CommandResponse>, IAsyncRequestHandler<UpdateCaseTransactionTransactionTypesResetAmountCommand, CommandResponse>, IRequestHandler<UpdateCaseTransactionTransactionTypesResetAmountCommand, CommandResponse>>().To<UpdateCaseTransactionCommandHandler>().InSingletonScope();
            // A caller sending CreatePolicyCommand reaches CreateIPAPolicyExCommandHandler, not a
            // class named after the command. Changing how policies are created means changing that
            // handler or this target.
            Bind<IAsyncRequestHandler<CreatePolicyCommand, CreatePolicyCommandResponse>>().To<CreateIPAPolicyExCommandHandler>().InSingletonScope();
            // The configuration-based create commands here and on the next lines each pair one
            // request type with its own response type.
            Bind<IAsyncRequestHandler<CreateCaseTransactionsFromConfigurationAddToCoverageCommand, CreateCaseTransactionsFromConfigurationAddToCoverageCommandResponse>>().To<CreateCaseTransactionsFromConfigurationAddToCoverageCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<CreateInsuredFromConfigurationCommand, CreateInsuredFromConfigurationCommandResponse>>().To<CreateInsuredFromConfigurationCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<CreateCoverageFromConfigurationCommand, CreateCoverageFromConfigurationCommandResponse>>().To<CreateCoverageFromConfigurationCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<CreateAnnuityFromConfigurationCommand, CreateAnnuityFromConfigurationCommandResponse>>().To<CreateAnnuityFromConfigurationCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<CreateInsuredCommand, CreateInsuredCommandResponse>>().To<CreateInsuredCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<CreateOwnerWaiverInsuredCommand, CreateOwnerWaiverInsuredCommandResponse>>().To<CreateOwnerWaiverInsuredCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<SavePortfolioCommand, SavePortfolioCommandResponse>>().To<SavePortfolioCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<RenamePortfolioCommand, RenamePortfolioCommandResponse>>().To<RenamePortfolioCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<SaveCaseTemplateDetailsCommand, SaveCaseTemplateDetailsCommandResponse>>().To<SaveCaseTemplateDetailsCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<SaveCaseTemplateCommand, SaveCaseTemplateCommandResponse>>().To<SaveCaseTemplateCommandHandler>().InSingletonScope();
            // SaveAsPortfolioCommand answers with SavePortfolioCommandResponse, the same response
            // type as SavePortfolioCommand above, but it runs its own handler.
            Bind<IAsyncRequestHandler<SaveAsPortfolioCommand, SavePortfolioCommandResponse>>().To<SaveAsPortfolioCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<SauvegardeDocumentPropositionCommand, SauvegardeDocumentPropositionCommandResponse>>().To<SauvegardeDocumentPropositionCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<ObtenirDocumentPropositionCommand, ObtenirDocumentPropositionCommandResponse>>().To<ObtenirDocumentPropositionCommandHandler>().InSingletonScope();
            // All three names here are alias directives that point at the Quanedor types. A using
            // alias is looked up before the types imported by the namespace usings, so the
            // caller's SendAsync must use the Quanedor DeletePortfolioCommand for this binding to
            // match.
            Bind<IAsyncRequestHandler<DeletePortfolioCommand, DeletePortfolioCommandResponse>>().To<DeletePortfolioCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<DeletePortfolioRelatedEntitesCommand, DeletePortfolioRelatedEntitesCommandResponse>>().To<DeletePortfolioRelatedEntitesCommandHandler>().InSingletonScope();
            // Only the handler name goes through an alias to the Quanedor type;
            // DeletePolicyCommand and its response come from the namespace usings.
            Bind<IAsyncRequestHandler<DeletePolicyCommand, DeletePolicyCommandResponse>>().To<DeletePolicyCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<DeletePortfolioEAppCommand, DeletePortfolioEAppCommandResponse>>().To<DeletePortfolioEAppCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<DeleteIPAEntrepriseCommand, CommandResponse>>().To<DeleteIPAEntrepriseCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<UpdateIPAEntrepriseCommand, UpdateIPAEntrepriseCommandResponse>>().To<UpdateIPAEntrepriseCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<CreateIPAEntrepriseCommand, CreateIPAEntrepriseCommandResponse>>().To<CreateIPAEntrepriseCommandHandler>().InSingletonScope();
            // The Participants namespace has no using directive in this file, so these three names
            // compile here only through their alias directives.
            Bind<IAsyncRequestHandler<UpdateParticipantCommand, UpdateParticipantCommandResponse>>().To<UpdateParticipantCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<ChangePolicyProductCommand, ChangePolicyProductCommandResponse>>().To<ChangePolicyProductCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<DeleteCoverageCommand, CommandResponse>>().To<DeleteCoverageCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<DeleteAnnuityCommand, CommandResponse>>().To<DeleteAnnuityCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<UpdateAnnuityCommand, CommandResponse>>().To<UpdateAnnuityCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<CreateGraphForPolicyCommand, CreateGraphForPolicyCommandResponse>>().To<CreateGraphForPolicyCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<UpdateGraphGraphOptionCommand, CommandResponse>>().To<UpdateGraphGraphOptionCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<AssignPortfolioCommand, AssignPortfolioCommandResponse>>().To<AssignPortfolioCommandHandler>().InSingletonScope();
            // UpdateIPAPolicyExCommand and UpdatePolicyCalcFlagCommand on the next line both
            // answer with UpdatePolicyCommandResponse, each through its own handler.
            Bind<IAsyncRequestHandler<UpdateIPAPolicyExCommand, UpdatePolicyCommandResponse>>().To<UpdateIPAPolicyExCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<UpdatePolicyCalcFlagCommand, UpdatePolicyCommandResponse>>().To<UpdatePolicyCalcFlagCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<DeleteBusinessCardCommand, CommandResponse>>().To<DeleteBusinessCardCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<SaveBusinessCardCommand, SaveBusinessCardCommandResponse>>().To<SaveBusinessCardCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<CreateIllustrationRequestCommand, CreateIllustrationRequestCommandResponse>>().To<CreateIllustrationRequestCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<CreatePortfolioEAppCommand, CreatePortfolioEAppCommandResponse>>().To<CreatePortfolioEAppCommandHandler>().InSingletonScope();
            // RunIllustrationCommand is handled by IPARunIllustrationCommandHandler and answers
            // with the plain CommandResponse.
            Bind<IAsyncRequestHandler<RunIllustrationCommand, CommandResponse>>().To<IPARunIllustrationCommandHandler>().InSingletonScope();
            // SaveIllustrationResponseCommandHandler resolves through its alias to the Quanedor
            // class.
            Bind<IAsyncRequestHandler<SaveIllustrationResponseCommand, SaveIllustrationResponseCommandResponse>>().To<SaveIllustrationResponseCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<CreateUserAdminCommand, CreateUserAdminCommandResponse>>().To<CreateUserAdminCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<UpdateUserAdminCommand, CommandResponse>>().To<UpdateUserAdminCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<DeleteUserAdminCommand, CommandResponse>>().To<DeleteUserAdminCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<CreateRoleCommand, CreateRoleCommandResponse>>().To<CreateRoleCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<DeleteRoleCommand, CommandResponse>>().To<DeleteRoleCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<CreateRolePermissionsCommand, CommandResponse>>().To<CreateRolePermissionsCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<DeleteRolePermissionsCommand, CommandResponse>>().To<DeleteRolePermissionsCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<SaveRolePermissionsCommand, SaveRolePermissionsCommandResponse>>().To<SaveRolePermissionsCommandHandler>().InSingletonScope();
            // Binding the async and synchronous interfaces in one statement lets Send and
            // SendAsync reach the same handler instance for this command. The same pattern follows
            // for deleting and updating agent roles.
            Bind<IAsyncRequestHandler<CreateAgentRolesCommand, CommandResponse>, IRequestHandler<CreateAgentRolesCommand, CommandResponse>>().To<CreateAgentRolesCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<DeleteAgentRolesCommand, CommandResponse>, IRequestHandler<DeleteAgentRolesCommand, CommandResponse>>().To<DeleteAgentRolesCommandHandler>().InSingletonScope();
            // Unlike its neighbours, this command is bound only for the async interface, so a
            // synchronous Send of it finds no binding in this module.
            Bind<IAsyncRequestHandler<DeleteAgentRolesFromRoleCommand, CommandResponse>>().To<DeleteAgentRolesFromRoleCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<UpdateAgentRolesCommand, CommandResponse>, IRequestHandler<UpdateAgentRolesCommand, CommandResponse>>().To<UpdateAgentRolesCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<GenerateReportDataCommand, GenerateReportDataCommandResponse>>().To<GenerateReportDataCommandHandler>().InSingletonScope();
            // UpdateReportCommand and its handler both resolve through aliases to the Quanedor
            // types, while the response type comes from the namespace usings.
            Bind<IAsyncRequestHandler<UpdateReportCommand, UpdateReportCommandResponse>>().To<UpdateReportCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<UpdateReportFileCommand, UpdateReportFileCommandResponse>>().To<UpdateReportFileCommandHandler>().InSingletonScope();
            // The illustration and commission PDFs of RapportController.
            Bind<IAsyncRequestHandler<CreerRapportIllustrationCommand, CreerRapportIllustrationCommandResponse>>().To<CreerRapportIllustrationCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<CreerRapportCommissionCommand, CreerRapportCommissionCommandResponse>>().To<CreerRapportCommissionCommandHandler>().InSingletonScope();
            // The Rebind near the end of Load replaces this binding with the same Quanedor
            // handler, so the later statement is the one that stands. A change of target made here
            // alone is undone by that Rebind.
            Bind<IAsyncRequestHandler<CreateReportCommand, CreateReportCommandResponse>>().To<CreateReportCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<InitializePolicyCommand, InitializePolicyCommandResponse>>().To<InitializePolicyCommandHandler>().InSingletonScope();
            // As with CreateReportCommand, the Rebind near the end of Load is the binding that
            // stands for GenerateReportCommand.
            Bind<IAsyncRequestHandler<GenerateReportCommand, GenerateReportCommandResponse>>().To<GenerateReportCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<CreateAgentDelegatesCommand, CommandResponse>>().To<CreateAgentDelegatesCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<DeleteAgentDelegatesCommand, CommandResponse>>().To<DeleteAgentDelegatesCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<UpdateAgentDelegatesCommand, CommandResponse>>().To<UpdateAgentDelegatesCommandHandler>().InSingletonScope();
            // Adding and removing report files use separate request types, each with its own
            // response and handler.
            Bind<IAsyncRequestHandler<AddReportFileCommand, AddReportFileCommandResponse>>().To<AddReportFileCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<RemoveReportFileCommand, RemoveReportFileCommandResponse>>().To<RemoveReportFileCommandHandler>().InSingletonScope();
            // Refreshing case authority is reachable through both dispatch paths, and both paths
            // share one handler instance.
            Bind<IAsyncRequestHandler<RefreshCaseAuthorityCommand, RefreshCaseAuthorityCommandResponse>, IRequestHandler<RefreshCaseAuthorityCommand, RefreshCaseAuthorityCommandResponse>>().To<RefreshCaseAuthorityCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<AffirmCaseAuthoritiesCommand, CommandResponse>, IRequestHandler<AffirmCaseAuthoritiesCommand, CommandResponse>>().To<AffirmCaseAuthoritiesCommandHandler>().InSingletonScope();
            // The business card and report file Clean commands are bound only for IRequestHandler.
            // They can be dispatched only through the synchronous path; the documents one only
            // through the async path, as its job sends it.
            Bind<IRequestHandler<CleanBusinessCardsCommand, CommandResponse>>().To<CleanBusinessCardsCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<CleanDocumentsCommand, CommandResponse>>().To<CleanDocumentsCommandHandler>().InSingletonScope();
            Bind<IRequestHandler<CleanReportFileCommand, CommandResponse>>().To<CleanReportFileCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<CreateDesktopTokenCommand, CreateDesktopTokenCommandResponse>>().To<CreateDesktopTokenCommandHandler>().InSingletonScope();
            // SaveCaseTransactionCommand is bound again further down (Rebind) with the same handler type.
            Bind<IAsyncRequestHandler<SaveCaseTransactionCommand, SaveCaseTransactionCommandResponse>>().To<SaveCaseTransactionCommandHandler>().InSingletonScope();
            // The response type is named UpdateFundClassAssetAllocationResponse, without
            // "Command"; the caller must name it exactly so.
            Bind<IAsyncRequestHandler<UpdateFundClassAssetAllocationCommand, UpdateFundClassAssetAllocationResponse>>().To<UpdateFundClassAssetAllocationCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<DeleteInsuredCommand, CommandResponse>>().To<DeleteInsuredCommandHandler>().InSingletonScope();
            // The cascade delete is a separate request type from DeleteInsuredCommand on the line
            // above. Sending one never runs the other's handler.
            Bind<IAsyncRequestHandler<DeleteInsuredCascadeCommand, CommandResponse>>().To<DeleteInsuredCascadeCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<RefreshCaseSummaryCommand, RefreshCaseSummaryCommandResponse>>().To<RefreshCaseSummaryCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<OpenPortfolioCommand, OpenPortfolioCommandResponse>>().To<OpenPortfolioCommandHandler>().InSingletonScope();
            // The binding is keyed on the request type exactly as it is spelled here, so callers
            // must send RetrieveCaseTempletesCommand with RetrieveCaseTemplatesCommandResponse.
            Bind<IAsyncRequestHandler<RetrieveCaseTempletesCommand, RetrieveCaseTemplatesCommandResponse>>().To<RetrieveCaseTemplatesCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<UpdateTemplateCommand, UpdateTemplateCommandResponse>>().To<UpdateTemplateCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<DeleteTemplateCommand, DeleteTemplateCommandResponse>>().To<DeleteTemplateCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<ValidateFullPolicyCommand, ValidateFullPolicyCommandResponse>>().To<ValidateFullPolicyCommandHandler>().InSingletonScope();
            // The plan design navigation command here and the report design navigation command
            // further down have separate handlers.
            Bind<IAsyncRequestHandler<PlanDesignNavigationCommand, PlanDesignNavigationCommandResponse>>().To<PlanDesignNavigationCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<SavePortfolioEAppCommand, SavePortfolioEAppCommandResponse>>().To<SavePortfolioEAppCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<GenerateNewBusinessSubmissionCommand, GenerateNewBusinessSubmissionCommandResponse>>().To<GenerateNewBusinessSubmissionCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<UpdateNewBusinessSubmissionCommand, UpdateNewBusinessSubmissionCommandResponse>>().To<UpdateNewBusinessSubmissionCommandHandler>().InSingletonScope();
            // Creating a policy from a template and creating a portfolio from a template, on the
            // next line, are separate commands.
            Bind<IAsyncRequestHandler<CreatePolicyFromTemplateCommand, CreatePolicyFromTemplateCommandResponse>>().To<CreatePolicyFromTemplateCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<CreatePortfolioFromTemplateCommand, CreatePortfolioFromTemplateCommandResponse>>().To<CreatePortfolioFromTemplateCommandHandler>().InSingletonScope();
            // This handler returns CommandResponse, not a command-specific response.
            // The generic arguments here must match exactly what the caller passes to the
            // mediator, or resolution fails.
            Bind<IAsyncRequestHandler<UpdatePortfolioCommand, CommandResponse>>().To<UpdatePortfolioCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<CreateOrUpdateEAppFromPoliciesCommand, CreateOrUpdateEAppFromPoliciesCommandResponse>>().To<CreateOrUpdateEAppFromPoliciesCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<CreateEAppFromPoliciesCommand, CreateEAppFromPoliciesCommandResponse>>().To<CreateEAppFromPoliciesCommandHandler>().InSingletonScope();
            // The response type is spelled RunNewBusinessCommendResponse, and callers must use
            // that exact name for the binding to match.
            Bind<IAsyncRequestHandler<RunNewBusinessCommand, RunNewBusinessCommendResponse>>().To<RunNewBusinessCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<UpdateEAppFromPoliciesCommand, UpdateEAppFromPoliciesCommandResponse>>().To<UpdateEAppFromPoliciesCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<IsEAppMatchingIllustrationCommand, IsEAppMatchingIllustrationCommandResponse>>().To<IsEAppMatchingIllustrationCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<IsEAppCanBeOpenedCommand, IsEAppCanBeOpenedCommandResponse>>().To<IsEAppCanBeOpenedCommandHandler>().InSingletonScope();
            // Removing a case authority, like refreshing and affirming, is bound for both async
            // and synchronous dispatch through one shared instance.
            Bind<IAsyncRequestHandler<RemoveCaseAuthorityCommand, CommandResponse>, IRequestHandler<RemoveCaseAuthorityCommand, CommandResponse>>().To<RemoveCaseAuthorityCommandHandler>().InSingletonScope();
            // This IPA calc-and-validate command has its own handler, apart from
            // ValidateFullPolicyCommand.
            Bind<IAsyncRequestHandler<IPARunCalcAndValidatePolicyCommand, IPARunCalcAndValidatePolicyCommandResponse>>().To<IPARunCalcAndValidatePolicyCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<DeleteAllCaseTransactionsCommand, CommandResponse>>().To<DeleteAllCaseTransactionsCommandHandler>().InSingletonScope();
            // This repeats the SaveCaseTransactionCommand binding made earlier in this method; Rebind
            // keeps one, as two unnamed bindings of one handler cannot be resolved.
            Rebind<IAsyncRequestHandler<SaveCaseTransactionCommand, SaveCaseTransactionCommandResponse>>().To<SaveCaseTransactionCommandHandler>().InSingletonScope();
            // The single-transaction create, delete and update commands here and below are
            // separate from the plural ones such as DeleteCaseTransactionsCommand and
            // DeleteAllCaseTransactionsCommand.
            Bind<IAsyncRequestHandler<CreateCaseTransactionCommand, CreateCaseTransactionCommandResponse>>().To<CreateCaseTransactionCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<DeleteCaseTransactionCommand, CommandResponse>>().To<DeleteCaseTransactionCommandHandler>().InSingletonScope();
            // The handler class bound here is the same one as in the four-service binding above,
            // but this is a separate binding. Ninject keeps a singleton per binding, so this
            // command gets its own instance rather than the one shared by those four services.
            Bind<IAsyncRequestHandler<UpdateCaseTransactionCommand, CommandResponse>>().To<UpdateCaseTransactionCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<DeleteCaseTransactionsCommand, CommandResponse>>().To<DeleteCaseTransactionsCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<UpdateCaseTransactionFromLastYearCommand, CommandResponse>>().To<UpdateCaseTransactionFromLastYearCommandHandler>().InSingletonScope();
            // SaveElectIncomeCommand answers with SaveCaseTransactionCommandResponse, the response
            // type of SaveCaseTransactionCommand, but runs SaveElectIncomeCommandHandler.
            Bind<IAsyncRequestHandler<SaveElectIncomeCommand, SaveCaseTransactionCommandResponse>>().To<SaveElectIncomeCommandHandler>().InSingletonScope();
            // This repeats the binding made at the top of this method; Rebind keeps one.
            Rebind<IAsyncRequestHandler<UpdateCaseTransactionsFromLastYearCommand, UpdateCaseTransactionsFromLastYearCommandResponse>>().To<UpdateCaseTransactionsFromLastYearCommandHandler>().InSingletonScope();
			// This runs the illustration and validation as one command, with a response type
			// separate from the one RunIllustrationCommand uses.
			Bind<IAsyncRequestHandler<IPARunIllustrationAndValidateCommand, IPARunIllustrationAndValidateCommandResponse>>().To<IPARunIllustrationAndValidateCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<ReportDesignNavigationCommand, ReportDesignNavigationCommandResponse>>().To<ReportDesignNavigationCommandHandler>().InSingletonScope();
            // The save-and-run-calc report command is bound for async dispatch only.
            Bind<IAsyncRequestHandler<ReportSaveAndRunCalcOnValidCaseCommand, ReportSaveAndRunCalcOnValidCaseCommandResponse>>().To<ReportSaveAndRunCalcOnValidCaseCommandHandler>().InSingletonScope();
            // Emailing reports is one command with its own response type and handler.
            Bind<IAsyncRequestHandler<EmailReportsCommand, EmailReportsCommandResponse>>().To<EmailReportsCommandHandler>().InSingletonScope();

            // This Rebind removes the CreateReportCommand binding registered earlier in Load,
            // along with any other binding for this service already in the kernel, and adds this
            // one. The kernel then holds exactly one binding for it.
            Rebind<IAsyncRequestHandler<CreateReportCommand, CreateReportCommandResponse>>().To<CreateReportCommandHandler>().InSingletonScope();
            // This does the same as the line above for GenerateReportCommand, replacing the
            // binding made earlier in Load.
            Rebind<IAsyncRequestHandler<GenerateReportCommand, GenerateReportCommandResponse>>().To<GenerateReportCommandHandler>().InSingletonScope();
            // The call comes after all handler bindings. It uses Bind, not Rebind, so the services
            // it registers must not already be bound in the kernel when Load runs.
            ConfigureMiseAJourBinding();
        }

        /// <summary>
        /// Registers the update-publishing handler and the version helper it sits beside. The
        /// method is public, but calling it again on the same kernel adds a second binding for each
        /// service, and resolving a single instance then fails.
        /// </summary>
        public void ConfigureMiseAJourBinding()
        {
            // PublishUpdateCommand is bound only for async dispatch.
            Bind<IAsyncRequestHandler<PublishUpdateCommand, PublishUpdateCommandResponse>>().To<PublishUpdateCommandHandler>().InSingletonScope();
            // VersionHelper resolves through its alias to the Desktop.CoreNew type, ahead of any
            // VersionHelper in the imported FendeVan.Core.Infrastructure.Helpers namespace. In
            // singleton scope, one instance serves every consumer of IVersionHelper.
            Bind<IVersionHelper>().To<VersionHelper>().InSingletonScope();
        }
    }
}
