-- The number of insureds of each illustration of the given products (a comma-separated list),
-- created between the dates, by agents of the role (all when NULL).
IF OBJECT_ID(N'dbo.GetInsuredCountByIllustration', N'P') IS NOT NULL
    DROP PROCEDURE [dbo].[GetInsuredCountByIllustration];
-- One batch (the migrations run this script whole), so the procedure is created through EXEC.
EXEC(N'CREATE PROCEDURE [dbo].[GetInsuredCountByIllustration]
    @ProductCode NVARCHAR(MAX),
    @FromDate DATETIME,
    @ToDate DATETIME,
    @Role NVARCHAR(200)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT p.[PolicyId], (SELECT COUNT(*) FROM [Common].[tblInsured] i WHERE i.[PolicyId] = p.[PolicyId]) AS [InsuredCount]
    FROM [Common].[tblPolicy] p
    INNER JOIN [Common].[tblPortfolio] po ON po.[PortfolioId] = p.[PortfolioId]
    WHERE N'','' + @ProductCode + N'','' LIKE N''%,'' + p.[PolicyProductCode] + N'',%''
      AND (@FromDate IS NULL OR p.[CreatedDate] >= @FromDate)
      AND (@ToDate IS NULL OR p.[CreatedDate] <= @ToDate)
      AND (@Role IS NULL OR EXISTS (SELECT 1 FROM [dbo].[tblAgentRole] ar
                                    INNER JOIN [dbo].[tblRole] r ON r.[RoleId] = ar.[RoleId]
                                    WHERE ar.[AgentId] = po.[AgentId] AND r.[Name] = @Role));
END');
