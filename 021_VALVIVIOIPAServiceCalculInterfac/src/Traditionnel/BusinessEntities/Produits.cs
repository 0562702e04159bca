namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities
{
    /// <summary>
    /// Traditional-product variant of the shared definitions: participation and payment options,
    /// type codes, and the product list.
    /// </summary>
    public class Produits: VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits
    {
        public Produits(): base() { }
        
        /// <summary>
        /// Participation options are compared as string codes, not integers, so "32" and "3" are
        /// distinct values and not related by prefix. The values are not in declaration order.
        /// </summary>
        public class OptionParticipation
        {
            public const string BonificationAssuranceLiberee = "3";
            public const string SupplementAssurance = "32";
            public const string ReductionAnnuellePrime = "4";
            public const string RemiseEnArgent = "2";
            public const string ParticipationsEnDepot = "5";
        }

        /// <summary>
        /// Integer codes for how an abridged payment period is chosen. 0 means no abridged payment.
        /// </summary>
        public class CodePaiementAbrege
        {
            public const int Aucun = 0;
            public const int PremierePossibilite = 1;
            public const int Specifie = 2;
        }

        /// <summary>
        /// This code says whether the abridged payment end is counted in years (1) or as an age
        /// (2).
        /// </summary>
        public class TypePaiementAbrege
        {
            public const int Annee = 1;
            public const int Age = 2;
        }

        /// <summary>
        /// These type codes are large but still below the int maximum of 2147483647, so they fit an
        /// int. A longer code would need long.
        /// </summary>
        public class CodeTypeProduit
        {
            public const int AvenantInvaliditePartiellePayable10 = 1037448610 ;
            public const int AvenantInvaliditePartiellePayableA65 = 1037448611;
        }

        /// <summary>
        /// This enum is separate from the universal-life ProduitsDisponible, so the same name can
        /// refer to different sets depending on namespace. Values are positional from 0, so add new
        /// members only at the end to keep the stored integers stable.
        /// </summary>
        public enum ProduitsDisponible
        {
            LT10I,
            LT10F,
            LT20I,
            LT20F,
            LT30I,
            LT30F,
            LT65I,
            MT10B,
            MT20B,
            MT65B,
            MT75B,
            MT10D,
            MT20D,
            MT65D,
            MT75D,
            LW10I,
            LW10F,
            LW10D,
            LW10E,
            LW15I,
            LW15F,
            LW15D,
            LW15E,
            LW20I,
            LW20F,
            LW20D,
            LW20E,
            LW65I,
            LW65F,
            LW65D,
            LW65E,
            LW00I,
            LW00F,
            LW00D,
            LW00E,
            LT00I,
            LT00F,
            LT00D,
            LT00E,
            MT00B,
            MP10B,
            MP20B,
            ME20B,
            ME2PB,
            MT00D,
            MP10D,
            MP20D,
            ME20D,
            ME20V,
            ME2PD,
            ME2PV,
            MC75Q,
            MC75V,
            MC00Q,
            MC00V,
            PP20I,
            PP20F,
            PP20D,
            PP20E,
            PC20I,
            PC20F,
            PC20D,
            PC20E,
            PP00I,
            PP00F,
            PP00D,
            PP00E,
            PC00I,
            PC00F,
            PC00D,
            PC00E,
            PP2DI,
            PP2DF,
            PP2DD,
            PP2DE,
            PP0DI,
            PP0DF,
            PP0DD,
            PP0DE,
            PC2DI,
            PC2DF,
            PC2DD,
            PC2DE,
            PC0DI,
            PC0DF,
            PC0DD,
            PC0DE,
            PP2VI,
            PP2VF,
            PP2VD,
            PP2VE,
            PP0VI,
            PP0VF,
            PP0VD,
            PP0VE,
            PC2VI,
            PC2VF,
            PC2VD,
            PC2VE,
            PC0VI,
            PC0VF,
            PC0VD,
            PC0VE,
            AIBDR,
            AIBDL,
            /// <summary>
            /// SEA, SEAN, SEM, GRPD and GAV are shorter than the five-character pattern. Code that
            /// assumes fixed-length names or slices fixed positions will not handle them.
            /// </summary>
            SEA,
            SEAN,
            SEM,
            SPBDR,
            SPBDL,
            SAMBA,
            SAMBS,
            SAMBC,
            SAMEA,
            SAMES,
            SAMEC,
            GOS00,
            GOS15,
            GOS20,
            GOS65,
            GOA20,
            GAENF,
            GEINI,
            GEINO,
            GFR10,
            GFR15,
            GFR20,
            GFR00,
            GGA10,
            GGA15,
            GGA20,
            GGA00,
            GMU10,
            GMU15,
            GMU20,
            GMU00,
            GMM10,
            GMM15,
            GMM20,
            GMM00,
            GAC00,
            GAC10,
            GAC15,
            GAC20,
            GGASE,
            GFREN,
            GRPD,
            GAV,
            GMGE,
            MRT65,
            MR715,
            MR720,
            MRQPB,
            MRQPD,
            MRVPB,
            MRVPD,
            MR10B,
            MR10D,
            MR20B,
            MR20D,
            MRC7Q,
            MRC7V,
            MRC0Q,
            MRC0V,
            AIOER,
            AIOEL,
            AIINR,
            AIINL,
            AIGBR,
            AIGBL,
            AIPDR,
            AIPDL,
            AIRDR,
            AIRDL,
            AIRPB,
            AIRPE,
            AIRPI,
            AIRPP,
            AIRPR,
            SEMMA,
            SEFRA,
            SPGBR,
            SPGBL,
            SPOER,
            SPOEL,
            SPPDR,
            SPPDL,
            SRXQA,
            SRXQS,
            SRXQC,
            SRXBA,
            SRXBS,
            SRXBC,
            SRXEA,
            SRXES,
            SRXEC,
            SDTBA,
            SDTBS,
            SDTBC,
            SDTEA,
            SDTES,
            SDTEC
        }
    }
}
