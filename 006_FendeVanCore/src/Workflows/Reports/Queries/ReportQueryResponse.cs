/*
 * Defines two response shapes for report queries, both deriving from QueryResponse. Each carries
 * policy and calculation details, the report settings as a ReportInformation, and business card
 * flags. The TalbeRio handler fills the second shape. When its policy query fails, that handler
 * returns the shape with every property at its default.
 */
using System;
using System.Collections.Generic;
using FendeVan.Core.Workflows.Reports.Common;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Reports.Queries
{
    /// <summary>
    /// Response for the report query in the parent namespace; this file also declares a same-named
    /// class in the TalbeRio namespace, so callers pick one by namespace.
    /// </summary>
    public class ReportQueryResponse : QueryResponse
    {
        #region Calculation Info

        public int PortfolioId { get; set; }
        public int PolicyId { get; set; }

        public bool CalcResultsAreUpToDate { get; set; }
        public bool ExistsInSnapshotContext { get; set; }
        public int? IllustrationExpiry { get; set; }

        #endregion

        #region Policy Info
        public string PolicyProductCode { get; set; }

        public string Description { get; set; }

        public DateTime? DateCreated { get; set; }

        public int PaymentMode { get; set; }
        #endregion

        #region Report Info
        public ReportInformation Report { get; set; }
        #endregion

        public bool DefaultCard { get; set; }
        public bool CurrentCard { get; set; }
        public bool IncludeBusinesscard { get; set; }
        public bool HasBusinessCard { get; set; }
        public bool IsCaseOwner { get; set; }

        public string PdfCleanUpMessage { get; set; }

        public List<Link> QuickLinks { get; set; }
    }
}

namespace FendeVan.Core.Workflows.Reports.Queries.TalbeRio
{
    /// <summary>
    /// TalbeRio variant that flattens the chosen business card into its own fields as well as
    /// carrying it inside Report.
    /// </summary>
    public class ReportQueryResponse : QueryResponse
    {
        #region Calculation Info

        /// <summary>
        /// In this response these and the policy fields are copied by ReportQueryHandler from the
        /// PolicyQuery result.
        /// </summary>
        public int PortfolioId { get; set; }
        public int PolicyId { get; set; }

        public bool CalcResultsAreUpToDate { get; set; }
        public bool ExistsInSnapshotContext { get; set; }
        public int? IllustrationExpiry { get; set; }

        #endregion

        #region Policy Info
        public string PolicyProductCode { get; set; }

        public string Description { get; set; }

        public DateTime? DateCreated { get; set; }

        public int PaymentMode { get; set; }
        #endregion

        #region Report Info
        /// <summary>
        /// Filled from the stored or newly created report, with its language falling back to the
        /// query's UI language.
        /// </summary>
        public ReportInformation Report { get; set; }
        #endregion

        #region Business Card Info
        /// <summary>
        /// Copied from the business card the handler finds, trying the portfolio's card first and
        /// then the agent's default card; these fields keep their defaults when no card is found.
        /// </summary>
        public int AgentId { get; set; }
        public string Title { get; set; }
        public string Company { get; set; }
        public string BusinessPhone { get; set; }
        public string BusinessPhoneExt { get; set; }
        public string CellPhone { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// Stays 0 when no card is found, since it is a non-nullable int.
        /// </summary>
        public int BusinessCardId { get; set; }
        public bool DefaultCard { get; set; }
        public bool CurrentCard { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public bool IncludeBusinesscard { get; set; }
        /// <summary>
        /// Set true only when a card was found, in which case the same card is also stored in
        /// Report.BusinessCard.
        /// </summary>
        public bool HasBusinessCard { get; set; }
        #endregion
    }
}
