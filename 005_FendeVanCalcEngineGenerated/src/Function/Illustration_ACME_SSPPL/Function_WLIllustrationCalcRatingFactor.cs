/*
 * Computes a rating factor for an illustrated policy from each insured role's issue age, gender,
 * tobacco basis and permanent table rating. It returns that factor and also writes a per-year
 * factor array and a flag into a fresh OutputsPatchCollection. Role data is read from
 * RolesDataCollection by GUID and copied back into PremiumsDataCollection as lists, and the
 * policy's product name picks the rate-table names and interest rate. One rated role takes its
 * factor from the single-rating table, with a juvenile override for the early years of young issue
 * ages. Two or more roles, where either of the first two is rated above 1, build yearly mortality,
 * survival, annuity and present-value series, derive a joint extra from the rated-to-standard
 * premium ratio, and match it against an array from the joint-rating table; unrated cases return
 * zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Rate;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
	/// <summary>
	/// Holds no state of its own apart from the AsHelper service, which is taken from the Ninject
	/// kernel once when the type is initialized and then shared by every call to Execute.
	/// </summary>
	public static class Function_WLIllustrationCalcRatingFactor {
		
		//Service
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		
	/// <summary>
	/// Works in stages: set the product table names, gather role attributes, then take the single
	/// path, the joint path or neither. IllustrationEffectiveDate must have a value whenever a rate
	/// lookup runs, because each request reads .Value, which throws on null. PremiumsDataCollection
	/// is written to as well as read. OutputsPatchCollection is replaced rather than merged, so
	/// entries the caller put in it are not in the returned dictionary.
	/// </summary>
	public static double Execute ( IllustrationContext illusCtx , DateTime? IllustrationEffectiveDate , Dictionary<string , object> SegmentRulesMap , Dictionary<string , object> PremiumsDataCollection , List<string> SegmentRolesGUIDArray , Dictionary<string , object> RolesDataCollection , ref Dictionary<string , object> OutputsPatchCollection ) {
double internalPrice = AsHelper.ToDouble( 999999999999 );

// Used as the single-role count, as the offset from list index to policy year, and as the start
// argument of the age-discount array lookup.
int internalConstantNumberOne = AsHelper.ToInt( 1 );

double internalUnity = AsHelper.ToDouble( 1 );

double internalZero = AsHelper.ToDouble( 0 );

int internalZeroInt = AsHelper.ToInt( 0 );

int internalConstantNegativeOne = AsHelper.ToInt( -1 );

double internalDayCountDefaultValue = AsHelper.ToDouble( -1 );

string CHECKED_TEXT = System.Convert.ToString( "CHECKED" );

string UNCHECKED_TEXT = System.Convert.ToString( "UNCHECKED" );

bool TRUE = AsHelper.ToBool( true );

bool FALSE = AsHelper.ToBool( false );

string VERSION_60_MONTH_RULING = System.Convert.ToString( "01" );

string VERSION_SIXTY_DAY_RULING_KEY = System.Convert.ToString( "00" );

int NIL_UNIT = AsHelper.ToInt( 1 );

int ZERO_UNIT_INT = AsHelper.ToInt( 0 );

string NA_TEXT = System.Convert.ToString( "NA" );

double NO_LIMIT = AsHelper.ToDouble( 3.141592 );

int EXCEPTION_CODE = AsHelper.ToInt( 2 );

string COI_TYPE_TERM_WL = System.Convert.ToString( "01" );

string COI_TYPE_WL_TERM = System.Convert.ToString( "02" );

string COVERAGE_PHASE_BASE = System.Convert.ToString( "01" );

string COVERAGE_PHASE_RIDERS = System.Convert.ToString( "03" );

string END_OF_PERIOD_TIMING = System.Convert.ToString( "01" );

string PERIOD_EXCEPTION = System.Convert.ToString( "12" );

string EXCEPTION_CODE_KEY = System.Convert.ToString( "99" );

string LIFE_TYPE_SINGLE = System.Convert.ToString( "T10" );

string LIFE_TYPE_SINGLE_R_PB = System.Convert.ToString( "T10RPB" );

string LIFE_TYPE_JOINT_SX_FIRST = System.Convert.ToString( "T15" );

string LIFE_TYPE_JOINT_SX_SECOND = System.Convert.ToString( "T20" );

string LIFE_TYPE_JOINT_SX_LAST = System.Convert.ToString( "T30" );

string PARTIAL_MORTALITY_PREMIUM_MODE_EXCHANGE = System.Convert.ToString( "01" );

string PARTIAL_MORTALITY_PREMIUM_MODE_EXCHANGE_CCV = System.Convert.ToString( "02" );

string PARTIAL_MORTALITY_PREMIUM_MODE_GUAR_LEVEL = System.Convert.ToString( "03" );

// Lives-type keys compared with lifeType: "03" takes the first-death formulas in the joint loop,
// "02" and "04" the two last-survivor forms, and "01" is passed to the base COI rate function for
// a single life.
string LIVES_TYPE_SINGLE_KEY = System.Convert.ToString( "01" );

string LIVES_TYPE_JOINT_FIRST_KEY = System.Convert.ToString( "03" );

string LIVES_TYPE_JOINT_LAST_KEY = System.Convert.ToString( "02" );

string LIVES_TYPE_JOINT_LAST_ALT_KEY = System.Convert.ToString( "04" );

string REQUIREMENT_CONTRACT_BASED = System.Convert.ToString( "00" );

// Attained-age cap in the joint loop: once a life's attained age is above 100 its survival is set
// to 0 for that year and every later one.
int MAXIMUM_ATTAINED_AGE = AsHelper.ToInt( 100 );

int AGE_LIMIT_D = AsHelper.ToInt( 85 );

int AGE_LIMIT_F = AsHelper.ToInt( 70 );

int AGE_LIMIT_G = AsHelper.ToInt( 70 );

int AGE_LIMIT_H = AsHelper.ToInt( 20 );

int AGE_LIMIT_J = AsHelper.ToInt( 55 );

int AGE_LIMIT_K = AsHelper.ToInt( 10 );

int AGE_LIMIT_L = AsHelper.ToInt( 60 );

int AGE_LIMIT_M = AsHelper.ToInt( 60 );

int AGE_LIMIT_N = AsHelper.ToInt( 70 );

int AGE_LIMIT_O = AsHelper.ToInt( 70 );

int AGE_LIMIT_P = AsHelper.ToInt( 25 );

// A single rated life whose issue age is below this value gets the extra juvenile factor lookup.
int AGE_LIMIT_Q = AsHelper.ToInt( 17 );

int AGE_LIMIT_R = AsHelper.ToInt( 18 );

int AGE_LIMIT_S = AsHelper.ToInt( 16 );

int AGE_LIMIT_T = AsHelper.ToInt( 9 );

double AGE_LIMIT_U = AsHelper.ToDouble( 1.035 );

int DURATION_CLAMP = AsHelper.ToInt( 8 );

double DEFAULT_BLENDED_NCPI_RATE = AsHelper.ToDouble( .09 );

string MR_SLF_WL_TYPE_KEY = System.Convert.ToString( "37" );

string MR_SLF_EX_PROD_CATEG_KEY = System.Convert.ToString( "01" );

string MR_SSPPL_EX_COMPANY_CATEG_KEY = System.Convert.ToString( "35" );

string MR_SSPPL_AC_COMPANY_CODE_KEY = System.Convert.ToString( "20" );

string MR_SSPPL_AC_PROD_FAMILY_CODE_KEY = System.Convert.ToString( "07" );

string MR_SSPPL_AC_PROD_FAMILY_GROUP_KEY = System.Convert.ToString( "00" );

// Together with JOINT_EQUIVALENT_TOBACCO, these are the gender and tobacco criteria for the joint
// COI rate and joint-rating table lookups, in place of either life's own values.
string JOINT_EQUIVALENT_GENDER = System.Convert.ToString( "01" );

string NL_COMPANY_KEY_SLFU = System.Convert.ToString( "02" );

string NL_COMPANY_KEY_SLC_TERM = System.Convert.ToString( "00" );

string NL_COMPANY_KEY_SLC_WL = System.Convert.ToString( "01" );

string JOINT_EQUIVALENT_TOBACCO = System.Convert.ToString( "02" );

string NL_COMPANY_KEY_ALL_TERM_WL_COMPANIES = System.Convert.ToString( "00" );

string NL_COMPANY_KEY_ALL_GENERATED_WL_COMPANIES = System.Convert.ToString( "04" );

string SLF_PROD_KEY_IWL_J_115_1 = System.Convert.ToString( "71" );

string SA_PROD_KEY_SLF_SSPPL = System.Convert.ToString( "34" );

string PROD_FAMILY_NL_KEY_SLIC_WL = System.Convert.ToString( "01" );

string PROD_FAMILY_NL_KEY_SLC_TERM = System.Convert.ToString( "02" );

string PROD_FAMILY_NL_KEY_SLC_SSPPL = System.Convert.ToString( "03" );

string PROD_FAMILY_NL_KEY_WL_SSPPL = System.Convert.ToString( "04" );

string PROD_FAMILY_NL_KEY_MLLMUL = System.Convert.ToString( "04" );

string CELL_KEY_6 = System.Convert.ToString( "22" );

string SLF_PROD_KEY_SLF_SSPPL = System.Convert.ToString( "34" );

string NL_COMPANY_KEY_IWL_J_115_1 = System.Convert.ToString( "75" );

string NL_COMPANY_KEY_SLFHK = System.Convert.ToString( "76" );

string NL_COMPANY_KEY_PLIICII = System.Convert.ToString( "77" );

string NL_COMPANY_KEY_GWLIC = System.Convert.ToString( "78" );

string AL_COMPANY_KEY_SP = System.Convert.ToString( "08" );

string NL_DISTRIBUTION_CODE_AGENCY = System.Convert.ToString( "80" );

string COMPANY_KEY_SP = System.Convert.ToString( "71" );

double PERCENTAGE_WHOLE = AsHelper.ToDouble( 100 );

string RS_RUL_QUOTE_0A_JNTRATBND = System.Convert.ToString( "SLF_SSPPL_BASE_LIMPAY10" );

string RS_RUL_TERM_3_JNTLIFEPCT = System.Convert.ToString( "SLF_SSPPL_BASE_LIMPAY15" );

string RS_RUL_QUOTE_0B_JNTRATBND = System.Convert.ToString( "SLF_SSPPL_BASE_LIMPAY20" );

string RS_RUL_UNIVEXC_2 = System.Convert.ToString( "SLF_SSPPL_BASE_YRT100" );

string RS_RUL_UNIVEXC_1 = System.Convert.ToString( "ANCHOR" );

PERCENTAGE_WHOLE = AsHelper.ToDouble( 100 );

string SUBTECH_KEY_SBLLAR = System.Convert.ToString( "01" );

string SUBTECH_KEY_TERM = System.Convert.ToString( "02" );

string SUBTECH_KEY_MLLMUL = System.Convert.ToString( "03" );

string GENDER_MALE = System.Convert.ToString( "01" );

string GENDER_FEMALE = System.Convert.ToString( "02" );

string RATE_CAT_1618 = System.Convert.ToString( "1618" );

// The product name read from the policy decides which block below fills the rate-table names and
// the interest rate. Any other value leaves the names empty and the numbers at zero, so the
// discount factor later works out to 1 / (1 + 0) = 1.
string ProductShortName = System.Convert.ToString( NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy,"ProductShortName")  );


// Table names and product numbers start empty or zero and are set only by a matching product
// block.
String RATE_EX_CV = String.Empty , RATE_EX_MORT = String.Empty , RATE_EX_PRODUCT = String.Empty , RATE_EX_NCPI = String.Empty , RATE_EX_NCPI_BLENDED = String.Empty , RATE_EX_NPR = String.Empty , RATE_EX_JOINT_RATING = String.Empty , RATE_EX_SINGLE_RATING = String.Empty , RATE_EX_RPU = String.Empty , RATE_EX_RPU_NSP = String.Empty , RATE_EX_RPU_RF = String.Empty ;

double RATE_EX_INTEREST = 0 , RATE_EX_RENEW_CAP = 0 , RATE_EX_RENEW_MIN = 0 , RATE_EX_NW_LI_ELECTED_SA = 0 , RATE_EX_NW_LI_MIN_SA = 0 , RATE_EX_NW_LI_ELECTED_SA_MAX = 0 , RATE_EX_NW_LI_MIN_SA_MAX = 0 , RATE_EX_RT_FACTOR = 0 ;

int RATE_EX_NSP_AGE = 0 ;

// The interest of 0.065 set here drives the discount factor used on the joint path.
if( ProductShortName == "SLF_SSPPL" ) 
					{ 
				
RATE_EX_CV = System.Convert.ToString( "SLF_SSPPL_CV" );

RATE_EX_MORT = System.Convert.ToString( "SLF_SSPPL_MORT_RATE" );

RATE_EX_PRODUCT = System.Convert.ToString( "SSPPL" );

RATE_EX_NCPI = System.Convert.ToString( "SLF_SSPPL_NCPI_RATE" );

RATE_EX_NCPI_BLENDED = System.Convert.ToString( "SLF_WL_NCPI_BLENDED" );

RATE_EX_NPR = System.Convert.ToString( "SLF_SSPPL_NPR_RATE" );

RATE_EX_JOINT_RATING = System.Convert.ToString( "SLF_SSPPL_JOINT_RATING" );

RATE_EX_SINGLE_RATING = System.Convert.ToString( "SLF_SSPPL_SINGLE_RATING" );

RATE_EX_RPU = System.Convert.ToString( "SLF_SSPPL_RPU" );

RATE_EX_INTEREST = AsHelper.ToDouble( .065 );

RATE_EX_NSP_AGE = AsHelper.ToInt( 4 );
}
 
					// The PAR set shares the NCPI blended and NPR names with SSPPL and sets
					// interest to 0.025. Its RATE_EX_PRODUCT, "SPAR", becomes the Product
					// criterion of the mortality factor lookups.
					if( ProductShortName == "SLF_PAR" ) 
					{ 
				
RATE_EX_CV = System.Convert.ToString( "SLF_PAR_GCSV" );

RATE_EX_MORT = System.Convert.ToString( "SLF_PAR_MORT" );

RATE_EX_PRODUCT = System.Convert.ToString( "SPAR" );

RATE_EX_NCPI = System.Convert.ToString( "SLF_PAR_NCPI" );

RATE_EX_NCPI_BLENDED = System.Convert.ToString( "SLF_WL_NCPI_BLENDED" );

RATE_EX_NPR = System.Convert.ToString( "SLF_SSPPL_NPR_RATE" );

RATE_EX_JOINT_RATING = System.Convert.ToString( "SLF_PAR_JOINT_RATING" );

RATE_EX_SINGLE_RATING = System.Convert.ToString( "SLF_PAR_SINGLE_RATING" );

RATE_EX_RPU_NSP = System.Convert.ToString( "SLF_PAR_RPU_NSP" );

RATE_EX_RPU_RF = System.Convert.ToString( "SLF_PAR_RPU_RF" );

RATE_EX_RENEW_CAP = AsHelper.ToDouble( .035 );

RATE_EX_RENEW_MIN = AsHelper.ToDouble( .0225 );

RATE_EX_INTEREST = AsHelper.ToDouble( .025 );

RATE_EX_NW_LI_ELECTED_SA = AsHelper.ToDouble( 250 );

RATE_EX_NW_LI_MIN_SA = AsHelper.ToDouble( 250 );

RATE_EX_NW_LI_ELECTED_SA_MAX = AsHelper.ToDouble( 1000 );

RATE_EX_NW_LI_MIN_SA_MAX = AsHelper.ToDouble( 1000 );

RATE_EX_NSP_AGE = AsHelper.ToInt( 0 );

RATE_EX_RT_FACTOR = AsHelper.ToDouble( .1 );
}
 
// Output flag, set only when the descending search for a rating above tableRatingLimit finds no
// qualifying discount; it is returned under FlagC118Key.
bool flagC118 = FALSE;

// A rating above 5 on either of the first two lives switches the joint path to the
// single-versus-joint COI comparison and to the 17-entry descending search.
double tableRatingLimit = AsHelper.ToDouble( 5 );

/// 
//		[C100062] Determine if the lives are Single or Joint.
/// 
string lifeType = System.Convert.ToString( AsHelper.ItemAtIndex(PremiumsDataCollection,"BaseLivesTypeKey") );

// Number of illustrated years. premRatings and the joint loop's lists are created with this many
// slots, and the joint path reads index duration - 1, so it needs at least one year.
int duration = AsHelper.ToInt( AsHelper.ItemAtIndex(PremiumsDataCollection,"YearsToIllustrateKey") );

double ratingFactor = internalZero;

// Default result array of all zeros, kept when no rated path runs.
var premRatings = new List<double?>( Enumerable.Repeat<double?>( internalZero , duration ) );

// The role count picks the path: exactly 1 is the single path, more than 1 the joint path, and 0
// skips both and returns 0.
int roleCount = SegmentRolesGUIDArray.Count;

var lifeAgeArray = new List<int?>();

List<String> lifeGenderArray = new List<String>();

List<String> lifeTobaccoArray = new List<String>();

var lifeRatingPercentArray = new List<double?>();

int lifeIssueAge = 0;

String lifeGender = String.Empty;

String lifeTobaccoPremiumBasis = String.Empty;

double lifeRating = 0;

// Builds four parallel lists in role order, so index 0 is the first GUID and index 1 the second;
// the joint path relies on that order. lifeRating ends up holding the last role's rating, which is
// the only role's rating when the single path tests it.
for(int roleIdx = 0; roleIdx < roleCount; roleIdx ++) 
					{ 
				
int roleNumber = roleIdx;

string roleGuid = System.Convert.ToString( AsHelper.ItemAtIndex(SegmentRolesGUIDArray,roleNumber) );

//[Cx52356] Role [n] specifics ...
string roleAgeHashKey = "RoleIssueAge_" + roleGuid ; 

// Each attribute is keyed by a fixed prefix plus the role GUID, for example RoleIssueAge_ followed
// by the GUID.
lifeIssueAge = AsHelper.ToInt( AsHelper.ItemAtIndex(RolesDataCollection,roleAgeHashKey) );

lifeAgeArray.Add( lifeIssueAge );

string roleGenderHashKey = "RoleGender_" + roleGuid ; 

lifeGender = System.Convert.ToString( AsHelper.ItemAtIndex(RolesDataCollection,roleGenderHashKey) );

AsHelper.AppendTo(ref lifeGenderArray,lifeGender);

string roleTobaccoHashKey = "RoleTobaccoPremiumBasis_" + roleGuid ; 

lifeTobaccoPremiumBasis = System.Convert.ToString( AsHelper.ItemAtIndex(RolesDataCollection,roleTobaccoHashKey) );

AsHelper.AppendTo(ref lifeTobaccoArray,lifeTobaccoPremiumBasis);

string rolePermTableRatingHashKey = "RolePermTableRating_" + roleGuid ; 

lifeRating = AsHelper.ToDouble( AsHelper.ItemAtIndex(RolesDataCollection,rolePermTableRatingHashKey) );

lifeRatingPercentArray.Add( lifeRating );
}

// Publishes the gathered lists into the shared PremiumsDataCollection under the *_ArrayKey names,
// whether or not a rated path follows.
AsHelper.CollectionSetValue(PremiumsDataCollection,"Age_ArrayKey", lifeAgeArray );

AsHelper.CollectionSetValue(PremiumsDataCollection,"Gender_ArrayKey", lifeGenderArray );

AsHelper.CollectionSetValue(PremiumsDataCollection,"TobaccoPremium_ArrayKey", lifeTobaccoArray );

AsHelper.CollectionSetValue(PremiumsDataCollection,"RolePermTableRating_ArrayKey", lifeRatingPercentArray );

String COIType = String.Empty;

String rateTableName = String.Empty;

// Single path: runs only when the one role's permanent rating exceeds 1, so a rating of exactly 1
// keeps the zero result.
if( roleCount == internalConstantNumberOne && lifeRating > internalUnity ) 
					{ 

/// 
//			Segment Boundries information via ValuesMaps
/// 
COIType = System.Convert.ToString( AsHelper.ItemAtIndex(SegmentRulesMap,"COITypeFromMap") );

// Reads the product again and reapplies the same table-name setup before the single-rating table
// is chosen.
ProductShortName = System.Convert.ToString( NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy,"ProductShortName")  );

if( ProductShortName == "SLF_SSPPL" ) 
					{ 
				
RATE_EX_CV = System.Convert.ToString( "SLF_SSPPL_CV" );

RATE_EX_MORT = System.Convert.ToString( "SLF_SSPPL_MORT_RATE" );

RATE_EX_PRODUCT = System.Convert.ToString( "SSPPL" );

RATE_EX_NCPI = System.Convert.ToString( "SLF_SSPPL_NCPI_RATE" );

RATE_EX_NCPI_BLENDED = System.Convert.ToString( "SLF_WL_NCPI_BLENDED" );

RATE_EX_NPR = System.Convert.ToString( "SLF_SSPPL_NPR_RATE" );

RATE_EX_JOINT_RATING = System.Convert.ToString( "SLF_SSPPL_JOINT_RATING" );

RATE_EX_SINGLE_RATING = System.Convert.ToString( "SLF_SSPPL_SINGLE_RATING" );

RATE_EX_RPU = System.Convert.ToString( "SLF_SSPPL_RPU" );

RATE_EX_INTEREST = AsHelper.ToDouble( .065 );

RATE_EX_NSP_AGE = AsHelper.ToInt( 4 );
}
 
if( ProductShortName == "SLF_PAR" ) 
					{ 
				
RATE_EX_CV = System.Convert.ToString( "SLF_PAR_GCSV" );

RATE_EX_MORT = System.Convert.ToString( "SLF_PAR_MORT" );

RATE_EX_PRODUCT = System.Convert.ToString( "SPAR" );

RATE_EX_NCPI = System.Convert.ToString( "SLF_PAR_NCPI" );

RATE_EX_NCPI_BLENDED = System.Convert.ToString( "SLF_WL_NCPI_BLENDED" );

RATE_EX_NPR = System.Convert.ToString( "SLF_SSPPL_NPR_RATE" );

RATE_EX_JOINT_RATING = System.Convert.ToString( "SLF_PAR_JOINT_RATING" );

RATE_EX_SINGLE_RATING = System.Convert.ToString( "SLF_PAR_SINGLE_RATING" );

RATE_EX_RPU_NSP = System.Convert.ToString( "SLF_PAR_RPU_NSP" );

RATE_EX_RPU_RF = System.Convert.ToString( "SLF_PAR_RPU_RF" );

RATE_EX_RENEW_CAP = AsHelper.ToDouble( .035 );

RATE_EX_RENEW_MIN = AsHelper.ToDouble( .0225 );

RATE_EX_INTEREST = AsHelper.ToDouble( .025 );

RATE_EX_NW_LI_ELECTED_SA = AsHelper.ToDouble( 250 );

RATE_EX_NW_LI_MIN_SA = AsHelper.ToDouble( 250 );

RATE_EX_NW_LI_ELECTED_SA_MAX = AsHelper.ToDouble( 1000 );

RATE_EX_NW_LI_MIN_SA_MAX = AsHelper.ToDouble( 1000 );

RATE_EX_NSP_AGE = AsHelper.ToInt( 0 );

RATE_EX_RT_FACTOR = AsHelper.ToDouble( .1 );
}
 
rateTableName = RATE_EX_SINGLE_RATING;

//[CSA00002671] Retrieve Policy Attributes
int singleIssueAge = AsHelper.ToInt( AsHelper.ItemAtIndex(lifeAgeArray,0) );

String singleGender = System.Convert.ToString( AsHelper.ItemAtIndex(lifeGenderArray,0) );

String singleTobacco = System.Convert.ToString( AsHelper.ItemAtIndex(lifeTobaccoArray,0) );

double rating = AsHelper.ToDouble( AsHelper.ItemAtIndex(lifeRatingPercentArray,0) );

// The rating becomes an integer criterion; for example, 1.75 * 100 gives a key of 175.
double ratingKeyInt = rating * 100;

int ratingKey = AsHelper.ToInteger( ratingKeyInt );

// The Duration criterion is issue age plus one, so issue age 40 gives 41; it is not a policy year.
int singleDuration = singleIssueAge + internalConstantNumberOne;

// Looks up the single-rating table by gender, tobacco, COI type from SegmentRulesMap, rating key,
// duration and issue age. The same date is passed as both dates of the request.
using (var RT00002665_RateRequest_0 = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(rateTableName, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value)) 

					{
RT00002665_RateRequest_0.RateCriteria.SetCriteriaFromMapping("Gender", singleGender);

RT00002665_RateRequest_0.RateCriteria.SetCriteriaFromMapping("Tobacco", singleTobacco);

RT00002665_RateRequest_0.RateCriteria.SetCriteriaFromMapping("COIType", COIType);

RT00002665_RateRequest_0.RateCriteria.SetCriteriaFromMapping("Rating", ratingKey);

RT00002665_RateRequest_0.RateCriteria.SetCriteriaFromMapping("Duration", singleDuration);

RT00002665_RateRequest_0.RateCriteria.SetCriteriaFromMapping("IssueAge", singleIssueAge);

ratingFactor = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate( RT00002665_RateRequest_0 );

}
				
// Gives every year the same single factor before the juvenile override is applied.
premRatings = new List<double?>( Enumerable.Repeat<double?>( ratingFactor , duration ) );

// Juvenile override: for issue ages below 17, the leading years get a factor looked up with the
// tobacco value from SegmentRulesMap instead of the life's own.
if( singleIssueAge < AGE_LIMIT_Q ) 
					{ 

/// 
//				Segment Boundries information via ValuesMaps
//			
int ageJuvenileLimit = AsHelper.ToInt( AsHelper.ItemAtIndex(SegmentRulesMap,"JuvenileAttainedAgeLimitFromMap") );

String juvenileTobacco = System.Convert.ToString( AsHelper.ItemAtIndex(SegmentRulesMap,"JuvenileTobaccoFromMap") );

double juvenileRatingFactor = 0;

// Uses the same criteria as the main single lookup except Tobacco.
using (var RT00002658_RateRequest_0 = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(rateTableName, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value)) 

					{
RT00002658_RateRequest_0.RateCriteria.SetCriteriaFromMapping("Gender", singleGender);

RT00002658_RateRequest_0.RateCriteria.SetCriteriaFromMapping("Tobacco", juvenileTobacco);

RT00002658_RateRequest_0.RateCriteria.SetCriteriaFromMapping("COIType", COIType);

RT00002658_RateRequest_0.RateCriteria.SetCriteriaFromMapping("Rating", ratingKey);

RT00002658_RateRequest_0.RateCriteria.SetCriteriaFromMapping("Duration", singleDuration);

RT00002658_RateRequest_0.RateCriteria.SetCriteriaFromMapping("IssueAge", singleIssueAge);

juvenileRatingFactor = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate( RT00002658_RateRequest_0 );

}
				
// Number of leading years that get the juvenile factor. Example: limit 18 and issue age 10 give 18
// − 11 = 7 years, slots 0–6. Zero or less changes nothing. The count is capped at duration,
// since premRatings has exactly duration slots.
int lifeJuvenileMonthDiffA = ageJuvenileLimit - (singleIssueAge + internalConstantNumberOne);

for(int mndx = 0; mndx < lifeJuvenileMonthDiffA && mndx < duration; mndx ++) 
					{ 
				
int month = mndx;

premRatings[month] = juvenileRatingFactor;
}
 
}
}

// Joint path: reads indexes 0 and 1 of the role lists.
if( roleCount > internalConstantNumberOne ) 
					{ 
				
// The joint equivalent age comes from PremiumsDataCollection. It feeds the joint COI rate and
// joint-rating table lookups, not the survival calculation.
int jointAge = AsHelper.ToInt( AsHelper.ItemAtIndex(PremiumsDataCollection,"JointAgeKey") );

double ratePercLife1A = AsHelper.ToDouble( AsHelper.ItemAtIndex(lifeRatingPercentArray,0) );

double ratePercLife2A = AsHelper.ToDouble( AsHelper.ItemAtIndex(lifeRatingPercentArray,1) );

// Nothing below runs unless at least one of the first two ratings exceeds 1; otherwise the result
// stays 0.
if( ratePercLife1A > internalUnity || ratePercLife2A > internalUnity ) 
					{ 
				
int life1IssueAgeA = AsHelper.ToInt( AsHelper.ItemAtIndex(lifeAgeArray,0) );

int life2IssueAgeA = AsHelper.ToInt( AsHelper.ItemAtIndex(lifeAgeArray,1) );

String life1GenderA = System.Convert.ToString( AsHelper.ItemAtIndex(lifeGenderArray,0) );

String life2GenderA = System.Convert.ToString( AsHelper.ItemAtIndex(lifeGenderArray,1) );

String life1TobaccoA = System.Convert.ToString( AsHelper.ItemAtIndex(lifeTobaccoArray,0) );

String life2TobaccoA = System.Convert.ToString( AsHelper.ItemAtIndex(lifeTobaccoArray,1) );

/// 
//		Arrays of Mortality Rates defined:
//			- Life1_MortalityRateArrayKey
//			- Life2_MortalityRateArrayKey
/// 
ProductShortName = System.Convert.ToString( NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy,"ProductShortName")  );

// Reapplies the product table setup. RATE_EX_MORT and RATE_EX_PRODUCT feed the mortality queries
// and factor lookups below, and RATE_EX_INTEREST feeds the discounting.
if( ProductShortName == "SLF_SSPPL" ) 
					{ 
				
RATE_EX_CV = System.Convert.ToString( "SLF_SSPPL_CV" );

RATE_EX_MORT = System.Convert.ToString( "SLF_SSPPL_MORT_RATE" );

RATE_EX_PRODUCT = System.Convert.ToString( "SSPPL" );

RATE_EX_NCPI = System.Convert.ToString( "SLF_SSPPL_NCPI_RATE" );

RATE_EX_NCPI_BLENDED = System.Convert.ToString( "SLF_WL_NCPI_BLENDED" );

RATE_EX_NPR = System.Convert.ToString( "SLF_SSPPL_NPR_RATE" );

RATE_EX_JOINT_RATING = System.Convert.ToString( "SLF_SSPPL_JOINT_RATING" );

RATE_EX_SINGLE_RATING = System.Convert.ToString( "SLF_SSPPL_SINGLE_RATING" );

RATE_EX_RPU = System.Convert.ToString( "SLF_SSPPL_RPU" );

RATE_EX_INTEREST = AsHelper.ToDouble( .065 );

RATE_EX_NSP_AGE = AsHelper.ToInt( 4 );
}
 
if( ProductShortName == "SLF_PAR" ) 
					{ 
				
RATE_EX_CV = System.Convert.ToString( "SLF_PAR_GCSV" );

RATE_EX_MORT = System.Convert.ToString( "SLF_PAR_MORT" );

RATE_EX_PRODUCT = System.Convert.ToString( "SPAR" );

RATE_EX_NCPI = System.Convert.ToString( "SLF_PAR_NCPI" );

RATE_EX_NCPI_BLENDED = System.Convert.ToString( "SLF_WL_NCPI_BLENDED" );

RATE_EX_NPR = System.Convert.ToString( "SLF_SSPPL_NPR_RATE" );

RATE_EX_JOINT_RATING = System.Convert.ToString( "SLF_PAR_JOINT_RATING" );

RATE_EX_SINGLE_RATING = System.Convert.ToString( "SLF_PAR_SINGLE_RATING" );

RATE_EX_RPU_NSP = System.Convert.ToString( "SLF_PAR_RPU_NSP" );

RATE_EX_RPU_RF = System.Convert.ToString( "SLF_PAR_RPU_RF" );

RATE_EX_RENEW_CAP = AsHelper.ToDouble( .035 );

RATE_EX_RENEW_MIN = AsHelper.ToDouble( .0225 );

RATE_EX_INTEREST = AsHelper.ToDouble( .025 );

RATE_EX_NW_LI_ELECTED_SA = AsHelper.ToDouble( 250 );

RATE_EX_NW_LI_MIN_SA = AsHelper.ToDouble( 250 );

RATE_EX_NW_LI_ELECTED_SA_MAX = AsHelper.ToDouble( 1000 );

RATE_EX_NW_LI_MIN_SA_MAX = AsHelper.ToDouble( 1000 );

RATE_EX_NSP_AGE = AsHelper.ToInt( 0 );

RATE_EX_RT_FACTOR = AsHelper.ToDouble( .1 );
}
 
				
/// 
//			Lookup up Mortality based on the difference in the <table name='MortalityRateSource'/>.
/// 
String mortalityTableDescription = RATE_EX_MORT;

// Parameters for life 1's mortality rows: table description, gender and tobacco basis.
System.Data.SqlClient.SqlParameter[] sqlParamsA = 
							{ 
								new System.Data.SqlClient.SqlParameter("MortalityTableDescription", mortalityTableDescription), 
								new System.Data.SqlClient.SqlParameter("Life1_Gender", life1GenderA), 
								new System.Data.SqlClient.SqlParameter("Life1_TobaccoPremiumBasis", life1TobaccoA)
							}; 
// Loads a map from keys of the form description_Criteria3_IntegerCriteria to Rate, covering every
// row for that table, gender and tobacco. The map is handed to the mortality array function.
var rtMortalityParamsA = NinjectKernelHelper.GetKernel().Get<ISqlHelper>().SelectMap(@"SELECT RateDescription + '_' + Criteria3 + '_' + CAST(IntegerCriteria AS VarChar), Rate FROM AsRate WHERE RateDescription = @MortalityTableDescription AND Criteria1 = @Life1_Gender AND Criteria2 = @Life1_TobaccoPremiumBasis", sqlParamsA); 

var life1MortalityRates = new List<double?>( Enumerable.Repeat<double?>( internalZero , duration ) );

// life1MortalityRates starts as duration zeros and is passed by ref, so the called function can
// fill or replace it from the loaded map and life 1's issue age.
Function_WLIllustrationCalcMortalityRateArray.Execute(illusCtx, mortalityTableDescription, duration, life1IssueAgeA, rtMortalityParamsA, ref life1MortalityRates );

System.Data.SqlClient.SqlParameter[] sqlParamsB = 
							{ 
								new System.Data.SqlClient.SqlParameter("MortalityTableDescription", mortalityTableDescription), 
								new System.Data.SqlClient.SqlParameter("Life2_Gender", life2GenderA), 
								new System.Data.SqlClient.SqlParameter("Life2_TobaccoPremiumBasis", life2TobaccoA)
							}; 
// Runs the same query for life 2 with its own gender and tobacco.
var rtMortalityParamsB = NinjectKernelHelper.GetKernel().Get<ISqlHelper>().SelectMap(@"SELECT RateDescription + '_' + Criteria3 + '_' + CAST(IntegerCriteria AS VarChar), Rate FROM AsRate WHERE RateDescription = @MortalityTableDescription AND Criteria1 = @Life2_Gender AND Criteria2 = @Life2_TobaccoPremiumBasis", sqlParamsB); 

var life2MortalityRates = new List<double?>( Enumerable.Repeat<double?>( internalZero , duration ) );

Function_WLIllustrationCalcMortalityRateArray.Execute(illusCtx, mortalityTableDescription, duration, life2IssueAgeA, rtMortalityParamsB, ref life2MortalityRates );

// Per-life multiplier table, queried below with Duration 0 and the product code.
rateTableName = System.Convert.ToString( "SLF_WL_MORT_FACTOR" );

String product = RATE_EX_PRODUCT;

double life1WLMortFactor = 0;

double life2WLMortFactor = 0;

using (var life1MortFactorRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(rateTableName, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value)) 

					{
life1MortFactorRequest.RateCriteria.SetCriteriaFromMapping("Gender", life1GenderA);

life1MortFactorRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", life1TobaccoA);

life1MortFactorRequest.RateCriteria.SetCriteriaFromMapping("Product", product);

life1MortFactorRequest.RateCriteria.SetCriteriaFromMapping("Duration", internalZeroInt);

life1WLMortFactor = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate( life1MortFactorRequest );

}

using (var life2MortFactorRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(rateTableName, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value)) 

					{
life2MortFactorRequest.RateCriteria.SetCriteriaFromMapping("Gender", life2GenderA);

life2MortFactorRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", life2TobaccoA);

life2MortFactorRequest.RateCriteria.SetCriteriaFromMapping("Product", product);

life2MortFactorRequest.RateCriteria.SetCriteriaFromMapping("Duration", internalZeroInt);

life2WLMortFactor = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate( life2MortFactorRequest );

}

// Both multipliers are kept in PremiumsDataCollection as well as applied below.
AsHelper.CollectionSetValue(PremiumsDataCollection,"Life1MortFactorKey", life1WLMortFactor );

AsHelper.CollectionSetValue(PremiumsDataCollection,"Life2MortFactorKey", life2WLMortFactor );

// Scales each year's mortality rate by the life's multiplier in place; for example, 4.2 per
// thousand times 0.9 gives 3.78. Each entry must be non-null, since .Value throws on null.
AsHelper.Resize(ref life1MortalityRates , AsHelper.GetMinLength(life1MortalityRates) ); 
for( int life1MortalityRates_index = 0 ; life1MortalityRates_index < life1MortalityRates.Count ; ++life1MortalityRates_index ) 
					{ 
				
life1MortalityRates[life1MortalityRates_index] = life1MortalityRates[life1MortalityRates_index].Value * life1WLMortFactor;
	}

AsHelper.Resize(ref life2MortalityRates , AsHelper.GetMinLength(life2MortalityRates) ); 
for( int life2MortalityRates_index = 0 ; life2MortalityRates_index < life2MortalityRates.Count ; ++life2MortalityRates_index ) 
					{ 
				
life2MortalityRates[life2MortalityRates_index] = life2MortalityRates[life2MortalityRates_index].Value * life2WLMortFactor;
	}

// The stored arrays hold the scaled standard rates, before the rating is applied.
AsHelper.CollectionSetValue(PremiumsDataCollection,"Life1_MortalityRateArrayKey", life1MortalityRates );

AsHelper.CollectionSetValue(PremiumsDataCollection,"Life2_MortalityRateArrayKey", life2MortalityRates );

var life1RatedMortalityRates = new List<double?>();

var life2RatedMortalityRates = new List<double?>();

// The rated lists start empty and are sized through AsHelper.Resize from the standard arrays'
// GetMinLength before the loop fills each slot.
AsHelper.Resize(ref life1RatedMortalityRates , AsHelper.GetMinLength(life1MortalityRates) ); 
for( int k = 0 ; k < life1RatedMortalityRates.Count ; ++k ) 
					{ 
				
// The rated rate is the standard rate times the life's rating, capped at 1000 per thousand. For
// example, 400 * 3 = 1200 is cut to 1000, which makes that year's survival 1 - 1000 * 0.001 = 0.
life1RatedMortalityRates[k] = 
						AsHelper.MinOf(1000d , life1MortalityRates[k].Value * ratePercLife1A);
}

AsHelper.Resize(ref life2RatedMortalityRates , AsHelper.GetMinLength(life2MortalityRates) ); 
for( int k = 0 ; k < life2RatedMortalityRates.Count ; ++k ) 
					{ 
				
life2RatedMortalityRates[k] = 
						AsHelper.MinOf(1000d , life2MortalityRates[k].Value * ratePercLife2A);
}

AsHelper.CollectionSetValue(PremiumsDataCollection,"Life1_RatedMortalityRateArrayKey", life1RatedMortalityRates );

AsHelper.CollectionSetValue(PremiumsDataCollection,"Life2_RatedMortalityRateArrayKey", life2RatedMortalityRates );

/// 
//				Initialize collections for survival and present value arrays.
/// 
var life1SurvivalArray = new List<double?>( Enumerable.Repeat<double?>( 0d , duration ) );

var life2SurvivalArray = new List<double?>( Enumerable.Repeat<double?>( 0d , duration ) );

var life1RatedSurvivalArray = new List<double?>( Enumerable.Repeat<double?>( 0d , duration ) );

var life2RatedSurvivalArray = new List<double?>( Enumerable.Repeat<double?>( 0d , duration ) );

var jointMortalityArray = new List<double?>( Enumerable.Repeat<double?>( 0d , duration ) );

var jointRatedMortalityArray = new List<double?>( Enumerable.Repeat<double?>( 0d , duration ) );

var jointSurvivalArray = new List<double?>( Enumerable.Repeat<double?>( 0d , duration ) );

var jointSurvivalAltArray = new List<double?>( Enumerable.Repeat<double?>( 0d , duration ) );

var jointRatedSurvivalArray = new List<double?>( Enumerable.Repeat<double?>( 0d , duration ) );

var annuityFactorArray = new List<double?>( Enumerable.Repeat<double?>( 0d , duration ) );

var ratedAnnuityFactorArray = new List<double?>( Enumerable.Repeat<double?>( 0d , duration ) );

var pvMortalityArray = new List<double?>( Enumerable.Repeat<double?>( 0d , duration ) );

var ratedPvMortalityArray = new List<double?>( Enumerable.Repeat<double?>( 0d , duration ) );

var jointRatedSurvivalAltArray = new List<double?>( Enumerable.Repeat<double?>( 0d , duration ) );

// Running values carried from year to year; each year builds on the previous one, so the loop must
// run in year order.
double life1Survival = internalZero;

double life2Survival = internalZero;

double life1RatedSurvival = internalZero;

double life2RatedSurvival = internalZero;

double jointMortality = internalZero;

double jointRatedMortality = internalZero;

double jointSurvival = internalZero;

double jointSurvivalAlt = internalZero;

double jointRatedSurvival = internalZero;

double jointRatedSurvivalAlt = internalZero;

double annuityFactor = internalZero;

double ratedAnnuityFactor = internalZero;

double pvMortality = internalZero;

double ratedPvMortality = internalZero;

// Holds 1 / (1 + RATE_EX_INTEREST), the one-year discount factor; for example, SSPPL's 0.065 gives
// about 0.93897.
double one_plus_i = internalUnity / ( internalUnity + RATE_EX_INTEREST );

// Annuity factor terms are added only for policy years below this limit from SegmentRulesMap.
int durLimit = AsHelper.ToInt( AsHelper.ItemAtIndex(SegmentRulesMap,"COIDurationFromMap") );

double jointRatingFactorCalculated = internalZero;

// Each index is one illustrated year; policyYear is index + 1 and is also the discount exponent.
for(int mdx = 0; mdx < duration; mdx ++) 
					{ 
				
int month = mdx;

int policyYear = month + internalConstantNumberOne;

double life1MortalityRate = AsHelper.ToDouble( AsHelper.ItemAtIndex(life1MortalityRates,month) );

double life2MortalityRate = AsHelper.ToDouble( AsHelper.ItemAtIndex(life2MortalityRates,month) );

double life1MortalityRateRated = AsHelper.ToDouble( AsHelper.ItemAtIndex(life1RatedMortalityRates,month) );

double life2MortalityRateRated = AsHelper.ToDouble( AsHelper.ItemAtIndex(life2RatedMortalityRates,month) );

// Attained age for the year; for example, issue age 60 at index 0 gives 61.
int life1AttainedAge = policyYear + life1IssueAgeA;

int life2AttainedAge = policyYear + life2IssueAgeA;

// Individual cumulative survival is built for every lives type except "03". For "03" the four
// survival values stay 0 and are stored as 0.
if( lifeType != LIVES_TYPE_JOINT_FIRST_KEY ) 
					{ 
				
if( month == internalZeroInt ) 
					{ 
				
// Rates are per thousand, so a rate of 5 gives one-year survival 1 - 0.005 = 0.995. Later years
// multiply on; for example, 0.995 * (1 - 0.006) = 0.98903.
life1Survival = 1 - life1MortalityRate * 0.001;

life1RatedSurvival = 1 - life1MortalityRateRated * 0.001;

life2Survival = 1 - life2MortalityRate * 0.001;

life2RatedSurvival = 1 - life2MortalityRateRated * 0.001;
}

if( month > internalZeroInt ) 
					{ 
				
life1Survival *= 1 - life1MortalityRate * 0.001;

life2Survival *= 1 - life2MortalityRate * 0.001;

life1RatedSurvival *= 1 - life1MortalityRateRated * 0.001;

life2RatedSurvival *= 1 - life2MortalityRateRated * 0.001;
}

if( life1AttainedAge > MAXIMUM_ATTAINED_AGE ) 
					{ 
				
life1Survival = internalZero;

life1RatedSurvival = internalZero;
}

if( life2AttainedAge > MAXIMUM_ATTAINED_AGE ) 
					{ 
				
life2Survival = internalZero;

life2RatedSurvival = internalZero;
}
}

// First-death form. Year 1 mortality is the chance that at least one life dies. Later years scale
// that chance by jointSurvival, which still holds last year's value because it is updated further
// down.
if( lifeType == LIVES_TYPE_JOINT_FIRST_KEY ) 
					{ 
				
if( month == internalZeroInt ) 
					{ 
				
// For example, rates of 5 and 8 give 1 - 0.995 * 0.992 = 0.01296.
jointMortality = 1 - (1 - life1MortalityRate * 0.001) * (1 - life2MortalityRate * 0.001);

jointRatedMortality = 1 - (1 - life1MortalityRateRated * 0.001) * (1 - life2MortalityRateRated * 0.001);
}

if( month > internalZeroInt ) 
					{ 
				
jointMortality = jointSurvival * (1 - (1 - life1MortalityRate * 0.001) * (1 - life2MortalityRate * 0.001));

jointRatedMortality = jointRatedSurvival * (1 - (1 - life1MortalityRateRated * 0.001) * (1 - life2MortalityRateRated * 0.001));
}
}

// Last-survivor form, using this year's individual survivals, which the block above has already
// updated.
if( lifeType == LIVES_TYPE_JOINT_LAST_KEY ) 
					{ 
				
if( month == internalZeroInt ) 
					{ 
				
// Simplifies to (1 - S1)(1 - S2), the chance both lives have died by the end of year 1; for
// example, 0.995 and 0.992 give 0.005 * 0.008 = 0.00004.
jointMortality = 1 - (1 - (1 - life1Survival) * (1 - life2Survival));

jointRatedMortality = 1 - (1 - (1 - life1RatedSurvival) * (1 - life2RatedSurvival));
}

if( month > internalZeroInt ) 
					{ 
				
if( jointSurvival > internalZero ) 
					{ 
				
// Works out to the previous jointSurvival minus this year's last-survivor probability, that is,
// the drop over the year. The previous value is still in jointSurvival because its update comes
// later. A previous value of zero gives zero mortality instead.
jointMortality = (1 - (1 - (1 - life1Survival) * (1 - life2Survival)) / jointSurvival) * jointSurvival;
}

if( jointSurvival == internalZero ) 
					{ 
				
jointMortality = internalZero;
}

if( jointRatedSurvival > internalZero ) 
					{ 
				
jointRatedMortality = (1 - (1 - (1 - life1RatedSurvival) * (1 - life2RatedSurvival)) / jointRatedSurvival) * jointRatedSurvival;
}

if( jointRatedSurvival == internalZero ) 
					{ 
				
jointRatedMortality = internalZero;
}
}
}

// Same shape as "02", but based on jointSurvivalAlt, which holds the last-survivor probability for
// this type while jointSurvival holds the joint-life product.
if( lifeType == LIVES_TYPE_JOINT_LAST_ALT_KEY ) 
					{ 
				
if( month == internalZeroInt ) 
					{ 
				
jointMortality = 1 - (1 - (1 - life1Survival) * (1 - life2Survival));

jointRatedMortality = 1 - (1 - (1 - life1RatedSurvival) * (1 - life2RatedSurvival));
}

if( month > internalZeroInt ) 
					{ 
				
jointMortality = (1 - (1 - (1 - life1Survival) * (1 - life2Survival)) / jointSurvivalAlt) * jointSurvivalAlt;

jointRatedMortality = (1 - (1 - (1 - life1RatedSurvival) * (1 - life2RatedSurvival)) / jointRatedSurvivalAlt) * jointRatedSurvivalAlt;

// The guarded assignments below set the values kept for the year; a previous alt survival of zero
// gives zero mortality.
if( jointSurvivalAlt > internalZero ) 
					{ 
				
jointMortality = (1 - (1 - (1 - life1Survival) * (1 - life2Survival)) / jointSurvivalAlt) * jointSurvivalAlt;
}

if( jointSurvivalAlt == internalZero ) 
					{ 
				
jointMortality = internalZero;
}

if( jointRatedSurvivalAlt > internalZero ) 
					{ 
				
jointRatedMortality = (1 - (1 - (1 - life1RatedSurvival) * (1 - life2RatedSurvival)) / jointRatedSurvivalAlt) * jointRatedSurvivalAlt;
}

if( jointRatedSurvivalAlt == internalZero ) 
					{ 
				
jointRatedMortality = internalZero;
}
}
}

// jointSurvival is updated only after the mortality blocks, so those blocks read last year's
// value. For "02" it becomes the last-survivor probability 1 - (1 - S1)(1 - S2).
if( lifeType == LIVES_TYPE_JOINT_LAST_KEY ) 
					{ 
				
jointSurvival = 1 - (1 - life1Survival) * (1 - life2Survival);

jointRatedSurvival = 1 - (1 - life1RatedSurvival) * (1 - life2RatedSurvival);
}

// For every other type, jointSurvival is the accumulated product of both lives' one-year
// survivals; for example, 0.995 * 0.992 = 0.98704 in year 1.
if( lifeType != LIVES_TYPE_JOINT_LAST_KEY ) 
					{ 
				
if( month == internalZeroInt ) 
					{ 
				
jointSurvival = (1 - life1MortalityRate * 0.001) * (1 - life2MortalityRate * 0.001);

jointRatedSurvival = (1 - life1MortalityRateRated * 0.001) * (1 - life2MortalityRateRated * 0.001);
}

if( month > internalZeroInt ) 
					{ 
				
jointSurvival = jointSurvival * (1 - life1MortalityRate * 0.001) * (1 - life2MortalityRate * 0.001);

jointRatedSurvival = jointRatedSurvival * (1 - life1MortalityRateRated * 0.001) * (1 - life2MortalityRateRated * 0.001);
}
}

// Type "04" keeps the last-survivor probability separately for next year's mortality step.
if( lifeType == LIVES_TYPE_JOINT_LAST_ALT_KEY ) 
					{ 
				
jointSurvivalAlt = 1 - (1 - life1Survival) * (1 - life2Survival);

jointRatedSurvivalAlt = 1 - (1 - life1RatedSurvival) * (1 - life2RatedSurvival);
}

if( policyYear < durLimit ) 
					{ 
				
if( month == internalZeroInt ) 
					{ 
				
annuityFactor = 1 + jointSurvival * AsHelper.Pow(one_plus_i , (double)policyYear);

ratedAnnuityFactor = 1 + jointRatedSurvival * AsHelper.Pow(one_plus_i , (double)policyYear);
}

if( month > internalZeroInt ) 
					{ 
				
annuityFactor += jointSurvival * AsHelper.Pow(one_plus_i , (double)policyYear);

ratedAnnuityFactor += jointRatedSurvival * AsHelper.Pow(one_plus_i , (double)policyYear);
}
}

// Present value of joint mortality, summed over all illustrated years with no durLimit cut-off.
if( month == internalZeroInt ) 
					{ 
				
pvMortality = jointMortality * AsHelper.Pow(one_plus_i , (double)policyYear);

ratedPvMortality = jointRatedMortality * AsHelper.Pow(one_plus_i , (double)policyYear);
}

if( month > internalZeroInt ) 
					{ 
				
pvMortality += jointMortality * AsHelper.Pow(one_plus_i , (double)policyYear);

ratedPvMortality += jointRatedMortality * AsHelper.Pow(one_plus_i , (double)policyYear);
}

// Records each running value for the year; below, the four PV and annuity lists are read only at
// their last index.
life1SurvivalArray[month] = life1Survival;

life2SurvivalArray[month] = life2Survival;

jointSurvivalArray[month] = jointSurvival;

jointSurvivalAltArray[month] = jointSurvivalAlt;

jointMortalityArray[month] = jointMortality;

jointRatedMortalityArray[month] = jointRatedMortality;

life1RatedSurvivalArray[month] = life1RatedSurvival;

life2RatedSurvivalArray[month] = life2RatedSurvival;

jointRatedSurvivalArray[month] = jointRatedSurvival;

jointRatedSurvivalAltArray[month] = jointRatedSurvivalAlt;

annuityFactorArray[month] = annuityFactor;

ratedAnnuityFactorArray[month] = ratedAnnuityFactor;

pvMortalityArray[month] = pvMortality;

ratedPvMortalityArray[month] = ratedPvMortality;
}

// The last entries hold the full sums, and reading them needs duration of at least 1.
double totalPvMortality = AsHelper.ToDouble( AsHelper.ItemAtIndex(pvMortalityArray,duration - 1) );

double totalRatedPvMortality = AsHelper.ToDouble( AsHelper.ItemAtIndex(ratedPvMortalityArray,duration - 1) );

double totalAnnuityFactor = AsHelper.ToDouble( AsHelper.ItemAtIndex(annuityFactorArray,duration - 1) );

double totalRatedAnnuityFactor = AsHelper.ToDouble( AsHelper.ItemAtIndex(ratedAnnuityFactorArray,duration - 1) );

// Level premiums per thousand: PV of mortality times 1000 divided by the annuity factor; for
// example, PV 0.036 and factor 3.0 give 12.0.
double standardPremiumPerM = totalPvMortality * 1000 / totalAnnuityFactor;

double ratedPremiumPerM = totalRatedPvMortality * 1000 / totalRatedAnnuityFactor;

jointRatingFactorCalculated = AsHelper.ToDouble( AsHelper.Round(ratedPremiumPerM / standardPremiumPerM - 1 , 3) );

double singleCOIRate = 0;

double jointCOIRate = 0;

String jointGender = String.Empty;

String jointTobacco = String.Empty;

// Extra check for last-survivor type "02" when one life is rated above the limit: the factor is
// capped by how far the single life's COI exceeds the joint COI.
if( lifeType == LIVES_TYPE_JOINT_LAST_KEY ) 
					{ 

if( ratePercLife1A > tableRatingLimit || ratePercLife2A > tableRatingLimit ) 
					{ 
				
// The band key is passed through to both base COI rate calls.
String bandKey = System.Convert.ToString( AsHelper.ItemAtIndex(PremiumsDataCollection,"BandKey") );

// Starts at 1 and stays 1 unless the life at or under the limit is rated above 1, so that the
// lookup below runs.
double singleRatingFactor = internalUnity;

int singleIssueAgeA = 0;

String singleGenderA = String.Empty;

String singleTobaccoA = String.Empty;

double singleRatingKeyInt = 0;

int singleRatingKey = 0;

// Chooses the life at or under the limit as the single life. If both lives exceed the limit,
// neither block runs and the defaults go on: age 0, empty gender and tobacco, and key 0.
if( ratePercLife1A <= tableRatingLimit ) 
					{ 
				
singleIssueAgeA = life1IssueAgeA;

singleGenderA = life1GenderA;

singleTobaccoA = life1TobaccoA;

singleRatingKeyInt = ratePercLife1A * 100;

singleRatingKey = AsHelper.ToInteger( singleRatingKeyInt );
}

if( ratePercLife2A <= tableRatingLimit ) 
					{ 
				
singleIssueAgeA = life2IssueAgeA;

singleGenderA = life2GenderA;

singleTobaccoA = life2TobaccoA;

singleRatingKeyInt = ratePercLife2A * 100;

singleRatingKey = AsHelper.ToInteger( singleRatingKeyInt );
}

// Single-rating lookup for the chosen life, run only when its rating is above 1. As on the single
// path, the key is rating * 100 and the duration is issue age + 1.
if( ( ratePercLife1A > internalUnity && ratePercLife1A <= tableRatingLimit ) || ( ratePercLife2A > internalUnity && ratePercLife2A <= tableRatingLimit ) ) 
					{ 
				
ProductShortName = System.Convert.ToString( NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy,"ProductShortName")  );

if( ProductShortName == "SLF_SSPPL" ) 
					{ 
				
RATE_EX_CV = System.Convert.ToString( "SLF_SSPPL_CV" );

RATE_EX_MORT = System.Convert.ToString( "SLF_SSPPL_MORT_RATE" );

RATE_EX_PRODUCT = System.Convert.ToString( "SSPPL" );

RATE_EX_NCPI = System.Convert.ToString( "SLF_SSPPL_NCPI_RATE" );

RATE_EX_NCPI_BLENDED = System.Convert.ToString( "SLF_WL_NCPI_BLENDED" );

RATE_EX_NPR = System.Convert.ToString( "SLF_SSPPL_NPR_RATE" );

RATE_EX_JOINT_RATING = System.Convert.ToString( "SLF_SSPPL_JOINT_RATING" );

RATE_EX_SINGLE_RATING = System.Convert.ToString( "SLF_SSPPL_SINGLE_RATING" );

RATE_EX_RPU = System.Convert.ToString( "SLF_SSPPL_RPU" );

RATE_EX_INTEREST = AsHelper.ToDouble( .065 );

RATE_EX_NSP_AGE = AsHelper.ToInt( 4 );
}
 
if( ProductShortName == "SLF_PAR" ) 
					{ 
				
RATE_EX_CV = System.Convert.ToString( "SLF_PAR_GCSV" );

RATE_EX_MORT = System.Convert.ToString( "SLF_PAR_MORT" );

RATE_EX_PRODUCT = System.Convert.ToString( "SPAR" );

RATE_EX_NCPI = System.Convert.ToString( "SLF_PAR_NCPI" );

RATE_EX_NCPI_BLENDED = System.Convert.ToString( "SLF_WL_NCPI_BLENDED" );

RATE_EX_NPR = System.Convert.ToString( "SLF_SSPPL_NPR_RATE" );

RATE_EX_JOINT_RATING = System.Convert.ToString( "SLF_PAR_JOINT_RATING" );

RATE_EX_SINGLE_RATING = System.Convert.ToString( "SLF_PAR_SINGLE_RATING" );

RATE_EX_RPU_NSP = System.Convert.ToString( "SLF_PAR_RPU_NSP" );

RATE_EX_RPU_RF = System.Convert.ToString( "SLF_PAR_RPU_RF" );

RATE_EX_RENEW_CAP = AsHelper.ToDouble( .035 );

RATE_EX_RENEW_MIN = AsHelper.ToDouble( .0225 );

RATE_EX_INTEREST = AsHelper.ToDouble( .025 );

RATE_EX_NW_LI_ELECTED_SA = AsHelper.ToDouble( 250 );

RATE_EX_NW_LI_MIN_SA = AsHelper.ToDouble( 250 );

RATE_EX_NW_LI_ELECTED_SA_MAX = AsHelper.ToDouble( 1000 );

RATE_EX_NW_LI_MIN_SA_MAX = AsHelper.ToDouble( 1000 );

RATE_EX_NSP_AGE = AsHelper.ToInt( 0 );

RATE_EX_RT_FACTOR = AsHelper.ToDouble( .1 );
}
 
COIType = System.Convert.ToString( AsHelper.ItemAtIndex(SegmentRulesMap,"COITypeFromMap") );

rateTableName = RATE_EX_SINGLE_RATING;

int singleDurationA = singleIssueAgeA + 1;

using (var singleRatingRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(rateTableName, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value)) 

					{
singleRatingRequest.RateCriteria.SetCriteriaFromMapping("Gender", singleGenderA);

singleRatingRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", singleTobaccoA);

singleRatingRequest.RateCriteria.SetCriteriaFromMapping("COIType", COIType);

singleRatingRequest.RateCriteria.SetCriteriaFromMapping("Rating", singleRatingKey);

singleRatingRequest.RateCriteria.SetCriteriaFromMapping("Duration", singleDurationA);

singleRatingRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", singleIssueAgeA);

singleRatingFactor = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate( singleRatingRequest );

}
}

var singleCOIRates = new List<double?>();

// Gets base COI rates for the chosen life as a single life; the empty list is passed by ref so the
// call can supply the array.
Function_WLIllustrationCalcBaseCOIRateArray.Execute(illusCtx, duration, singleIssueAgeA, IllustrationEffectiveDate, singleGenderA, singleTobaccoA, bandKey, LIVES_TYPE_SINGLE_KEY, SegmentRulesMap, ref singleCOIRates );

// Unless either rating is exactly 1, multiplies each rate by 1 + singleRatingFactor; for example,
// a factor of 0.5 gives 1.5 times the rate.
if( ratePercLife1A != internalUnity && ratePercLife2A != internalUnity ) 
					{ 
				
AsHelper.Resize(ref singleCOIRates , AsHelper.GetMinLength(singleCOIRates) ); 
for( int singleCOIRates_index = 0 ; singleCOIRates_index < singleCOIRates.Count ; ++singleCOIRates_index ) 
					{ 
				
singleCOIRates[singleCOIRates_index] = singleCOIRates[singleCOIRates_index].Value * ( 1 + singleRatingFactor );
	}
}

// Only the first year's rate enters the comparison.
singleCOIRate = AsHelper.ToDouble( AsHelper.ItemAtIndex(singleCOIRates,0) );

jointGender = JOINT_EQUIVALENT_GENDER;

jointTobacco = JOINT_EQUIVALENT_TOBACCO;

singleCOIRates = new List<double?>( Enumerable.Repeat<double?>( internalZero , duration ) );

// Joint last-survivor base COI at the joint age, using the joint-equivalent gender and tobacco;
// the list is reset to duration zeros first.
Function_WLIllustrationCalcBaseCOIRateArray.Execute(illusCtx, duration, jointAge, IllustrationEffectiveDate, jointGender, jointTobacco, bandKey, LIVES_TYPE_JOINT_LAST_KEY, SegmentRulesMap, ref singleCOIRates );

jointCOIRate = AsHelper.ToDouble( AsHelper.ItemAtIndex(singleCOIRates,0) );

jointRatingFactorCalculated = AsHelper.MinOf(singleCOIRate / jointCOIRate - 1 , jointRatingFactorCalculated);
}
}

// Runs the table-name setup again before the joint-rating table lookup.
ProductShortName = System.Convert.ToString( NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy,"ProductShortName")  );

if( ProductShortName == "SLF_SSPPL" ) 
					{ 
				
RATE_EX_CV = System.Convert.ToString( "SLF_SSPPL_CV" );

RATE_EX_MORT = System.Convert.ToString( "SLF_SSPPL_MORT_RATE" );

RATE_EX_PRODUCT = System.Convert.ToString( "SSPPL" );

RATE_EX_NCPI = System.Convert.ToString( "SLF_SSPPL_NCPI_RATE" );

RATE_EX_NCPI_BLENDED = System.Convert.ToString( "SLF_WL_NCPI_BLENDED" );

RATE_EX_NPR = System.Convert.ToString( "SLF_SSPPL_NPR_RATE" );

RATE_EX_JOINT_RATING = System.Convert.ToString( "SLF_SSPPL_JOINT_RATING" );

RATE_EX_SINGLE_RATING = System.Convert.ToString( "SLF_SSPPL_SINGLE_RATING" );

RATE_EX_RPU = System.Convert.ToString( "SLF_SSPPL_RPU" );

RATE_EX_INTEREST = AsHelper.ToDouble( .065 );

RATE_EX_NSP_AGE = AsHelper.ToInt( 4 );
}
 
if( ProductShortName == "SLF_PAR" ) 
					{ 
				
RATE_EX_CV = System.Convert.ToString( "SLF_PAR_GCSV" );

RATE_EX_MORT = System.Convert.ToString( "SLF_PAR_MORT" );

RATE_EX_PRODUCT = System.Convert.ToString( "SPAR" );

RATE_EX_NCPI = System.Convert.ToString( "SLF_PAR_NCPI" );

RATE_EX_NCPI_BLENDED = System.Convert.ToString( "SLF_WL_NCPI_BLENDED" );

RATE_EX_NPR = System.Convert.ToString( "SLF_SSPPL_NPR_RATE" );

RATE_EX_JOINT_RATING = System.Convert.ToString( "SLF_PAR_JOINT_RATING" );

RATE_EX_SINGLE_RATING = System.Convert.ToString( "SLF_PAR_SINGLE_RATING" );

RATE_EX_RPU_NSP = System.Convert.ToString( "SLF_PAR_RPU_NSP" );

RATE_EX_RPU_RF = System.Convert.ToString( "SLF_PAR_RPU_RF" );

RATE_EX_RENEW_CAP = AsHelper.ToDouble( .035 );

RATE_EX_RENEW_MIN = AsHelper.ToDouble( .0225 );

RATE_EX_INTEREST = AsHelper.ToDouble( .025 );

RATE_EX_NW_LI_ELECTED_SA = AsHelper.ToDouble( 250 );

RATE_EX_NW_LI_MIN_SA = AsHelper.ToDouble( 250 );

RATE_EX_NW_LI_ELECTED_SA_MAX = AsHelper.ToDouble( 1000 );

RATE_EX_NW_LI_MIN_SA_MAX = AsHelper.ToDouble( 1000 );

RATE_EX_NSP_AGE = AsHelper.ToInt( 0 );

RATE_EX_RT_FACTOR = AsHelper.ToDouble( .1 );
}
 
rateTableName = RATE_EX_JOINT_RATING;

jointGender = JOINT_EQUIVALENT_GENDER;

jointTobacco = JOINT_EQUIVALENT_TOBACCO;

COIType = System.Convert.ToString( AsHelper.ItemAtIndex(SegmentRulesMap,"COITypeFromMap") );

// aa is both the number of joint-rating entries requested and the bound of the search loops below.
int aa = AsHelper.ToInt( 16 );

var ageDiscount = new List<double?>( Enumerable.Repeat<double?>( 0d , aa ) );

// Looks up the joint-rating table by joint-equivalent gender and tobacco, lives type, COI type and
// joint age. GetRateArray is passed 1 and aa, and its result replaces the zero-filled list.
using (var RT00002698_RateRequest_0 = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(rateTableName, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value)) 

					{
RT00002698_RateRequest_0.RateCriteria.SetCriteriaFromMapping("Gender", jointGender);

RT00002698_RateRequest_0.RateCriteria.SetCriteriaFromMapping("Tobacco", jointTobacco);

RT00002698_RateRequest_0.RateCriteria.SetCriteriaFromMapping("LivesType", lifeType);

RT00002698_RateRequest_0.RateCriteria.SetCriteriaFromMapping("COIType", COIType);

RT00002698_RateRequest_0.RateCriteria.SetCriteriaFromMapping("Age", jointAge);

ageDiscount = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(RT00002698_RateRequest_0, internalConstantNumberOne, aa);

}

// Above the limit, the list is deep-cloned, a 0 is inserted at index 0 and aa becomes 17, so the
// descending search ends on a zero discount.
if( ratePercLife1A > tableRatingLimit || ratePercLife2A > tableRatingLimit ) 
					{ 

ageDiscount = AsHelper.DeepClone(ageDiscount) ; 
AsHelper.InsertItemAt((System.Collections.IList) ageDiscount, 0, (object) internalZero); 
aa = AsHelper.ToInt( 17 );
}

// The default factor is the last entry, kept when the ascending search below finds no match.
ratingFactor = AsHelper.ToDouble( AsHelper.ItemAtIndex(ageDiscount,aa-1) );

double tableIncrement = AsHelper.ToDouble( 0.25 );

double tableRating = internalZero;

double jointRatingPercent = internalZero;

double aDiscount = internalZero;

// Both ratings at or under the limit: walk the entries from the start, with tableRating rising
// 0.25 per entry, and take the first discount at least the calculated factor. For example,
// calculated 0.30 with entries 0.10, 0.20 and 0.35 stops at index 2 with percent 0.75. With no
// match the percent stays 4, which is 16 * 0.25.
if( ratePercLife1A <= tableRatingLimit && ratePercLife2A <= tableRatingLimit ) 
					{ 

tableRating = internalZero;

jointRatingPercent = 4;

for(int aDx = 0; aDx < aa; aDx ++) 
					{ 
				
int a = aDx;

tableRating += tableIncrement;

aDiscount = AsHelper.ToDouble( AsHelper.ItemAtIndex(ageDiscount,a) );

// A discount equal to the calculated factor counts as a match because of the >= test.
if( aDiscount >= jointRatingFactorCalculated ) 
					{ 
				
ratingFactor = aDiscount;

jointRatingPercent = tableRating;

if( TRUE ) 
					{ 
				
break;
}
}
}
}

// One rating above the limit: walk the entries from the last down, with tableRating starting at 4
// and falling 0.25 after each miss, but not below 0. An entry is taken when the joint COI raised
// by it is still below the single COI and the entry is under the calculated factor.
if( ratePercLife1A > tableRatingLimit || ratePercLife2A > tableRatingLimit ) 
					{ 
				
tableRating = 4;

jointRatingPercent = internalZero;

bool discountFound = FALSE;

for(int aDx = 0; aDx < aa; aDx ++) 
					{ 
				
int a = aDx;

// With aa = 17, the index runs 16, 15, ... 0, and index 0 is the inserted zero.
aDiscount = AsHelper.ToDouble( AsHelper.ItemAtIndex(ageDiscount,aa - a - 1) );

double adjustedJointCOI = jointCOIRate * ( 1 + aDiscount );

// For example, joint COI 4.0, single COI 6.0 and discount 0.4 give 4.0 * 1.4 = 5.6, which is below
// 6.0, so the entry is taken if 0.4 is also under the calculated factor.
if( adjustedJointCOI < singleCOIRate && aDiscount < jointRatingFactorCalculated ) 
					{ 
				
discountFound = TRUE;

ratingFactor = aDiscount;

jointRatingPercent = tableRating;

if( TRUE ) 
					{ 
				
break;
}
}

tableRating = AsHelper.MaxOf(internalZero , tableRating - tableIncrement);
}

// With no match, aDiscount still holds the last entry checked, the inserted zero, and tableRating
// has fallen to 0. So both the factor and the percent become 0, and flagC118 is raised.
if( discountFound == FALSE ) 
					{ 
				
ratingFactor = aDiscount;

jointRatingPercent = tableRating;

flagC118 = TRUE;
}
}

// The joint percent is kept in PremiumsDataCollection, and the factor goes into every year of the
// output array.
AsHelper.CollectionSetValue(PremiumsDataCollection,"JointRatingPercentKey", jointRatingPercent );

premRatings = new List<double?>( Enumerable.Repeat<double?>( ratingFactor , duration ) );
}
}

// A new dictionary replaces the caller's through ref and holds just the per-year array and the
// flag.
OutputsPatchCollection = new Dictionary<string,object>();

AsHelper.CollectionSetValue(OutputsPatchCollection,"RatingFactorArrayKey", premRatings );

AsHelper.CollectionSetValue(OutputsPatchCollection,"FlagC118Key", flagC118 );

// Returns the chosen factor, which on the single path is the non-juvenile one, or 0 when no rated
// path ran.
return ratingFactor;
}
}
}
