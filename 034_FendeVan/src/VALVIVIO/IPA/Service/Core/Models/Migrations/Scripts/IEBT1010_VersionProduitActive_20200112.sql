-- Sample values (chosen): the third version of each platform's plan, rated from 12 January 2020.
INSERT INTO [dbo].[IEBT1010_VersionProduitActive] ([CodePlan], [NoVersion], [DateDebut])
VALUES (N'TRAD', 3, '2020-01-12'), (N'VU', 3, '2020-01-12'), (N'PAR', 3, '2020-01-12'), (N'INV', 3, '2020-01-12'), (N'SANTE', 3, '2020-01-12');
