using System.Collections.Generic;

namespace FendeVan.Core.Workflows.PolicyProducts.Helpers
{
    /// <summary>
    /// Provides all the tools to handle special operations related with ProductCodes.
    /// </summary>
    public interface IProductCodeHelper
    {
        /// <summary>
        /// Gets a dictionary with available product names as the string value and the product code as the key, for example: <Text>Term 10</Text>=><Strong>PL/TRM/10</Strong>
        /// </summary>
        /// <param name="allEntry">Indicates if the dictionary should include an option to select the "All" option.</param>
        /// <param name="emptyEntry">Indicates if the dictionary should include an "Empty" option as default.</param>
        /// <returns></returns>
        Dictionary<string, string> GetProductCodes(bool allEntry = false, bool emptyEntry = false);


        /// <summary>
        /// Gets the coverage value for a productCode
        /// </summary>
        /// <param name="productCode"></param>
        /// <returns></returns>
        string GetProductValue(string productCode);


        /// <summary>
        /// Converts a product name to a product code
        /// </summary>
        /// <param name="productName"></param>
        /// <returns></returns>
        /// <exception cref="FendeVan.Core.Models.Exceptions.ConfigurationException">Thrown when the product configuration is invalid.</exception>
        string GetProductCode(string productName);


        /// <summary>
        /// This method returns the Term Name based on the product code and the term code.
        /// </summary>
        /// <param name="productCode"></param>
        /// <param name="termCode"></param>
        /// <returns></returns>
        string GetTermName(string productCode, string termCode);


        /// <summary>
        /// This method returns the Underwriting Class Name based on the product code and the UwClass code.
        /// </summary>
        /// <param name="productCode">Indicates the product code.</param>
        /// <param name="uwClassCode">Indicates the UwClass code.</param>
        /// <returns></returns>
        string GetUnderwritingClassName(string productCode, string uwClassCode);
    }
}
