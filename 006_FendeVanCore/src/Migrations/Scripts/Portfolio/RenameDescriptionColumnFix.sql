-- Databases where the portfolio's name column is still called Description get it renamed to Name.
IF EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID(N'Common.tblPortfolio') AND name = N'Description') AND NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID(N'Common.tblPortfolio') AND name = N'Name')
    EXEC sp_rename N'Common.tblPortfolio.Description', N'Name', N'COLUMN';
IF EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID(N'Snapshot.tblPortfolio') AND name = N'Description') AND NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID(N'Snapshot.tblPortfolio') AND name = N'Name')
    EXEC sp_rename N'Snapshot.tblPortfolio.Description', N'Name', N'COLUMN';
IF EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID(N'CaseTemplate.tblPortfolio') AND name = N'Description') AND NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID(N'CaseTemplate.tblPortfolio') AND name = N'Name')
    EXEC sp_rename N'CaseTemplate.tblPortfolio.Description', N'Name', N'COLUMN';
