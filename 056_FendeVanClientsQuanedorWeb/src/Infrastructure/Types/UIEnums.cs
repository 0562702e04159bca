/*
 * Enumerations for the user interface covering client and company fields, case summary sections
 * and plan design areas. Every member has an explicit number, so reordering members keeps each
 * integer value the same.
 */
namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Types
{
    namespace UIEnums
    {
        public enum ClientInformation
        {
            Complet = 0,
            Age = 1,
            DateNaissance = 2,
            NomComplet = 3,
            Sexe = 4,
            Statut = 5
        }
        public enum EntrepriseInformation
        {
            RaisonSocialeNom = 0,
            TypeRaisonSociale = 1,
            IPA_EstPreneur = 2,
        }

        public enum CaseSummarySection
        {
            /// <summary>
            /// All is the zero member, so it is the default value of this enum.
            /// </summary>
            All = 0,
            None = 1,
            ZoneMessages = 2,
            SommairePrime = 3,
            DetailPrime = 4,
            SommaireEtDetail = 5,
        }

        public enum PlanDesignEntity
        {
            /// <summary>
            /// None is the zero member and so the default.
            /// </summary>
            None = 0,
            Insured = 1,
            Coverage = 2,
            OptionalBenefits = 3,
            PlanDetails = 4,
            OwnerWaiver = 5,
            Graph = 6,
            GraphDetails = 7,
            Transactions = 8,
            EconomicAssumptions = 9,
            AddEditTransaction = 10,
            Annuity = 11,
            WithdrawalsAndLoans = 12,
            Entreprise=13,
            Depot=14
        }
    }
}
