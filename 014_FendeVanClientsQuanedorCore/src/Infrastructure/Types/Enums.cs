/*
 * Groups four small enums in a nested Enums namespace. They name entity kinds, report options,
 * report types and update states.
 */
namespace FendeVan.Clients.Quanedor.Core.Infrastructure.Types
{
    namespace Enums
    {
        public enum EntityType
        {
            /// <summary>
            /// With no explicit values, None is 0, which is also the default of an uninitialized
            /// EntityType.
            /// </summary>
            None,
            Case,
            Policy,
            Insured,
            Coverage,
            OptionalBenefit,
            OwnerWaiver,
            PlanDetails,
            BusinessCard,
            CaseTransaction,
            Annuity,
            FundClass,
            FundClassAssetAllocation,
            Email,
            CaseTemplateDetails,
            Entreprise,
            Owner,
            Depot,
            Epargne,
            Participation,
            Participation_PaiementAbrege,
            InsuredCoverage,
            /// <summary>
            /// The explicit 22 equals the position the member would get anyway, since
            /// InsuredCoverage is 21. Later members keep counting from it: Illustration is 23 and
            /// WholesalerRA is 38. Inserting members above would push earlier values toward 22.
            /// </summary>
            IPAEpargne = 22,
            // for the web's (056) GlobalMapping: the roles it maps to IPAEntityType.
            Illustration,
            RAPI,
            Client,
            Representant,
            Conceptrice,
            GestionnaireCompte,
            DirecteurServices,
            AS,
            Superviseur,
            Courtier,
            WholesalerRCD,
            WholesalerRCAPD,
            SVPPlacement,
            DirigeantDistributeur,
            DirecteurPlacementContrat,
            WholesalerRA
        }

        public enum ReportOption
        {
            CommissionCarriere,
            CommissionAcceleree,
            CommissionBoni
        }

        public enum TypesRapport
        {
            Illustration,
            Commission
        }

        public enum UpdateInformationEnum
        {
            HardLimitReached,
            SoftLimitReached,
            UpdateMandatoryAvailable,
            UpdateAvailable,
            NoUpdateAvailable,
            UpdateMandatoryOffline
        }
    }
}
