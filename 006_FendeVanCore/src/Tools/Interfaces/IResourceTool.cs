using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Http;
using System.Resources;

namespace FendeVan.Core.Tools.Interfaces
{
    /// <summary>
    /// This interface represents a helper that knows about all the different
    /// resource files associated with this project.  For each resource file,
    /// it will attempt to find it and a filter.  If either one is not found,
    /// this helper will default to an empty dictionary and return empty strings
    ///</summary>
    /// 
    /// <remarks>
    /// THIS CLASS DEPENDS ON CONCRETE IMPLEMENTATION FOR PATHS!!!  IF THE PRODUCT
    /// STRUCTURE CHANGES, IT IS LIKLEY THIS WILL NO LONGER THROI SUCCESSFULLY
    /// </remarks>
    /// 
    public interface IResourceTool
    {
        /// <summary>
        /// Instantiate and retrieve all product str resource files
        /// </summary>
        /// 
        /// <returns>Resource dictionary of instantiated str managers</returns>
        /// 
        Dictionary<string, ResourceManager> ProductResourceManagers();

        /// <summary>
        /// Instantiate and retrieve all general str resource files
        /// </summary>
        /// 
        /// <returns>Resource dictionary of instantiated str managers</returns>
        /// 
        List<ResourceManager> GeneralResourceManagers();

        /// <summary>
        /// Generate a default insured first name for the heading of a master application
        /// based on the product code of either MYGA or FIA (FIAPLUS is a valid code)
        /// </summary>
        /// 
        /// <remarks>
        /// THIS CLASS DEPENDS ON CONCRETE IMPLEMENTATION FOR PATHS!!!  IF THE PRODUCT
        /// STRUCTURE CHANGES, IT IS LIKLEY THIS WILL NO LONGER THROI SUCCESSFULLY
        /// </remarks>
        /// 
        /// <param name="insuredIndex">0 based index of the current insured</param>
        /// <param name="productCode">
        /// Product code we wish to pull at least one of the string form (CPRODUCTTYPE string)
        /// </param>
        /// 
        /// <returns>Default insured first name</returns>
        /// 
        /// <exception cref="ArgumentNullException">
        /// productCode --> Method executed with a null or empty product code represented as a string
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// insuredIndex --> Insured indexing is expected to be 0-JOINTOWNERSMAX
        /// </exception>
        /// 
        string GenerateInsuredFirstName(int insuredIndex, string productCode);

        /// <summary>
        /// Generate a default case name for the heading of a master application
        /// based on the product code of either MYGA or FIA (FIAPLUS is a valid code)
        /// </summary>
        /// 
        /// <remarks>
        /// THIS CLASS DEPENDS ON CONCRETE IMPLEMENTATION FOR PATHS!!!  IF THE PRODUCT
        /// STRUCTURE CHANGES, IT IS LIKLEY THIS WILL NO LONGER THROI SUCCESSFULLY
        /// </remarks>
        /// 
        /// <param name="productCode">Product code in which to retrieve a default case name</param>
        /// 
        /// <returns>Default applicant auto case name</returns>
        /// 
        /// <exception cref="ArgumentNullException">
        /// productCode --> Method executed with a null or empty product code represented as a string
        /// </exception>
        /// 
        string GetDefaultCaseName(string productCode);

        /// <summary>
        /// Get a list of default case names for the heading od a master application
        /// based on the product code, it will typically be two items but may be more or
        /// less.  
        /// </summary>
        /// <remarks>
        /// THIS CLASS DEPENDS ON CONCRETE IMPLEMENTATION FOR PATHS!!!  IF THE PRODUCT
        /// STRUCTURE CHANGES, IT IS LIKLEY THIS WILL NO LONGER THROI SUCCESSFULLY
        /// </remarks>
        /// 
        /// <param name="productCode">Product code in which to retrieve default case names</param>
        /// <returns>A list of one to many products default case names</returns>
        List<string> GetDefaultCaseNames(string productCode);

        /// <summary>
        /// Get the first name of a owner (payer) of an annuity product, based on the product code.
        /// </summary>
        /// 
        /// <remarks>
        /// THIS CLASS DEPENDS ON CONCRETE IMPLEMENTATION FOR PATHS!!!  IF THE PRODUCT
        /// STRUCTURE CHANGES, IT IS LIKLEY THIS WILL NO LONGER THROI SUCCESSFULLY
        /// </remarks>
        /// 
        /// <param name="productCode">Product code in which to retrieve a default first name</param>
        /// 
        /// <returns>Default owner first name</returns>
        /// 
        string GenerateOwnerFirstName(string productCode);

        /// <summary>
        /// Search for a string resource value by key, regardless of culture.  This will
        /// attempt to find the string in the general first as those are the more common used
        /// resources.
        /// </summary>
        /// 
        /// <param name="resourceKey">Key of a string resource</param>
        /// <param name="productCode">Product code of str key</param>
        /// 
        /// <returns>String resource (resource not found) on error/not found</returns>
        /// 
        string GetString(string resourceKey, string productCode = null, string productGroup = null, params object[] args);

        /// <summary>
        /// Given a resource key, query the product and general resource files for a
        /// resource string value.  It will return the first value found based on key, or
        /// the default (blank).
        /// </summary>
        /// <param name="resourceKey">Key of a string resource</param>
        /// <param name="productCode">Product code of str key</param>
        /// 
        /// <returns>String resource or " key (resource not found) "</returns>
        /// 
        string GetValue(string resourceKey, string productCode = null, string productGroup = null, params object[] args);

        /// <summary>
        /// Given a culture and a resourceName, search for the string representation of the
        /// resource
        /// </summary>
        /// 
        /// <param name="resourceKey">Key of a string resource</param>
        /// <param name="culture">culture in which to search resource files</param>
        /// <param name="productCode">Product code of str key</param>
        /// 
        /// <returns>String resource or " key (resource not found) "</returns>
        /// 
        string GetStringByCulture(string resourceKey, CultureInfo culture, string productCode = null, string productGroup = null, params object[] args);
    }
}
