-- Undoes AddCreatedBySolveColumnToCommonAnnuity.sql: its default constraint first, then the column.
IF OBJECT_ID(N'[Common].[DF_Common.tblAnnuity_CreatedBySolve]', N'D') IS NOT NULL
    ALTER TABLE [Common].[tblAnnuity] DROP CONSTRAINT [DF_Common.tblAnnuity_CreatedBySolve];
IF COL_LENGTH(N'Common.tblAnnuity', N'CreatedBySolve') IS NOT NULL
    ALTER TABLE [Common].[tblAnnuity] DROP COLUMN [CreatedBySolve];
