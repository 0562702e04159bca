-- Marks the annuities that a solve created; existing annuities were not.
IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID(N'CaseTemplate.tblAnnuity') AND name = N'CreatedBySolve')
    ALTER TABLE [CaseTemplate].[tblAnnuity] ADD [CreatedBySolve] BIT NOT NULL CONSTRAINT [DF_CaseTemplate.tblAnnuity_CreatedBySolve] DEFAULT 0;
