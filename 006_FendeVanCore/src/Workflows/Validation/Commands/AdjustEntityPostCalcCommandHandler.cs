using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Common.Logging;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.CaseTransactions.Helpers;
using FendeVan.Core.Workflows.Common.Notifications;
using FendeVan.Core.Workflows.CovOptions.Commands;
using FendeVan.Core.Workflows.Illustration.Queries;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.Validation.Common;
using ShortBus;

namespace FendeVan.Core.Workflows.Validation.Commands
{
    /// <summary>
    /// Adjust entity as per post calc flags
    /// </summary>
    public class AdjustEntityPostCalcCommandHandler : IAsyncRequestHandler<AdjustEntityPostCalcCommand, AdjustEntityPostCalcCommandResponse>
    {
        private readonly IMediator mediator;
        private readonly ICaseTransactionHelper caseTransactionHelper;
        private readonly IFendeVanDbContextFactory dbContextFactory;
        private readonly ILog log = LogManager.GetCurrentClassLogger();

        #region Public Constructor

        /// <summary>
        /// AdjustEntityPostCalcCommandHandler constructor.
        /// </summary>       
        /// <param name="caseTransactionHelper">Policy Transaction Helper</param>       
        /// <param name="dbContextFactory">Database context factory</param>
        /// <param name="mediator">Mediator</param>
        public AdjustEntityPostCalcCommandHandler(ICaseTransactionHelper caseTransactionHelper, IFendeVanDbContextFactory dbContextFactory, IMediator mediator)
        {
            this.mediator = mediator;
            this.dbContextFactory = dbContextFactory;
            this.caseTransactionHelper = caseTransactionHelper;
        }

        #endregion Public Constructor

