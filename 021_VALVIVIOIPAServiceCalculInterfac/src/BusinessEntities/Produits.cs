using System;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities
{
    /// <summary>
    /// Product code constants for platforms, protection families and supplementary plan types.
    /// </summary>
    public class Produits
    {

        #region Constructeur

        public Produits()
        {

        }
        #endregion Constructeur

        public class PlateformeProduit
        {
            /// <summary>
            /// These values must equal the platform codes sent in requests and stored in the data;
            /// plateformeProduit parameters compare against them.
            /// </summary>
            public const int Traditionnel = 1037400001;
            public const int VieUniverselle = 1037400002;
            public const int VieParticipante = 1037400003;
            public const int Invalidite = 1037400004;
            public const int SoinsMedicauxEtDentaires = 1037400005;
        }
        /// <summary>
        /// Enum values are stored codes, so each member must keep its exact number.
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
            SoloProprio = 1037443000,
            SoloSoinsSante = 1037451000,
            GarantiesComplementaires = 1037409000,
        }

        [Obsolete]
        public enum TypeCalcul
        {
            Sommaire,
            Projections,
            Commission,
            Fiscalite,
            Globale
        }
        public enum TypeCodePlanSupp
        {
            Base,
            BaseGRPD,
            BaseGAV,
            /// <summary>
            /// An explicit 4 leaves 3 unused, which makes CPP 5 and ExoCPP 6.
            /// </summary>
            BaseGMGE = 4,
            CPP,
            ExoCPP
        }
    }
}
