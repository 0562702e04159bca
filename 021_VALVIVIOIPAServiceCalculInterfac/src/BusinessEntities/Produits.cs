/*
 * Container for product classification codes: platform int constants, plus enums for the
 * protection family, the obsolete calculation type and the supplementary plan code type. Platforms
 * are passed as plain int plateformeProduit parameters, so any int is accepted and callers compare
 * it against these constants.
 */
using System;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities
{
    public class Produits
    {

        #region Constructeur

        /// <summary>
        /// Does nothing; every member is a nested type or constant, so an instance holds no state.
        /// </summary>
        public Produits()
        {

        }
        #endregion Constructeur

        /// <summary>
        /// Holds only int constants that are compared with the plateformeProduit ints passed
        /// around; being const, they are built into the code that uses them.
        /// </summary>
        public class PlateformeProduit
        {
            public const int Traditionnel = 1037400001;
            public const int VieUniverselle = 1037400002;
            public const int VieParticipante = 1037400003;
            public const int Invalidite = 1037400004;
            public const int SoinsMedicauxEtDentaires = 1037400005;
            public const int Collective = 1037400006;
            public const int Individuelle = 1037400007;
        }
        /// <summary>
        /// Values are explicit and span unrelated ranges; casting any int to this enum succeeds
        /// even when no member matches, so Enum.IsDefined is needed to detect an unknown code.
        /// </summary>
        public enum FamilleProtection
        {
            Temporaires = 2,
            Permanentes = 1,
            MaladiesGravesTemporaires = 1037413000,
            MaladiesGravesPermanentes = 1037413100,
            MaladiesGravesCPP = 1037413500,
            SoloSalaire = 1037441000,
            SoloEssentiel = 1037442000,
            /// <summary>
            /// TemporaireInvalidité is defined as this member, so both names share one value, and
            /// converting that value back to a name may yield either.
            /// </summary>
            SoloProprio = 1037443000,
            SoloSoinsSante = 1037451000,
            GarantiesComplementaires = 1037409000,
            /// <summary>
            /// Family of the disability riders (coverage codes 10374486xx).
            /// </summary>
            AvenantInvalidite = 1037448600,
            AUTOMOBILE = 1001,
            BaseHospit = 1002,
            BaseVie = 1003,
            COLLECTIVITE_FRAIS_MEDICAUX = 1004,
            Epargne = 1005,
            GRP = 1006,
            GestionAutonomieFamille = 1007,
            GestionAutonomieFamilleUnique = 1008,
            INP = 1009,
            INVAvenir = 1010,
            Jeunes = 1012,
            MGCPP = 1013,
            MGCPPTI = 1014,
            MIXTE = 1015,
            MOTO = 1016,
            PEVCPP = 1017,
            PEVCPP_Deces = 1018,
            PRET = 1019,
            PermanentesMonoCombinees = 1020,
            PolicyFee = 1021,
            ProtectionCongeMaternite = 1022,
            ProtectionInvaliditeConjointAccidentMaladie = 1023,
            ProtectionInvaliditeTitulaireAccidentMaladie = 1024,
            ProtectionSalaireOption1 = 1025,
            ProtectionSalairePasOption1 = 1026,
            RP = 1027,
            Seniors = 1028,
            Sommaire120Pct = 1029,
            Sommaire120PctNonFiscal = 1030,
            /// <summary>
            /// The temporary disability family: that of the disability platform's owner protection.
            /// </summary>
            TemporaireInvalidité = SoloProprio,
            TemporaireInvaliditéMGINVConstant = 1032,
            TemporaireInvaliditéMGINVConstantDecrochable = 1033,
            TemporaireInvaliditéMGINVModulé = 1034,
            ViagereInvalidité = 1035,
            ViagereInvaliditéSansDID = 1036,
            Sante_Frais_Medicaux = 1038,
            ObsèquesComplètes = 1039
        }

        /// <summary>
        /// Members take implicit values 0 to 7 in declaration order.
        /// </summary>
        [Obsolete]
        public enum TypeCalcul
        {
            Sommaire,
            Projections,
            Commission,
            Fiscalite,
            Globale,
            CommissionApresVente,
            EtudeSommaire,
            ProjectionUniqueParticipante
        }
        /// <summary>
        /// Base is 0, BaseGRPD 1 and BaseGAV 2; BaseGMGE is set to 4, so CPP follows as 5 and
        /// ExoCPP as 6, and no member has the value 3.
        /// </summary>
        public enum TypeCodePlanSupp
        {
            Base,
            BaseGRPD,
            BaseGAV,
            BaseGMGE = 4,
            CPP,
            ExoCPP
        }
    }
}
