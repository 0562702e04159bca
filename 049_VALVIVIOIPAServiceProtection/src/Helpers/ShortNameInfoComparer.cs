/*
 * Treats two ShortNameInfo values as equal when plan code, scale, effective date and expiration
 * date all match. The hash is built from those same four fields, so equal values hash alike in
 * sets or Distinct.
 */
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;

namespace VALVIVIO.IPA.Service.Protection.Helpers
{
	public class ShortNameInfoComparer : IEqualityComparer<ShortNameInfo>
	{
		public bool Equals(ShortNameInfo x, ShortNameInfo y)
		{
			if (ReferenceEquals(x, y)) return true;
			else
			{
				return x.CodeDePlan == y.CodeDePlan
				       && x.Bareme == y.Bareme
				       && x.DateEffective == y.DateEffective
				       && x.DateExpiration == y.DateExpiration;
			}
		}

		public int GetHashCode(ShortNameInfo obj)
		{
			unchecked
			{
				var hashCode = (obj.CodeDePlan != null ? obj.CodeDePlan.GetHashCode() : 0);
				// Each field is folded in with multiply-by-397 and XOR. unchecked lets the product
				// wrap instead of throwing, and a null field contributes 0.
				hashCode = (hashCode * 397) ^ (obj.Bareme != null ? obj.Bareme.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (obj.DateEffective.GetHashCode());
				hashCode = (hashCode * 397) ^ (obj.DateExpiration.GetHashCode());
				return hashCode;
			}
		}
	}
}
