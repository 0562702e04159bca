/*
 * Gathers the client's coverage product codes as constants of the shared core enum, along with
 * lookup helpers and fixed groupings. Every value is an integer cast to that enum, so this class
 * adds names but no new enum members. The four Obtenir...ProductCode methods map a platform string
 * to one of two codes for the same coverage and fall back to -1 for any other string. The
 * HashSets, the list and the two set properties group codes so callers can test membership; none
 * of them reads or changes other state.
 */
using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Core.Constants
{
    /// <summary>
    /// The class shares its name with the core enum, so inside it the short name means this class;
    /// that is why every member spells out the enum's full name. Because the members are const,
    /// their values are copied into calling assemblies at compile time, so changing one requires
    /// rebuilding those callers.
    /// </summary>
    public static class CoverageProductCode
    {
        /// <summary>
        /// Each VU code that has a counterpart lies exactly 10000 above the code of the same name
        /// without the prefix. For example, VU_ProtectionAccident is 1037429001 and
        /// ProtectionAccident is 1037419001; the two template codes differ in the same way.
        /// </summary>
        public const FendeVan.Core.Models.Constants.CoverageProductCode TemplatesGarantiesTradPart = (FendeVan.Core.Models.Constants.CoverageProductCode)1037419000;
        public const FendeVan.Core.Models.Constants.CoverageProductCode TemplatesGarantiesVU = (FendeVan.Core.Models.Constants.CoverageProductCode)1037429000;

        public const FendeVan.Core.Models.Constants.CoverageProductCode ProtectionAccident = (FendeVan.Core.Models.Constants.CoverageProductCode)1037419001;
        public const FendeVan.Core.Models.Constants.CoverageProductCode FractureAccidentelle = (FendeVan.Core.Models.Constants.CoverageProductCode)1037419002;
        public const FendeVan.Core.Models.Constants.CoverageProductCode MutilationAccidentelleOuPerteUsage = (FendeVan.Core.Models.Constants.CoverageProductCode)1037419003;
        public const FendeVan.Core.Models.Constants.CoverageProductCode MortEtMutilationAccidentelleOuPerteUsage = (FendeVan.Core.Models.Constants.CoverageProductCode)1037419004;
        public const FendeVan.Core.Models.Constants.CoverageProductCode ExonerationPrimesInvalidite = (FendeVan.Core.Models.Constants.CoverageProductCode)1037419005;
        public const FendeVan.Core.Models.Constants.CoverageProductCode ExonerationPrimesDeces = (FendeVan.Core.Models.Constants.CoverageProductCode)1037419006;
        public const FendeVan.Core.Models.Constants.CoverageProductCode GarantieAssurabilite = (FendeVan.Core.Models.Constants.CoverageProductCode)1037419007;
        public const FendeVan.Core.Models.Constants.CoverageProductCode GarantieAssurabiliteEntreprise = (FendeVan.Core.Models.Constants.CoverageProductCode)1037419008;
        public const FendeVan.Core.Models.Constants.CoverageProductCode AssuranceEnfant = (FendeVan.Core.Models.Constants.CoverageProductCode)1037419009;
        public const FendeVan.Core.Models.Constants.CoverageProductCode FractureAccidentelleEnfant = (FendeVan.Core.Models.Constants.CoverageProductCode)1037419010;
        public const FendeVan.Core.Models.Constants.CoverageProductCode MutilationAccidentelleEnfant = (FendeVan.Core.Models.Constants.CoverageProductCode)1037419011;
        public const FendeVan.Core.Models.Constants.CoverageProductCode OptionSanteVie = (FendeVan.Core.Models.Constants.CoverageProductCode)1037418000;
        public const FendeVan.Core.Models.Constants.CoverageProductCode OptionSante65 = (FendeVan.Core.Models.Constants.CoverageProductCode)1037418065;
        public const FendeVan.Core.Models.Constants.CoverageProductCode OptionSante15 = (FendeVan.Core.Models.Constants.CoverageProductCode)1037418015;
        public const FendeVan.Core.Models.Constants.CoverageProductCode VU_ProtectionAccident = (FendeVan.Core.Models.Constants.CoverageProductCode)1037429001;
        public const FendeVan.Core.Models.Constants.CoverageProductCode VU_MortEtMutilationAccidentelleOuPerteUsage = (FendeVan.Core.Models.Constants.CoverageProductCode)1037429004;
        public const FendeVan.Core.Models.Constants.CoverageProductCode VU_MutilationAccidentelleOuPerteUsage = (FendeVan.Core.Models.Constants.CoverageProductCode)1037429003;
        public const FendeVan.Core.Models.Constants.CoverageProductCode VU_GarantieAssurabilite = (FendeVan.Core.Models.Constants.CoverageProductCode)1037429007;
        public const FendeVan.Core.Models.Constants.CoverageProductCode VU_GarantieAssurabiliteEntreprise = (FendeVan.Core.Models.Constants.CoverageProductCode)1037429008;
        /// <summary>
        /// VU_VersementMensuelInvalidite has no counterpart without the prefix in this class, and
        /// none of the lookup methods returns it.
        /// </summary>
        public const FendeVan.Core.Models.Constants.CoverageProductCode VU_VersementMensuelInvalidite = (FendeVan.Core.Models.Constants.CoverageProductCode)1037429012;
        public const FendeVan.Core.Models.Constants.CoverageProductCode IV_InvaliditePartielle10 = (FendeVan.Core.Models.Constants.CoverageProductCode)1037448610;
        public const FendeVan.Core.Models.Constants.CoverageProductCode IV_InvaliditePartielle165 = (FendeVan.Core.Models.Constants.CoverageProductCode)1037448611;
        public const FendeVan.Core.Models.Constants.CoverageProductCode IV_InvaliditeResiduelle10 = (FendeVan.Core.Models.Constants.CoverageProductCode)1037448640;
        public const FendeVan.Core.Models.Constants.CoverageProductCode IV_InvaliditeResiduelle65 = (FendeVan.Core.Models.Constants.CoverageProductCode)1037448641;
        /// <summary>
        /// This holds the same value, 1037449013, as OptionAssurabilitFuture further down. The two
        /// therefore compare equal, a switch cannot use both as case labels, and a set holding one
        /// also answers Contains for the other.
        /// </summary>
        public const FendeVan.Core.Models.Constants.CoverageProductCode IV_OptionDassurabiliteFuture = (FendeVan.Core.Models.Constants.CoverageProductCode)1037449013;
        public const FendeVan.Core.Models.Constants.CoverageProductCode IV_FractureAccidentelle = (FendeVan.Core.Models.Constants.CoverageProductCode)1037449002;
        public const FendeVan.Core.Models.Constants.CoverageProductCode IV_MortMutilationAccident = (FendeVan.Core.Models.Constants.CoverageProductCode)1037449004;
        public const FendeVan.Core.Models.Constants.CoverageProductCode IV_Essentiel_Accident24h = (FendeVan.Core.Models.Constants.CoverageProductCode)1037442075; // 1037442075
        public const FendeVan.Core.Models.Constants.CoverageProductCode IV_Essentiel_Accident24hNLE = (FendeVan.Core.Models.Constants.CoverageProductCode)1037442076;

        /// <summary>
        /// The SS_ codes appear in no grouping or lookup method in this class.
        /// </summary>
        public const FendeVan.Core.Models.Constants.CoverageProductCode SS_RegimeBase = (FendeVan.Core.Models.Constants.CoverageProductCode)1037451070;
        public const FendeVan.Core.Models.Constants.CoverageProductCode SS_RegimeEtendu = (FendeVan.Core.Models.Constants.CoverageProductCode)1037451071;
        public const FendeVan.Core.Models.Constants.CoverageProductCode SS_AvenantMedicament = (FendeVan.Core.Models.Constants.CoverageProductCode)1037458710;
        public const FendeVan.Core.Models.Constants.CoverageProductCode SS_AvenantSoinsDentaires = (FendeVan.Core.Models.Constants.CoverageProductCode)1037458720;

        public const FendeVan.Core.Models.Constants.CoverageProductCode OptionAutonomie = (FendeVan.Core.Models.Constants.CoverageProductCode)1037418120;
        public const FendeVan.Core.Models.Constants.CoverageProductCode OptionGRPD = (FendeVan.Core.Models.Constants.CoverageProductCode)1037418200;
        public const FendeVan.Core.Models.Constants.CoverageProductCode OptionGAV = (FendeVan.Core.Models.Constants.CoverageProductCode)1037418400;
        public const FendeVan.Core.Models.Constants.CoverageProductCode OptionGMGE = (FendeVan.Core.Models.Constants.CoverageProductCode)1037418500;
        public const FendeVan.Core.Models.Constants.CoverageProductCode OptionAssurabilitFuture = (FendeVan.Core.Models.Constants.CoverageProductCode)1037449013;

        public const FendeVan.Core.Models.Constants.CoverageProductCode GRP15 = (FendeVan.Core.Models.Constants.CoverageProductCode)1037418315;
        public const FendeVan.Core.Models.Constants.CoverageProductCode GRP20 = (FendeVan.Core.Models.Constants.CoverageProductCode)1037418320;
        public const FendeVan.Core.Models.Constants.CoverageProductCode GRP15Plus = (FendeVan.Core.Models.Constants.CoverageProductCode)1037418316;
        public const FendeVan.Core.Models.Constants.CoverageProductCode GRP20Plus = (FendeVan.Core.Models.Constants.CoverageProductCode)1037418321;
        public const FendeVan.Core.Models.Constants.CoverageProductCode GRP65 = (FendeVan.Core.Models.Constants.CoverageProductCode)1037418365;

        /// <summary>
        /// The list method below returns MG_T65, MG_T75 and MG_T75_CPP.
        /// ObtenirCoverageProductCodeLimiteVariantSelonAge holds MG_T20 and MGTE. MG_T10 and
        /// MG_T100_CPP belong to neither group.
        /// </summary>
        public const FendeVan.Core.Models.Constants.CoverageProductCode MG_T10 = (FendeVan.Core.Models.Constants.CoverageProductCode)1037413010;
        public const FendeVan.Core.Models.Constants.CoverageProductCode MG_T20 = (FendeVan.Core.Models.Constants.CoverageProductCode)1037413020;
        public const FendeVan.Core.Models.Constants.CoverageProductCode MG_T65 = (FendeVan.Core.Models.Constants.CoverageProductCode)1037413065;
        public const FendeVan.Core.Models.Constants.CoverageProductCode MG_T75 = (FendeVan.Core.Models.Constants.CoverageProductCode)1037413075;
        public const FendeVan.Core.Models.Constants.CoverageProductCode MGTE = (FendeVan.Core.Models.Constants.CoverageProductCode)1037413220;
        public const FendeVan.Core.Models.Constants.CoverageProductCode MG_T75_CPP = (FendeVan.Core.Models.Constants.CoverageProductCode)1037413575;
        public const FendeVan.Core.Models.Constants.CoverageProductCode MG_T100_CPP = (FendeVan.Core.Models.Constants.CoverageProductCode)1037413500;

        /// <summary>
        /// Builds a new list on every call, so a caller may add or remove entries without affecting
        /// other callers. The entries come in the order MG_T65, MG_T75, MG_T75_CPP, and a
        /// List.Contains check scans all three.
        /// </summary>
        public static List<FendeVan.Core.Models.Constants.CoverageProductCode> ObtenirCoverageProducCode_MaladieGrave_Ayant_Plusieurs_UnderwritingClass()
        {
            return new List<FendeVan.Core.Models.Constants.CoverageProductCode>
            {
                FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode.MG_T65,
                FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode.MG_T75,
                FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode.MG_T75_CPP,
            };
        }

        public const FendeVan.Core.Models.Constants.CoverageProductCode SoloEssentielMaladie = (FendeVan.Core.Models.Constants.CoverageProductCode)1037442070;
        /// <summary>
        /// INVALIDITE_GRP is not a member of ProductCodesGRP, so a membership test on that set
        /// returns false for it.
        /// </summary>
        public const FendeVan.Core.Models.Constants.CoverageProductCode INVALIDITE_GRP = (FendeVan.Core.Models.Constants.CoverageProductCode)1037448651;
        // Codes the protection service names and no data gives: values chosen, 1037499101 on.
        public const FendeVan.Core.Models.Constants.CoverageProductCode APPI_SSPPPH = (FendeVan.Core.Models.Constants.CoverageProductCode)1037499101;
        public const FendeVan.Core.Models.Constants.CoverageProductCode Q4_ASSURANCE_EMPLOI = (FendeVan.Core.Models.Constants.CoverageProductCode)1037499102;
        public const FendeVan.Core.Models.Constants.CoverageProductCode PPPHAvec2Ans_AvecIndemnitesVariables = (FendeVan.Core.Models.Constants.CoverageProductCode)1037499103;
        public const FendeVan.Core.Models.Constants.CoverageProductCode Fps = (FendeVan.Core.Models.Constants.CoverageProductCode)1037499104;
        public const FendeVan.Core.Models.Constants.CoverageProductCode Student = (FendeVan.Core.Models.Constants.CoverageProductCode)1037499105;
        public const FendeVan.Core.Models.Constants.CoverageProductCode AvenantBenefice = (FendeVan.Core.Models.Constants.CoverageProductCode)1037499106;
        public const FendeVan.Core.Models.Constants.CoverageProductCode Courier = (FendeVan.Core.Models.Constants.CoverageProductCode)1037499107;

        /// <summary>
        /// Matches the platform string exactly and case-sensitively: "1037400002" yields the VU
        /// code, while "1037400001" or "1037400003" yields the code without the prefix. Any other
        /// string, including null, an empty string or one padded with spaces, matches no case and
        /// leaves the switch.
        /// </summary>
        public static FendeVan.Core.Models.Constants.CoverageProductCode ObtenirGAEProductCode(string plateforme) 
        {
            switch (plateforme)
            {
                case "1037400002": return FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode.VU_GarantieAssurabiliteEntreprise;
                case "1037400001":
                case "1037400003":
                    return FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode.GarantieAssurabiliteEntreprise;
            }
            // This cast compiles even if no constant has the value -1, because C# enums accept any
            // value of their underlying type. Callers must therefore test for it themselves, since
            // it names no code in this class.
            return (FendeVan.Core.Models.Constants.CoverageProductCode)(-1);
        }

        /// <summary>
        /// Uses the same three-way mapping as ObtenirGAEProductCode but for the
        /// GarantieAssurabilite pair. For example, "1037400003" gives 1037419007, "1037400002"
        /// gives 1037429007, and anything else gives -1.
        /// </summary>
        public static FendeVan.Core.Models.Constants.CoverageProductCode ObtenirGAProductCode(string plateforme)
        {
            switch (plateforme)
            {
                case "1037400002": return FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode.VU_GarantieAssurabilite;
                case "1037400001":
                case "1037400003":
                    return FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode.GarantieAssurabilite;
            }
            return (FendeVan.Core.Models.Constants.CoverageProductCode)(-1);
        }

        /// <summary>
        /// Internal, so only code in this assembly can call it. It maps the same platform strings
        /// onto the MortEtMutilationAccidentelleOuPerteUsage pair, with the same -1 result for any
        /// other input.
        /// </summary>
        internal static FendeVan.Core.Models.Constants.CoverageProductCode ObtenirMMAProductCode(string plateforme)
        {
            switch (plateforme)
            {
                case "1037400002": return FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode.VU_MortEtMutilationAccidentelleOuPerteUsage;
                case "1037400001":
                case "1037400003":
                    return FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode.MortEtMutilationAccidentelleOuPerteUsage;
            }
            return (FendeVan.Core.Models.Constants.CoverageProductCode)(-1);
        }

        /// <summary>
        /// Internal like ObtenirMMAProductCode and uses the same mapping for the ProtectionAccident
        /// pair. For example, "1037400001" gives 1037419001 and an empty string gives -1.
        /// </summary>
        internal static FendeVan.Core.Models.Constants.CoverageProductCode ObtenirACProductCode(string plateforme)
        {
            switch (plateforme)
            {
                case "1037400002": return FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode.VU_ProtectionAccident;
                case "1037400001":
                case "1037400003":
                    return FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode.ProtectionAccident;
            }
            return (FendeVan.Core.Models.Constants.CoverageProductCode)(-1);
        }

        #region Liste des avenants

        /// <summary>
        /// The readonly modifier fixes only the field reference; the set itself stays mutable, so
        /// an Add or Remove through it changes what every caller sees. The elements are
        /// compile-time constants, so the order in which the static fields are initialised does not
        /// affect them.
        /// </summary>
        public static readonly HashSet<FendeVan.Core.Models.Constants.CoverageProductCode> AvenantsIP = new HashSet<FendeVan.Core.Models.Constants.CoverageProductCode>()
        {
            FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode.IV_InvaliditePartielle10,
            FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode.IV_InvaliditePartielle165
        };

        public static readonly HashSet<FendeVan.Core.Models.Constants.CoverageProductCode> AvenantsIR = new HashSet<FendeVan.Core.Models.Constants.CoverageProductCode>()
        {
            FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode.IV_InvaliditeResiduelle10,
            FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode.IV_InvaliditeResiduelle65
        };

        /// <summary>
        /// AvenantsCV and AvenantsPPPH list raw values that no named constant in this class
        /// carries, so searching for a member name will not find these codes.
        /// </summary>
        public static readonly HashSet<FendeVan.Core.Models.Constants.CoverageProductCode> AvenantsCV = new HashSet<FendeVan.Core.Models.Constants.CoverageProductCode>()
        {
            (FendeVan.Core.Models.Constants.CoverageProductCode)1037448631,
            (FendeVan.Core.Models.Constants.CoverageProductCode)1037448630
        };

        public static readonly HashSet<FendeVan.Core.Models.Constants.CoverageProductCode> AvenantsPPPH = new HashSet<FendeVan.Core.Models.Constants.CoverageProductCode>()
        {
            (FendeVan.Core.Models.Constants.CoverageProductCode)1037448620,
            (FendeVan.Core.Models.Constants.CoverageProductCode)1037448621
        };

        /// <summary>
        /// Holds only the two 24h codes, 1037442075 and 1037442076; SoloEssentielMaladie, at
        /// 1037442070, is not a member.
        /// </summary>
        public static readonly HashSet<FendeVan.Core.Models.Constants.CoverageProductCode> ProtectionsAccident24h = new HashSet<FendeVan.Core.Models.Constants.CoverageProductCode>()
        {
            FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode.IV_Essentiel_Accident24h,
            FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode.IV_Essentiel_Accident24hNLE
        };

        #endregion

        /// <summary>
        /// A get-only auto-property whose set is built once, when the class is first used, so every
        /// read returns the same instance. Enumerable.Contains on it falls through to the HashSet's
        /// own lookup.
        /// </summary>
        public static IEnumerable<FendeVan.Core.Models.Constants.CoverageProductCode> ObtenirCoverageProductCodeLimiteVariantSelonAge { get; } = new HashSet<FendeVan.Core.Models.Constants.CoverageProductCode>()
        {
            FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode.MG_T20,
            FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode.MGTE,
        };

        /// <summary>
        /// Follows the same build-once pattern. The set holds four of the five GRP constants and
        /// leaves out GRP65, so a membership test for GRP65 returns false.
        /// </summary>
        public static IEnumerable<FendeVan.Core.Models.Constants.CoverageProductCode> ProductCodesGRP { get; } = new HashSet<FendeVan.Core.Models.Constants.CoverageProductCode>()
        {
            FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode.GRP15,
            FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode.GRP20,
            FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode.GRP15Plus,
            FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode.GRP20Plus
        };
    }
}
