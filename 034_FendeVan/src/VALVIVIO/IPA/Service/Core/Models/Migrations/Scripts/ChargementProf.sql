-- Sample reference values (chosen; a few rows each): the professions of each industry, their class
-- and the list they apply to (0 the disability list, 1 the other, 2 both), and their names in French
-- and English.
INSERT INTO [dbo].[IEBT1020_Profession] ([CodeProfession], [IdIndustrie], [EstRelevable], [Rente], [DateEffective], [DateExpiration], [RegleIndemnisation], [ClasseProfession], [ListeApplicable])
SELECT p.[Code], i.[IdIndustrie], p.[Relevable], NULL, '2018-01-01', NULL, NULL, p.[Classe], 2
FROM [dbo].[IEBT1018_Industrie] i
INNER JOIN (VALUES
    (N'CHARP', N'CONST', 0, N'2A'), (N'ELECT', N'CONST', 1, N'3A'),
    (N'INFIR', N'SANTE', 1, N'4A'), (N'MEDEC', N'SANTE', 0, N'5A'),
    (N'COMPT', N'BUREA', 0, N'5A'), (N'ADMIN', N'BUREA', 0, N'4A')
) AS p ([Code], [Industrie], [Relevable], [Classe]) ON p.[Industrie] = i.[CodeIndustrie];

INSERT INTO [dbo].[IEBT1021_ProfessionNom] ([IdProfession], [CodeLangue], [Nom])
SELECT p.[IdProfession], n.[CodeLangue], n.[Nom]
FROM [dbo].[IEBT1020_Profession] p
INNER JOIN (VALUES
    (N'CHARP', N'fr', N'Charpentier'), (N'CHARP', N'en', N'Carpenter'),
    (N'ELECT', N'fr', N'Électricien'), (N'ELECT', N'en', N'Electrician'),
    (N'INFIR', N'fr', N'Infirmier'), (N'INFIR', N'en', N'Nurse'),
    (N'MEDEC', N'fr', N'Médecin'), (N'MEDEC', N'en', N'Physician'),
    (N'COMPT', N'fr', N'Comptable'), (N'COMPT', N'en', N'Accountant'),
    (N'ADMIN', N'fr', N'Adjoint administratif'), (N'ADMIN', N'en', N'Administrative assistant')
) AS n ([Code], [CodeLangue], [Nom]) ON n.[Code] = p.[CodeProfession];
