IF OBJECT_ID(N'dbo.UpdateCaseAuthority', N'P') IS NOT NULL
    DROP PROCEDURE [dbo].[UpdateCaseAuthority];
GO
-- Records which agent holds the portfolio (one row per portfolio), since when and from where.
CREATE PROCEDURE [dbo].[UpdateCaseAuthority]
    @PortfolioId INT,
    @AgentId INT,
    @ClaimDate DATETIME,
    @LastActionDate DATETIME,
    @ClientAddress NVARCHAR(250),
    @HostName NVARCHAR(100)
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE [dbo].[tblCaseAuthority]
    SET [AgentId] = @AgentId, [ClaimDate] = @ClaimDate, [LastActionDate] = @LastActionDate,
        [ClientAddress] = @ClientAddress, [HostName] = @HostName
    WHERE [PortfolioId] = @PortfolioId;
    IF @@ROWCOUNT = 0
        INSERT INTO [dbo].[tblCaseAuthority] ([PortfolioId], [AgentId], [ClaimDate], [LastActionDate], [ClientAddress], [HostName])
        VALUES (@PortfolioId, @AgentId, @ClaimDate, @LastActionDate, @ClientAddress, @HostName);
END
