/*
 * Looks up an integer joint age for two lives from the "SLF_UL_JointAge" rate table, with the
 * lives ordered so the lookup key is consistent. Life1 is primary by default. The lives swap when
 * their genders differ and Life2's gender is "01", or when their genders match, their tobacco
 * codes differ and Life2's tobacco code is "02". The ordered ages, genders and tobacco codes, plus
 * the lives type, become rate criteria, and the rate cache returns the matched value as an int.
 * The interface member forwards to the static method with a null context.
 */
using System;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Helpers.Interface.Functions;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
	public class Function_ULIllustrationGetJointAge : IULIllustrationGetJointAge
	{
			private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		/// <summary>
		/// Function to Get Joint Age
		/// </summary>
		/// <remarks>
		/// <para>Looks up the joint age of two lives from the joint age rate table</para>
		/// </remarks>
		/// <param name="IllustrationEffectiveDate">IllustrationEffectiveDate</param>
		/// <param name="Life1_Age">Life1_Age</param>
		/// <param name="Life1_Gender">Life1_Gender</param>
		/// <param name="Life1_TobaccoPremiumBasis">Life1_TobaccoPremiumBasis</param>
		/// <param name="Life2_Age">Life2_Age</param>
		/// <param name="Life2_Gender">Life2_Gender</param>
		/// <param name="Life2_TobaccoPremiumBasis">Life2_TobaccoPremiumBasis</param>
		/// <param name="SegmentLivesType">SegmentLivesType</param>
		public static int Execute
		(
			IllustrationContext illusCtx,
			Nullable<DateTime> IllustrationEffectiveDate,
			int Life1_Age,
			string Life1_Gender,
			string Life1_TobaccoPremiumBasis,
			int Life2_Age,
			string Life2_Gender,
			string Life2_TobaccoPremiumBasis,
			string SegmentLivesType)
		{
			// UL_CAT_FY is compared against gender codes and UL_MODEL_BASIS_CAT_RY against tobacco
			// codes, whatever their names suggest.
			string UL_CAT_FY = Convert.ToString("01");
			string UL_MODEL_BASIS_CAT_RY = Convert.ToString("02");
			#region Local Variable Declaration
			int primaryIssueAge = 0;
			string primaryGender = string.Empty;
			string primaryTobacco = string.Empty;
			int secondaryIssueAge = 0;
			string secondaryGender = string.Empty;
			string secondaryTobacco = string.Empty;
			string secondaryIssueAgeText = string.Empty;
			string strFunctionName = string.Empty;
			int intReturnVal = 0;
			#endregion
			// These defaults stand whenever neither swap rule fires, including when both genders
			// and both tobacco codes are equal.
			primaryIssueAge = Life1_Age;
			primaryGender = Life1_Gender;
			primaryTobacco = Life1_TobaccoPremiumBasis;
			secondaryIssueAge = Life2_Age;
			secondaryGender = Life2_Gender;
			secondaryTobacco = Life2_TobaccoPremiumBasis;
			// Example: Life1 gender "00" and Life2 gender "01" swap the lives. Life1 "01" with
			// Life2 "00" leaves Life1 primary. Either way, the "01" life ends up primary.
			if((Life1_Gender != Life2_Gender))
			{
				if((Life2_Gender == UL_CAT_FY))
				{
					primaryIssueAge = Life2_Age;
					secondaryIssueAge = Life1_Age;
					primaryGender = Life2_Gender;
					secondaryGender = Life1_Gender;
					primaryTobacco = Life2_TobaccoPremiumBasis;
					secondaryTobacco = Life1_TobaccoPremiumBasis;
				}
			}
			// This block needs equal genders and the one above needs unequal genders, so at most
			// one swap ever happens. Tobacco only breaks the tie when the genders are the same.
			if((Life1_Gender == Life2_Gender))
			{
				if((Life1_TobaccoPremiumBasis != Life2_TobaccoPremiumBasis))
				{
					if((Life2_TobaccoPremiumBasis == UL_MODEL_BASIS_CAT_RY))
					{
						primaryIssueAge = Life2_Age;
						secondaryIssueAge = Life1_Age;
						primaryGender = Life2_Gender;
						secondaryGender = Life1_Gender;
						primaryTobacco = Life2_TobaccoPremiumBasis;
						secondaryTobacco = Life1_TobaccoPremiumBasis;
					}
				}
			}
			// The secondary age goes into the criteria as text from AsHelper.ToText, while the
			// primary age goes in as an int.
			secondaryIssueAgeText = AsHelper.ToText(secondaryIssueAge);
			strFunctionName = Convert.ToString("SLF_UL_JointAge");
			// Reading .Value throws InvalidOperationException when the effective date is null. The
			// same date is passed as both date arguments of the request, and the using block
			// disposes the request once the lookup is done.
			using (var rateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(strFunctionName, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
			{
				rateRequest.RateCriteria.SetCriteriaFromMapping("PrimaryIssueAge", primaryIssueAge);
				rateRequest.RateCriteria.SetCriteriaFromMapping("PrimaryGender", primaryGender);
				rateRequest.RateCriteria.SetCriteriaFromMapping("PrimaryTobacco", primaryTobacco);
				rateRequest.RateCriteria.SetCriteriaFromMapping("LivesType", SegmentLivesType);
				rateRequest.RateCriteria.SetCriteriaFromMapping("SecondaryIssueAge", secondaryIssueAgeText);
				rateRequest.RateCriteria.SetCriteriaFromMapping("SecondaryGender", secondaryGender);
				rateRequest.RateCriteria.SetCriteriaFromMapping("SecondaryTobacco", secondaryTobacco);
				// The rate is read inside the using block, before the request is disposed.
				intReturnVal = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateIntValue(rateRequest);
			}
			{
				return intReturnVal;
			}
		}
		int IULIllustrationGetJointAge.Execute
		(
			Nullable<DateTime> IllustrationEffectiveDate,
			int Life1_Age,
			string Life1_Gender,
			string Life1_TobaccoPremiumBasis,
			int Life2_Age,
			string Life2_Gender,
			string Life2_TobaccoPremiumBasis,
			string SegmentLivesType)
		{
			// Interface callers have no context, so null is passed for illusCtx.
			return Execute(null,IllustrationEffectiveDate,Life1_Age,Life1_Gender,Life1_TobaccoPremiumBasis,Life2_Age,Life2_Gender,Life2_TobaccoPremiumBasis,SegmentLivesType);
		}
	}
}
