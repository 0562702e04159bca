/*
 * Holds one annuity's settings on a policy: product code, plan and lives types, economic scenario,
 * fixed rate, interest rate type, certain period, elected age and wizard mode. It also links to
 * the owning policy through PolicyId and to the annuity's riders, transactions, insured links,
 * fund classes and graphs. The nullable fields, such as CertainPeriod, FixedRate and ElectedAge,
 * can stay unset.
 */
using System;
using System.Collections.Generic;
using System.Web;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models
{
    public class Annuity
    {
        #region Properties
        public int AnnuityId { get; set; }

        public string ProductCode { get; set; }
        public int? CertainPeriod { get; set; }
        public AnnuityPlanType PlanType { get; set; }
        public AnnuityLivesType AnnuityLivesType { get; set; }
        public AnnuityEconomicScenarioType EconomicScenarioType { get; set; }
        public decimal? FixedRate { get; set; }
        public AnnuityInterestRateType InterestRateType { get; set; }
        public int? ElectedAge { get; set; }
        public AnnuityWizardMode? WizardMode { get; set; }

        // Navigation
        public int PolicyId { get; set; }

        // Extra
        public bool CreatedBySolve { get; set; }
        public Guid? MappingIdentifier { get; set; }
        #endregion

        #region Navigation properties

        public virtual ICollection<Rider> Riders { get; set; }
        public virtual ICollection<Transaction> Transactions { get; set; }
        public virtual ICollection<CaseTransaction> CaseTransactions { get; set; }
        public virtual ICollection<InsuredAnnuity> InsuredAnnuities { get; set; }
        public virtual ICollection<FundClass> FundClasses { get; set; }
        public virtual ICollection<Graph> Graphs { get; set; }
        public virtual Policy Policy { get; set; }
        #endregion

        #region Default class and constructor
        /// <summary>
        /// Riders, Transactions, InsuredAnnuities, FundClasses and Graphs start as empty lists, so
        /// callers can add items right after construction without a null check.
        /// </summary>
        public Annuity()
        {
            Riders = new List<Rider>();
            Transactions = new List<Transaction>();
            InsuredAnnuities = new List<InsuredAnnuity>();
            FundClasses = new List<FundClass>();
            Graphs = new List<Graph>();
        }
        #endregion
    }
}
