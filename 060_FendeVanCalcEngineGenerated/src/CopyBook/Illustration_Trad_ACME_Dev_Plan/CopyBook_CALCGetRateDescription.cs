/*
 * Works out premium rates for one illustration segment and related illustration outputs, reading
 * and writing fields on the shared GeneratedContext. Each class's Process method gets its helpers
 * from the Ninject kernel and passes results to the others only through that context. The main
 * path runs from CALCRetrieveRateArray, which sets the segment's ages and span and then calls, in
 * order, the rate description step, a gender adjustment step and CALCRateArray. It then copies the
 * rates into SegmentRateArray. Because the later steps read what the earlier ones wrote, their
 * order must be kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Illustration;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Helpers.Class;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.Engine.Library.Tools.Class;
using FendeVan.Engine.Library.Enum;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Rate.Class;
using FendeVan.Engine.Library.Ninject;
using Ninject;
using FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan
{
  /// <summary>
  /// Builds SegmentRateDescription from a product code plus a suffix chosen by RateLookupType. For
  /// types "01" and "06", it then follows ParentChildRateOverrideMap from code to code for as long
  /// as the mapped description has rows in AsRateGroup. For any other type, it only resets
  /// SegmentProductCodeForRateDescription and leaves SegmentRateDescription unchanged.
  /// </summary>
  public class CopyBook_CALCGetRateDescription : ICopybook
  {
    public void Process( IllustrationContext illusCtx, GeneratedContext genCtx )
    {
      var asHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
      /*ObjectStart_IfCondition*/
      genCtx.SegmentProductCodeForRateDescription = genCtx.SegmentProductCode;
      // The default code is set first, so "01" and "06" start from SegmentProductCode. Only "02"
      // switches to BaseSegmentProductCode, and it does no override walk.
      if ( genCtx.RateLookupType == "02" )
      {genCtx.SegmentProductCodeForRateDescription = genCtx.BaseSegmentProductCode;
      genCtx.SegmentRateDescription = genCtx.SegmentProductCodeForRateDescription + genCtx.PremSuffix;
      }

      if ( genCtx.RateLookupType == "01" )
      {genCtx.SegmentRateDescription = genCtx.SegmentProductCodeForRateDescription + genCtx.PremSuffix;
      genCtx.RateOverrideLoop_Indexer = 0;
      // The cap of ten steps ends the walk even if map entries lead back to an earlier code.
      // Example: A maps to B and B maps to C. If BPRM has rows, the description becomes BPRM and
      // the code becomes B, so the next pass looks up C; if CPRM has no rows, the loop stops and
      // BPRM is kept.
      while ( genCtx.RateOverrideLoop_Indexer < 10 )
      {
      // The lookup key is the current code, which changes after each accepted override, so each
      // pass moves one link down the chain.
      genCtx.OverrideSegmentProductCode = Convert.ToString( asHelper.ItemAtIndex( genCtx.ParentChildRateOverrideMap, genCtx.SegmentProductCodeForRateDescription));
      /*ObjectStart_IfCondition*/
      if ( asHelper.IsEmpty( genCtx.OverrideSegmentProductCode ) )
      {break;
      }

      if ( genCtx.OverrideSegmentProductCode != "" )
      {genCtx.OverrideSegmentRateDescription = genCtx.OverrideSegmentProductCode + "PRM";
      // The query refers to the description field just assigned by its bracketed name and is given
      // genCtx, so that assignment has to come before the call. The count decides whether the
      // override is adopted.
      genCtx.OverrideSegmentOverrideTest = NinjectKernelHelper.GetKernel().Get<ISqlHelper>().SelectInt( "SELECT COUNT(*) FROM AsRateGroup WHERE RateDescription = '[OverrideSegmentRateDescription]'", genCtx);
      /*ObjectStart_IfCondition*/
      if ( genCtx.OverrideSegmentOverrideTest > 0 )
      {genCtx.SegmentRateDescription = genCtx.OverrideSegmentRateDescription;
      // Advancing the code is what makes the next pass look up the override's own entry instead of
      // repeating the same one.
      genCtx.SegmentProductCodeForRateDescription = genCtx.OverrideSegmentProductCode;
      }

      }

      /*ObjectStart_IfCondition*/
      if ( genCtx.OverrideSegmentOverrideTest == 0 )
      {break;
      }

      // This is reached only when OverrideSegmentOverrideTest is nonzero, so the next pass
      // continues from the adopted code.
      genCtx.RateOverrideLoop_Indexer += 1;
      }
      }

      /*ObjectStart_IfCondition*/
      if ( genCtx.RateLookupType == "06" )
      {genCtx.SegmentRateDescription = genCtx.SegmentProductCodeForRateDescription + "PRML";
      /*ObjectStart_IfCondition*/
      if ( genCtx.SegmentDuration > genCtx.LevelRatePeriod )
      {genCtx.SegmentRateDescription = genCtx.SegmentProductCode + "PRMI";
      }

      // In this branch SegmentProductCodeForRateDescription still equals SegmentProductCode. The
      // suffix is "PRMI" once SegmentDuration exceeds LevelRatePeriod (for example, duration 11
      // with period 10) and "PRML" at or below it. The walk below repeats the "01" logic with
      // these suffixes.
      genCtx.RateOverrideLoop_Indexer = 0;
      while ( genCtx.RateOverrideLoop_Indexer < 10 )
      {
      genCtx.RateOverrideLoopTwo = genCtx.RateOverrideLoop_Indexer;
      genCtx.OverrideSegmentProductCode = Convert.ToString( asHelper.ItemAtIndex( genCtx.ParentChildRateOverrideMap, genCtx.SegmentProductCodeForRateDescription));
      /*ObjectStart_IfCondition*/
      if ( asHelper.IsEmpty( genCtx.OverrideSegmentProductCode ) )
      {break;
      }

      // Each override candidate gets the same PRML or PRMI choice as the starting description. The
      // AsRateGroup count therefore tests the description that would actually be adopted.
      if ( genCtx.OverrideSegmentProductCode != "" )
      {genCtx.OverrideSegmentRateDescription = genCtx.OverrideSegmentProductCode + "PRML";
      /*ObjectStart_IfCondition*/
      if ( genCtx.SegmentDuration > genCtx.LevelRatePeriod )
      {genCtx.OverrideSegmentRateDescription = genCtx.OverrideSegmentProductCode + "PRMI";
      }

      genCtx.OverrideSegmentOverrideTest = NinjectKernelHelper.GetKernel().Get<ISqlHelper>().SelectInt( "SELECT COUNT(*) FROM AsRateGroup WHERE RateDescription = '[OverrideSegmentRateDescription]'", genCtx);
      /*ObjectStart_IfCondition*/
      if ( genCtx.OverrideSegmentOverrideTest > 0 )
      {genCtx.SegmentRateDescription = genCtx.OverrideSegmentRateDescription;
      genCtx.SegmentProductCodeForRateDescription = genCtx.OverrideSegmentProductCode;
      }

      }

      /*ObjectStart_IfCondition*/
      if ( genCtx.OverrideSegmentOverrideTest == 0 )
      {break;
      }

      genCtx.RateOverrideLoop_Indexer += 1;
      }
      }

      /*ObjectStart_EndIfCondition*/
    }
    
  }  
  
  /// <summary>
  /// Resets every rate criterion field to zero or empty text. Any of them not set again before
  /// CALCRateArray runs goes into the rate request with this reset value.
  /// </summary>
  public class CopyBook_CALCInitializeRateCriteria : ICopybook
  {
    public void Process( IllustrationContext illusCtx, GeneratedContext genCtx )
    {
      var asHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
      genCtx.SegmentIssueAge = asHelper.ToInt( 0 );
      genCtx.SegmentAttainedAge = asHelper.ToInt( 0 );
      genCtx.Smoke = Convert.ToString( "" );
      genCtx.Risk = Convert.ToString( "" );
      genCtx.Gender = Convert.ToString( "" );
      genCtx.SegmentDuration = asHelper.ToInt( 0 );
      genCtx.Band = Convert.ToString( "" );
      genCtx.MortalityAssumption = Convert.ToString( "" );
      genCtx.TermPeriod = Convert.ToString( "" );
      genCtx.GuaranteePeriod = Convert.ToString( "" );
      genCtx.ROPIndicator = Convert.ToString( "" );
      genCtx.WaiverIndicator = Convert.ToString( "" );
      genCtx.SegmentBenefitPeriod = Convert.ToString( "" );
    }
    
  }  
  
  /// <summary>
  /// For each index i from 0 to IllusYears - 1, computes an internal rate of return over the first
  /// i + 1 years of the death benefit and cost arrays and stores it at index i. Example: IllusYears
  /// 3 makes calls with 1, 2 and 3 and writes indexes 0, 1 and 2. IllusYears of zero or less writes
  /// nothing.
  /// </summary>
  public class CopyBook_CALCIRR : ICopybook
  {
    public void Process( IllustrationContext illusCtx, GeneratedContext genCtx )
    {
      var asHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
      genCtx.IRRIllusYearsLoop_Indexer = 0;
      while ( genCtx.IRRIllusYearsLoop_Indexer < genCtx.IllusYears )
      {
      genCtx.IRRIllusYearsLoop = genCtx.IRRIllusYearsLoop_Indexer;
      genCtx.IllusYearsPlusOne = genCtx.IRRIllusYearsLoop + 1;
      genCtx.InternalRateOfReturn = FendeVan.CalcEngine.Generated.Function.Illustration_Trad_ACME_Dev_Plan.FunctionHelper.CalculateIRR( illusCtx, genCtx.IllusYearsPlusOne, genCtx.TotalPolicyDeathBenefitArray, genCtx.FullYearPolicyCostArray );
      // This assigns by index rather than appending, so TotalIRRonDeathArray must already have an
      // element at every index below IllusYears.
      genCtx.TotalIRRonDeathArray[genCtx.IRRIllusYearsLoop] = genCtx.InternalRateOfReturn;
      genCtx.IRRIllusYearsLoop_Indexer += 1;
      }
    }
    
  }  
  
  /// <summary>
  /// Fetches the current segment's rates into RateArray, shaped by the IntegerCriteria stored in
  /// AsRateGroup for SegmentRateDescription. That description and the segment criteria fields must
  /// therefore be set before Process runs. It also sets Flag_RatesNotUpToDate to 1 when a
  /// later-dated group with the same description exists, and it never clears that flag.
  /// </summary>
  public class CopyBook_CALCRateArray : ICopybook
  {
    public void Process( IllustrationContext illusCtx, GeneratedContext genCtx )
    {
      var asHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
      /*ObjectStart_Assign*/
      genCtx.IssueAge = genCtx.SegmentIssueAge;
      genCtx.SegmentIssueAgeTxt = asHelper.ToText( genCtx.IssueAge );
      genCtx.AttainedAge = genCtx.SegmentAttainedAge;
      genCtx.MaximumAvailableIssueAge = asHelper.ToInt( 0 );
      genCtx.Duration = genCtx.SegmentDuration;
      // The policy creation and issue dates are read here, but the rate requests below use
      // RatesEffectiveDate, which is taken from SegmentIssueDate.
      genCtx.PolicyCreationDate = asHelper.ConvertToDateTime( NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField( illusCtx.Policy, "CreationDate" ) );
      genCtx.PolicyIssueDate = asHelper.ConvertToDateTime( NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField( illusCtx.Policy, "IssueDate" ) );
      /*ObjectStart_Assign*/
      genCtx.RatesEffectiveDate = genCtx.SegmentIssueDate;
      /*ObjectStart_Statement*/
      genCtx.NumberOfMoreRecentRateGroups = NinjectKernelHelper.GetKernel().Get<ISqlHelper>().SelectInt( "SELECT count(*) FROM AsRateGroup WHERE EffectiveDate > '[RatesEffectiveDate]' AND RateDescription = '[SegmentRateDescription]'", genCtx);
      /*ObjectStart_IfCondition*/
      if ( genCtx.NumberOfMoreRecentRateGroups > 0 )
      {genCtx.Flag_RatesNotUpToDate = asHelper.ToInt( 1 );
      }

      /*ObjectStart_Assign*/
      genCtx.SegmentIssueAgeString = asHelper.ToText( genCtx.SegmentIssueAge );
      /*ObjectStart_Assign*/
      genCtx.SegmentAttainedAgeString = asHelper.ToText( genCtx.SegmentAttainedAge );
      /*ObjectStart_Assign*/
      genCtx.SegmentDurationString = asHelper.ToText( genCtx.SegmentDuration );
      // The list starts as 85 zeros. The "IssueAge" branch writes into it in place, while
      // "AttainedAge" and "Duration" replace it with the cache's array. Any other IntegerCriteria
      // value leaves the zeros, which CALCRetrieveRateArray then copies as zero rates.
      genCtx.RateArray = new List<double?>( asHelper.ToInt( 85 ) );
      genCtx.RateArray.AddRange( Enumerable.Repeat( (double?)0, asHelper.ToInt(85)));
      /*ObjectStart_Statement*/
      genCtx.IntegerCriteria = NinjectKernelHelper.GetKernel().Get<ISqlHelper>().SelectString("SELECT TOP 1 IntegerCriteria FROM AsRateGroup WHERE RateDescription = '[SegmentRateDescription]'",genCtx);
      /*ObjectStart_IfCondition*/
      if ( genCtx.IntegerCriteria == "IssueAge" )
      { var IRateRequest_1Var0 = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(genCtx.SegmentRateDescription,genCtx.RatesEffectiveDate.Value,genCtx.RatesEffectiveDate.Value);try
      { {
      // In this branch the ages and duration are sent as the text forms made above, and a single
      // rate comes back rather than an array. Each request in this method is disposed in a finally
      // block, so it is released even when setting criteria or the cache call throws.
      // RatesEffectiveDate must hold a value, because .Value is read for both dates.
      IRateRequest_1Var0.RateCriteria.SetCriteriaFromMapping( "IssueAge", genCtx.SegmentIssueAgeString );
      IRateRequest_1Var0.RateCriteria.SetCriteriaFromMapping( "AttainedAge", genCtx.SegmentAttainedAgeString );
      IRateRequest_1Var0.RateCriteria.SetCriteriaFromMapping( "Tobacco", genCtx.Smoke );
      IRateRequest_1Var0.RateCriteria.SetCriteriaFromMapping( "Risk", genCtx.Risk );
      IRateRequest_1Var0.RateCriteria.SetCriteriaFromMapping( "Gender", genCtx.Gender );
      IRateRequest_1Var0.RateCriteria.SetCriteriaFromMapping( "Duration", genCtx.SegmentDurationString );
      IRateRequest_1Var0.RateCriteria.SetCriteriaFromMapping( "Band", genCtx.Band );
      IRateRequest_1Var0.RateCriteria.SetCriteriaFromMapping( "MortalityAssumption", genCtx.MortalityAssumption );
      IRateRequest_1Var0.RateCriteria.SetCriteriaFromMapping( "TermPeriod", genCtx.TermPeriod );
      IRateRequest_1Var0.RateCriteria.SetCriteriaFromMapping( "GuaranteePeriod", genCtx.GuaranteePeriod );
      IRateRequest_1Var0.RateCriteria.SetCriteriaFromMapping( "WaiverIndicator", genCtx.WaiverIndicator );
      IRateRequest_1Var0.RateCriteria.SetCriteriaFromMapping( "ROPIndicator", genCtx.ROPIndicator );
      IRateRequest_1Var0.RateCriteria.SetCriteriaFromMapping( "BenefitPeriod", genCtx.SegmentBenefitPeriod );
      genCtx.Rate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate( IRateRequest_1Var0 );
      }
      }finally{ if ( IRateRequest_1Var0 != null ) ((IDisposable)IRateRequest_1Var0).Dispose(); }/*ObjectStart_Iterator*/
      // The single rate fills the first SegmentTotalDuration slots. For example, a total of 20
      // fills indexes 0 to 19 and leaves 20 to 84 at zero. SegmentTotalDuration must not exceed
      // 85, the list's length.
      genCtx.AddIssueAgeRates_Indexer = 0;
      while ( genCtx.AddIssueAgeRates_Indexer < genCtx.SegmentTotalDuration )
      {
      genCtx.AddIssueAgeRatesLoopIndex = genCtx.AddIssueAgeRates_Indexer;
      genCtx.RateArray[genCtx.AddIssueAgeRatesLoopIndex] = genCtx.Rate;
      genCtx.AddIssueAgeRates_Indexer += 1;
      }
      }

      /*ObjectStart_IfCondition*/
      if ( genCtx.IntegerCriteria == "AttainedAge" )
      { var IRateRequest_1Var1 = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(genCtx.SegmentRateDescription,genCtx.RatesEffectiveDate.Value,genCtx.RatesEffectiveDate.Value);try
      { {
      // Unlike the IssueAge branch, the integer fields are sent as they are, and InitialRenewal is
      // added as an extra criterion.
      IRateRequest_1Var1.RateCriteria.SetCriteriaFromMapping( "IssueAge", genCtx.SegmentIssueAge );
      IRateRequest_1Var1.RateCriteria.SetCriteriaFromMapping( "AttainedAge", genCtx.SegmentAttainedAge );
      IRateRequest_1Var1.RateCriteria.SetCriteriaFromMapping( "Tobacco", genCtx.Smoke );
      IRateRequest_1Var1.RateCriteria.SetCriteriaFromMapping( "Risk", genCtx.Risk );
      IRateRequest_1Var1.RateCriteria.SetCriteriaFromMapping( "Gender", genCtx.Gender );
      IRateRequest_1Var1.RateCriteria.SetCriteriaFromMapping( "Duration", genCtx.SegmentDuration );
      IRateRequest_1Var1.RateCriteria.SetCriteriaFromMapping( "Band", genCtx.Band );
      IRateRequest_1Var1.RateCriteria.SetCriteriaFromMapping( "MortalityAssumption", genCtx.MortalityAssumption );
      IRateRequest_1Var1.RateCriteria.SetCriteriaFromMapping( "TermPeriod", genCtx.TermPeriod );
      IRateRequest_1Var1.RateCriteria.SetCriteriaFromMapping( "GuaranteePeriod", genCtx.GuaranteePeriod );
      IRateRequest_1Var1.RateCriteria.SetCriteriaFromMapping( "WaiverIndicator", genCtx.WaiverIndicator );
      IRateRequest_1Var1.RateCriteria.SetCriteriaFromMapping( "ROPIndicator", genCtx.ROPIndicator );
      IRateRequest_1Var1.RateCriteria.SetCriteriaFromMapping( "BenefitPeriod", genCtx.SegmentBenefitPeriod );
      IRateRequest_1Var1.RateCriteria.SetCriteriaFromMapping( "InitialRenewal", genCtx.InitialRenewal );
      // The array spans SegmentAttainedAge to SegmentMaturityAge, so its length comes from the
      // cache rather than from the 85 zeros it replaces.
      genCtx.RateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray( IRateRequest_1Var1, genCtx.SegmentAttainedAge, genCtx.SegmentMaturityAge );
      }
      }finally{ if ( IRateRequest_1Var1 != null ) ((IDisposable)IRateRequest_1Var1).Dispose(); }
      }

      /*ObjectStart_IfCondition*/
      if ( genCtx.IntegerCriteria == "Duration" )
      {/*ObjectStart_Statement*/
      // A second AsRateGroup column chooses between two duration-keyed requests for the same
      // description.
      genCtx.Criteria4 = NinjectKernelHelper.GetKernel().Get<ISqlHelper>().SelectString("SELECT TOP 1 Criteria4 FROM AsRateGroup WHERE RateDescription = '[SegmentRateDescription]'",genCtx);
      /*ObjectStart_IfCondition*/
      if ( genCtx.Criteria4 == "IssueAge" )
      {/*ObjectStart_Calc*/
      // Only this case ends one past SegmentTotalDuration; the other case below uses the total as
      // it is. For example, 20 becomes 21 here.
      genCtx.AdjustedSegmentTotalDuration = genCtx.SegmentTotalDuration + 1;
      var IRateRequest_1Var2 = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(genCtx.SegmentRateDescription,genCtx.RatesEffectiveDate.Value,genCtx.RatesEffectiveDate.Value);try
      { {
      // The issue age goes in as SegmentIssueAgeTxt, the text made from IssueAge at the top of the
      // method.
      IRateRequest_1Var2.RateCriteria.SetCriteriaFromMapping( "IssueAge", genCtx.SegmentIssueAgeTxt );
      IRateRequest_1Var2.RateCriteria.SetCriteriaFromMapping( "AttainedAge", genCtx.SegmentAttainedAge );
      IRateRequest_1Var2.RateCriteria.SetCriteriaFromMapping( "Tobacco", genCtx.Smoke );
      IRateRequest_1Var2.RateCriteria.SetCriteriaFromMapping( "Risk", genCtx.Risk );
      IRateRequest_1Var2.RateCriteria.SetCriteriaFromMapping( "Gender", genCtx.Gender );
      IRateRequest_1Var2.RateCriteria.SetCriteriaFromMapping( "Duration", genCtx.SegmentDuration );
      IRateRequest_1Var2.RateCriteria.SetCriteriaFromMapping( "Band", genCtx.Band );
      IRateRequest_1Var2.RateCriteria.SetCriteriaFromMapping( "MortalityAssumption", genCtx.MortalityAssumption );
      IRateRequest_1Var2.RateCriteria.SetCriteriaFromMapping( "TermPeriod", genCtx.TermPeriod );
      IRateRequest_1Var2.RateCriteria.SetCriteriaFromMapping( "GuaranteePeriod", genCtx.GuaranteePeriod );
      IRateRequest_1Var2.RateCriteria.SetCriteriaFromMapping( "WaiverIndicator", genCtx.WaiverIndicator );
      IRateRequest_1Var2.RateCriteria.SetCriteriaFromMapping( "ROPIndicator", genCtx.ROPIndicator );
      IRateRequest_1Var2.RateCriteria.SetCriteriaFromMapping( "BenefitPeriod", genCtx.SegmentBenefitPeriod );
      genCtx.RateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray( IRateRequest_1Var2, genCtx.SegmentDuration, genCtx.AdjustedSegmentTotalDuration );
      }
      }finally{ if ( IRateRequest_1Var2 != null ) ((IDisposable)IRateRequest_1Var2).Dispose(); }
      }

      /*ObjectStart_IfCondition*/
      if ( genCtx.Criteria4 != "IssueAge" )
      {var IRateRequest_1Var3 = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(genCtx.SegmentRateDescription,genCtx.RatesEffectiveDate.Value,genCtx.RatesEffectiveDate.Value);try
      { {
      IRateRequest_1Var3.RateCriteria.SetCriteriaFromMapping( "IssueAge", genCtx.SegmentIssueAge );
      IRateRequest_1Var3.RateCriteria.SetCriteriaFromMapping( "AttainedAge", genCtx.SegmentAttainedAge );
      IRateRequest_1Var3.RateCriteria.SetCriteriaFromMapping( "Tobacco", genCtx.Smoke );
      IRateRequest_1Var3.RateCriteria.SetCriteriaFromMapping( "Risk", genCtx.Risk );
      IRateRequest_1Var3.RateCriteria.SetCriteriaFromMapping( "Gender", genCtx.Gender );
      IRateRequest_1Var3.RateCriteria.SetCriteriaFromMapping( "Duration", genCtx.SegmentDuration );
      IRateRequest_1Var3.RateCriteria.SetCriteriaFromMapping( "Band", genCtx.Band );
      IRateRequest_1Var3.RateCriteria.SetCriteriaFromMapping( "MortalityAssumption", genCtx.MortalityAssumption );
      IRateRequest_1Var3.RateCriteria.SetCriteriaFromMapping( "TermPeriod", genCtx.TermPeriod );
      IRateRequest_1Var3.RateCriteria.SetCriteriaFromMapping( "GuaranteePeriod", genCtx.GuaranteePeriod );
      IRateRequest_1Var3.RateCriteria.SetCriteriaFromMapping( "WaiverIndicator", genCtx.WaiverIndicator );
      IRateRequest_1Var3.RateCriteria.SetCriteriaFromMapping( "ROPIndicator", genCtx.ROPIndicator );
      IRateRequest_1Var3.RateCriteria.SetCriteriaFromMapping( "BenefitPeriod", genCtx.SegmentBenefitPeriod );
      // CovType and ExtraType are sent only in this case.
      IRateRequest_1Var3.RateCriteria.SetCriteriaFromMapping( "CovType", genCtx.SegmentShortCode );
      IRateRequest_1Var3.RateCriteria.SetCriteriaFromMapping( "ExtraType", genCtx.ExtraType );
      genCtx.RateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray( IRateRequest_1Var3, genCtx.SegmentDuration, genCtx.SegmentTotalDuration );
      }
      }finally{ if ( IRateRequest_1Var3 != null ) ((IDisposable)IRateRequest_1Var3).Dispose(); }
      }

      }

      /*ObjectStart_EndCodeBlock*/
    }
    
  }  
  
  /// <summary>
  /// Fills SegmentRateArray, one slot per illustration year, from the segment's rates. When
  /// RateLookupType is "03", "04" or "05", SegmentRateArray stays all zeros.
  /// </summary>
  public class CopyBook_CALCRetrieveRateArray : ICopybook
  {
    public void Process( IllustrationContext illusCtx, GeneratedContext genCtx )
    {
      var asHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
      /*ObjectStart_Assign*/
      genCtx.SegmentFinalRateYear = asHelper.YearsDiffOf( genCtx.SegmentIssueDate, genCtx.SegmentMaturityDate );
      // The list is created with IllusYears zeros, so years the copy below does not reach keep a
      // rate of zero.
      genCtx.SegmentRateArray = new List<double?>( asHelper.ToInt( genCtx.IllusYears ) );
      genCtx.SegmentRateArray.AddRange( Enumerable.Repeat( (double?)0, asHelper.ToInt(genCtx.IllusYears)));
      /*ObjectStart_IfCondition*/
      if ( genCtx.RateLookupType != "03" )
      {/*ObjectStart_IfCondition*/
      if ( genCtx.RateLookupType != "04" )
      {/*ObjectStart_IfCondition*/
      if ( genCtx.RateLookupType != "05" )
      {genCtx.RateEndPointsArray = new List<int?>( asHelper.ToInt( 0 ) );
      genCtx.RateEndPointsArray.AddRange( Enumerable.Repeat( (int?)0, asHelper.ToInt(0)));
      // The end-point list holds exactly one entry, SegmentFinalRateYear, so EndPointsCount is 1
      // and the outer loop runs once.
      genCtx.RateEndPointsArray.Add(genCtx.SegmentFinalRateYear);
      genCtx.EndPointsCount = genCtx.RateEndPointsArray.Count;
      genCtx.DurationReached = asHelper.ToInt( 0 );
      genCtx.BuildRateArrayLoop_Indexer = 0;
      while ( genCtx.BuildRateArrayLoop_Indexer < genCtx.EndPointsCount )
      {
      // The search starts from the first entry, so with a single entry MinDuration always ends up
      // as SegmentFinalRateYear.
      genCtx.MinDuration = asHelper.ToInt( asHelper.ItemAtIndex( genCtx.RateEndPointsArray, 0));
      genCtx.FindMinimumLoop_Indexer = 0;
      while ( genCtx.FindMinimumLoop_Indexer < genCtx.EndPointsCount )
      {
      genCtx.FindMinimumLoopIndex = genCtx.FindMinimumLoop_Indexer;
      genCtx.CurrentDuration = asHelper.ToInt( asHelper.ItemAtIndex( genCtx.RateEndPointsArray, genCtx.FindMinimumLoopIndex));
      /*ObjectStart_IfCondition*/
      if ( genCtx.CurrentDuration > genCtx.DurationReached )
      {/*ObjectStart_IfCondition*/
      if ( genCtx.CurrentDuration < genCtx.MinDuration )
      {genCtx.MinDuration = genCtx.CurrentDuration;
      }

      }

      genCtx.FindMinimumLoop_Indexer += 1;
      }
      /*ObjectStart_IfCondition*/
      if ( genCtx.PolicyProductCode == "EQ_TERM_EQUITERM" )
      {genCtx.SegmentDuration = asHelper.ToInt( 1 );
      // For this product code, the segment restarts at duration 1 and runs to
      // SegmentFinalRateYear; the next check does the same for a second code.
      genCtx.MinDuration = genCtx.SegmentFinalRateYear;
      }

      /*ObjectStart_IfCondition*/
      if ( genCtx.PolicyProductCode == "EQ_TERM_EQUISPECTRUMTERM" )
      {genCtx.SegmentDuration = asHelper.ToInt( 1 );
      genCtx.MinDuration = genCtx.SegmentFinalRateYear;
      }

      genCtx.SegmentTotalDuration = genCtx.SegmentLastCalcYear;
      genCtx.DurationReached = genCtx.MinDuration;
      // This turns the end point into a year count for this piece. For example, DurationReached 20
      // gives 20 years with SegmentDuration 1 and 15 years with SegmentDuration 6. With issue age
      // 40 and duration 6, attained age is 45 and maturity age is 45 + 15 = 60.
      genCtx.SegmentFinalRateYear = genCtx.DurationReached - genCtx.SegmentDuration + 1;
      genCtx.SegmentAttainedAge = genCtx.SegmentIssueAge + genCtx.SegmentDuration - 1;
      genCtx.SegmentMaturityAge = genCtx.SegmentAttainedAge + genCtx.SegmentFinalRateYear;
      // These three calls must run in this order. The description has to exist before
      // CALCRateArray queries AsRateGroup with it, and the ages set above are its criteria.
      new CopyBook_CALCGetRateDescription().Process( illusCtx, genCtx );
      new CopyBook_CALCAdjustRateGender().Process( illusCtx, genCtx );
      new CopyBook_CALCRateArray().Process( illusCtx, genCtx );
      genCtx.SegmentArraySize = genCtx.SegmentRateArray.Count;
      genCtx.RateArraySize = genCtx.RateArray.Count;
      // Bounding the loop by the shorter count keeps the reads from RateArray inside that list.
      genCtx.ArraySize = asHelper.MinOf( genCtx.SegmentArraySize, genCtx.RateArraySize );
      genCtx.RatesStarted = genCtx.False;
      genCtx.PutTogetherRates_Indexer = 0;
      while ( genCtx.PutTogetherRates_Indexer < genCtx.ArraySize )
      {
      genCtx.PutTogetherRatesLoopIndex = genCtx.PutTogetherRates_Indexer;
      // Leading zero rates are copied as zeros, but once a positive rate has been seen, the first
      // zero ends the copy. Example: 0, 0, 5, 6, 0, 7 copies the first four values and stops, so
      // the later years stay at zero.
      genCtx.CurrentRate = asHelper.ToDouble( asHelper.ItemAtIndex( genCtx.RateArray, genCtx.PutTogetherRatesLoopIndex));
      /*ObjectStart_IfCondition*/
      if ( genCtx.CurrentRate > 0 )
      {genCtx.RatesStarted = genCtx.True;
      }

      /*ObjectStart_IfCondition*/
      if ( genCtx.CurrentRate == 0 )
      {/*ObjectStart_IfCondition*/
      if ( genCtx.RatesStarted == genCtx.True )
      {break;
      }

      }

      // Rate i lands at year index i + SegmentDuration - 1. With SegmentDuration 6, for example,
      // the first rate goes to index 5.
      genCtx.CurrentSegmentRateArrayIndex = genCtx.PutTogetherRatesLoopIndex + genCtx.SegmentDuration - 1;
      genCtx.SegmentRateArray[genCtx.CurrentSegmentRateArrayIndex] = genCtx.CurrentRate;
      genCtx.PutTogetherRates_Indexer += 1;
      }
      // The next piece starts the year after the end point reached.
      genCtx.SegmentDuration = genCtx.DurationReached + 1;
      genCtx.BuildRateArrayLoop_Indexer += 1;
      }
      }

      }

      }

      /*ObjectStart_EndIfCondition*/
    }
    
  }  
  
  /// <summary>
  /// Appends the message mapped for a premium increase, then the one for a decrease, when the
  /// matching flag equals genCtx.True. Both can be added in one call, and the list is not cleared
  /// here, so running Process twice adds them twice.
  /// </summary>
  public class CopyBook_IllusInformatoryMessageTRAD : ICopybook
  {
    public void Process( IllustrationContext illusCtx, GeneratedContext genCtx )
    {
      var asHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
      /*ObjectStart_IfCondition*/
      if ( genCtx.PremiumAmountIncreasedForBaseSolve == genCtx.True )
      {/*ObjectStart_Statement*/
      // The text comes from the map value in group 'InformatoryMessages' whose
      // 'InformatoryMessagesBoolean' criterion names the flag. InformatoryMessagesArray must
      // already exist, because this only appends to it.
      genCtx.InformatoryMessage = NinjectKernelHelper.GetKernel().Get<ISqlHelper>().SelectString("SELECT AsMapValue.TextValue FROM AsMapValue JOIN AsMapGroup ON AsMapGroup.MapGroupGUID = AsMapValue.MapGroupGUID AND AsMapGroup.MapGroupDescription = 'InformatoryMessages' JOIN AsMapCriteria ON AsMapCriteria.MapValueGUID = AsMapValue.MapValueGUID AND AsMapCriteria.MapCriteriaName = 'InformatoryMessagesBoolean' AND AsMapCriteria.TextValue = 'PremiumAmountIncreased'",genCtx);
      genCtx.InformatoryMessagesArray.Add(genCtx.InformatoryMessage);
      }

      /*ObjectStart_IfCondition*/
      if ( genCtx.PremiumAmountDecreasedForBaseSolve == genCtx.True )
      {/*ObjectStart_Statement*/
      genCtx.InformatoryMessage = NinjectKernelHelper.GetKernel().Get<ISqlHelper>().SelectString("SELECT AsMapValue.TextValue FROM AsMapValue JOIN AsMapGroup ON AsMapGroup.MapGroupGUID = AsMapValue.MapGroupGUID AND AsMapGroup.MapGroupDescription = 'InformatoryMessages' JOIN AsMapCriteria ON AsMapCriteria.MapValueGUID = AsMapValue.MapValueGUID AND AsMapCriteria.MapCriteriaName = 'InformatoryMessagesBoolean' AND AsMapCriteria.TextValue = 'PremiumAmountDecreased'",genCtx);
      genCtx.InformatoryMessagesArray.Add(genCtx.InformatoryMessage);
      }

      /*ObjectStart_EndIfCondition*/
    }
    
  }  
}
