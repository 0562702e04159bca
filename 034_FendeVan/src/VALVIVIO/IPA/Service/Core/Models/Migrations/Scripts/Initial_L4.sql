-- Sample reference values (chosen; a few rows each): the industries and their names in French and
-- English.
INSERT INTO [dbo].[IEBT1018_Industrie] ([CodeIndustrie]) VALUES (N'CONST');
INSERT INTO [dbo].[IEBT1018_Industrie] ([CodeIndustrie]) VALUES (N'SANTE');
INSERT INTO [dbo].[IEBT1018_Industrie] ([CodeIndustrie]) VALUES (N'BUREA');

INSERT INTO [dbo].[IEBT1019_IndustrieNom] ([IdIndustrie], [CodeLangue], [Nom])
SELECT i.[IdIndustrie], n.[CodeLangue], n.[Nom]
FROM [dbo].[IEBT1018_Industrie] i
INNER JOIN (VALUES
    (N'CONST', N'fr', N'Construction'), (N'CONST', N'en', N'Construction'),
    (N'SANTE', N'fr', N'Santé'), (N'SANTE', N'en', N'Health care'),
    (N'BUREA', N'fr', N'Travail de bureau'), (N'BUREA', N'en', N'Office work')
) AS n ([Code], [CodeLangue], [Nom]) ON n.[Code] = i.[CodeIndustrie];
