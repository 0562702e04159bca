/*
 * Builds two index-aligned quality-control arrays for the three CII segments in the base segment's
 * plan family, stores them in PremiumsDataCollection and returns that same dictionary. The base
 * segment short name selects either the LIFEPAY trio or the LIMPAY trio, and the base segment is
 * always appended after its two alternatives. A single loop then replaces T75 LIMPAY15 with "NA"
 * at issue ages 60 and over and decides for each segment whether the ROPC trigger stays on for the
 * given ROPC duration. If the short name matches none of the six names, both arrays are stored
 * empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure;
using FendeVan.Engine.Library.Infrastructure.Ninject;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_CII
{
	public static class Function_CIIIllustrationQCSegmentArray
	{
		public static System.Collections.Generic.Dictionary<string, object> Execute(IllustrationContext illusCtx, System.Collections.Generic.Dictionary<string, object> SegmentsDataCollection, System.Collections.Generic.Dictionary<string, object> PremiumsDataCollection)
		{
			int triggerOn = 0;
			int triggerOff = 0;
			string notApplicable = string.Empty;
			string term10LifePay = string.Empty;
			string term75LifePay = string.Empty;
			string term100LifePay = string.Empty;
			string term75LimPay15 = string.Empty;
			string term100LimPay10 = string.Empty;
			string term100LimPay15 = string.Empty;
			string baseSegmentShortName = string.Empty;
			int issueAge = 0;
			int ropcTrigger = 0;
			int ropcDuration = 0;
			int segmentCount = 0;
			int segmentIndex = 0;
			string segmentName = string.Empty;
			int segmentTrigger = 0;
			System.Collections.Generic.List<System.Nullable<int>> ropcTriggerQCArray = new System.Collections.Generic.List<System.Nullable<int>>();
			System.Collections.Generic.List<System.String> baseSegmentQCArray = new System.Collections.Generic.List<System.String>();
			int loopIndex = 0;
			triggerOn = AsHelper.ToInt(1);
			triggerOff = AsHelper.ToInt(0);
			notApplicable = Convert.ToString("NA");
			term10LifePay = Convert.ToString("SLF_CII_T10_LIFEPAY");
			term75LifePay = Convert.ToString("SLF_CII_T75_LIFEPAY");
			term100LifePay = Convert.ToString("SLF_CII_T100_LIFEPAY");
			term75LimPay15 = Convert.ToString("SLF_CII_T75_LIMPAY15");
			term100LimPay10 = Convert.ToString("SLF_CII_T100_LIMPAY10");
			term100LimPay15 = Convert.ToString("SLF_CII_T100_LIMPAY15");
			// The short name must equal one of the six constants exactly for any segment list to
			// be built.
			baseSegmentShortName = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentShortNameKey"));
			issueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentEffIssueAgeKey"));
			// The list starts empty, and the six mutually exclusive blocks below append either
			// exactly three names or none.
			baseSegmentQCArray = new System.Collections.Generic.List<System.String>(AsHelper.ToInt(0));
			baseSegmentQCArray.AddRange(Enumerable.Repeat<System.String>((System.String)null, AsHelper.ToInt(0)));
			if (baseSegmentShortName == term10LifePay)
			{
				AsHelper.AppendTo(ref baseSegmentQCArray, term75LifePay);
				AsHelper.AppendTo(ref baseSegmentQCArray, term100LifePay);
				AsHelper.AppendTo(ref baseSegmentQCArray, term10LifePay);
			}
			if (baseSegmentShortName == term75LifePay)
			{
				AsHelper.AppendTo(ref baseSegmentQCArray, term10LifePay);
				AsHelper.AppendTo(ref baseSegmentQCArray, term100LifePay);
				AsHelper.AppendTo(ref baseSegmentQCArray, term75LifePay);
			}
			if (baseSegmentShortName == term100LifePay)
			{
				AsHelper.AppendTo(ref baseSegmentQCArray, term10LifePay);
				AsHelper.AppendTo(ref baseSegmentQCArray, term75LifePay);
				AsHelper.AppendTo(ref baseSegmentQCArray, term100LifePay);
			}
			if (baseSegmentShortName == term75LimPay15)
			{
				AsHelper.AppendTo(ref baseSegmentQCArray, term100LimPay15);
				AsHelper.AppendTo(ref baseSegmentQCArray, term100LimPay10);
				AsHelper.AppendTo(ref baseSegmentQCArray, term75LimPay15);
			}
			if (baseSegmentShortName == term100LimPay10)
			{
				AsHelper.AppendTo(ref baseSegmentQCArray, term75LimPay15);
				AsHelper.AppendTo(ref baseSegmentQCArray, term100LimPay15);
				AsHelper.AppendTo(ref baseSegmentQCArray, term100LimPay10);
			}
			if (baseSegmentShortName == term100LimPay15)
			{
				AsHelper.AppendTo(ref baseSegmentQCArray, term75LimPay15);
				AsHelper.AppendTo(ref baseSegmentQCArray, term100LimPay10);
				AsHelper.AppendTo(ref baseSegmentQCArray, term100LimPay15);
			}
			// The duration is read only when the trigger is on; otherwise it stays 0 and is never
			// consulted.
			ropcTrigger = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "ROPCTriggerKey"));
			if (ropcTrigger == triggerOn)
			{
				ropcDuration = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "ROPCDurationKey"));
			}
			// Either 3 or 0; the trigger array is pre-filled with zeros so the indexed assignments
			// in the loop stay in range.
			segmentCount = baseSegmentQCArray.Count;
			ropcTriggerQCArray = new System.Collections.Generic.List<System.Nullable<int>>(AsHelper.ToInt(segmentCount));
			ropcTriggerQCArray.AddRange(Enumerable.Repeat<System.Nullable<int>>(new System.Nullable<int>(0), AsHelper.ToInt(segmentCount)));
			loopIndex = 0;
			while (loopIndex < segmentCount)
			{
				segmentIndex = loopIndex;
				segmentName = Convert.ToString(AsHelper.ItemAtIndex(baseSegmentQCArray, segmentIndex));
				// !(issueAge < 60) means age 60 or older; the replaced name is written back into
				// baseSegmentQCArray at the end of the iteration.
				if (segmentName == term75LimPay15 && !(issueAge < 60))
				{
					segmentName = notApplicable;
				}
				// With the trigger off, segmentTrigger keeps its initial 0 for every segment. With
				// it on, each segment starts on and a duration rule may switch it off: 15 switches
				// off T10 LIFEPAY, 35 the three LIFEPAY names, and 40, 65 and 75 the three LIMPAY
				// names.
				if (ropcTrigger == triggerOn)
				{
					segmentTrigger = ropcTrigger;
					if (ropcDuration == 15)
					{
						if ((segmentName == term75LimPay15 && issueAge >= 60) || (segmentName == term10LifePay))
						{
							segmentTrigger = triggerOff;
						}
					}
					if (ropcDuration == 65)
					{
						if ((segmentName == term75LimPay15 || segmentName == term100LimPay10) || (segmentName == term100LimPay15))
						{
							segmentTrigger = triggerOff;
						}
					}
					if (ropcDuration == 75)
					{
						if ((segmentName == term75LimPay15 || segmentName == term100LimPay10) || (segmentName == term100LimPay15))
						{
							segmentTrigger = triggerOff;
						}
					}
					if (ropcDuration == 35)
					{
						if ((segmentName == term10LifePay || segmentName == term75LifePay) || (segmentName == term100LifePay))
						{
							segmentTrigger = triggerOff;
						}
					}
					if (ropcDuration == 40)
					{
						if ((segmentName == term75LimPay15 || segmentName == term100LimPay10) || (segmentName == term100LimPay15))
						{
							segmentTrigger = triggerOff;
						}
					}
				}
				// Example: base T100_LIMPAY10, issue age 62, trigger on. With duration 15, the
				// names become ["NA", T100_LIMPAY15, T100_LIMPAY10] and the triggers are [1, 1,
				// 1]. With duration 40, the triggers are [1, 0, 0], because "NA" matches no name.
				ropcTriggerQCArray[segmentIndex] = new System.Nullable<int>(segmentTrigger);
				baseSegmentQCArray[segmentIndex] = segmentName;
				loopIndex++;
			}
			// Position i of the trigger array belongs to the segment name at position i of the
			// name array.
			AsHelper.CollectionSetValue(PremiumsDataCollection, "ROPCTriggerQCArrayKey", ropcTriggerQCArray);
			AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseSegmentQCArrayKey", baseSegmentQCArray);
			return PremiumsDataCollection;
		}
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is initialised, and shared by every
		/// call.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Helpers.Interface.IAsHelper>();
	}
}
