IF OBJECT_ID(N'dbo.GetEntitiesRelatedToPolicy', N'P') IS NOT NULL
    DROP PROCEDURE [dbo].[GetEntitiesRelatedToPolicy];
GO
-- The policy and the entities it holds (insureds, coverages, annuities, transactions, reports), each
-- with its type's name, which EntityIsAuthorizedQuery compares with the entity asked for.
CREATE PROCEDURE [dbo].[GetEntitiesRelatedToPolicy]
    @PolicyId INT
AS
BEGIN
    SET NOCOUNT ON;
    SELECT p.[PolicyId], p.[PolicyId] AS [EntityId], N'Policy' AS [EntityType] FROM [Common].[tblPolicy] p WHERE p.[PolicyId] = @PolicyId
    UNION ALL SELECT i.[PolicyId], i.[InsuredId], N'Insured' FROM [Common].[tblInsured] i INNER JOIN [Common].[tblPolicy] p ON p.[PolicyId] = i.[PolicyId] WHERE p.[PolicyId] = @PolicyId
    UNION ALL SELECT c.[PolicyId], c.[CoverageId], N'Coverage' FROM [Common].[tblCoverage] c INNER JOIN [Common].[tblPolicy] p ON p.[PolicyId] = c.[PolicyId] WHERE p.[PolicyId] = @PolicyId
    UNION ALL SELECT a.[PolicyId], a.[AnnuityId], N'Annuity' FROM [Common].[tblAnnuity] a INNER JOIN [Common].[tblPolicy] p ON p.[PolicyId] = a.[PolicyId] WHERE p.[PolicyId] = @PolicyId
    UNION ALL SELECT t.[PolicyId], t.[CaseTransactionId], N'Transaction' FROM [Common].[tblTransaction] t INNER JOIN [Common].[tblPolicy] p ON p.[PolicyId] = t.[PolicyId] WHERE p.[PolicyId] = @PolicyId
    UNION ALL SELECT r.[PolicyId], r.[ReportId], N'Report' FROM [Common].[tblReport] r INNER JOIN [Common].[tblPolicy] p ON p.[PolicyId] = r.[PolicyId] WHERE p.[PolicyId] = @PolicyId;
END
