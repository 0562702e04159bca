-- The number of coverages (CoverageType.Coverage, riders left out) of each illustration of the
-- given products (a comma-separated list), created between the dates, by agents of the role (all
-- when NULL).
IF OBJECT_ID(N'dbo.GetCoverageCountByIllustration', N'P') IS NOT NULL
    DROP PROCEDURE [dbo].[GetCoverageCountByIllustration];
-- One batch (the migrations run this script whole), so the procedure is created through EXEC.
EXEC(N'CREATE PROCEDURE [dbo].[GetCoverageCountByIllustration]
    @ProductCode NVARCHAR(MAX),
    @FromDate DATETIME,
    @ToDate DATETIME,
    @Role NVARCHAR(200)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT p.[PolicyId], (SELECT COUNT(*) FROM [Common].[tblCoverage] c WHERE c.[PolicyId] = p.[PolicyId] AND c.[CoverageType] = 1) AS [CoverageCount]
    FROM [Common].[tblPolicy] p
    INNER JOIN [Common].[tblPortfolio] po ON po.[PortfolioId] = p.[PortfolioId]
    WHERE N'','' + @ProductCode + N'','' LIKE N''%,'' + p.[PolicyProductCode] + N'',%''
      AND (@FromDate IS NULL OR p.[CreatedDate] >= @FromDate)
      AND (@ToDate IS NULL OR p.[CreatedDate] <= @ToDate)
      AND (@Role IS NULL OR EXISTS (SELECT 1 FROM [dbo].[tblAgentRole] ar
                                    INNER JOIN [dbo].[tblRole] r ON r.[RoleId] = ar.[RoleId]
                                    WHERE ar.[AgentId] = po.[AgentId] AND r.[Name] = @Role));
END');
