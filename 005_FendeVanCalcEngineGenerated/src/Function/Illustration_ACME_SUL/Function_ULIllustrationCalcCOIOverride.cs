/*
 * Applies a per-segment cost-of-insurance override to the illustration inputs. For each base
 * segment GUID, it reads an override type and rate from the input arrays collection, using keys
 * built from the GUID; a type of "NA" leaves that segment alone. A percentage override multiplies
 * the segment's COI and juvenile COI rate arrays by the rate. A rate override writes the flat rate
 * into the leading entries, up to the design duration in the segment's rules map or the array
 * length, whichever is smaller. The arrays are stored under both their current and their
 * "Original" keys, and the input collection is returned.
 */
using System;
using System.Collections.Generic;
using Ninject;

using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;

using VariableType = System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>>;
using ConstantType = System.Collections.Generic.Dictionary<string, string>;

using TransactionData = System.Collections.Generic.KeyValuePair<string, decimal?>;
using TransactionDataCollection = System.Collections.Generic.Dictionary<string, decimal?>;
using TransactionDataCollectionMap = System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, decimal?>>;

using InputData = System.Collections.Generic.KeyValuePair<string, object>;
using InputDataCollection = System.Collections.Generic.Dictionary<string, object>;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    public static class Function_ULIllustrationCalcCOIOverride
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is initialised, and shared by every
        /// call to Execute.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Updates the passed-in collection and its nested segments collection, then returns the
        /// same collection reference rather than a new one.
        /// </summary>
        public static InputDataCollection Execute(IllustrationContext illusCtx, InputDataCollection IllustrationInputDataCollection)
        {
            string NotApplicableValue = default;
            int A_MonthsToIllustrate = default;
            InputDataCollection A_SegmentsDataCollection = default;
            InputDataCollection A_InputArraysCollection = default;
            List<string> A_BaseSegmentsGUIDArray = default;
            int MaxSegments = default;
            int Index = default;
            string Type = default;
            string COIOverrideTypeKey = default;
            string COIOverrideType = default;
            string COIOverrideRateKey = default;
            double COIOverrideRate = default;
            string COIRateArrayKey = default;
            List<double?> COIRateArray = default;
            int Arrsize = default;
            string JuvenileCOIRateArrayKey = default;
            List<double?> JuvenileCOIRateArray = default;
            int Arrsize1 = default;
            string ULSegmentCalculationRulesMapKey = default;
            int COIDurationDesignFromMap = default;
            InputDataCollection ULSegmentCalculationRulesMap = default;
            int COIDuration = default;
            int MinLength = default;
            int MinLength1 = default;
            string OriginalCOIRateArraykey = default;
            string OriginalJuvenileCOIRateArraykey = default;
            // Sentinel override type meaning no override applies to a segment.
            NotApplicableValue = Convert.ToString("NA");
            A_MonthsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "MonthsToIllustrateKey"));
            A_SegmentsDataCollection = (InputDataCollection)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "SegmentsDataCollectionKey");
            A_InputArraysCollection = (InputDataCollection)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "InputArraysCollectionKey");
            A_BaseSegmentsGUIDArray = (List<string>)AsHelper.ItemAtIndex(A_SegmentsDataCollection, "BaseSegmentsGUIDArrayKey");
            // One pass per base segment. If the GUID list is empty, the collection is returned
            // untouched.
            MaxSegments = A_BaseSegmentsGUIDArray.Count;
            for (Index = 0; Index < MaxSegments; Index++)
            {
                // The GUID becomes the suffix of every per-segment key, for example
                // "COIOverrideType_" followed by the GUID.
                Type = Convert.ToString(AsHelper.ItemAtIndex(A_BaseSegmentsGUIDArray, Index));
                COIOverrideTypeKey = "COIOverrideType_" + Type;
                COIOverrideType = Convert.ToString(AsHelper.ItemAtIndex(A_InputArraysCollection, COIOverrideTypeKey));
                // Any value other than "NA" enters this block. An unrecognised type matches
                // neither branch below, but the unchanged arrays are still written back under all
                // four keys.
                if ((COIOverrideType) != (NotApplicableValue))
                {
                    COIOverrideRateKey = "COIOverrideRate_" + Type;
                    COIOverrideRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(A_InputArraysCollection, COIOverrideRateKey));
                    COIRateArrayKey = "COIRateArray_" + Type;
                    COIRateArray = (List<double?>)AsHelper.ItemAtIndex(A_SegmentsDataCollection, COIRateArrayKey);
                    Arrsize = COIRateArray.Count;
                    JuvenileCOIRateArrayKey = "JuvenileCOIRateArray_" + Type;
                    JuvenileCOIRateArray = (List<double?>)AsHelper.ItemAtIndex(A_SegmentsDataCollection, JuvenileCOIRateArrayKey);
                    Arrsize1 = JuvenileCOIRateArray.Count;
                    if ((COIOverrideType) == ("COIPercentageOverride"))
                    {
                        // The array is resized to the length given by GetMinLength before scaling.
                        // The cast of each element to double throws if the element is null.
                        // Example: an override rate of 1.2 and an entry of 0.5 give 0.6.
                        AsHelper.Resize(ref COIRateArray, AsHelper.GetMinLength(COIRateArray));
                        for (int i = 0; i < COIRateArray.Count; i++)
                        {
                            COIRateArray[i] = (COIOverrideRate) * ((double)(COIRateArray[i]));
                        }
                        AsHelper.Resize(ref JuvenileCOIRateArray, AsHelper.GetMinLength(JuvenileCOIRateArray));
                        for (int i = 0; i < JuvenileCOIRateArray.Count; i++)
                        {
                            JuvenileCOIRateArray[i] = (COIOverrideRate) * ((double)(JuvenileCOIRateArray[i]));
                        }
                    }
                    if ((COIOverrideType) == ("COIRateOverride"))
                    {
                        ULSegmentCalculationRulesMapKey = "ULSegmentCalculationRulesMap_" + Type;
                        ULSegmentCalculationRulesMap = (InputDataCollection)AsHelper.ItemAtIndex(A_SegmentsDataCollection, ULSegmentCalculationRulesMapKey);
                        COIDurationDesignFromMap = AsHelper.ToInt(AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap, "COIDurationDesignFromMap"));
                        // Caps the loop at the array length so the index stays in range. Example:
                        // a design duration of 240 and an array of 120 entries overwrite all 120,
                        // while a duration of 60 overwrites entries 0 to 59 and keeps the rest.
                        COIDuration = AsHelper.MinOf(COIDurationDesignFromMap, Arrsize);
                        for (int i = 0; i < COIDuration; i++)
                        {
                            MinLength = i;
                            COIRateArray[MinLength] = COIOverrideRate;
                        }
                        // The juvenile array is capped by its own length, which can differ from
                        // the adult array's length.
                        MinLength1 = AsHelper.MinOf(COIDurationDesignFromMap, Arrsize1);
                        for (int i = 0; i < MinLength1; i++)
                        {
                            MinLength = i;
                            JuvenileCOIRateArray[MinLength] = COIOverrideRate;
                        }
                    }
                    // The "Original" keys receive the arrays after the override, so later steps
                    // that read them see the overridden rates.
                    OriginalCOIRateArraykey = "OriginalCOIRateArray_" + Type;
                    OriginalJuvenileCOIRateArraykey = "OriginalJuvenileCOIRateArray_" + Type;
                    AsHelper.CollectionSetValue(A_SegmentsDataCollection, COIRateArrayKey, COIRateArray);
                    AsHelper.CollectionSetValue(A_SegmentsDataCollection, JuvenileCOIRateArrayKey, JuvenileCOIRateArray);
                    AsHelper.CollectionSetValue(A_SegmentsDataCollection, OriginalCOIRateArraykey, COIRateArray);
                    AsHelper.CollectionSetValue(A_SegmentsDataCollection, OriginalJuvenileCOIRateArraykey, JuvenileCOIRateArray);
                    // Writes the segments collection back into the top-level input under the key
                    // it was read from.
                    AsHelper.CollectionSetValue(IllustrationInputDataCollection, "SegmentsDataCollectionKey", A_SegmentsDataCollection);
                }
            }
            // Returns the same collection that was passed in, now holding the overridden arrays
            // for every segment whose type was not "NA".
            return IllustrationInputDataCollection;
        }
    }
}
