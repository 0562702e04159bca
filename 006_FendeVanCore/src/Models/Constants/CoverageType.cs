namespace FendeVan.Core.Models.Constants
{
    public enum CoverageType
    {
        /// <summary>
        /// This matches the ACORD object types CoverageProduct and CovOptionProduct.
        /// </summary>
        NonApplicable = 0,
        Coverage = 1,
        CovOption = 2,

        /// <summary>
        /// The policy's base coverage, as against the additional coverages added to it.
        /// </summary>
        Base = 55,
        Additional = 56,

        // The IPA services' coverage levels; the client's constants (FendeVan.Clients.Quanedor.Core.Constants.CoverageType)
        // give ChildCovOption 3, Option 4 and SousOption 5.
        CovOptionEnfant = 3,
        Option = 4,
        SubOption = 5,
        Addin = 6,
        Avenant = 7,
        AvenantGarantie = 8,
        AvenantPolice = 9,
        BaseCoverage = 10,
        BasePlan = 11,
        Basic = 12,
        Benefit = 13,
        CoverageDepDUnAssure = 14,
        Death = 15,
        Disability = 16,
        Face = 17,
        Family = 18,
        FormRider = 19,
        Garantie = 20,
        GroupRating = 21,
        HL = 22,
        IP = 23,
        IPA = 24,
        IPARider = 25,
        Individual = 26,
        Insured = 27,
        LevelB = 28,
        LevelC = 29,
        LevelD = 30,
        Life = 31,
        MainProtection = 32,
        OPTION_MG = 33,
        OptionWithNoCost = 34,
        Orginal = 35,
        // the web's coverage handler's level for the pension and unemployment benefits (value chosen).
        PensionOrUnemployment = 61,
        Plan = 36,
        PowerOfAttorney = 37,
        Primaire = 38,
        Primary = 39,
        Principal = 40,
        Product = 41,
        ProductCoverage = 42,
        Protection = 43,
        Rider = 44,
        RiderBase = 45,
        RiderBenefit = 46,
        RiderBenefitOption = 47,
        RiderOption = 48,
        Special = 49,
        SubProtection = 50,
        SumInsuredUpTo100k = 51,
        SumInsuredUpTo25k = 52,
        TempOneA1E = 53,
        UniqueGarantie = 54,
        // Kinds the web's cotation screen names; values chosen where nothing tells.
        Waiver = 1056101,
        Cyclist = 1056102,
        RiderParentWaiverOfDeductiblesOptions = 1056103,
        // The benefits (disability) coverage kind the web's comparison report names; value chosen.
        Prestations = 1056104
    }
}
