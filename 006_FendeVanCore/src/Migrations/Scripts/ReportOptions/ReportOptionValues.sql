-- The report options that the report workflows read by key.
INSERT INTO [dbo].[tblReportOption] ([Name]) SELECT N'CoverPage' WHERE NOT EXISTS (SELECT 1 FROM [dbo].[tblReportOption] WHERE [Name] = N'CoverPage');
INSERT INTO [dbo].[tblReportOption] ([Name]) SELECT N'PlanDescription' WHERE NOT EXISTS (SELECT 1 FROM [dbo].[tblReportOption] WHERE [Name] = N'PlanDescription');
INSERT INTO [dbo].[tblReportOption] ([Name]) SELECT N'PlanSummary' WHERE NOT EXISTS (SELECT 1 FROM [dbo].[tblReportOption] WHERE [Name] = N'PlanSummary');
INSERT INTO [dbo].[tblReportOption] ([Name]) SELECT N'CoverageAndPremiumSummary' WHERE NOT EXISTS (SELECT 1 FROM [dbo].[tblReportOption] WHERE [Name] = N'CoverageAndPremiumSummary');
INSERT INTO [dbo].[tblReportOption] ([Name]) SELECT N'CoverageDetails' WHERE NOT EXISTS (SELECT 1 FROM [dbo].[tblReportOption] WHERE [Name] = N'CoverageDetails');
INSERT INTO [dbo].[tblReportOption] ([Name]) SELECT N'TaxDetails' WHERE NOT EXISTS (SELECT 1 FROM [dbo].[tblReportOption] WHERE [Name] = N'TaxDetails');
INSERT INTO [dbo].[tblReportOption] ([Name]) SELECT N'TaxDetailsWithCDACredit' WHERE NOT EXISTS (SELECT 1 FROM [dbo].[tblReportOption] WHERE [Name] = N'TaxDetailsWithCDACredit');
INSERT INTO [dbo].[tblReportOption] ([Name]) SELECT N'InternalRateOfReturn' WHERE NOT EXISTS (SELECT 1 FROM [dbo].[tblReportOption] WHERE [Name] = N'InternalRateOfReturn');
INSERT INTO [dbo].[tblReportOption] ([Name]) SELECT N'UnderwritingRequirements' WHERE NOT EXISTS (SELECT 1 FROM [dbo].[tblReportOption] WHERE [Name] = N'UnderwritingRequirements');
INSERT INTO [dbo].[tblReportOption] ([Name]) SELECT N'ImportantIllustrationNotes' WHERE NOT EXISTS (SELECT 1 FROM [dbo].[tblReportOption] WHERE [Name] = N'ImportantIllustrationNotes');
INSERT INTO [dbo].[tblReportOption] ([Name]) SELECT N'MarketingPage' WHERE NOT EXISTS (SELECT 1 FROM [dbo].[tblReportOption] WHERE [Name] = N'MarketingPage');
INSERT INTO [dbo].[tblReportOption] ([Name]) SELECT N'BusinessCardInformation' WHERE NOT EXISTS (SELECT 1 FROM [dbo].[tblReportOption] WHERE [Name] = N'BusinessCardInformation');
INSERT INTO [dbo].[tblReportOption] ([Name]) SELECT N'IncludeReportNotes' WHERE NOT EXISTS (SELECT 1 FROM [dbo].[tblReportOption] WHERE [Name] = N'IncludeReportNotes');
