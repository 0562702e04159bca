-- Sample reference values (chosen; a few rows each): the investment funds, their names in French and
-- English, and the portfolios they make up (portfolio 0, the default one, holds the money market fund
-- alone).
INSERT INTO [dbo].[IEBT1011_Fonds] ([IdFonds], [CodePlan], [Bareme], [DateEffective], [DateExpiration], [CodeCategorie], [Ordre])
VALUES (1, N'FMM', N'A', '2016-01-01', NULL, 1, 1),
       (2, N'FOBL', N'A', '2016-01-01', NULL, 2, 2),
       (3, N'FACT', N'A', '2016-01-01', NULL, 3, 3);

INSERT INTO [dbo].[IEBT1012_FondsNom] ([IdFonds], [CodeLangue], [Nom])
VALUES (1, N'fr', N'Fonds marché monétaire'), (1, N'en', N'Money market fund'),
       (2, N'fr', N'Fonds d''obligations'), (2, N'en', N'Bond fund'),
       (3, N'fr', N'Fonds d''actions'), (3, N'en', N'Equity fund');

INSERT INTO [dbo].[IEBT1013_FondsPortefeuille] ([IdFonds], [CodePortefeuille], [Repartition], [DateEffective], [DateExpiration])
VALUES (1, 0, 100, '2016-01-01', NULL),
       (1, 1, 30, '2016-01-01', NULL),
       (2, 1, 40, '2016-01-01', NULL),
       (3, 1, 30, '2016-01-01', NULL);
