-- Gives every insured, coverage and annuity that has none its own mapping identifier.
UPDATE [CaseTemplate].[tblInsured] SET [MappingIdentifier] = NEWID() WHERE [MappingIdentifier] IS NULL;
UPDATE [CaseTemplate].[tblCoverage] SET [MappingIdentifier] = NEWID() WHERE [MappingIdentifier] IS NULL;
UPDATE [CaseTemplate].[tblAnnuity] SET [MappingIdentifier] = NEWID() WHERE [MappingIdentifier] IS NULL;
