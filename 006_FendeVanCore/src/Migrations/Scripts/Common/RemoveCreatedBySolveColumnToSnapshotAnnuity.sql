-- Undoes AddCreatedBySolveColumnToSnapshotAnnuity.sql: its default constraint first, then the column.
IF OBJECT_ID(N'[Snapshot].[DF_Snapshot.tblAnnuity_CreatedBySolve]', N'D') IS NOT NULL
    ALTER TABLE [Snapshot].[tblAnnuity] DROP CONSTRAINT [DF_Snapshot.tblAnnuity_CreatedBySolve];
IF EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID(N'Snapshot.tblAnnuity') AND name = N'CreatedBySolve')
    ALTER TABLE [Snapshot].[tblAnnuity] DROP COLUMN [CreatedBySolve];
