-- The entities of every policy of the portfolio (as GetEntitiesRelatedToPolicy gives them for one
-- policy), each with its type's name.
IF OBJECT_ID(N'dbo.GetEntitiesRelatedToPortfolio', N'P') IS NOT NULL
    DROP PROCEDURE [dbo].[GetEntitiesRelatedToPortfolio];
-- One batch (the migrations run this script whole), so the procedure is created through EXEC.
EXEC(N'CREATE PROCEDURE [dbo].[GetEntitiesRelatedToPortfolio]
    @PortfolioId INT
AS
BEGIN
    SET NOCOUNT ON;
    SELECT p.[PolicyId], p.[PolicyId] AS [EntityId], N''Policy'' AS [EntityType] FROM [Common].[tblPolicy] p WHERE p.[PortfolioId] = @PortfolioId
    UNION ALL SELECT i.[PolicyId], i.[InsuredId], N''Insured'' FROM [Common].[tblInsured] i INNER JOIN [Common].[tblPolicy] p ON p.[PolicyId] = i.[PolicyId] WHERE p.[PortfolioId] = @PortfolioId
    UNION ALL SELECT c.[PolicyId], c.[CoverageId], N''Coverage'' FROM [Common].[tblCoverage] c INNER JOIN [Common].[tblPolicy] p ON p.[PolicyId] = c.[PolicyId] WHERE p.[PortfolioId] = @PortfolioId
    UNION ALL SELECT a.[PolicyId], a.[AnnuityId], N''Annuity'' FROM [Common].[tblAnnuity] a INNER JOIN [Common].[tblPolicy] p ON p.[PolicyId] = a.[PolicyId] WHERE p.[PortfolioId] = @PortfolioId
    UNION ALL SELECT t.[PolicyId], t.[CaseTransactionId], N''Transaction'' FROM [Common].[tblTransaction] t INNER JOIN [Common].[tblPolicy] p ON p.[PolicyId] = t.[PolicyId] WHERE p.[PortfolioId] = @PortfolioId
    UNION ALL SELECT r.[PolicyId], r.[ReportId], N''Report'' FROM [Common].[tblReport] r INNER JOIN [Common].[tblPolicy] p ON p.[PolicyId] = r.[PolicyId] WHERE p.[PortfolioId] = @PortfolioId;
END');