        /// <summary>
        /// Async handler for AdjustEntityPostCalcCommand to adjust entity on Post Calc rule breach (eg. Entity Coverage Solve Overwrite)
        /// </summary>
        /// <param name="command">AdjustEntityPostCalcCommand</param>
        /// <returns>AdjustEntityPostCalcCommandResponse with Adjusted true/false after entity adjustment.</returns>
        [Logging]
        [UsageMetric(Engines.UsageMetrics.Constants.UsageMetricType.AdjustementMessage)]
        public virtual async Task<AdjustEntityPostCalcCommandResponse> HandleAsync(AdjustEntityPostCalcCommand command)
        {
            // Adjusted starts as false and is set to true once an adjustment is saved.
            var response = new AdjustEntityPostCalcCommandResponse { PolicyId = command.PolicyId, Adjusted = false };
            var dbContext = dbContextFactory.Get(SchemaName.Common);                      
            // Coverages, insureds and each coverage's insured links are loaded eagerly in one
            // query, because the flag handlers below walk those collections and change them in
            // this same context.
            var policyEntity = await dbContext.Policies.Where(c => c.PolicyId == command.PolicyId).Include(c => c.Coverages).Include(c => c.Insureds).Include(c => c.Coverages.Select(cov => cov.InsuredCoverages)).FirstOrDefaultAsync();          
            if (policyEntity == null)
            {
                // Policy not found to Post Calc adjustment
                response.Messages.Add(new Message("ErrorAdjustingEntity", MessageSeverity.Error, "PolicyEntityNotFound"));
                return response;
            }
            
            var calcFlagResponse = await mediator.RequestAsync(new IllustrationResponseFlagsQuery { PolicyId = policyEntity.PolicyId });
            var illustrationResponseFlagsQueryResponse = calcFlagResponse.Data;
            // Without calc flags there is nothing to adjust, and the response keeps Adjusted
            // false.
            if (illustrationResponseFlagsQueryResponse.CalcFlags == null)
            {
                return response;
            }
            foreach (var item in illustrationResponseFlagsQueryResponse.CalcFlags)
            {
                var validationMessage = new List<ValidationMessage>();               

                // These two flags are reported as errors. Every other flag key is reported as a
                // value change. The message list is also passed to the notifications for this
                // flag.
                if (item.Key == "Flag_OwnerWaiverPremiumExceeded" || item.Key == "FlagTDBExceeded")
                {
                    validationMessage.Add(new ValidationMessage { Type = ValidationMessageType.Error, EntityInfo = "", EntityId = 0, Key = item.Key, EntityType = item.Value });
                    response.ValidationMessages.AddRange(validationMessage);
                }
                else
                {
                    validationMessage.Add(new ValidationMessage { Type = ValidationMessageType.ValueChange, Key = item.Key, EntityType = item.Value });
                    response.ValidationMessages.AddRange(validationMessage);
                }

                // This check passes for any key while any insured risk, ADB or GIB adjustment
                // exists. The key itself only has to be in Adjustments when all three insured
                // lists are empty. So a key can reach the branches below without an Adjustments
                // entry.
                if (!VerifyIfFlagsKeysAvailable(illustrationResponseFlagsQueryResponse, item.Key))
                {
                    continue;
                }

                // Get coverage
                var coverageEntity = policyEntity.Coverages.FirstOrDefault(c => c.CoverageType == CoverageType.Coverage);

                // Verify calc flag key "Flag_RiskClassModified"
                if (item.Key == "Flag_RiskClassModified")
                {
                    foreach (var insuredValue in illustrationResponseFlagsQueryResponse.InsuredRiskFlagAdjustments)
                    {
                        // get insured entity
                        var insuredEntity = policyEntity.Insureds.First(i => i.InsuredId == insuredValue.Key);
                        {
                            // Change current UW class if calc flags exists on post calc adjustment. This is to adjust post calc.
                            insuredEntity.UwClass = (UnderwritingClassType)int.Parse(insuredValue.Value.ToString());
                        }
                    }
                }
                else if (item.Key == "Flag_ADBLimitsExceeded")
                {
                    await AdjustAdb(command, illustrationResponseFlagsQueryResponse, policyEntity, item.Key, validationMessage);                 
                }
                else if (item.Key == "Flag_GIBLimitsExceeded")
                {
                    await AdjustGib(command, illustrationResponseFlagsQueryResponse, policyEntity, item.Key, validationMessage);
                }
                else
                {
                    // Verify calc flag key "Flag_CoverageSolveOverrideAmount" and could be some other key in future,
                    if (!illustrationResponseFlagsQueryResponse.Adjustments.ContainsKey(item.Key))
                    {
                        continue;
                    }
                    decimal basicAmountValue = 0;
                    // The adjustment is a text value. It is parsed with the UI culture, so the
                    // decimal separator depends on the server's culture. If it fails to parse, the
                    // base amount stays unchanged, and the save and notification below still run.
                    bool basicAmountParsed = decimal.TryParse(illustrationResponseFlagsQueryResponse.Adjustments[item.Key], NumberStyles.Float, CultureInfo.CurrentUICulture, out basicAmountValue);
                    if (basicAmountParsed)
                    {
                        // Only the first case transaction of the coverage receives the adjusted
                        // base amount.
                        coverageEntity.CaseTransactions.First().Amount = basicAmountValue;
                    }
                }

                // Update adjusted calculated entity into database.
                await dbContext.SaveChangesAsync();
                response.Adjusted = true;

                // Notify client about the adjustment if client connected
                if (command.ConnectionId == null)
                {
                    continue;
                }

                // Special case for "Flag_RiskClassModified", trigger calc notification for each insured at the risk calss is changed
                if (item.Key.Equals("Flag_RiskClassModified"))
                {
                    // The insureds are looked up again from the adjustment keys so that each
                    // notification carries the updated UwClass. That class is mapped to a product
                    // identifier using the insured's tobacco use, and UwClass.Value requires the
                    // class to be set.
                    foreach (var insuredEntity in illustrationResponseFlagsQueryResponse.InsuredRiskFlagAdjustments.Select(insuredValue => policyEntity.Insureds.First(i => i.InsuredId == insuredValue.Key)))
                    {
                        await CalcAdjustmentNotification(command, insuredEntity, insuredEntity.TobaccoUse.UnderwritingClassProductIdentifier(insuredEntity.UwClass.Value), item.Key, validationMessage);
                    }
                }
                // Special case for "Flag_ADBLimitsExceeded" and "Flag_GIBLimitsExceeded", as this might be happening once for each insured on current policy
                else if (!(item.Key.Equals("Flag_ADBLimitsExceeded") || item.Key.Equals("Flag_GIBLimitsExceeded")))
                {
                    // Reading Adjustments by key here assumes the key is present. The check above
                    // in the base amount branch ensures it.
                    await CalcAdjustmentNotification(command, policyEntity, illustrationResponseFlagsQueryResponse.Adjustments[item.Key], item.Key, validationMessage);

                    // Once the base amount changes, the solved amount is read back and sent as the
                    // total death benefit using the invariant culture.
                    var basicAmount = await caseTransactionHelper.GetSolvedAmountAsync(coverageEntity.CoverageId);
                    var totalPolicyDeathBenefit = Convert.ToDecimal(basicAmount);
                    await CalcAdjustmentNotification(command, coverageEntity, totalPolicyDeathBenefit.ToString(CultureInfo.InvariantCulture), "TotalPolicyDeathBenefitArray", new List<ValidationMessage>());
                }
            }

            return response;
        }

