/*
 * Result filled by ReportQueryHandler: ids, policy details from the policy query, the assembled
 * Report, the business card flag and a cleanup message. When the policy query fails, the handler
 * returns it with just an error message.
 */
namespace FendeVan.Clients.Quanedor.Core.Workflows.Reports.Queries
{
    using System;

    using FendeVan.Clients.Quanedor.Core.Workflows.Reports.Commands.Common;
    using FendeVan.Core.Models.Constants;

    using FendeVan.Core.Workflows.Common.Responses;

    public class ReportQueryResponse : QueryResponse
    {
        #region Public Properties
        

        public bool CalcResultsAreUpToDate { get; set; }

        public bool CurrentCard { get; set; }

        public DateTime? DateCreated { get; set; }

        public bool DefaultCard { get; set; }

        public string Description { get; set; }

        public bool ExistsInSnapshotContext { get; set; }

        public bool HasBusinessCard { get; set; }

        public int? IllustrationExpiry { get; set; }

        public bool IncludeBusinesscard { get; set; }

        public bool IsCaseOwner { get; set; }

        /// <summary>
        /// Set from the policy query through an explicit PaymentMode cast.
        /// </summary>
        public PaymentMode PaymentMode { get; set; }

        /// <summary>
        /// Empty text unless report file cleanup is enabled in configuration.
        /// </summary>
        public string PdfCleanUpMessage { get; set; }

        public int PolicyId { get; set; }

        public string PolicyProductCode { get; set; }

        public int PortfolioId { get; set; }

        public ReportInformation Report { get; set; }

        #endregion Public Properties
    }

}
