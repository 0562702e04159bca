-- Sample values (chosen): the professions' class for the essential coverage, one class below their
-- own ("5A" stays "5A").
UPDATE [dbo].[IEBT1020_Profession] SET [ClasseEssentiel] = N'2A' WHERE [ClasseProfession] IN (N'2A', N'3A');
UPDATE [dbo].[IEBT1020_Profession] SET [ClasseEssentiel] = N'4A' WHERE [ClasseProfession] = N'4A';
UPDATE [dbo].[IEBT1020_Profession] SET [ClasseEssentiel] = N'5A' WHERE [ClasseProfession] = N'5A';
