namespace FendeVan.Core.Models.Constants
{
    public enum CoverageProductCode
    {
        /// <summary>
        /// These are stored product codes, not a sequence.
        /// </summary>
        Base = 4,
        // 014's quick compare: AP_BASE (the base product it leaves out) is a code chosen here.
        AP_BASE = 673,
        Term = 8,
        ChronicIllness = 20,
        ChildrensLevelTermRider = 22,
        SpouseTermRider = 25,

        /// <summary>
        /// AccidentalDisabilityRider
        /// </summary>
        AccidentalDisabilityBenefit = 31,

        GuaranteedInsurability = 33,
        AccidentalDeathBenefit = 34,

        /// <summary>
        /// Waiver of Cost of Insurance
        /// </summary>
        WaiverSpecifiedPremium = 35,

        WaiverMontlyDeductions = 36,
        InvoluntaryUnemploymentWaiverOfPremium = 38,

        CriticalIllnessPremium = 42,
        DeathBenefit = 45,

        WaiverDeath = 48,
        WaiverDisability = 49,
        WaiverDeathAndDisability = 50,

        DisabilityIncome = 65,

        ReturnOfPremium = 68,
        ReturnOfPremiumOnCancellationOrExpiry = 69,

        /// <summary>
        /// Life Income Duration
        /// </summary>
        LossOfIndependentExistance = 70,

        ReturnOfPremiumOnDeath = 71,
        LongTermCare = 72,
        NoneCriticalIllness = 73,
        AccidentalDeathBenefitCommonCarrier = 75,
        IncomeTerm = 76,
        ReturnOfPremiumSurrender = 77,
        ReturnOfPremiumExpriration = 78,
        TermAdditionalInsured = 80,
        TerminalIllness = 87,
        PresumptiveDisabilityForSpecificLoss = 88,
        AccidentalDeathAndDismemberment = 133,
        PartnerProtection = 165,

        CriticalIllness = 500,
        BusinessValueProtection = 650,
        // The health and disability coverages and riders the proposal service (048) names: no
        // list gives their codes, the values are chosen (701 on).
        soins = 701,
        SoinsJeune = 702,
        baseImm = 703,
        baseC = 704,
        exondJ = 705,
        exond = 706,
        SoinsExtIndependant = 707,
        SoinsExtIndepBenefPut = 708,
        ipApresSeulePeriodePermanente = 709,
        IpApresSeulePeriodePermanente2 = 710,
        exp = 711,
        expPPLGPPPH = 712,
        exd = 713,
        exndPPPH = 714,
        IPDispozMlade = 715,
        IPDispozFamille = 716,

        // Quanedor products the policy validator names: the children's insurance, the autonomy option and the drug rider carry the codes of
        // 014's product list; Enfant20 and Conjoint stand in no list, their values are chosen.
        Enfant = 1037419009,
        Enfant20 = 1037419020,
        OptionAutonomie = 1037418120,
        RegimeEtenduMedicaments = 1037458710,
        Conjoint = 1037458730,
        // The critical illness options that keep the family insured (GRP options of MG T65, T75 and
        // T75 CPP) that the coverage validator names: no list gives their codes, the values are chosen.
        MG50ANS_MGASSMAINTENUEFAMILI = 1037418350,
        MG60ANS_MGASSMAINTENUEFAMILI = 1037418360,
        MG60ANS_MGASSMAINTENUEFAMILI_CONJ = 1037418361,
        AvenantProtectionIncapaciteTotaleRapproche = 652,
        CPP = 653,
        CPPIncluantEXO = 654,
        DrugCover = 655,
        ECRP = 656,
        EXOGarantiComp = 657,
        FAM_ACCI_I = 658,
        GarantieComplementaireHorsQuebec = 659,
        IPARPPP = 660,
        LES = 661,
        LES2000 = 662,
        LesSoinsHospitaliers = 663,
        LesSoinsMedicaux = 664,
        MonBonusCreditFracture = 665,
        OPT_AUTONOMIE = 666,
        RenteMensuelleCreditMBCr = 669,
        RentesDecesMoniAutonomieDbtCotSpciale = 670,
        RentesDecesMoniAutonomieMoinsDebtCotSpe = 671,
        RentesDecesMoniAutonomiePasCotSpciale = 672,
        RenteJumelierMax1037419005 = 1037419005,
        RenteJumelierMax1037429012 = 1037429012,
        // Named by the web's assemblers (SommaireProtectionViewModel, RechercheIllustrationViewModel); values chosen.
        AIUniv_RachatToutesProtections = 1056001,
        Solde = 1056002,
        // Named by the web's ProtectionViewModel assembler (family budget benefit and the
        // supplementary codes of every protection); values chosen.
        ASS_FAM_JV__BUDGET = 1056003,
        ASS_FAM_ADDITIONAL_INSURED_COVERAGE__CXTRA = 1056004,
        ASS_FAM_ADDITIONAL_INSURED_COVERAGE__CE = 1056005,
        ASS_FAM_ADDITIONAL_INSURED_COVERAGE__TOOLS = 1056006,
        ASS_FAM_ADDITIONAL_INSURED_COVERAGE__CSTUD = 1056007,
        // The physiotherapy and drug riders outside a group plan that the web's rider workflow names; values chosen.
        PhysiotherapieDecouvertCollectifQuanedor = 1056008,
        PharmacieDecouvertCollectifQuanedor = 1056009
    }
}
