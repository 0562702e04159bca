namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    using System;
    using System.Collections.Generic;
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    using Ninject;


    /// <summary>
    /// Derives the segment's permanent table rating as a multiple, where 1.0 is 100%.
    /// </summary>
    public static class Function_ULIllustrationCalcEffPermTableRating
    { 
       private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
       
		/// <summary>
		/// Function_ULIllustrationCalcEffPermTableRating: 
		/// This function calculates overall Perm Table Rating for a segment, based on permanent Role Table Rating, using following logic:
		/// 
		/// For a single role, the role's perm table rating is used.
		/// 
		/// For joint roles, the overall table rating is the lowest rating from 100% in steps of 25% whose
		/// single multiple covers the effective additional COI.
		/// If any role's perm table rating is less than 1, the overall table rating is at least 125%.
		/// The overall table rating is at most 500%.
		/// 
		/// Assumption:
		/// Only COI rule table rating will be present
		/// </summary>
		public static System.Double Execute(
			IllustrationContext illusCtx,
			List<System.String> SegmentRolesGUIDArray,
			Dictionary<System.String,System.Object> RolesDataCollection,
			Dictionary<System.String,System.Object> SegmentsDataCollection,
			System.String SegmentGUID)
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
			// Stays 1.0 when the segment has no roles.
			Double EffectivePermTableRating = _1Dot0;
			Boolean EffectivePermTableRating_LessThanTableA = _FALSE;
			
			String SegmentRuleMapKey = "ULSegmentCalculationRulesMap_" + SegmentGUID;
			
			Dictionary<System.String,System.Object> SegmentCalculationRulesMap = (Dictionary<System.String,System.Object>)AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentRuleMapKey);
			
			// Since effective permanent Table Rating will be decided based on permanent Role Table Rating, so Rule Set used will be COI
			
			System.String EffectiveTableRatingRuleSet = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentCalculationRulesMap, "COICalculationTypeFromMap"));
			// The rule set is the segment's COI calculation type, so the single-multiple table
			// below is chosen by COI rules.
			Int32 SegmentRolesCount = SegmentRolesGUIDArray.Count;
			Double RolePermTableRating = _0Dot0;
			
			for (Int32 i = (Int32)(_0); i < SegmentRolesCount; i++)
			{
				Int32 RoleIndex = i;
				System.String RoleGUID = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray, RoleIndex));
				
				// for permanent table rating, Role table rating will be considered.
				System.String RolePermTableRatingKey = "RolePermTableRating_" + RoleGUID;
				RolePermTableRating = AsHelper.ToDouble(AsHelper.ItemAtIndex(RolesDataCollection, RolePermTableRatingKey));
				
				// A role rating above 1.0 sets a flag; only the joint branch uses it.
				if (RolePermTableRating > _1Dot0)
				{
					EffectivePermTableRating_LessThanTableA = _TRUE;
				}
			}
			
			if (SegmentRolesCount == _1)
			{
				// For a single role, that role's rating is returned as read, without the 125%
				// floor or the 500% cap.
				EffectivePermTableRating = RolePermTableRating;
			}
			
			if (SegmentRolesCount > _1)
			{

				String EffIssueAgeKey = "EffIssueAge_" + SegmentGUID;
				Int32 EffIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, EffIssueAgeKey));
				
				String EffAdditionalCOIKey = "EffAdditionalCOI_" + SegmentGUID;
				Double EffAdditionalCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, EffAdditionalCOIKey));

				
				// Set max overall table rating to 500%
				
				String AdditionalCOICollectionKey = "AdditionalCOICollection_" + EffectiveTableRatingRuleSet;
				Dictionary<System.String,System.Object> CTEADDCOIData = (Dictionary<System.String,System.Object>)AsHelper.ItemAtIndex(SegmentsDataCollection, AdditionalCOICollectionKey);
				
				// A cached additional-COI table is taken from the segment data when present;
				// otherwise it is built for the rule set.
				if (AsHelper.IsEmpty(CTEADDCOIData))
				{
					CTEADDCOIData = Function_ULIllustrationGetAdditionalCOITable.Execute(illusCtx, EffectiveTableRatingRuleSet);
				}

				// The joint issue age is rounded by the rule set before it forms part of the
				// lookup key.
				Int32 JointIssueAge = Function_ULIllustrationJointAgeRounding.Execute(illusCtx, EffectiveTableRatingRuleSet, EffIssueAge);
				Int32 MaxOverallTableRating = AsHelper.ToInt(100);
				
				// Tries ratings from 100 upward in steps of 25 and stops at the first whose single
				// multiple reaches the effective additional COI. The last step stops at 500, since
				// 100 + 16 × 25 = 500. For example, if the multiples at 100 and 125 fall short and
				// the one at 150 covers the COI, the rating is 150.
				for (Int32 k = (Int32)0; k < 18; k++)
				{
					System.String CTECOISingleMultKey = "SLF_UL_Joint_SingleMult_01_02_" + AsHelper.ToText(MaxOverallTableRating) + "_" + AsHelper.ToText(JointIssueAge);
					Double RRSingleMult = AsHelper.ToDouble(AsHelper.ItemAtIndex(CTEADDCOIData, CTECOISingleMultKey));

					if (RRSingleMult >= EffAdditionalCOI)
					{
						break;
					}
					// Once 500 is reached the rating stops rising, so the remaining passes repeat
					// the same lookup.
					if (MaxOverallTableRating < 500)
					{
						MaxOverallTableRating = MaxOverallTableRating + 25;
					}
				}				
				
				// The floor is applied after the search, so a search that stops at 100 is raised
				// to 125 when any role is above 1.0.
				if (EffectivePermTableRating_LessThanTableA == _TRUE)
				{
					// Any rated role (above 1.0) raises the overall table rating to at least 125%
				
					if (MaxOverallTableRating < 125)
					{
						MaxOverallTableRating = AsHelper.ToInt(125);
					}				
				}
				
				// Overall table rating should not be more than 500%
				
				if (MaxOverallTableRating > 500)
				{
					MaxOverallTableRating = AsHelper.ToInt(500);
				}
				
				EffectivePermTableRating = AsHelper.ToDecimal(MaxOverallTableRating);
				// Converts the percentage to a multiple, for example 150 becomes 1.5.
				EffectivePermTableRating = EffectivePermTableRating / 100;
			}
			
			Double Result = EffectivePermTableRating;
			
			return Result;
		}
    }
}
