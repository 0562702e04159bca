-- The return of premium on death columns of the insured are required: rows added without them take 0.
IF COL_LENGTH(N'Common.tblInsured', N'RopdType') IS NOT NULL AND OBJECT_ID(N'[Common].[DF_Common.tblInsured_RopdType]', N'D') IS NULL
    ALTER TABLE [Common].[tblInsured] ADD CONSTRAINT [DF_Common.tblInsured_RopdType] DEFAULT 0 FOR [RopdType];
IF COL_LENGTH(N'Common.tblInsured', N'RopdAmount') IS NOT NULL AND OBJECT_ID(N'[Common].[DF_Common.tblInsured_RopdAmount]', N'D') IS NULL
    ALTER TABLE [Common].[tblInsured] ADD CONSTRAINT [DF_Common.tblInsured_RopdAmount] DEFAULT 0 FOR [RopdAmount];
