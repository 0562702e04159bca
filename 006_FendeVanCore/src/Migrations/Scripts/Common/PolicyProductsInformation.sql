-- The policy products with their group code (PolicyProductGroupCode) and type (PolicyProductType),
-- read in the same batch (then dropped) by PopulatePolicyProductGroupCodeAndTypeColumnIn<Schema>.sql. The product
-- catalogue that names the codes was not shipped: add one row per product code here.
CREATE TABLE #PolicyProducts
(
    [PolicyProductCode] NVARCHAR(100) NOT NULL PRIMARY KEY,
    [PolicyProductGroupCode] INT NOT NULL,
    [PolicyProductType] INT NOT NULL
);
