/*
 * Holds fixed GUID strings that identify products, so code compares against a named constant
 * rather than a literal. Some entries are upper case and one is lower case, so an ordinal
 * comparison must match the case as stored here.
 */
namespace FendeVan.Engine.Library.Constants
{
    public static class ProductCode
    {
        public const string SunTerm = "3FD46E3B-0839-4906-BC46-064E697A18BC";
        public const string SunSpectrum = "89C12719-5145-4582-A36B-8EF3263E4822";
        public const string SyleRoGIF = "7051bfdb-b8de-4df9-8327-32db6a67ec36";
        public const string SyleRotimeAdvantageGIF = "d5aad4cf-d674-44ce-aa8f-93a301d16846";
        public const string SunCriticalIllness = "F61B9312-7834-4650-AD50-35E9F3E222AE";
        public const string DranorixTerm = "D2EE04F3-8B2B-4745-8AFC-770CAFA8F5EA";
        public const string DranorixWholeLife = "B30AF07A-B7E5-11DD-AC45-987656D89593";
    }
}
