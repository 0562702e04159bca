-- Sample values (chosen): the key words the profession search also matches.
UPDATE [dbo].[IEBT1021_ProfessionNom] SET [MotsCles] = N'menuisier bois' WHERE [CodeLangue] = N'fr' AND [IdProfession] = (SELECT [IdProfession] FROM [dbo].[IEBT1020_Profession] WHERE [CodeProfession] = N'CHARP');
UPDATE [dbo].[IEBT1021_ProfessionNom] SET [MotsCles] = N'joiner wood' WHERE [CodeLangue] = N'en' AND [IdProfession] = (SELECT [IdProfession] FROM [dbo].[IEBT1020_Profession] WHERE [CodeProfession] = N'CHARP');
UPDATE [dbo].[IEBT1021_ProfessionNom] SET [MotsCles] = N'soins hôpital' WHERE [CodeLangue] = N'fr' AND [IdProfession] = (SELECT [IdProfession] FROM [dbo].[IEBT1020_Profession] WHERE [CodeProfession] = N'INFIR');
UPDATE [dbo].[IEBT1021_ProfessionNom] SET [MotsCles] = N'care hospital' WHERE [CodeLangue] = N'en' AND [IdProfession] = (SELECT [IdProfession] FROM [dbo].[IEBT1020_Profession] WHERE [CodeProfession] = N'INFIR');
UPDATE [dbo].[IEBT1021_ProfessionNom] SET [MotsCles] = N'CPA finances' WHERE [CodeLangue] = N'fr' AND [IdProfession] = (SELECT [IdProfession] FROM [dbo].[IEBT1020_Profession] WHERE [CodeProfession] = N'COMPT');
UPDATE [dbo].[IEBT1021_ProfessionNom] SET [MotsCles] = N'CPA finance' WHERE [CodeLangue] = N'en' AND [IdProfession] = (SELECT [IdProfession] FROM [dbo].[IEBT1020_Profession] WHERE [CodeProfession] = N'COMPT');
