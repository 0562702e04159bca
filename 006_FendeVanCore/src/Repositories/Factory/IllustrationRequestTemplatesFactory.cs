/*
 * Picks the illustration request template for a product from the templates the repository has
 * loaded. It takes the first template whose non-blank ProductCode equals the given code or whose
 * group code equals the given group. Failing that, it takes the first template flagged as default,
 * and returns null when there is none.
 */
using System.Linq;
using FendeVan.Core.Models.ACORD2.Extensions.RequestTemplate;
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using Ninject;

namespace FendeVan.Core.Repositories.Factory
{
	[Bind]
	public class IllustrationRequestTemplatesFactory:IIllustrationRequestTemplatesFactory
	{
		private readonly IIllustrationRequestTemplatesRepository _illustrationRequestTemplatesRepository;

		public IllustrationRequestTemplatesFactory(
			IIllustrationRequestTemplatesRepository illustrationRequestTemplatesRepository)
		{
			_illustrationRequestTemplatesRepository = illustrationRequestTemplatesRepository;
		}


		/// <summary>
		/// Loads specific illustrationRequestTemplates for given product
		/// </summary>
		/// <param name="policyProductCode"></param>
		/// <param name="policyProductGroupCode"></param>
		/// <returns></returns>
		public IllustrationRequestTemplate GetIllustrationRequestTemplate(string policyProductCode, PolicyProductGroupCode policyProductGroupCode)
		{
			// Both conditions sit in one predicate, so repository order decides. An earlier
			// template matching only by group beats a later one matching the product code exactly.
			var selectedIllustrationRequestTemplate = _illustrationRequestTemplatesRepository.IllustrationRequestTemplates.FirstOrDefault(irt =>
			(!string.IsNullOrWhiteSpace(irt.ProductCode) && irt.ProductCode == policyProductCode) || irt.PolicyProductGroupCode == policyProductGroupCode);

			if (selectedIllustrationRequestTemplate != null)
				return selectedIllustrationRequestTemplate;

			//If called template is null we use default

			return _illustrationRequestTemplatesRepository.IllustrationRequestTemplates.FirstOrDefault(irt => irt.IsDefaultTemplate);
		}
	}
}
