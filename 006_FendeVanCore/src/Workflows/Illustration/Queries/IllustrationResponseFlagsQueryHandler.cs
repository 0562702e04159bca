/*
 * Reports which calculation flags are set for a policy's illustration results, with the adjustment
 * values linked to some of them, through an IllustrationResponseFlagsQueryResponse. It loads the
 * policy, then asks the mediator whether illustration results exist, and stops with an error
 * message if either check fails. It reads each flag from a data provider chosen for the current
 * product. For each flag that is set, it records the flag with its entity type and may fetch extra
 * data. The response collects the set flags, a string adjustment per flag and three per-insured
 * adjustment maps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Common.Logging;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using ShortBus;

namespace FendeVan.Core.Workflows.Illustration.Queries
{
	public class IllustrationResponseFlagsQueryHandler : IAsyncRequestHandler<IllustrationResponseFlagsQuery, IllustrationResponseFlagsQueryResponse>
	{
		private readonly IFendeVanDbContextFactory dbContextFactory;
		private readonly IMediator mediator;
		private readonly IDataProviderFactory dataProviderFactory;
		private readonly ICurrentInformationService currentInformationService;
		private readonly ILog log = LogManager.GetCurrentClassLogger();

		public IllustrationResponseFlagsQueryHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator, IDataProviderFactory dataProviderFactory, ICurrentInformationService currentInformationService)
		{
			this.dbContextFactory = dbContextFactory;
			this.mediator = mediator;
			this.dataProviderFactory = dataProviderFactory;
			this.currentInformationService = currentInformationService;
		}

		[Logging]
		public async Task<IllustrationResponseFlagsQueryResponse> HandleAsync(IllustrationResponseFlagsQuery query)
		{
			IFendeVanDbContext dbContext = dbContextFactory.Get(SchemaName.Common);

			var calcFlags = new Dictionary<string, EntityType>();
			var calcAdjustments = new Dictionary<string, string>();
			// These three per-insured maps stay empty unless their flag is set, in which case the
			// provider's result replaces them whole.
			var insuredRiskFlagAdjustments = new Dictionary<double, object>();
			var insuredAdbAdjustments = new Dictionary<double, object>();
			var insuredGibAdjustments = new Dictionary<double, object>();

			var queryResponse = new IllustrationResponseFlagsQueryResponse();

			var policyEntity = await dbContext.Policies.Where(p => p.PolicyId == query.PolicyId)
														.Include(p => p.Portfolio)
														.FirstOrDefaultAsync();

			// On an unknown policy the response carries only the error message; no flag
			// collections are assigned.
			if (policyEntity == null)
			{
				queryResponse.Messages.Add(new Models.Messages.Message("ErrorOnIllustrationResponseFlagsQuery", Models.Messages.MessageSeverity.Error, "PolicyEntityNotFound"));
				return queryResponse;
			}

			// Results must exist before any flag is read, so this runs before the data provider is
			// fetched.
			Response<IllustrationResponseExistsQueryResponse> illustrationResponseExistsQuery = await mediator.RequestAsync(new IllustrationResponseExistsQuery() { PolicyId = policyEntity.PolicyId });
			bool calcResultsAreAvailable = illustrationResponseExistsQuery.Data.IllustrationResponseExists;

			if (!calcResultsAreAvailable)
			{
				queryResponse.Messages.Add(new Models.Messages.Message("ErrorOnIllustrationResponseFlagsQuery", Models.Messages.MessageSeverity.Error, "CalcResultsNotAvailable"));
				return queryResponse;
			}

			// The provider depends on the product reported by the current-information service, not
			// on anything read from the policy entity.
			PolicyProduct policyProduct = currentInformationService.GetPolicyProduct();
			IDataProvider dataProvider = dataProviderFactory.GetDataProvider(policyProduct);

			// The entity type paired with each flag is not used to read the flag; it is only
			// copied into the response for set flags.
			var calcFlagsVariables = new Dictionary<string, EntityType>
			{
				{ "Flag_SolvedFaceOutsideLimits", EntityType.Case },
				{ "Flag_RiskClassModified", EntityType.Case },
				{ "Flag_ADBLimitsExceeded", EntityType.Case },
				{ "Flag_GIBLimitsExceeded", EntityType.Case },
				{ "Flag_OwnerWaiverPremiumExceeded", EntityType.Policy },
				{ "FlagTDBExceeded", EntityType.Insured },
			};

			log.Debug("Fetching calc flags");

			foreach (KeyValuePair<string, EntityType> calcFlagsVariable in calcFlagsVariables)
			{
				// Every flag is first read at policy level, with entity id 0 and EntityType.None.
				bool calcValue = await dataProvider.GetCalcFlag(policyEntity.PolicyId, calcFlagsVariable.Key, 0, EntityType.None);

				// TDB alone gets a per-insured retry when the policy-level read is false; the loop
				// stops at the first insured whose flag is true, so with three insureds and the
				// second true, the third is never queried.
				if (!calcValue && calcFlagsVariable.Key == "FlagTDBExceeded")
				{
					foreach (Models.Insured insured in policyEntity.Insureds)
					{
						calcValue = await dataProvider.GetCalcFlag(insured.PolicyId, "FlagTDBExceeded", insured.InsuredId, EntityType.Insured);

						if (calcValue)
						{
							break;
						}
					}
				}

				if (!calcValue)
				{
					continue;
				}

				// Keys come from a dictionary and so are unique, and this Add cannot hit a
				// duplicate key.
				calcFlags.Add(calcFlagsVariable.Key, calcFlagsVariable.Value);

				string calcAdjustedValue = null;

				switch (calcFlagsVariable.Key)
				{
					case "Flag_SolvedFaceOutsideLimits":
						// Only the first element of the premium array becomes the adjustment, so a
						// value of 1200.5 at index 0 is stored as its ToString text; a null or
						// empty array leaves no adjustment for this flag.
						var dataItem = await dataProvider.GetValueAsync(policyEntity.PolicyId, "TotalModalPolicyPremiumArray", 0, EntityType.None);
						if (dataItem.Value != null && ((IList)dataItem.Value).Count > 0)
						{
							calcAdjustedValue = ((IList)dataItem.Value)[0].ToString();
						}
						break;
					case "Flag_RiskClassModified":
						insuredRiskFlagAdjustments = await dataProvider.GetArrayContentsForEntityAsync(policyEntity.PolicyId, "AllClientsUWClassFromUI");
						break;
					case "Flag_ADBLimitsExceeded":
						insuredAdbAdjustments = await dataProvider.GetArrayContentsForEntityAsync(policyEntity.PolicyId, "AllClientsADBAmountByClient");
						break;
					case "Flag_GIBLimitsExceeded":
						insuredGibAdjustments = await dataProvider.GetArrayContentsForEntityAsync(policyEntity.PolicyId, "AllClientsGIBAmountByClient");
						break;
					default: break;
				}

				// Flags whose switch case fetched nothing, or only per-insured data, add no string
				// adjustment.
				if(!string.IsNullOrEmpty(calcAdjustedValue))
					calcAdjustments.Add(calcFlagsVariable.Key, calcAdjustedValue);

				calcAdjustedValue = null;
			}

			queryResponse.CalcFlags = calcFlags;
			queryResponse.Adjustments = calcAdjustments;
			queryResponse.InsuredRiskFlagAdjustments = insuredRiskFlagAdjustments;
			queryResponse.InsuredAdbAdjustments = insuredAdbAdjustments;
			queryResponse.InsuredGibAdjustments = insuredGibAdjustments;

			return queryResponse;
		}
	}
}
