using System.Collections.Generic;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Common;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse.Participation;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Queries
{
    /// <summary>
    ///     Response of the CaseSummaryQuery
    /// </summary>
    public class CaseSummaryQueryResponse : QueryResponse
    {
        /// <summary>
        /// Every list and the VU sequence start non-null, so callers can add to them or enumerate
        /// them without null checks, and an empty case serializes as empty lists rather than nulls.
        /// </summary>
        public CaseSummaryQueryResponse()
        {
            Coverages = new List<CoverageSummaryInformation>();
            OptionalBenefits = new List<CoverageSummaryInformation>();
            CoveragesOptions = new List<CoverageOptionSummaryInformation>();
            // The user-targeted summary starts with every amount at zero, so a case with no
            // computed figures reports zeros instead of a missing object.
            DonneesSommaireVU = new CaseSummaryVU();
            ValidationMessages = new List<ValidationMessage>();
        }

        /// <summary>
        /// Only the policy identifier and product code are carried here, so the summary does not
        /// depend on the policy entity itself.
        /// </summary>
        public int PolicyId { get; set; }

        public string PolicyProductCode { get; set; }

        /// <summary>
        ///     This property has been added to remove the dependancy from the PolicyInformation
        /// </summary>
        public decimal YearlyPremium { get; set; }

        /// <summary>
        ///     This property has been added to remove the dependancy from the PolicyInformation
        /// </summary>
        public decimal MonthlyPremium { get; set; }

        /// <summary>
        ///     This property has been added to remove the dependancy from the PolicyInformation
        /// </summary>
        public PaymentMode PaymentMode { get; set; }

        /// <summary>
        ///     Extended - Indicates whether the calculation results are up to date for the projection
        /// </summary>
        public bool CalcResultsAreUpToDate { get; set; }

        /// <summary>
        ///     Extended - Indicates whether the calculations results are available for the projection
        /// </summary>
        public bool CalcResultsAreAvailable { get; set; }

        /// <summary>
        ///     This property has been added to remove the dependancy from the PolicyCoverageInformations
        /// </summary>
        public List<CoverageSummaryInformation> Coverages { get; set; }

        /// <summary>
        /// Optional benefits share the coverage summary shape and are kept apart from Coverages, so
        /// a consumer reads base coverages and optional benefits from two separate lists.
        /// </summary>
        public List<CoverageSummaryInformation> OptionalBenefits { get; set; }
        /// <summary>
        ///     Contient la liste des options.
        /// </summary>
        public List<CoverageOptionSummaryInformation> CoveragesOptions { get; set; }

        /// <summary>
        ///     Indicates to the UI if the B01 RMC indicator is TRUE
        /// </summary>
        public bool IndicateurRMC { get; set; }

        /// <summary>
        ///     Séquence sommaire visée utilisateur
        /// </summary>
        public CaseSummaryVU DonneesSommaireVU { get; set; }

        /// <summary>
        ///     This property has been added to remove the dependancy from the PolicyCoverageInformations
        /// </summary>
        public List<ValidationMessage> ValidationMessages { get; set; }

        /// <summary>
        ///     This property has been added to remove the dependancy from the PolicyCoverageInformations
        /// </summary>
        public ReponseService<ObtenirParticipationReponse> Participation { get; set; }

        /// <summary>
        ///     Contient l'information pour les bourses participation Cie.
        /// </summary>
        public decimal DebourseCie { get; set; }

        /// <summary>
        ///     Contient l'information pour les bourses participation actionnaire.
        /// </summary>
        public decimal DebourseActionnaire { get; set; }

        /// <summary>
        ///     Contient l'information pour les bourses participation Cie.
        /// </summary>
        public decimal PourcentageDebourseCie { get; set; }

        /// <summary>
        ///     Contient l'information pour les bourses participation actionnaire.
        /// </summary>
        public decimal PourcentageDebourseActionnaire { get; set; }
        /// <summary>
        ///     Contient l'information pour le total du rabais modal.
        /// </summary>
        public decimal RabaisModalTotal { get; set; }

        /// <summary>
        /// Contient le numéro de référence d'appariement du produit retrouvé dans la police.
        /// </summary>
        public string NoReferenceAppariement { get; set; }
    }

    /// <summary>
    /// Sommaire visée utilisateur (VU)
    /// </summary>
    public class CaseSummaryVU
    {
        /// <summary>
        /// Calcul de prime total annuelle
        /// </summary>
        public decimal DepotAnnuel { get; set; }

        /// <summary>
        /// Calcul de prime total mensuelle
        /// </summary>
        public decimal DepotMensuel { get; set; }

        /// <summary>
        /// Coût d'assurance annuel
        /// </summary>
        public decimal CoutAssuranceAnnuel { get; set; }

        /// <summary>
        /// Coût d'assurance mensuel
        /// </summary>
        public decimal CoutAssuranceMensuel { get; set; }

        /// <summary>
        /// Taxes annuelles
        /// </summary>
        public decimal TaxesAnnuelles { get; set; }

        /// <summary>
        /// Taxes mensuelles
        /// </summary>
        public decimal TaxesMensuelles { get; set; }

        /// <summary>
        /// Montant d'épargne annuelle
        /// </summary>
        public decimal EpargneAnnuel { get; set; }

        /// <summary>
        /// Montant d'épargne mensuelle
        /// </summary>
        public decimal EpargneMensuel { get; set; }

        /// <summary>
        /// Dépot annuel minimum
        /// </summary>
        public decimal DepotMinimumAnnuel { get; set; }

        /// <summary>
        /// Dépot mensuel minimum 
        /// </summary>
        public decimal DepotMinimumMensuel { get; set; }

        /// <summary>
        /// Dépot annuel maximum
        /// </summary>
        public decimal DepotMaximumAnnuel { get; set; }

        /// <summary>
        /// Dépot mensuel maximum
        /// </summary>
        public decimal DepotMaximumMensuel { get; set; }

        /// <summary>
        /// Total du versement forfaitaire sur le contrat
        /// </summary>
        public decimal VersementForfaitaire { get; set; }
    }
}
