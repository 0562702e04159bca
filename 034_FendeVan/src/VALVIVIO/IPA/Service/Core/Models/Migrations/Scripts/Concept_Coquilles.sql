-- Sample reference values (chosen; a few rows each): the concept templates, by market, and the
-- comparison template, in French and English. Their workbooks were not shipped: Fichier stays empty
-- (the concept update of the desktop fills it).
INSERT INTO [Concept].[IEBT1014_CoquilleConcept] ([CodeLangue], [Marche], [CalculsRequis], [Nom], [Description], [Fichier], [EstSupprime], [Empreinte], [DateDerniereMAJ])
VALUES (N'fr', N'Particuliers', 1, N'Protection du revenu.xlsx', N'Le revenu protégé en cas d''invalidité', NULL, 0, NULL, '2017-01-18'),
       (N'fr', N'Entreprises', 0, N'Assurance des associés.xlsx', N'Le rachat des parts d''un associé décédé', NULL, 0, NULL, '2017-01-18'),
       (N'en', N'Individuals', 1, N'Income protection.xlsx', N'The income protected in case of disability', NULL, 0, NULL, '2017-01-18'),
       (N'en', N'Businesses', 0, N'Buy-sell insurance.xlsx', N'The buy-out of a deceased partner''s shares', NULL, 0, NULL, '2017-01-18');

INSERT INTO [Concept].[IEBT1015_CoquilleComparaison] ([CodeLangue], [Nom], [Fichier], [EstSupprime], [Empreinte], [DateDerniereMAJ])
VALUES (N'fr', N'Comparaison.xlsx', NULL, 0, NULL, '2017-01-18'),
       (N'en', N'Comparison.xlsx', NULL, 0, NULL, '2017-01-18');
