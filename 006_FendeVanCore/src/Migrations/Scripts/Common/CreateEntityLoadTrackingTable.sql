-- Which agent has an entity (a portfolio, EntityType) open, and since when (PortfolioOpening helpers).
IF OBJECT_ID(N'dbo.tblEntityLoadTracking', N'U') IS NULL
CREATE TABLE [dbo].[tblEntityLoadTracking]
(
    [EntityLoadingId] INT IDENTITY(1,1) NOT NULL CONSTRAINT [PK_dbo.tblEntityLoadTracking] PRIMARY KEY,
    [AgentId] INT NOT NULL,
    [EntityId] INT NOT NULL,
    [EntityType] INT NOT NULL,
    [CreatedDate] DATETIME NOT NULL
);
