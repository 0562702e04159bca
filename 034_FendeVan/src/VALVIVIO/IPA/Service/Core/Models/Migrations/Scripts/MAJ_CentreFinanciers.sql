-- Sample value (chosen): the head office's second financial centre, in Montréal.
INSERT INTO [dbo].[IEBT1002_CentreFinancier] ([CodeCentreFinancier], [CodeSiteAdmin], [AdresseLigne1], [Ville], [CodePostal], [CodeProvince], [Telephone], [IdReseau], [EstDefaut])
SELECT N'CF00MTL', 2, N'500, boulevard René-Lévesque', N'Montréal', N'H2Z 1A1', 110, N'514 555-0100', r.[IdReseau], 0
FROM [dbo].[IEBT1006_Reseau] r WHERE r.[CodeReseau] = 0;

INSERT INTO [dbo].[IEBT1003_CentreFinancierNom] ([IdCentreFinancier], [CodeLangue], [Nom])
SELECT c.[IdCentreFinancier], l.[CodeLangue], l.[Nom]
FROM [dbo].[IEBT1002_CentreFinancier] c
CROSS JOIN (VALUES (N'fr', N'Centre financier de Montréal'), (N'en', N'Montréal financial centre')) AS l ([CodeLangue], [Nom])
WHERE c.[CodeCentreFinancier] = N'CF00MTL';
