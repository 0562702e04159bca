-- Undoes AddCreatedBySolveColumnToCommonAnnuity.sql: its default constraint first, then the column.
IF OBJECT_ID(N'[Common].[DF_Common.tblAnnuity_CreatedBySolve]', N'D') IS NOT NULL
    ALTER TABLE [Common].[tblAnnuity] DROP CONSTRAINT [DF_Common.tblAnnuity_CreatedBySolve];
IF EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID(N'Common.tblAnnuity') AND name = N'CreatedBySolve')
    ALTER TABLE [Common].[tblAnnuity] DROP COLUMN [CreatedBySolve];
