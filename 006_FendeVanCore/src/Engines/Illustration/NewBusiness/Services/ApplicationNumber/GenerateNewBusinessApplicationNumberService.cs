/*
 * Writes a caller-supplied application number into the ApplicationNumber element of a new business
 * request, and throws when the template lacks that element.
 */
namespace FendeVan.Core.Engines.Illustration.NewBusiness.Services.ApplicationNumber
{
	using System;
	using System.Xml.Linq;
	using System.Xml.XPath;
	using Shared.Infrastructure.Ninject.BindingDefinitions;

	[Bind]
	public class GenerateNewBusinessApplicationNumberService : IGenerateNewBusinessApplicationNumberService
	{
		private const string ApplicationNumberXPath = "/TXLife/TXLifeRequest/OLifE/OLifEExtension/ApplicationNumber";

		public void Generate(XDocument newBusinessRequest, int applicationNumber)
		{
			var applicationNumberElement = newBusinessRequest.XPathSelectElement(ApplicationNumberXPath);

			if (applicationNumberElement == null)
			{
				throw new Exception("ApplicationNumber element is missing from the new business request template document.");
			}

			// SetValue replaces existing content, so a second call overwrites the earlier number.
			applicationNumberElement.SetValue(applicationNumber);
		}
	}
}
