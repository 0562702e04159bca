IF OBJECT_ID(N'dbo.SplitString', N'TF') IS NOT NULL
    DROP FUNCTION [dbo].[SplitString];
GO
-- The items of a delimited list (the statistics procedures' comma-separated product codes), trimmed.
CREATE FUNCTION [dbo].[SplitString] (@Input NVARCHAR(MAX), @Delimiter NCHAR(1))
RETURNS @Items TABLE ([Item] NVARCHAR(1000))
AS
BEGIN
    DECLARE @Start INT = 1, @End INT = CHARINDEX(@Delimiter, @Input);
    WHILE @Input IS NOT NULL AND @Start <= LEN(@Input) + 1
    BEGIN
        IF @End = 0 SET @End = LEN(@Input) + 1;
        INSERT INTO @Items ([Item]) VALUES (LTRIM(RTRIM(SUBSTRING(@Input, @Start, @End - @Start))));
        SET @Start = @End + 1;
        SET @End = CHARINDEX(@Delimiter, @Input, @Start);
    END
    RETURN;
END
