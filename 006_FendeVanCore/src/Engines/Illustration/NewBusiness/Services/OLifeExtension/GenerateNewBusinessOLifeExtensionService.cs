/*
 * Marks a new business request as coming from an illustration. It appends an IsFromIllustration
 * element with value 1 to TXLife/OLifEExtension, creating that extension first if it is absent.
 */
namespace FendeVan.Core.Engines.Illustration.NewBusiness.Services.OLifeExtension
{
	using System.Xml.Linq;
	using System.Xml.XPath;
	using Shared.Infrastructure.Ninject.BindingDefinitions;

	[Bind]
	public class GenerateNewBusinessOLifeExtensionService : IGenerateNewBusinessOLifeExtensionService
	{
		private const string OlifeExtensionXPath = "/TXLife/OLifEExtension";
		private const string TxLifeXPath = "/TXLife";

		public void Generate(XDocument newBusinessRequest)
		{
			var olifeExtensionElement = newBusinessRequest.XPathSelectElement(OlifeExtensionXPath);

			//create the element if it does not exist
			if (olifeExtensionElement == null)
			{
				newBusinessRequest.XPathSelectElement(TxLifeXPath).Add(new XElement("OLifEExtension", ""));
				olifeExtensionElement = newBusinessRequest.XPathSelectElement(OlifeExtensionXPath);
			}

			// Nothing checks for an existing flag, so each call appends another IsFromIllustration
			// element.
			var isFromIllustration = new XElement("IsFromIllustration", 1);

			olifeExtensionElement.Add(isFromIllustration);
		}
	}
}
