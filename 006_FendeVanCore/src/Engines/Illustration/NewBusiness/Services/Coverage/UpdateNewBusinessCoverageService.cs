/*
 * Reconciles the coverages of each holding in the new business submission with those in the
 * illustration request. Holdings are paired by their id attribute, and coverages within a holding
 * by theirs. For each pair, Update works out which ids to delete, add and merge, then applies them
 * in that order. Deletes and adds move whole Coverage elements, while merges go through
 * UpdateNewBusinessHelper.UpdateDocument, which copies values path by path.
 */
namespace FendeVan.Core.Engines.Illustration.NewBusiness.Services.Coverage
{
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml.Linq;
	using System.Xml.XPath;
	using Shared.Infrastructure.Ninject.BindingDefinitions;
	using Helpers;

	[Bind]
	public class UpdateNewBusinessCoverageService : IUpdateNewBusinessCoverageService
	{
		private const string HoldingXPath = "/TXLife/TXLifeRequest/OLifE/Holding";
		private const string HoldingByIdXPath = "/TXLife/TXLifeRequest/OLifE/Holding[@id='{0}']";
		private const string PolicyLifeXPath = "Policy/Life";
		private const string CoverageXPath = "Policy/Life/Coverage";
		private const string CoverageByIdXPath = "Policy/Life/Coverage[@id='{0}']";

		public void Update(XDocument newBusinessSubmission, XDocument illustrationRequest)
		{
			foreach (var illustrationRequestHolding in illustrationRequest.XPathSelectElements(HoldingXPath).ToList())
			{
				var holdingId = UpdateNewBusinessHelper.GetAttributeValue(illustrationRequestHolding.Attribute("id"));

				// A holding without an id cannot be paired and is skipped.
				if (holdingId == null)
				{
					continue;
				}

				var illustrationRequestCoverages = illustrationRequestHolding.XPathSelectElements(CoverageXPath).ToList();

				// Coverages with a missing or blank id take no part in the comparison and are left
				// as they are.
				var illustrationRequestCoverageIds = illustrationRequestCoverages
					.Select(x => UpdateNewBusinessHelper.GetAttributeValue(x.Attribute("id")))
					.Where(x => !string.IsNullOrWhiteSpace(x))
					.ToList();

				var nbHolding = newBusinessSubmission.XPathSelectElement(string.Format(HoldingByIdXPath, holdingId));

				if (nbHolding == null)
				{
					// Holdings with no match in the submission are skipped; later holdings are
					// still processed.
					continue;
				}

				var newBusinessCoverages = nbHolding.XPathSelectElements(CoverageXPath).ToList();

				var newBusinessCoverageIds = newBusinessCoverages
					.Select(x => UpdateNewBusinessHelper.GetAttributeValue(x.Attribute("id")))
					.Where(x => !string.IsNullOrWhiteSpace(x))
					.ToList();


				// Example: submission ids A,B and request ids B,C give delete A, add C and update
				// B.
				var coveragesToDelete = newBusinessCoverageIds
					.Where(x => !illustrationRequestCoverageIds.Contains(x))
					.ToList();

				var coveragesToAdd = illustrationRequestCoverageIds
					.Where(x => !newBusinessCoverageIds.Contains(x))
					.ToList();

				var coveragesToUpdate = illustrationRequestCoverageIds
					.Where(x => !coveragesToDelete.Contains(x) && !coveragesToAdd.Contains(x))
					.ToList();

				// Deleting first keeps removed ids out of later lookups. Added coverages arrive
				// complete from the request, so only ids found on both sides need a merge.
				DeleteCoverages(nbHolding, coveragesToDelete);
				AddCoverages(nbHolding, illustrationRequestHolding, coveragesToAdd);
				UpdateExistingCoverages(nbHolding, illustrationRequestHolding, coveragesToUpdate);
			}
		}

		private static void UpdateExistingCoverages(XElement newBusinessHolding, XElement illustrationRequestHolding,
			IEnumerable<string> illustrationRequestCoverageIds)
		{
			foreach (var coverageId in illustrationRequestCoverageIds)
			{
				var illustrationRequestCoverage = illustrationRequestHolding
					.XPathSelectElement(string.Format(CoverageByIdXPath, coverageId));

				var newBusinessCoverage = newBusinessHolding
					.XPathSelectElement(string.Format(CoverageByIdXPath, coverageId));

				// Both lookups return the first coverage with the id, so any later duplicates are
				// not merged.
				UpdateNewBusinessHelper.UpdateDocument(illustrationRequestCoverage, newBusinessCoverage);
			}
		}

		private static void DeleteCoverages(XElement newBusinessSubmissionHolding, IEnumerable<string> coverageIds)
		{
			foreach (var id in coverageIds)
			{
				var holding = newBusinessSubmissionHolding.XPathSelectElement(string.Format(CoverageByIdXPath, id));

				if (holding != null)
				{
					holding.Remove();
				}
			}
		}

		private static void AddCoverages(XElement newBusinessSubmissionHolding, XElement illustrationRequestHolding,
			IEnumerable<string> coverageIds)
		{
			// Policy/Life must exist in the submission holding whenever there is an id to add.
			var policyLife = newBusinessSubmissionHolding.XPathSelectElement(PolicyLifeXPath);

			foreach (var id in coverageIds)
			{
				var holding = illustrationRequestHolding.XPathSelectElement(string.Format(CoverageByIdXPath, id));
				// Add clones an element that already has a parent, so the request coverage stays
				// in place and the copy goes after Life's existing children.
				policyLife.Add(holding);
			}
		}
	}
}
