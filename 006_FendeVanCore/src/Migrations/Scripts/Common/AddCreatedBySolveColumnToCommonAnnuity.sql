-- Marks the annuities that a solve created; existing annuities were not.
IF COL_LENGTH(N'Common.tblAnnuity', N'CreatedBySolve') IS NULL
    ALTER TABLE [Common].[tblAnnuity] ADD [CreatedBySolve] BIT NOT NULL CONSTRAINT [DF_Common.tblAnnuity_CreatedBySolve] DEFAULT 0;
