-- The policy products with their group code (PolicyProductGroupCode) and type (PolicyProductType),
-- read in the same batch by PopulatePolicyProductGroupCodeAndTypeColumnIn<Schema>.sql. The product
-- catalogue that names the codes was not shipped: add one row per product code here.
DECLARE @PolicyProducts TABLE
(
    [PolicyProductCode] NVARCHAR(100) NOT NULL PRIMARY KEY,
    [PolicyProductGroupCode] INT NOT NULL,
    [PolicyProductType] INT NOT NULL
);
