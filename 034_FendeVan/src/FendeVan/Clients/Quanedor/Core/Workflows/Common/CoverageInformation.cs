using System;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Common
{
    /// <Summary>
    /// Define a policy coverage
    /// </Summary>
    public class CoverageInformation
    {
        /// <Summary>
        /// Reorder key
        /// </Summary>
        public int Index { get; set; }

        /// <Summary>
        /// Coverage ACORDID
        /// </Summary>
        public int CoverageId { get; set; }

        /// <Summary>
        /// Coverage type
        /// </Summary>
        public CoverageLivesType CoverageLivesType { get; set; }

        /// <Summary>
        /// Insured AcordId assigned to this coverage
        /// </Summary>
        public int? InsuredId { get; set; }

        /// <summary>
        /// Insured previously on this coverage, kept so a change of insured can be traced.
        /// </summary>
        public int? OldInsuredId { get; set; }

        /// <Summary>
        /// Coverage protection code
        /// </Summary>
        public string Coverage { get; set; }

        /// <Summary>
        /// Renewal protection rider
        /// </Summary>
        public bool RenewalProtectionBenefit { get; set; }

        /// <summary>
        /// Solve target amount
        /// </summary>
        public decimal SolvedAmount { get; set; }

        /// <summary>
        /// True if we want to solve using payment mode
        /// </summary>
        public bool SolveByPayment { get; set; }

        /// <summary>
        /// Specified Payment Mode
        /// </summary>
        public decimal? SpecifyPayment { get; set; }

        /// <summary>
        /// IPAP Payment Mode
        /// </summary>
        public PaymentMode PaymentMode { get; set; }

        /// <summary>
        /// RL - Assurance émission temporaire
        /// </summary>
        public bool EarlyCoverageTermination { get; set; }

        /// <summary>
        /// RL - Durée de l'assurance émission temporaire
        /// </summary>
        public int? CoverageDuration { get; set; }

        /// <summary>
        /// RL - Prime renovable -  Période initiale d’assurance
        /// </summary>
        public int? PremiumOptionDuration { get; set; }

        /// <summary>
        /// RL - Prime renovable -  Age final de la garantie
        /// </summary>
        public int? PremiumOptionToAge { get; set; }

        /// <summary>
        /// RL - Prestation d’exemption de l’évolution de certains facteurs de prime locale - Évolution de la prime
        /// </summary>
        public MaturityBenefitOption? MaturityBenefitOption { get; set; }

        /// <summary>
        /// RL - Évolution de la prime
        /// </summary>
        public PremiumIncrease? PremiumIncrease { get; set; }

        /// <summary>
        /// RL _ Les informations decoule des assures, on doit donc checker si il n y a pas plus d une coverage static
        /// </summary>
        public int TotalCoverages { get; set; }

        /// <summary>
        /// RL - Les informations decoule des assures, on doit donc checker si il y a au moins une coverage de type joint found
        /// </summary>
        public bool CaseHasJointCoverage { get; set; }

        /// <summary>
        ///  IPA - Offre préférentielle
        /// </summary>
        public bool IPA_OffrePreferentielle { get; set; }

    }
}
