-- The return of premium on death columns of the insured are required: rows added without them take 0.
IF EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID(N'Common.tblInsured') AND name = N'RopdType') AND OBJECT_ID(N'[Common].[DF_Common.tblInsured_RopdType]', N'D') IS NULL
    ALTER TABLE [Common].[tblInsured] ADD CONSTRAINT [DF_Common.tblInsured_RopdType] DEFAULT 0 FOR [RopdType];
IF EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID(N'Common.tblInsured') AND name = N'RopdAmount') AND OBJECT_ID(N'[Common].[DF_Common.tblInsured_RopdAmount]', N'D') IS NULL
    ALTER TABLE [Common].[tblInsured] ADD CONSTRAINT [DF_Common.tblInsured_RopdAmount] DEFAULT 0 FOR [RopdAmount];
