-- An agent is not a guest unless marked so: existing rows without a value and new rows take 0.
UPDATE [dbo].[tblAgent] SET [IsGuest] = 0 WHERE [IsGuest] IS NULL;
IF OBJECT_ID(N'[dbo].[DF_dbo.tblAgent_IsGuest]', N'D') IS NULL
    ALTER TABLE [dbo].[tblAgent] ADD CONSTRAINT [DF_dbo.tblAgent_IsGuest] DEFAULT 0 FOR [IsGuest];
