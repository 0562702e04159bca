/*
 * One row of template search results: source portfolio, name, descriptions, product code, date,
 * owner details and visibility.
 */
using System;

namespace FendeVan.Core.Workflows.CaseTemplates.Queries
{
    using FendeVan.Core.Models.Constants;

    public class SearchTemplateInfo
    {
        public int PortfolioId { get; set; }

        public string TemplateName { get; set; }

        public string ShortDescription { get; set; }

        public string LongDescription { get; set; }

        public string PolicyProductCode { get; set; }

        public DateTime? CreationDate { get; set; }

        /// <summary>
        /// Shown as a dash when the template's agent has the Guest code.
        /// </summary>
        public string Owner { get; set; }

        public bool IsOwner { get; set; }

        public bool IsDisabled { get; set; }

        public CaseTemplateVisibility Visibility { get; set; }
    }
}
