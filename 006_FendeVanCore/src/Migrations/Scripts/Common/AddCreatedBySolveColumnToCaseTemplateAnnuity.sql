-- Marks the annuities that a solve created; existing annuities were not.
IF COL_LENGTH(N'CaseTemplate.tblAnnuity', N'CreatedBySolve') IS NULL
    ALTER TABLE [CaseTemplate].[tblAnnuity] ADD [CreatedBySolve] BIT NOT NULL CONSTRAINT [DF_CaseTemplate.tblAnnuity_CreatedBySolve] DEFAULT 0;
