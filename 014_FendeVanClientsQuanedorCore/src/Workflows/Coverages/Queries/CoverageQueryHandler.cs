/*
 * Loads one coverage by id and builds a CoverageQueryResponse describing it. The coverage must be
 * an IPACoverageEx; any other outcome ends early with an error message instead of an exception.
 * Policy-wide data is then gathered: the count of owned coverages of type Coverage, the product
 * and insured lists from the products query helper, the value the illustration service returns for
 * this coverage, and the product family from the protection service. Each row from the helper
 * becomes a CoverageQueryInfo sharing those values. A second pass fills the solved amount,
 * IPA_OffrePreferentielle and the policy effective date, and only the first row is returned.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Utilitaire.Interface.BusinessComponent;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.CaseTransactions.Helpers;
using FendeVan.Core.Workflows.Coverages.Extensions;
using ShortBus;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Common;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Queries.Helpers;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Queries
{
	public class CoverageQueryHandler : IAsyncRequestHandler<CoverageQuery, CoverageQueryResponse>
	{
		private readonly IIPACoverageProductsQueryHelper _coverageProductsQueryHelper;
		private readonly IFendeVanDbContextFactory _dbContextFactory;
		private readonly ICaseTransactionHelper _caseTransactionHelper;
		private readonly IUtilitaireIllustration _serviceUtilitaireIllustration;
		private readonly IProduitProtection _serviceProduitProtection;

		public CoverageQueryHandler(IFendeVanDbContextFactory dbContextFactory, ICaseTransactionHelper caseTransactionHelper, IIPACoverageProductsQueryHelper coverageProductsQueryHelper, IUtilitaireIllustration serviceUtilitaireIllustration, IProduitProtection serviceProduitProtection)
		{
			_dbContextFactory = dbContextFactory;
			_caseTransactionHelper = caseTransactionHelper;
			_coverageProductsQueryHelper = coverageProductsQueryHelper;
			_serviceUtilitaireIllustration = serviceUtilitaireIllustration;
			_serviceProduitProtection = serviceProduitProtection;
		}

		[Logging]
		public virtual async Task<CoverageQueryResponse> HandleAsync(CoverageQuery query)
		{
			var response = new CoverageQueryResponse();
			var dbContext = _dbContextFactory.Get(SchemaName.None);

			var coverage = await dbContext.Coverages.FirstOrDefaultAsync(c => c.CoverageId == query.CoverageId);

			// A missing row gives null, which fails the type test too, so "not found" and "found
			// but not an IPA coverage" yield the same CoverageNotFound message.
			if (!(coverage is IPACoverageEx ipaCoverage))
			{
				response.Messages.Add(new Message("ErrorQueryingCoverage", MessageSeverity.Error, "CoverageNotFound"));
				return response;
			}

			var policy = ipaCoverage.Policy;
			// Counts only owned rows of type Coverage on this policy; this becomes TotalCoverages
			// on every row.
			var nbcoverages = dbContext.Coverages.FilterByIsOwner().Where(c => c.CoverageType == CoverageType.Coverage).Count(c => c.PolicyId == policy.PolicyId);

			var coveragesQuery = await _coverageProductsQueryHelper.CoverageProductsQuery(policy.PolicyId, query.CoverageId);
			// A null result falls back to 0; Index below adds 1, so 0 gives 1 and 2 gives 3.
			var indexOfCoverage = _serviceUtilitaireIllustration.ObtenirNoCouverture(ipaCoverage).Donnees ?? 0;

			// The cast to IPAPolicyEx throws InvalidCastException if the policy is of another
			// type.
			var reponseObtenirFamille = _serviceProduitProtection.ObtenirFamille(ipaCoverage.ProductCode, ((IPAPolicyEx)policy).EstCotationSpeciale);

			// Unlike the not-found case, a failed family lookup throws, with the service messages
			// joined by CRLF.
			if (!reponseObtenirFamille.EstSucces)
				throw new Exception(string.Join("\r\n", reponseObtenirFamille.Messages));
			
			// Every row gets the same Index, product list, insured list, family, total and
			// joint-coverage flag; only the per-row fields differ.
			List<CoverageQueryInfo> results = coveragesQuery.CoverageQueryList.Select(coverageQueryInfo => new CoverageQueryInfo
			{
				Index = indexOfCoverage + 1,
				CoverageId = coverageQueryInfo.CoverageId,
				CoverageLivesType = coverageQueryInfo.CoverageLivesType,
				InsuredCoveragesIds = coverageQueryInfo.InsuredCoverages.Select(s => s.InsuredId).ToList(),
				Coverage = coverageQueryInfo.Coverage,
				CoverageProducts = coveragesQuery.CoverageProductInfoList,
				Famille = reponseObtenirFamille.Donnees,
				Insureds = coveragesQuery.InsuredMiniInformationList,
				TotalCoverages = nbcoverages,
				CaseHasJointCoverage = dbContext.Coverages.Any(c => c.PolicyId == policy.PolicyId &&
				                                                    c.CoverageLivesType == CoverageLivesType.JointFirstToDie)
			}).ToList();

			foreach (var coverageQueryInfo in results)
			{
				// Rows are handled one after another, awaiting each solved amount before rereading
				// that coverage to copy IPA_OffrePreferentielle.
				coverageQueryInfo.SolvedAmount = await _caseTransactionHelper.GetSolvedAmountAsync(coverageQueryInfo.CoverageId);
				if (dbContext.Coverages.FirstOrDefault(x => x.CoverageId == coverageQueryInfo.CoverageId) is IPACoverageEx ipaCoverageModel)
				{
					coverageQueryInfo.IPA_OffrePreferentielle = ipaCoverageModel.IPA_OffrePreferentielle;
				}
				coverageQueryInfo.EffectiveDate = policy.EffectiveDate;
			}

			// Null when the helper returned no rows.
			response.Coverage = results.FirstOrDefault();

			return response;
		}
	}
}
