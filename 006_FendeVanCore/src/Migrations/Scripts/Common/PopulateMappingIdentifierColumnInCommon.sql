-- Gives every insured, coverage and annuity that has none its own mapping identifier.
UPDATE [Common].[tblInsured] SET [MappingIdentifier] = NEWID() WHERE [MappingIdentifier] IS NULL;
UPDATE [Common].[tblCoverage] SET [MappingIdentifier] = NEWID() WHERE [MappingIdentifier] IS NULL;
UPDATE [Common].[tblAnnuity] SET [MappingIdentifier] = NEWID() WHERE [MappingIdentifier] IS NULL;
