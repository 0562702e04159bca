/*
 * Adds up the permanent flat extra amounts of every role in a segment and returns the total as a
 * double. Each role GUID in SegmentRolesGUIDArray becomes the key RolePermFlatExtraAmt_ plus the
 * GUID, which is looked up in RolesDataCollection and converted to a double through the shared
 * AsHelper.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    using System;
    using System.Collections.Generic;
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    using Ninject;


    public static class Function_ULIllustrationCalcEffPermFlatExtraAmt
    { 
       private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
       
		/// <summary>
		/// Function_ULIllustrationCalcEffPermFlatExtraAmt: 
		/// This function calculates overall permanent flat extra amount, based on Role Permanent Flat Extra Amount, by totalling all applicable Role amount.
		/// </summary>
		public static System.Double Execute(
			IllustrationContext illusCtx,
			List<System.String> SegmentRolesGUIDArray,
			Dictionary<System.String,System.Object> RolesDataCollection)
		{
			Double COINetAmountAtRisk_Max = AsHelper.ToDouble(999999999999L);
			Int32 _1 = AsHelper.ToInt(1);
			Double _1Dot0 = AsHelper.ToDouble(1);
			Double _0Dot0 = AsHelper.ToDouble(0);
			Int32 _0 = AsHelper.ToInt(0);
			Int32 _NEG1 = AsHelper.ToInt(-1);
			Double _NEG1DDOT0 = AsHelper.ToDouble(-1.0);
			System.String _CK = System.Convert.ToString("CHECKED");
			System.String _UC = System.Convert.ToString("UNCHECKED");
			Boolean _TRUE = AsHelper.ToBool(true);
			Boolean _FALSE = AsHelper.ToBool(false);
			System.String _MALE = System.Convert.ToString("01");
			System.String _FEMALE = System.Convert.ToString("00");
			Int32 _1A = AsHelper.ToInt(1);
			Int32 _0A = AsHelper.ToInt(0);
			System.String _NA = System.Convert.ToString("NA");
			Double COI_RR_Limit_PRIVATE = AsHelper.ToDouble(3.141592);
			Int32 _PrimaryLife = AsHelper.ToInt(2);
			// The running total starts at 0.0, so a segment with no roles returns 0.0.
			Double EffectivePermFlatExtraAmt = _0Dot0;
			Int32 SegmentRolesCount = SegmentRolesGUIDArray.Count;
			
			for (Int32 i = (Int32)(_0); i < SegmentRolesCount; i++)
			{
				Int32 RoleIndex = i;
				System.String RoleGUID = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray, RoleIndex));
				
				System.String RolePermFlatExtraAmtKey = "RolePermFlatExtraAmt_" + RoleGUID;
				Double RolePermFlatExtraAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(RolesDataCollection, RolePermFlatExtraAmtKey));
				// Every role is added with no filter or cap, including zero or negative amounts;
				// for example, roles with 2.5 and 5.0 give 7.5.
				EffectivePermFlatExtraAmt = EffectivePermFlatExtraAmt + RolePermFlatExtraAmt;
			}
			
			return EffectivePermFlatExtraAmt;
		}
    }
}
