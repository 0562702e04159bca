-- Databases where the portfolio's name column is still called Description get it renamed to Name.
IF COL_LENGTH(N'Common.tblPortfolio', N'Description') IS NOT NULL AND COL_LENGTH(N'Common.tblPortfolio', N'Name') IS NULL
    EXEC sp_rename N'Common.tblPortfolio.Description', N'Name', N'COLUMN';
IF COL_LENGTH(N'Snapshot.tblPortfolio', N'Description') IS NOT NULL AND COL_LENGTH(N'Snapshot.tblPortfolio', N'Name') IS NULL
    EXEC sp_rename N'Snapshot.tblPortfolio.Description', N'Name', N'COLUMN';
IF COL_LENGTH(N'CaseTemplate.tblPortfolio', N'Description') IS NOT NULL AND COL_LENGTH(N'CaseTemplate.tblPortfolio', N'Name') IS NULL
    EXEC sp_rename N'CaseTemplate.tblPortfolio.Description', N'Name', N'COLUMN';
