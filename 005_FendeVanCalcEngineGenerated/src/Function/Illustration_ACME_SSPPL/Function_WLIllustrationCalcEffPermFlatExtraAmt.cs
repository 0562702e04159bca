using System;
using System.Collections.Generic;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;
using System.Xml.Serialization;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
	public static class Function_WLIllustrationCalcEffPermFlatExtraAmt
	{
		/// <summary>
		/// Shared helper resolved once from the Ninject kernel.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
	
		public static double Execute(IllustrationContext illusCtx, List<string> SegmentRolesGUIDArray, Dictionary<string, Object> RolesDataCollection)
		{
	
			//// Application Constants
			double PINFINITY = AsHelper.ToDouble(999999999999);
			int CONE = AsHelper.ToInt(1);
			double CDONE = AsHelper.ToDouble(1);
			double CDZERO = AsHelper.ToDouble(0);
			int CZERO = AsHelper.ToInt(0);
			int NONE = AsHelper.ToInt(-1);
			double NDONE = AsHelper.ToDouble(-1.0);
			string CHECKED = Convert.ToString("CHECKED");
			string UNCHECKED = Convert.ToString("UNCHECKED");
			bool TRUE = AsHelper.ToBool(true);
			bool FALSE = AsHelper.ToBool(false);
			string DEFPOLTYPEREINSTARTYR01 = Convert.ToString("01");
			string DEFPOLTYPEREINSTARTYR00 = Convert.ToString("00");
			int LIFEAMOUNT1 = AsHelper.ToInt(1);
			int LIFEAMOUNT0 = AsHelper.ToInt(0);
			string NA = Convert.ToString("NA");
			double PIE = AsHelper.ToDouble(3.141592);
			int LIFE2 = AsHelper.ToInt(2);
			
			// the amount to apply to the policy as permanent flat extra rating.
			double PermanentFlatExtraAmountEffective = CDZERO;
			// The count is read once before the loop, and every role adds its amount with the same
			// weight, with no cap or rounding.
			var SegmentRolesGUIDArrayCount = SegmentRolesGUIDArray.Count;
			for(int Local_Index_RolePermFlatExtraAmt_iElement = CZERO; Local_Index_RolePermFlatExtraAmt_iElement < SegmentRolesGUIDArrayCount; Local_Index_RolePermFlatExtraAmt_iElement++)
			{
				var SegmentRolesGUIDArrayCounti = Local_Index_RolePermFlatExtraAmt_iElement;
				var SegmentRolesGUIDArrayIndex = Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray, SegmentRolesGUIDArrayCounti));
				var RolePermFlatExtraAmtGUID = "RolePermFlatExtraAmt_" + SegmentRolesGUIDArrayIndex;
				var RolePermFlatExtraAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(RolesDataCollection, RolePermFlatExtraAmtGUID));
				// Amounts are added as they are, so a negative stored amount lowers the total.
				PermanentFlatExtraAmountEffective += RolePermFlatExtraAmt;	
			}
			
			return  PermanentFlatExtraAmountEffective;
	
		}
	
	}
}
