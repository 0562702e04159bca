using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace FendeVan.Core.Models.DatabaseContexts
{
    /// <summary>
    /// @EntityCode    network
    /// </summary>
    public interface IFendeVanBaseDbContext
    {
		/// <summary>
		/// @EntityCode    annuity 
		/// </summary>
		IDbSet<Annuity> Annuities { get; set; }
        
		/// <summary>
		/// @EntityCode    transaction 
		/// </summary>
		IDbSet<Transaction> Transactions { get; set; }
        
		/// <summary>
		/// @EntityCode    coverage 
		/// </summary>
		IDbSet<Coverage> Coverages { get; set; }
        
		/// <summary>
		/// @EntityCode    contact 
		/// </summary>
		IDbSet<Contact> Contacts { get; set; }
        
		/// <summary>
		/// @EntityCode    dividendOption 
		/// </summary>
		IDbSet<DividendOption> DividendOptions { get; set; }
        
		/// <summary>
		/// @EntityCode    fundClass 
		/// </summary>
		IDbSet<FundClass> FundClasses { get; set; }
        
		/// <summary>
		/// @EntityCode    fundClassAssetAllocation 
		/// </summary>
		IDbSet<FundClassAssetAllocation> FundClassAssetAllocations { get; set; }
        
		/// <summary>
		/// @EntityCode    graph 
		/// </summary>
		IDbSet<Graph> Graphs { get; set; }
        
		/// <summary>
		/// @EntityCode    graphGraphOption 
		/// </summary>
		IDbSet<GraphGraphOption> GraphGraphOptions { get; set; }
        
		/// <summary>
		/// @EntityCode    graphOption 
		/// </summary>
		IDbSet<GraphOption> GraphOptions { get; set; }
        
		/// <summary>
		/// @EntityCode    insured 
		/// </summary>
		IDbSet<Insured> Insureds { get; set; }

        /// <summary>
        /// @EntityCode    insuredRoleCodeType
        /// </summary>
        IDbSet<InsuredRoleCodeType> InsuredRoleCodeTypes { get; set; }
        
		/// <summary>
		/// @EntityCode    insuredAnnuity 
		/// </summary>
		IDbSet<InsuredAnnuity> InsuredAnnuities { get; set; }
        
		/// <summary>
		/// @EntityCode    insuredCoverage 
		/// </summary>
		IDbSet<InsuredCoverage> InsuredCoverages { get; set; }
        
		/// <summary>
		/// @EntityCode    insuredRelation 
		/// </summary>
		IDbSet<InsuredRelation> InsuredRelations { get; set; }
        
		/// <summary>
		/// @EntityCode    rate 
		/// </summary>
		IDbSet<Rate> Rates { get; set; }
        
		/// <summary>
		/// @EntityCode    rider 
		/// </summary>
		IDbSet<Rider> Riders { get; set; }
        
		/// <summary>
		/// @EntityCode    investmentOption 
		/// </summary>
		IDbSet<InvestmentOption> InvestmentOptions { get; set; }
        
		/// <summary>
		/// @EntityCode    investmentOptionTranslation 
		/// </summary>
		IDbSet<InvestmentOptionTranslation> InvestmentOptionTranslations { get; set; }
        
		/// <summary>
		/// @EntityCode    owner 
		/// </summary>
		IDbSet<Owner> Owners { get; set; }
        
		/// <summary>
		/// @EntityCode    participant 
		/// </summary>
		IDbSet<Participant> Participants { get; set; }
        
		/// <summary>
		/// @EntityCode    portfolio 
		/// </summary>
		IDbSet<Portfolio> Portfolios { get; set; }
        
		/// <summary>
		/// @EntityCode    portfolioMetadata 
		/// </summary>
		IDbSet<PortfolioMetadata> PortfolioMetadata { get; set; }
        
		/// <summary>
		/// @EntityCode    portfolioStatusHistory 
		/// </summary>
		IDbSet<PortfolioStatusHistory> PortfolioStatusHistories { get; set; }
        
		/// <summary>
		/// @EntityCode    template 
		/// </summary>
		IDbSet<Template> Templates { get; set; }
        
		/// <summary>
		/// @EntityCode    templateContent 
		/// </summary>
		IDbSet<TemplateContent> TemplateContents { get; set; }
        
		/// <summary>
		/// @EntityCode    policy 
		/// </summary>
		IDbSet<Policy> Policies { get; set; }
        
		/// <summary>
		/// @EntityCode    policyMetadata 
		/// </summary>
		IDbSet<PolicyMetadata> PolicyMetadata { get; set; }
        
		/// <summary>
		/// @EntityCode    report 
		/// </summary>
		IDbSet<Report> Reports { get; set; }

        /// <summary>
        /// @EntityCode    reportMetadata
        /// </summary>
        IDbSet<ReportMetadata> ReportMetadata { get; set; }

        /// <summary>
        /// @EntityCode    reportFile
        /// </summary>
        IDbSet<ReportFile> ReportFiles { get; set; }
        
		/// <summary>
		/// @EntityCode    reportOption 
		/// </summary>
		IDbSet<ReportOption> ReportOptions { get; set; }
        
		/// <summary>
		/// @EntityCode    reportReportOption 
		/// </summary>
		IDbSet<ReportReportOption> ReportReportOptions { get; set; }
        
		/// <summary>
		/// @EntityCode    underwritingRequirement 
		/// </summary>
		IDbSet<UnderwritingRequirement> UnderwritingRequirements { get; set; }
        
		/// <summary>
		/// @EntityCode    underwritingRequirementCondition 
		/// </summary>
		IDbSet<UnderwritingRequirementCondition> UnderwritingRequirementConditions { get; set; }
        
		/// <summary>
		/// @EntityCode    portfolioHolder 
		/// </summary>
		IDbSet<PortfolioHolder> PortfolioHolders { get; set; }
        
		/// <summary>
		/// @EntityCode    portfolioEApp 
		/// </summary>
		IDbSet<PortfolioEApp> PortfolioEApps { get; set; }
        
		/// <summary>
		/// @EntityCode    binaryDocumentDef 
		/// </summary>
		IDbSet<BinaryDocumentDef> BinaryDocumentDefs { get; set; }
        
		/// <summary>
		/// @EntityCode    binaryDocumentData 
		/// </summary>
		IDbSet<BinaryDocumentData> BinaryDocumentDatas { get; set; }
        
		/// <summary>
		/// @EntityCode    xmlDocumentDef 
		/// </summary>
		IDbSet<XmlDocumentDef> XmlDocumentDefs { get; set; }
        
		/// <summary>
		/// @EntityCode    xmlDocumentData 
		/// </summary>
		IDbSet<XmlDocumentData> XmlDocumentDatas { get; set; }
        
		/// <summary>
		/// @EntityCode    genericMetaData 
		/// </summary>
		IDbSet<GenericMetadata> Metadata { get; set; }
        
		/// <summary>
		/// @EntityCode    statisticsFilter 
		/// </summary>
		IDbSet<StatisticsFilter> StatisticsFilters { get; set; }
        
	}
}	
