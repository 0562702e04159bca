-- The usage metrics of a product (all when NULL), between the dates, of a kind named as in
-- UsageMetricType (all when NULL), by agents of the role (all when NULL); UsageMetricTypeNew is the
-- kind's name.
IF OBJECT_ID(N'dbo.GetUsageMetric', N'P') IS NOT NULL
    DROP PROCEDURE [dbo].[GetUsageMetric];
-- One batch (the migrations run this script whole), so the procedure is created through EXEC.
EXEC(N'CREATE PROCEDURE [dbo].[GetUsageMetric]
    @ProductCode NVARCHAR(100),
    @FromDate DATETIME,
    @ToDate DATETIME,
    @MetricType NVARCHAR(100),
    @Role NVARCHAR(200)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT m.[UsageMetricId], m.[PortfolioId], m.[PolicyId], m.[AgentId], m.[ProductCode], m.[AgentCode],
           m.[AgentRole], m.[HostName], m.[Controller], m.[UsageMetricType],
           CASE m.[UsageMetricType] WHEN 1 THEN N''RunCalcTime'' WHEN 2 THEN N''GenerateReportTime'' WHEN 3 THEN N''NewCase'' WHEN 4 THEN N''CaseSave'' WHEN 5 THEN N''ChangeProduct'' WHEN 6 THEN N''SynchronizeCaseToClient'' WHEN 7 THEN N''SynchronizeCaseToServer'' WHEN 8 THEN N''WarningMessage'' WHEN 9 THEN N''AdjustementMessage'' WHEN 10 THEN N''RunCalcEngineExtensionTime'' WHEN 11 THEN N''GenerateSpreadsheet'' WHEN 12 THEN N''NewIllustration'' WHEN 13 THEN N''NewPortfolio'' ELSE N''N/A'' END AS [UsageMetricTypeNew],
           m.[MetricValue], m.[AdditionalMetricValue], m.[Date]
    FROM [dbo].[tblUsageMetric] m
    WHERE (@ProductCode IS NULL OR m.[ProductCode] = @ProductCode)
      AND (@FromDate IS NULL OR m.[Date] >= @FromDate)
      AND (@ToDate IS NULL OR m.[Date] <= @ToDate)
      AND (@MetricType IS NULL OR CASE m.[UsageMetricType] WHEN 1 THEN N''RunCalcTime'' WHEN 2 THEN N''GenerateReportTime'' WHEN 3 THEN N''NewCase'' WHEN 4 THEN N''CaseSave'' WHEN 5 THEN N''ChangeProduct'' WHEN 6 THEN N''SynchronizeCaseToClient'' WHEN 7 THEN N''SynchronizeCaseToServer'' WHEN 8 THEN N''WarningMessage'' WHEN 9 THEN N''AdjustementMessage'' WHEN 10 THEN N''RunCalcEngineExtensionTime'' WHEN 11 THEN N''GenerateSpreadsheet'' WHEN 12 THEN N''NewIllustration'' WHEN 13 THEN N''NewPortfolio'' ELSE N''N/A'' END = @MetricType)
      AND (@Role IS NULL OR m.[AgentRole] = @Role);
END');
