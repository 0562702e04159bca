/*
 * Runs post-calculation validation for one policy. It loads the policy with its insureds, its
 * coverages (including their insured coverages and case transactions) and its portfolio. It
 * applies the post-calc rule set of each registered policy validator, then appends the messages
 * the calculation engine stored for that policy. Both sets go into one ValidationMessages list.
 * IsValid is judged over that whole list, and PeutNaviguerVersOngletResultat also requires the
 * calculation messages alone to pass. A missing policy returns early with an application-error
 * message.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FluentValidation;
using FluentValidation.Internal;
using FluentValidation.Results;
using FendeVan.Clients.Quanedor.Core.Assembleurs.Calcul;
using FendeVan.Clients.Quanedor.Core.Engines.Validation.Extensions;
using FendeVan.Clients.Quanedor.Core.Engines.Validation.Helpers;
using FendeVan.Clients.Quanedor.Core.Engines.Validation.Rules;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Engines.Validation;
using FendeVan.Core.Engines.Validation.Extensions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Messages;
using Message = FendeVan.Core.Models.Messages.Message;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Repositories.Services;
using ShortBus;
using VALVIVIO.IPA.Service.Core.Models.Models.Calcul;
using ValidationMessage = FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common.ValidationMessage;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Validation.Commands
{
    public class ValidatePolicyPostCalcCommandHandler : IAsyncRequestHandler<ValidatePolicyPostCalcCommand, ValidatePolicyPostCalcCommandResponse>
    {
        private readonly IAssembleurMessageCalcul _assembleurMessageCalcul;
        private readonly IDataProviderFactory _dataProviderFactory;
        private readonly IIPAValidationResultHelper _validationResultHelper;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        /// <summary>
        /// Validators are fetched once, at construction, and reused for every command this instance
        /// handles.
        /// </summary>
        private readonly IEnumerable<IValidator<IPAPolicyEx>> _policyValidators;
        /// <summary>
        /// The selector limits each validator to the rule sets named by the provider's post-calc
        /// rules, so other rules on the same validators are skipped here.
        /// </summary>
        private readonly RulesetValidatorSelector _policyPostCalcValidationRules;

        /// <summary>
        /// Initialisez le ValidatePolicyPostCalcCommandHandler.
        /// </summary>
        public ValidatePolicyPostCalcCommandHandler(IFendeVanDbContextFactory dbContextFactory, IFendeVanValidatorFactory validatorFactory, IDataProviderFactory dataProviderFactory, ICurrentInformationService currentInformationService, IIPAValidationRulesProvider validationRulesProvider, IIPAValidationResultHelper validationResultHelper, IAssembleurMessageCalcul assembleurMessageCalcul)
        {
            _dbContextFactory = dbContextFactory;
            _validationResultHelper = validationResultHelper;
            _dataProviderFactory = dataProviderFactory;
            _currentInformationService = currentInformationService;
            _assembleurMessageCalcul = assembleurMessageCalcul;
            _policyValidators = validatorFactory.GetValidators<IPAPolicyEx>();
            _policyPostCalcValidationRules = new RulesetValidatorSelector(validationRulesProvider.GetPolicyPostCalcValidationRules());
        }

        /// <summary>
        /// Exécuter la validation post-calcul.
        /// </summary>
        /// <param name="command">La commande qui donne le PolicyId à valider.</param>
        /// <returns>une instance de ValidatePolicyPostCalcCommandResponse.</returns>
        [Logging]
        public virtual async Task<ValidatePolicyPostCalcCommandResponse> HandleAsync(ValidatePolicyPostCalcCommand command)
        {
            // Everything must be loaded inside this using block, because the context is disposed
            // when it ends. With proxies and lazy loading off, only the navigation properties
            // named in the Include calls below are populated; validators and the message assembler
            // see any other navigation unloaded.
            using (var contexteBD = (IIPAFendeVanDbContext) _dbContextFactory.Get(global::FendeVan.Core.Models.Constants.SchemaName.Operation))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                // Navigation starts as allowed and IsValid starts false. On the missing-policy
                // path the response keeps these values.
                var commandResponse = new ValidatePolicyPostCalcCommandResponse
                {
                    PolicyId = command.PolicyId,
                    PeutNaviguerVersOngletResultat = true
                };

                var police = await contexteBD.IPAPolicyEx
                    .Include(p => p.Insureds)
                    .Include(p => p.Coverages.Select(co => co.InsuredCoverages))
                    .Include(p => p.Coverages.Select(co => co.CaseTransactions))
                    .Include(p => p.Portfolio)
                    .Where(p => p.PolicyId == command.PolicyId).FirstOrDefaultAsync();

                if (police == null)
                {
                    commandResponse.Messages.Add(new Message("journal_004", MessageSeverity.ApplicationError, "Identifiant de la police en cours de traitement est invalide"));
                    return commandResponse;
                }

                // Assigning the converted list replaces ValidationMessages, so the calculation
                // messages must be added after this line, not before.
                var validationErrors = await ValiderPostCalcul(police);
                commandResponse.ValidationMessages = _validationResultHelper.ConvertToValidationMessages(validationErrors);


                var messagesCalcul = await ObtenirMessagesCalcul(police);
                commandResponse.ValidationMessages.AddRange(messagesCalcul);

                // The whole list is checked with the policy's EstCotationSpeciale flag, while
                // navigation checks only the calculation messages, always with false.
                commandResponse.IsValid = commandResponse.ValidationMessages.EstValide(police.EstCotationSpeciale);
                commandResponse.PeutNaviguerVersOngletResultat = commandResponse.IsValid && messagesCalcul.EstValide(false);
                return commandResponse;
            }
        }

        private async Task<List<ValidationFailure>> ValiderPostCalcul(IPAPolicyEx police)
        {
            // The result is passed as-is to the helper, which awaits it and collects the
            // validation failures.
            var validatorsList = police.ValidateEntityAsync(_policyValidators, _policyPostCalcValidationRules);
            return await _validationResultHelper.GetValidationErrorsAsync(validatorsList);
        }

        private async Task<List<ValidationMessage>> ObtenirMessagesCalcul(IPAPolicyEx police)
        {
            var retour = new List<ValidationMessage>();
            // The product code comes from the current-information service, not from the loaded
            // policy, so the data provider is chosen from the current request context.
            var productCode = _currentInformationService.GetPolicyProduct();
            var dataProvider = _dataProviderFactory.GetDataProvider(productCode);
            // The engine output is read by policy id under the scalar name "Messages". A null
            // result or a null Value gives an empty list rather than an error.
            var messages = await dataProvider.GetScalarValue(police.PolicyId, "Messages");
            if (messages?.Value != null)
            {
                retour.AddRange(_assembleurMessageCalcul.AssemblerListeValidationMessageUI((Messages)messages.Value, police));
            }
            return retour;
        }
    }
}
