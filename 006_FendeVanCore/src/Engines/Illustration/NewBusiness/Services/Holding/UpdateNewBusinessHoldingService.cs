/*
 * Copies the id attribute of the illustration request's first Holding onto the submission's first
 * Holding. Nothing else is changed.
 */
namespace FendeVan.Core.Engines.Illustration.NewBusiness.Services.Holding
{
	using System.Linq;
	using System.Xml.Linq;
	using System.Xml.XPath;
	using Shared.Infrastructure.Ninject.BindingDefinitions;
	using Helpers;

	[Bind]
	public class UpdateNewBusinessHoldingService : IUpdateNewBusinessHoldingService
	{
		private const string HoldingXPath = "/TXLife/TXLifeRequest/OLifE/Holding";

		public void Update(XDocument newBusinessSubmission, XDocument illustrationRequest)
		{
			var ilHolding = illustrationRequest.XPathSelectElements(HoldingXPath).FirstOrDefault();

			if (ilHolding == null)
			{
				return;
			}

			var ilHoldingId = UpdateNewBusinessHelper.GetAttributeValue(ilHolding.Attribute("id"));
			var nbHolding = newBusinessSubmission.XPathSelectElements(HoldingXPath).FirstOrDefault();
			// If the request holding has no id, the null value removes the submission's id
			// attribute. A submission without a holding is left untouched.
			nbHolding?.SetAttributeValue("id", ilHoldingId);
		}
	}
}
