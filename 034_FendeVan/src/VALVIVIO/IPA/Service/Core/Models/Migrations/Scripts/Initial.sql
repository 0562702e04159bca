-- Sample reference values (chosen; a few rows each): the eight distribution networks, in the order of
-- the network ids the statistics order (1 to 8; code 0 is the head office that the representative
-- searches read; network 8 has code 9, the network whose representatives pair a reference
-- (IllustrationController.AppartientAuReseauCaissassurance, RepresentantViewModel's network 8)),
-- their names in French and English, one default financial centre and one default
-- professional designation each, the first active version of each platform's plan, and the report
-- options of each platform.
INSERT INTO [dbo].[IEBT1006_Reseau] ([CodeReseau]) VALUES (1);
INSERT INTO [dbo].[IEBT1006_Reseau] ([CodeReseau]) VALUES (2);
INSERT INTO [dbo].[IEBT1006_Reseau] ([CodeReseau]) VALUES (0);
INSERT INTO [dbo].[IEBT1006_Reseau] ([CodeReseau]) VALUES (4);
INSERT INTO [dbo].[IEBT1006_Reseau] ([CodeReseau]) VALUES (5);
INSERT INTO [dbo].[IEBT1006_Reseau] ([CodeReseau]) VALUES (6);
INSERT INTO [dbo].[IEBT1006_Reseau] ([CodeReseau]) VALUES (7);
INSERT INTO [dbo].[IEBT1006_Reseau] ([CodeReseau]) VALUES (9);

INSERT INTO [dbo].[IEBT1007_ReseauNom] ([IdReseau], [CodeLangue], [Nom])
SELECT r.[IdReseau], n.[CodeLangue], n.[Nom]
FROM [dbo].[IEBT1006_Reseau] r
INNER JOIN (VALUES
    (1, N'fr', N'Agences'), (1, N'en', N'Agencies'),
    (2, N'fr', N'Courtage'), (2, N'en', N'Brokerage'),
    (0, N'fr', N'Siège social'), (0, N'en', N'Head office'),
    (4, N'fr', N'Conseillers autonomes'), (4, N'en', N'Independent advisors'),
    (5, N'fr', N'Planification financière'), (5, N'en', N'Financial planning'),
    (6, N'fr', N'Assurance collective'), (6, N'en', N'Group insurance'),
    (7, N'fr', N'Réseau partenaire A'), (7, N'en', N'Partner network A'),
    (9, N'fr', N'Réseau partenaire B'), (9, N'en', N'Partner network B')
) AS n ([CodeReseau], [CodeLangue], [Nom]) ON n.[CodeReseau] = r.[CodeReseau];

INSERT INTO [dbo].[IEBT1002_CentreFinancier] ([CodeCentreFinancier], [CodeSiteAdmin], [AdresseLigne1], [Ville], [CodePostal], [CodeProvince], [Telephone], [IdReseau], [EstDefaut])
SELECT c.[Code], 1, N'1000, rue Principale', N'Québec', N'G1A 1A1', 110, N'418 555-0100', r.[IdReseau], 1
FROM [dbo].[IEBT1006_Reseau] r
INNER JOIN (VALUES (1, N'CF01'), (2, N'CF02'), (0, N'CF00'), (4, N'CF04'), (5, N'CF05'), (6, N'CF06'), (7, N'CF07'), (9, N'CF08'))
    AS c ([CodeReseau], [Code]) ON c.[CodeReseau] = r.[CodeReseau];

INSERT INTO [dbo].[IEBT1003_CentreFinancierNom] ([IdCentreFinancier], [CodeLangue], [Nom])
SELECT c.[IdCentreFinancier], l.[CodeLangue], l.[Prefixe] + c.[CodeCentreFinancier]
FROM [dbo].[IEBT1002_CentreFinancier] c
CROSS JOIN (VALUES (N'fr', N'Centre financier '), (N'en', N'Financial centre ')) AS l ([CodeLangue], [Prefixe]);

INSERT INTO [dbo].[IEBT1004_DesignationPro] ([EstDefaut], [IdReseau])
SELECT 1, r.[IdReseau] FROM [dbo].[IEBT1006_Reseau] r;

INSERT INTO [dbo].[IEBT1005_DesignationProNom] ([IdDesignationPro], [CodeLangue], [Nom])
SELECT d.[IdDesignationPro], l.[CodeLangue], l.[Nom]
FROM [dbo].[IEBT1004_DesignationPro] d
CROSS JOIN (VALUES (N'fr', N'Conseiller en sécurité financière'), (N'en', N'Financial security advisor')) AS l ([CodeLangue], [Nom]);

-- The plan of each platform (1037400001 traditional, 1037400002 universal life, 1037400003
-- participating, 1037400004 disability, 1037400005 health care): its code is the part before '_' of
-- the coverages' ShortName.
INSERT INTO [dbo].[IEBT1010_VersionProduitActive] ([CodePlan], [NoVersion], [DateDebut])
VALUES (N'TRAD', 1, '2016-01-01'), (N'VU', 1, '2016-01-01'), (N'PAR', 1, '2016-01-01'), (N'INV', 1, '2016-01-01'), (N'SANTE', 1, '2016-01-01');

-- Report options of each platform, under the keys the report screen (the web's RapportViewModel) and
-- 014's report generators read: the illustration's (FieldType Boolean, 1) and the commission report's
-- (TypesRapport's names; the career scale by default, the accelerated one, and the bonus in %, a
-- Decimal, 5); display rule 0 shows them always. ProjectionPersonnalisee (off by default) gives the
-- illustration the policy's custom projection columns (the report tab's Projection personnalisee).
INSERT INTO [dbo].[tblReportOption] ([ReportOptionKey], [ReportOptionType], [IsEditable], [DefaultValue], [PolicyProductCode], [PolicyProductGroupCode], [SortOrder],
    [Discriminator], [Groupe], [Rapport], [RegleAffichage], [EnregistreeDansPreferenceUtilisateur])
SELECT o.[Cle], o.[Type], 1, o.[Defaut], p.[Code], 8, o.[Ordre], N'IPAReportOptionEx', o.[Groupe], o.[Rapport], 0, 1
FROM (VALUES (N'1037400001'), (N'1037400002'), (N'1037400003'), (N'1037400004'), (N'1037400005')) AS p ([Code])
CROSS JOIN (VALUES
    (N'CoverPage', 1, N'True', 1, N'Presentation', N'RapportIllustration'),
    (N'CoverageSummary', 1, N'True', 2, N'Sommaire', N'RapportIllustration'),
    (N'CoverageDetails', 1, N'True', 3, N'Sommaire', N'RapportIllustration'),
    (N'ProjectionsGlobales', 1, N'True', 4, N'Projections', N'RapportIllustration'),
    (N'ProjectionPersonnalisee', 1, N'False', 4, N'Projections', N'RapportIllustration'),
    (N'AvisDivulgation', 1, N'True', 5, N'Notes', N'RapportIllustration'),
    (N'RequisSiegeSocial', 1, N'False', 6, N'Notes', N'RapportIllustration'),
    (N'Glossaire', 1, N'False', 7, N'Notes', N'RapportIllustration'),
    (N'CommissionCarriere', 1, N'True', 8, N'Commission', N'RapportCommission'),
    (N'CommissionAcceleree', 1, N'False', 9, N'Commission', N'RapportCommission'),
    (N'CommissionBoni', 5, N'0', 10, N'Commission', N'RapportCommission')
) AS o ([Cle], [Type], [Defaut], [Ordre], [Groupe], [Rapport]);
