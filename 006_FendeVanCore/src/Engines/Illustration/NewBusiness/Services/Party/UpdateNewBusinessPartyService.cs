/*
 * Insured ids are parsed from both documents into integer lists, and Update derives three sets
 * from them before passing each set to its helper. Each helper finds parties again by substituting
 * an id into an XPath predicate. Merges of parties present on both sides go through
 * UpdateNewBusinessHelper.UpdateDocument.
 */
namespace FendeVan.Core.Engines.Illustration.NewBusiness.Services.Party
{
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml.Linq;
	using System.Xml.XPath;
	using Shared.Infrastructure.Ninject.BindingDefinitions;
	using Helpers;

	/// <summary>
	/// Reconciles parties in the submission with the illustration request, matching them by
	/// FendeVanInsuredID: deletes, then adds, then merges values.
	/// </summary>
	[Bind]
	public class UpdateNewBusinessPartyService : IUpdateNewBusinessPartyService
	{
		/// <summary>
		/// Selects the id elements themselves, not the parties, giving one entry for each party
		/// that has an id.
		/// </summary>
		private const string PartyXPath = "/TXLife/TXLifeRequest/OLifE/Party/OLifEExtension/FendeVanInsuredID";
		/// <summary>
		/// The id is inserted as a bare number, so XPath compares numerically: a stored 007 matches
		/// id 7.
		/// </summary>
		private const string PartyByInsuredXPath = "/TXLife/TXLifeRequest/OLifE/Party[OLifEExtension/FendeVanInsuredID={0}]";
		private const string OlifeXPath = "/TXLife/TXLifeRequest/OLifE";

		public void Update(XDocument newBusinessSubmission, XDocument illustrationRequest)
		{
			// Every FendeVanInsuredID must parse as an int; a blank or non-numeric value throws
			// FormatException here.
			var illustrationRequestInsureds = illustrationRequest
				.XPathSelectElements(PartyXPath)
				.Select(x => int.Parse(x.Value))
				.ToList();

			var newBusinessSubmissionInsureds = newBusinessSubmission
				.XPathSelectElements(PartyXPath)
				.Select(x => int.Parse(x.Value))
				.ToList();

			var insuredsToDelete = newBusinessSubmissionInsureds
				.Where(x => !illustrationRequestInsureds.Contains(x))
				.ToList();

			var insuredsToAdd = illustrationRequestInsureds
				.Where(x => !newBusinessSubmissionInsureds.Contains(x))
				.ToList();

			// Example: submission insureds 1,2 and request insureds 2,3 give delete 1, add 3 and
			// merge 2.
			var insuredToUpdate = illustrationRequestInsureds
				.Where(x => !insuredsToDelete.Contains(x) && !insuredsToAdd.Contains(x))
				.ToList();

			DeleteParties(newBusinessSubmission, insuredsToDelete);
			AddParties(newBusinessSubmission, illustrationRequest, insuredsToAdd);
			UpdateExistingParties(newBusinessSubmission, illustrationRequest, insuredToUpdate);
		}

		private static void UpdateExistingParties(XDocument newBusinessSubmission, XDocument illustrationRequest,
			IEnumerable<int> illustrationRequestInsureds)
		{
			foreach (var illustrationRequestInsuredParty in illustrationRequestInsureds)
			{
				var illustrationRequestParty = illustrationRequest
					.XPathSelectElement(string.Format(PartyByInsuredXPath, illustrationRequestInsuredParty));

				var newBusinessParty = newBusinessSubmission
					.XPathSelectElement(string.Format(PartyByInsuredXPath, illustrationRequestInsuredParty));

				UpdateNewBusinessHelper.UpdateDocument(illustrationRequestParty, newBusinessParty);
			}
		}

		private static void DeleteParties(XDocument newBusinessSubmission, IEnumerable<int> insuredIds)
		{
			foreach (var id in insuredIds)
			{
				// Each pass removes the first remaining party with the id, and an id with no party
				// is ignored.
				var party = newBusinessSubmission.XPathSelectElement(string.Format(PartyByInsuredXPath, id));

				if (party != null)
				{
					party.Remove();
				}
			}
		}

		private static void AddParties(XDocument newBusinessSubmission, XDocument illustrationRequest,
			IEnumerable<int> insuredIds)
		{
			var olife = newBusinessSubmission.XPathSelectElement(OlifeXPath);

			foreach (var id in insuredIds)
			{
				var party = illustrationRequest.XPathSelectElement(string.Format(PartyByInsuredXPath, id));
				// Add clones the request party, since it has a parent, and appends the copy after
				// OLifE's existing children. OLifE must exist whenever there is an id to add.
				olife.Add(party);
			}
		}
	}
}
