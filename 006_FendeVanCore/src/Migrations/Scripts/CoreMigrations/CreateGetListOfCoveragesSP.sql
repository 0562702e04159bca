-- The coverages of the given type (CoverageType) on the illustrations of the given products (a
-- comma-separated list), created between the dates, by agents of the role (all when NULL).
IF OBJECT_ID(N'dbo.GetListOfCoverages', N'P') IS NOT NULL
    DROP PROCEDURE [dbo].[GetListOfCoverages];
-- One batch (the migrations run this script whole), so the procedure is created through EXEC.
EXEC(N'CREATE PROCEDURE [dbo].[GetListOfCoverages]
    @ProductCode NVARCHAR(MAX),
    @FromDate DATETIME,
    @ToDate DATETIME,
    @Role NVARCHAR(200),
    @CoverageType INT
AS
BEGIN
    SET NOCOUNT ON;
    SELECT p.[PolicyProductCode], p.[PolicyId], c.[CoverageId], c.[ShortName], c.[ProductCode]
    FROM [Common].[tblCoverage] c
    INNER JOIN [Common].[tblPolicy] p ON p.[PolicyId] = c.[PolicyId]
    INNER JOIN [Common].[tblPortfolio] po ON po.[PortfolioId] = p.[PortfolioId]
    WHERE N'','' + @ProductCode + N'','' LIKE N''%,'' + p.[PolicyProductCode] + N'',%''
      AND (@FromDate IS NULL OR p.[CreatedDate] >= @FromDate)
      AND (@ToDate IS NULL OR p.[CreatedDate] <= @ToDate)
      AND (@Role IS NULL OR EXISTS (SELECT 1 FROM [dbo].[tblAgentRole] ar
                                    INNER JOIN [dbo].[tblRole] r ON r.[RoleId] = ar.[RoleId]
                                    WHERE ar.[AgentId] = po.[AgentId] AND r.[Name] = @Role))
      AND c.[CoverageType] = @CoverageType;
END');
