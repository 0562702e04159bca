-- Undoes AddCreatedBySolveColumnToCaseTemplateAnnuity.sql: its default constraint first, then the column.
IF OBJECT_ID(N'[CaseTemplate].[DF_CaseTemplate.tblAnnuity_CreatedBySolve]', N'D') IS NOT NULL
    ALTER TABLE [CaseTemplate].[tblAnnuity] DROP CONSTRAINT [DF_CaseTemplate.tblAnnuity_CreatedBySolve];
IF COL_LENGTH(N'CaseTemplate.tblAnnuity', N'CreatedBySolve') IS NOT NULL
    ALTER TABLE [CaseTemplate].[tblAnnuity] DROP COLUMN [CreatedBySolve];
