/*
 * Stamps the current application form version, read from the EAppAppSettings configuration
 * section, into the new business request document. It throws when the template lacks the target
 * element.
 */
namespace FendeVan.Core.Engines.Illustration.NewBusiness.Services.ApplicationFormVersion
{
	using System;
	using System.Collections.Specialized;
	using System.Xml.Linq;
	using System.Configuration;
	using System.Xml.XPath;
	using Shared.Infrastructure.Ninject.BindingDefinitions;

	[Bind]
	public class GenerateNewBusinessApplicationFormVersionService : IGenerateNewBusinessApplicationFormVersionService
	{
		private const string ApplicationFormVersionXPath =
			"/TXLife/TXLifeRequest/OLifE/OLifEExtension/ApplicationFormVersion";

		public void Generate(XDocument newBusinessRequest)
		{
			var applicationNumberElement = newBusinessRequest.XPathSelectElement(ApplicationFormVersionXPath);

			if (applicationNumberElement == null)
			{
				throw new Exception(
					"ApplicationFormVersion element is missing from the new business request template document.");
			}

			// SetValue replaces any existing content with the number's text.
			applicationNumberElement.SetValue(CurrentApplicationFormVersion());
		}

		private int CurrentApplicationFormVersion()
		{
			var strValue = ((NameValueCollection) ConfigurationManager.GetSection("EAppAppSettings"))[
				"Application:CurrentFormVersion"];

			int formVersion;

			// A missing or non-numeric setting yields 0, which is still written into the document
			// rather than treated as an error.
			if (!int.TryParse(strValue, out formVersion))
			{
				return 0;
			}

			return formVersion;
		}
	}
}
