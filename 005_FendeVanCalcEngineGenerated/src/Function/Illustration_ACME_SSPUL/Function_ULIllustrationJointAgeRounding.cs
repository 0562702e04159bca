/*
 * Maps a segment's effective issue age to the lower bound of an age band, with the band table
 * chosen by a COI calculation type code. Execute compares COICalculationType against the codes
 * "02" and "01". Each code has five contiguous, non-overlapping ranges, so exactly one assignment
 * fires for a matching code. Any other code leaves the result at its initial 0. Apart from the
 * injected AsHelper the function reads no shared state and changes nothing.
 */
using System;
using System.ServiceModel;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using Ninject.Extensions.Conventions;
using Ninject.Parameters;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    /// <summary>
    /// Stateless; the result of Execute depends only on the code and age it is given.
    /// </summary>
    public static class Function_ULIllustrationJointAgeRounding
    {
        /// <summary>
        /// COICalculationType is matched with C# string equality, which is ordinal and
        /// case-sensitive, so "2" or " 02" match neither code and return 0. A negative
        /// SegmentEffIssueAge falls into the lowest band and also gives 0 under either known code.
        /// </summary>
        public static System.Int32 Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, System.String COICalculationType, System.Int32 SegmentEffIssueAge)
        {
            // Declarations with defaults; the real values are assigned in the matching block that
            // follows.
            double BIGNUMBER = 0;
            int TRUE = 0;
            double ONE = 0;
            double ZERO = 0;
            int YES = 0;
            int NO = 0;
            double MINUSONE = 0;
            string CHECKED = String.Empty;
            string UNCHECKED = String.Empty;
            bool YESBOOLEAN = false;
            bool NOBOOLEAN = false;
            string STRING01 = String.Empty;
            string STRING00 = String.Empty;
            int INTEGERONE = 0;
            int INTEGERZERO = 0;
            string STRINGNA = String.Empty;
            double PI = 0;
            int INTTWO = 0;
            string STRING01A = String.Empty;
            string STRING02A = String.Empty;
            string STRING01B = String.Empty;
            string STRING02B = String.Empty;
            string STRING01C = String.Empty;
            string STRING03A = String.Empty;
            string STRING01D = String.Empty;
            string STRING12 = String.Empty;
            string STRINGT10 = String.Empty;
            string STRINGT10RPB = String.Empty;
            string STRINGT15 = String.Empty;
            string STRINGT20 = String.Empty;
            string STRINGT30 = String.Empty;
            string STRING01E = String.Empty;
            string STRING02C = String.Empty;
            string STRING03B = String.Empty;
            string STRING01F = String.Empty;
            string STRING03C = String.Empty;
            string STRING02D = String.Empty;
            string STRING04A = String.Empty;
            string STRING37 = String.Empty;
            string STRING01G = String.Empty;
            string STRING35 = String.Empty;
            string STRING20 = String.Empty;
            string STRING07 = String.Empty;
            string STRING00A = String.Empty;
            string STRING01H = String.Empty;
            string STRING02E = String.Empty;
            string STRING01I = String.Empty;
            string STRING02F = String.Empty;
            string STRING00B = String.Empty;
            string STRING11 = String.Empty;
            string STRING10 = String.Empty;
            string STRING79 = String.Empty;
            string STRING01J = String.Empty;
            string STRING04B = String.Empty;
            string STRING71 = String.Empty;
            string STRING34A = String.Empty;
            string STRING01K = String.Empty;
            string STRING02G = String.Empty;
            string STRING03D = String.Empty;
            string STRING04C = String.Empty;
            string STRING01COIType = String.Empty;
            string STRING02COIType = String.Empty;
            string STRING34B = String.Empty;
            string STRING300 = String.Empty;
            string STRING341 = String.Empty;
            string STRING301 = String.Empty;
            string STRING340 = String.Empty;
            string STRING701A = String.Empty;
            string STRING700A = String.Empty;
            string STRING3401 = String.Empty;
            string STRING3402 = String.Empty;
            string STRING3403 = String.Empty;
            string STRING131 = String.Empty;
            string STRING137 = String.Empty;
            string STRING520 = String.Empty;
            string STRING530 = String.Empty;
            string STRING700B = String.Empty;
            string STRING701B = String.Empty;
            string STRING01L = String.Empty;
            string STRING02H = String.Empty;
            string STRING01M = String.Empty;
            string STRING02I = String.Empty;
            string STRING03E = String.Empty;
            string STRING01N = String.Empty;
            string STRING02J = String.Empty;
            string STRING01O = String.Empty;
            string STRING02K = String.Empty;
            string STRING03F = String.Empty;
            string STRING04D = String.Empty;
            string STRING05 = String.Empty;
            string STRING01P = String.Empty;
            string STRING02L = String.Empty;
            string STRING03G = String.Empty;
            string STRING04E = String.Empty;
            string STRING22 = String.Empty;
            string STRING34C = String.Empty;
            string STRING75 = String.Empty;
            string STRING76 = String.Empty;
            string STRING77 = String.Empty;
            string STRING78 = String.Empty;
            string STRING08 = String.Empty;
            string STRING80 = String.Empty;
            string STRING01Q = String.Empty;
            string STRING02M = String.Empty;
            int INTEGERThree = 0;
            int INTEGEROne = 0;
            int INTEGERTwo = 0;
            // Starting value of 0 is what callers receive when COICalculationType matches neither
            // known code.
            int ReturnInteger = 0;
            BIGNUMBER = AsHelper.ToDouble(999999999999L);
            TRUE = AsHelper.ToInt(1);
            ONE = AsHelper.ToDouble(1);
            ZERO = AsHelper.ToDouble(0);
            // YES is 0, and the lowest band of both tables returns YES. An age in the lowest band
            // and an unrecognised code therefore give the same result, 0.
            YES = AsHelper.ToInt(0);
            NO = AsHelper.ToInt(-1);
            MINUSONE = AsHelper.ToDouble(-1d);
            CHECKED = Convert.ToString("CHECKED");
            UNCHECKED = Convert.ToString("UNCHECKED");
            YESBOOLEAN = AsHelper.ToBool(true);
            NOBOOLEAN = AsHelper.ToBool(false);
            STRING01 = Convert.ToString("01");
            STRING00 = Convert.ToString("00");
            INTEGERONE = AsHelper.ToInt(1);
            INTEGERZERO = AsHelper.ToInt(0);
            STRINGNA = Convert.ToString("NA");
            PI = AsHelper.ToDouble(3.141592);
            INTTWO = AsHelper.ToInt(2);
            // Several constants hold the same text, e.g. "01" under STRING01A, STRING01B and
            // others. String equality compares content, so the comparisons below would behave the
            // same with any constant holding that text.
            STRING01A = Convert.ToString("01");
            STRING02A = Convert.ToString("02");
            STRING01B = Convert.ToString("01");
            STRING02B = Convert.ToString("02");
            STRING01C = Convert.ToString("01");
            STRING03A = Convert.ToString("03");
            STRING01D = Convert.ToString("01");
            STRING12 = Convert.ToString("12");
            STRINGT10 = Convert.ToString("T10");
            STRINGT10RPB = Convert.ToString("T10RPB");
            STRINGT15 = Convert.ToString("T15");
            STRINGT20 = Convert.ToString("T20");
            STRINGT30 = Convert.ToString("T30");
            STRING01E = Convert.ToString("01");
            STRING02C = Convert.ToString("02");
            STRING03B = Convert.ToString("03");
            STRING01F = Convert.ToString("01");
            STRING03C = Convert.ToString("03");
            STRING02D = Convert.ToString("02");
            STRING04A = Convert.ToString("04");
            STRING37 = Convert.ToString("37");
            STRING01G = Convert.ToString("01");
            STRING35 = Convert.ToString("35");
            STRING20 = Convert.ToString("20");
            STRING07 = Convert.ToString("07");
            STRING00A = Convert.ToString("00");
            STRING01H = Convert.ToString("01");
            STRING02E = Convert.ToString("02");
            STRING01I = Convert.ToString("01");
            STRING02F = Convert.ToString("02");
            STRING00B = Convert.ToString("00");
            STRING11 = Convert.ToString("11");
            STRING10 = Convert.ToString("10");
            STRING79 = Convert.ToString("79");
            STRING01J = Convert.ToString("01");
            STRING04B = Convert.ToString("04");
            STRING71 = Convert.ToString("71");
            STRING34A = Convert.ToString("34");
            STRING01K = Convert.ToString("01");
            STRING02G = Convert.ToString("02");
            STRING03D = Convert.ToString("03");
            STRING04C = Convert.ToString("04");
            // STRING01COIType and STRING02COIType are the two codes that select a band table
            // below.
            STRING01COIType = Convert.ToString("01");
            STRING02COIType = Convert.ToString("02");
            STRING34B = Convert.ToString("34");
            STRING300 = Convert.ToString("300");
            STRING341 = Convert.ToString("341");
            STRING301 = Convert.ToString("301");
            STRING340 = Convert.ToString("340");
            STRING701A = Convert.ToString("701");
            STRING700A = Convert.ToString("700");
            STRING3401 = Convert.ToString("3401");
            STRING3402 = Convert.ToString("3402");
            STRING3403 = Convert.ToString("3403");
            STRING131 = Convert.ToString("131");
            STRING137 = Convert.ToString("137");
            STRING520 = Convert.ToString("520");
            STRING530 = Convert.ToString("530");
            STRING700B = Convert.ToString("700");
            STRING701B = Convert.ToString("701");
            STRING01L = Convert.ToString("01");
            STRING02H = Convert.ToString("02");
            STRING01M = Convert.ToString("01");
            STRING02I = Convert.ToString("02");
            STRING03E = Convert.ToString("03");
            STRING01N = Convert.ToString("01");
            STRING02J = Convert.ToString("02");
            STRING01O = Convert.ToString("01");
            STRING02K = Convert.ToString("02");
            STRING03F = Convert.ToString("03");
            STRING04D = Convert.ToString("04");
            STRING05 = Convert.ToString("05");
            STRING01P = Convert.ToString("01");
            STRING02L = Convert.ToString("02");
            STRING03G = Convert.ToString("03");
            STRING04E = Convert.ToString("04");
            STRING22 = Convert.ToString("22");
            STRING34C = Convert.ToString("34");
            STRING75 = Convert.ToString("75");
            STRING76 = Convert.ToString("76");
            STRING77 = Convert.ToString("77");
            STRING78 = Convert.ToString("78");
            STRING08 = Convert.ToString("08");
            STRING80 = Convert.ToString("80");
            STRING01Q = Convert.ToString("01");
            STRING02M = Convert.ToString("02");
            INTEGERThree = AsHelper.ToInt(3);
            INTEGEROne = AsHelper.ToInt(1);
            INTEGERTwo = AsHelper.ToInt(2);
            // Table for code "02": bands start at 0, 16, 30, 50 and 60. Ages 15, 16, 45 and 72
            // return 0, 16, 30 and 60 respectively.
            if (COICalculationType == STRING02COIType)
            {
                // These are separate if statements, not else-if. That works because the ranges
                // share no age; if ranges overlapped, the last matching block would decide the
                // result.
                if (SegmentEffIssueAge < 16)
                {
                    ReturnInteger = YES;
                }
                if (SegmentEffIssueAge >= 16 && SegmentEffIssueAge < 30)
                {
                    ReturnInteger = AsHelper.ToInt(16);
                }
                if (SegmentEffIssueAge >= 30 && SegmentEffIssueAge < 50)
                {
                    ReturnInteger = AsHelper.ToInt(30);
                }
                if (SegmentEffIssueAge >= 50 && SegmentEffIssueAge < 60)
                {
                    ReturnInteger = AsHelper.ToInt(50);
                }
                // For integers, !(age < 60) is the same as age >= 60, so this open-ended top band
                // catches every age from 60 upward with no upper limit.
                if (!(SegmentEffIssueAge < 60))
                {
                    ReturnInteger = AsHelper.ToInt(60);
                }
            }
            // Table for code "01": bands start at 0, 30, 50, 60 and 70, with no 16 band. Ages 20,
            // 55, 65 and 90 return 0, 50, 60 and 70. The two codes differ, so at most one of the
            // two tables runs.
            if (COICalculationType == STRING01COIType)
            {
                // Ages 16 to 29 give 16 under code "02" but 0 here. Ages 30 through 69 give the
                // same result in both tables.
                if (SegmentEffIssueAge < 30)
                {
                    ReturnInteger = YES;
                }
                if (SegmentEffIssueAge >= 30 && SegmentEffIssueAge < 50)
                {
                    ReturnInteger = AsHelper.ToInt(30);
                }
                if (SegmentEffIssueAge >= 50 && SegmentEffIssueAge < 60)
                {
                    ReturnInteger = AsHelper.ToInt(50);
                }
                if (SegmentEffIssueAge >= 60 && SegmentEffIssueAge < 70)
                {
                    ReturnInteger = AsHelper.ToInt(60);
                }
                // Top band of this table starts at 70; any higher age returns 70.
                if (!(SegmentEffIssueAge < 70))
                {
                    ReturnInteger = AsHelper.ToInt(70);
                }
            }
            // Returns the lower bound of the band, so the age itself comes back only when it
            // equals a bound, e.g. age 50 returns 50.
            return ReturnInteger;
        }
        /// <summary>
        /// Resolved once from the Ninject kernel at class initialization and shared by all calls.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
    }
}
