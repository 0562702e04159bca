-- Each policy takes the issue state of its portfolio.
UPDATE p
SET p.[IssueStateCode] = po.[IssueStateCode]
FROM [Common].[tblPolicy] p
INNER JOIN [Common].[tblPortfolio] po ON po.[PortfolioId] = p.[PortfolioId]
WHERE p.[IssueStateCode] IS NULL;
