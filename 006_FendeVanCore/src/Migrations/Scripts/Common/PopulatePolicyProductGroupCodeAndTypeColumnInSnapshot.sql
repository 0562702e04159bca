-- Runs in one batch after PolicyProductsInformation.sql, which fills #PolicyProducts.
UPDATE p
SET p.[PolicyProductGroupCode] = pp.[PolicyProductGroupCode],
    p.[PolicyProductType] = pp.[PolicyProductType]
FROM [Snapshot].[tblPolicy] p
INNER JOIN #PolicyProducts pp ON pp.[PolicyProductCode] = p.[PolicyProductCode];
DROP TABLE #PolicyProducts;
