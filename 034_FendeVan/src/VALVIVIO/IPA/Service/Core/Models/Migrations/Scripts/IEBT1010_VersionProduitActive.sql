-- Sample values (chosen): the second version of each platform's plan, rated from 10 April 2019.
INSERT INTO [dbo].[IEBT1010_VersionProduitActive] ([CodePlan], [NoVersion], [DateDebut])
VALUES (N'TRAD', 2, '2019-04-10'), (N'VU', 2, '2019-04-10'), (N'PAR', 2, '2019-04-10'), (N'INV', 2, '2019-04-10'), (N'SANTE', 2, '2019-04-10');
