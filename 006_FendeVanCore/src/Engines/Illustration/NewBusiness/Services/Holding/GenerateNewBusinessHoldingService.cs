/*
 * Copies the illustration request's Holding into the OLifE element of the new business request,
 * and throws when the template has no OLifE.
 */
namespace FendeVan.Core.Engines.Illustration.NewBusiness.Services.Holding
{
	using System;
	using System.Xml.Linq;
	using System.Xml.XPath;
	using Shared.Infrastructure.Ninject.BindingDefinitions;

	[Bind]
	public class GenerateNewBusinessHoldingService : IGenerateNewBusinessHoldingService
	{
		private const string OlifeXPath = "/TXLife/TXLifeRequest/OLifE";
		private const string HoldingXPath = "/TXLife/TXLifeRequest/OLifE/Holding";

		public virtual void Generate(XDocument newBusinessRequest, XDocument illustrationRequest)
		{
			var olifeElement = newBusinessRequest.XPathSelectElement(OlifeXPath);

			if (olifeElement == null)
			{
				throw new Exception("OLifE element is missing from the new business request template document.");
			}

			// Only the first Holding is taken. Add clones it because it has a parent, and adds
			// nothing if the request has no Holding.
			olifeElement.Add(illustrationRequest.XPathSelectElement(HoldingXPath));
		}
	}
}