        /// <summary>
        /// Verify if the key or flag for adjustment is available to be realize that adjustment is declared in adjustment flags.
        /// </summary>
        /// <param name="illustrationResponseFlagsQueryResponse">Comprises of adjustment flags to adjust calculation entities within this code.</param>
        /// <param name="calcFlagKey">Contains the keys available against each adjustment class.</param>
        /// <returns>Boolean to let the system know if the key used to adjust the entity been registered and declared within adjustment class.</returns>
        private bool VerifyIfFlagsKeysAvailable(IllustrationResponseFlagsQueryResponse illustrationResponseFlagsQueryResponse, string calcFlagKey)
        {
            // The following flag list will prepared to carry out calculation entity adjustment post Calculation.
            if (illustrationResponseFlagsQueryResponse.InsuredRiskFlagAdjustments.Any() || illustrationResponseFlagsQueryResponse.InsuredAdbAdjustments.Any() || illustrationResponseFlagsQueryResponse.InsuredGibAdjustments.Any() || (illustrationResponseFlagsQueryResponse.Adjustments.Any() && illustrationResponseFlagsQueryResponse.Adjustments.ContainsKey(calcFlagKey)))
            {
                return true;
            }
            return false;
        }

        private async Task AdjustAdb(AdjustEntityPostCalcCommand command, IllustrationResponseFlagsQueryResponse illustrationResponseFlagsQueryResponse, Policy policy, string calcFlagKey, List<ValidationMessage> validationMessages)
        {
            foreach (var insuredValue in illustrationResponseFlagsQueryResponse.InsuredAdbAdjustments)
            {
                // The insured id is converted from the dictionary key. The coverage must be both
                // linked to that insured and an Accidental Death Benefit product, otherwise First
                // throws.
                var covOptionToUpdate = policy.Coverages.First(c => c.InsuredCoverages.Any(ic => ic.InsuredId == Convert.ToInt32(insuredValue.Key)) && c.ProductCode == CoverageProductCode.AccidentalDeathBenefit);

                await UpdateCoverageAndTriggerCalcAdjustmentNotification(command, policy, covOptionToUpdate, Convert.ToInt32(insuredValue.Key), "Amount", insuredValue.Value.ToString(), calcFlagKey, validationMessages);
            }
        }


        private async Task AdjustGib(AdjustEntityPostCalcCommand command, IllustrationResponseFlagsQueryResponse illustrationResponseFlagsQueryResponse, Policy policy, string calcFlagKey, List<ValidationMessage> validationMessages)
        {
            foreach (var insuredValue in illustrationResponseFlagsQueryResponse.InsuredGibAdjustments)
            {
                // The same lookup as for ADB, but it matches the Guaranteed Insurability product
                // for the insured.
                var covOptionToUpdate = policy.Coverages.First(c => c.InsuredCoverages.Any(ic => ic.InsuredId == Convert.ToInt32(insuredValue.Key)) && c.ProductCode == CoverageProductCode.GuaranteedInsurability);

                await UpdateCoverageAndTriggerCalcAdjustmentNotification(command, policy, covOptionToUpdate, Convert.ToInt32(insuredValue.Key), "Amount", insuredValue.Value.ToString(), calcFlagKey, validationMessages);
            }
        }

        private async Task UpdateCoverageAndTriggerCalcAdjustmentNotification(AdjustEntityPostCalcCommand command, Policy policy, Coverage coverageEntity, int clientId, string fieldName, string fieldValue, string calcFlagKey, List<ValidationMessage> validationMessages)
        {
            // The amount change is sent as an UpdateCovOptionCommand through the mediator instead
            // of being set directly on the entity. The client is notified only after that request
            // completes.
            await mediator.RequestAsync(new UpdateCovOptionCommand { ConnectionId = command.ConnectionId, ClientId = clientId, EntityId = coverageEntity.CoverageId, FieldName = fieldName, FieldValue = fieldValue, IsCoverageOperation = false, ActionType = CommandActionType.Trigger, PolicyId = policy.PolicyId });

            await CalcAdjustmentNotification(command, coverageEntity, fieldValue, calcFlagKey, validationMessages);
        }

        /// <summary>
        /// Trigger/Notify adjustment on post calc entities
        /// </summary>
        /// <param name="command">AdjustEntityPostCalcCommand</param>
        /// <param name="adjustedEntity">Adjusted Entity</param>
        /// <param name="adjustedValue">AdjustedValue</param>
        /// <param name="calcFlagKey">Post calc flag</param>
        /// <param name="validationMessages">Get impacted Validation message</param>
        /// <returns>Task</returns>
        private async Task CalcAdjustmentNotification(AdjustEntityPostCalcCommand command, object adjustedEntity, string adjustedValue, string calcFlagKey, List<ValidationMessage> validationMessages)
        {
            // All callers share this guard, so the ADB and GIB paths also send nothing when there
            // is no connection.
            if (command.ConnectionId != null)
            {
                // Notify client regarding adjustment
                await mediator.NotifyAsync(new CalcAdjustmentNotification { AdjustedEntity = adjustedEntity, AdjustedValue = adjustedValue, ConnectionId = command.ConnectionId, CalcVariable = calcFlagKey, PolicyId = command.PolicyId, AdjustmentMessages = validationMessages });
            }
        }        
    }
}
