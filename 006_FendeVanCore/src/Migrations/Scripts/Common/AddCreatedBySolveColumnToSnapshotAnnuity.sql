-- Marks the annuities that a solve created; existing annuities were not.
IF COL_LENGTH(N'Snapshot.tblAnnuity', N'CreatedBySolve') IS NULL
    ALTER TABLE [Snapshot].[tblAnnuity] ADD [CreatedBySolve] BIT NOT NULL CONSTRAINT [DF_Snapshot.tblAnnuity_CreatedBySolve] DEFAULT 0;
