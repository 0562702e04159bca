namespace FendeVan.Core.Workflows.CaseTemplates.Queries
{
    using ShortBus;

    /// <summary>
    /// Links a template to a portfolio and a policy, identified by their ids.
    /// </summary>
    public class SaveCaseTemplateQuery : IAsyncRequest<SaveCaseTemplateQueryResponse>
    {
        #region Properties

        /// <summary>
        /// Portfolio Id being associated with the template
        /// </summary>
        public int PortfolioId { get; set; }

        /// <summary>
        /// Policy Id being associated with the template
        /// </summary>
        public int PolicyId { get; set; }

        #endregion
    }
}
