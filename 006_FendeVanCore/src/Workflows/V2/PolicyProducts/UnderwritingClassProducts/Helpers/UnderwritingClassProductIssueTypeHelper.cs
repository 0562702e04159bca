/*
 * Reads an underwriting class product's issue type code from its extension data.
 */
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.UnderwritingClassProducts.Helpers
{
    [Bind]
    public class UnderwritingClassProductIssueTypeHelper : IUnderwritingClassProductIssueTypeHelper
    {
        public string Get(UnderwritingClassProduct underwritingClassProduct)
        {
            if (underwritingClassProduct == null)
            {
                return null;
            }

            // Assumes the extension is an UnderwritingClassProductOLifEExtension, so any other
            // type makes the cast throw; the value returned is the tc attribute of its IssueType.
            return ((UnderwritingClassProductOLifEExtension)underwritingClassProduct.OLifEExtension).IssueType.Attributes["tc"];
        }
    }
}
