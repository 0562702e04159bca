-- Undoes AddCreatedBySolveColumnToCaseTemplateAnnuity.sql: its default constraint first, then the column.
IF OBJECT_ID(N'[CaseTemplate].[DF_CaseTemplate.tblAnnuity_CreatedBySolve]', N'D') IS NOT NULL
    ALTER TABLE [CaseTemplate].[tblAnnuity] DROP CONSTRAINT [DF_CaseTemplate.tblAnnuity_CreatedBySolve];
IF EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID(N'CaseTemplate.tblAnnuity') AND name = N'CreatedBySolve')
    ALTER TABLE [CaseTemplate].[tblAnnuity] DROP COLUMN [CreatedBySolve];
