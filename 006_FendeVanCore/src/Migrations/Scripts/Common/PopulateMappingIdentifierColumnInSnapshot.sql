-- Gives every insured, coverage and annuity that has none its own mapping identifier.
UPDATE [Snapshot].[tblInsured] SET [MappingIdentifier] = NEWID() WHERE [MappingIdentifier] IS NULL;
UPDATE [Snapshot].[tblCoverage] SET [MappingIdentifier] = NEWID() WHERE [MappingIdentifier] IS NULL;
UPDATE [Snapshot].[tblAnnuity] SET [MappingIdentifier] = NEWID() WHERE [MappingIdentifier] IS NULL;
