/*
 * Picks a segment's tobacco premium basis code from how many role GUIDs it has. An empty list
 * gives "00" and more than one role gives "02". With exactly one role, the result is the value
 * stored in RolesDataCollection under "RoleTobaccoPremiumBasis_" plus that GUID.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using System;
using System.Collections.Generic;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
	public static class Function_ULIllustrationCalcEffTobacco
	{
		#region Injected Objects Reference

		static readonly IAsHelper AsHelper  = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		#endregion
		public static string Execute(IllustrationContext illusCtx, List<string> SegmentRolesGUIDArray, Dictionary<string, object> RolesDataCollection)
		{
			#region "UPVs"

			double UPVBIGNUM = 0;
			int UPVConstant1 = 0;
			double UPVConstant2 = 0;
			double UPVConstant3 = 0;
			int UPVConstant4 = 0;
			int UPVConstant5 = 0;
			double UPVConstant6 = 0;
			string UPVCHECKED = string.Empty;
			string UPVUNCHECKED = string.Empty;
			bool UPVTRUE = false;
			bool UPVFALSE = false;
			string UPVProduct01 = string.Empty;
			string UPVProduct00 = string.Empty;
			int UPVModalPremiumInAdvanceMode = 0;
			int UPVAnnualPremiumInAdvanceMode = 0;
			string UPVBlank;
			double UPVPI;
			int UPVConstant7;
			string UPVTho;
			UPVBIGNUM = AsHelper.ToDouble(999999999999L);
			UPVConstant1 = AsHelper.ToInt(1);
			UPVConstant2 = AsHelper.ToDouble(1);
			UPVConstant3 = AsHelper.ToDouble(0);
			UPVConstant4 = AsHelper.ToInt(0);
			UPVConstant5 = AsHelper.ToInt(-1);
			UPVConstant6 = AsHelper.ToDouble(-1);
			UPVCHECKED = Convert.ToString("CHECKED");
			UPVUNCHECKED = Convert.ToString("UNCHECKED");
			UPVTRUE = AsHelper.ToBool(true);
			UPVFALSE = AsHelper.ToBool(false);
			UPVProduct01 = Convert.ToString("01");
			UPVProduct00 = Convert.ToString("00");
			UPVModalPremiumInAdvanceMode = AsHelper.ToInt(1);
			UPVAnnualPremiumInAdvanceMode = AsHelper.ToInt(0);
			UPVBlank = Convert.ToString("NA");
			UPVPI = AsHelper.ToDouble(3.141592);
			UPVConstant7 = AsHelper.ToInt(2);
			// Default result, returned unchanged when SegmentRolesGUIDArray is empty.
			UPVTho = Convert.ToString("00");
			#endregion
			int SegmentRolesGUIDLength;
			string RoleTobaccoPremiumBasis;
			string TobaccoPremiumBasisGUID;
			string UPVTobaccoPremBasis;

			SegmentRolesGUIDLength = SegmentRolesGUIDArray.Count;
			// The two count tests exclude each other, so at most one of them changes the result.
			if (SegmentRolesGUIDLength > UPVConstant1)
			{
				UPVTho = Convert.ToString("02");
			}
			if (SegmentRolesGUIDLength == UPVConstant1)
			{
				// Runs exactly once, since the count here is 1. A null value read for the role
				// becomes an empty string through Convert.ToString.
				for (int Index1 = 0; Index1 < SegmentRolesGUIDLength; Index1++)
				{
					RoleTobaccoPremiumBasis = Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray, Index1));
					TobaccoPremiumBasisGUID = "RoleTobaccoPremiumBasis_" + RoleTobaccoPremiumBasis;
					UPVTobaccoPremBasis = Convert.ToString(AsHelper.ItemAtIndex(RolesDataCollection, TobaccoPremiumBasisGUID));
					UPVTho = UPVTobaccoPremBasis;
				}
			}
			return UPVTho;
		}
	}
}
