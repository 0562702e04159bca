-- Undoes AddCreatedBySolveColumnToSnapshotAnnuity.sql: its default constraint first, then the column.
IF OBJECT_ID(N'[Snapshot].[DF_Snapshot.tblAnnuity_CreatedBySolve]', N'D') IS NOT NULL
    ALTER TABLE [Snapshot].[tblAnnuity] DROP CONSTRAINT [DF_Snapshot.tblAnnuity_CreatedBySolve];
IF COL_LENGTH(N'Snapshot.tblAnnuity', N'CreatedBySolve') IS NOT NULL
    ALTER TABLE [Snapshot].[tblAnnuity] DROP COLUMN [CreatedBySolve];
