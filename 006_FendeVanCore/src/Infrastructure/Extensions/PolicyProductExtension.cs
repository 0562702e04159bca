/*
 * Reads the life product configuration held in a policy product's life product extension, or
 * returns null when it is absent.
 */
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;

namespace FendeVan.Core.Infrastructure.Extensions
{
  /// <summary>
  /// Adds extensions onto the PolicyProduct class.
  /// </summary>
  public static class PolicyProductExtension
  {

    public static LifeProductConfiguration GetLifeProductConfiguration(this PolicyProduct policyProduct)
    {
      var lifeProduct = policyProduct.LifeProduct;
      // A missing link yields null rather than throwing, so callers must check the result, but a
      // null policyProduct still throws here.
      if (lifeProduct == null || lifeProduct.OLifEExtension == null)
      {
        return null;
      }
      return lifeProduct.OLifEExtension.LifeProductConfiguration;
    }
  }
}
