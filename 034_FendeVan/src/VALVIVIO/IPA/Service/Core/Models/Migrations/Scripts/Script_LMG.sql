-- Sample reference values (chosen; a few rows each): the custom projection columns of each platform,
-- named as the calculation's result columns; "Duree" comes first (the projection saved must start with
-- it). Formats: 1 number, 2 currency, 3 currency without cents. Display rule 0 shows a column always,
-- 1 when the calculation returns it. The participating platform's cash value is given per scenario
-- ("iScenario" takes the scenario's number).
INSERT INTO [dbo].[IEBT1017_ColonneProjection] ([CodePlateforme], [Nom], [Ordre], [Format], [AvecScenario], [RegleAffichage], [RegleNote])
SELECT p.[Code], c.[Nom], c.[Ordre], c.[Format], 0, c.[Regle], NULL
FROM (VALUES (1037400001), (1037400002), (1037400003), (1037400004), (1037400005)) AS p ([Code])
CROSS JOIN (VALUES (N'Duree', 1, 1, 0), (N'Age', 2, 1, 0), (N'PrimeAnnuelleVersee', 3, 2, 1), (N'MontantAssuranceVie', 4, 3, 1)) AS c ([Nom], [Ordre], [Format], [Regle]);

INSERT INTO [dbo].[IEBT1017_ColonneProjection] ([CodePlateforme], [Nom], [Ordre], [Format], [AvecScenario], [RegleAffichage], [RegleNote])
VALUES (1037400002, N'VUPrimeTotaleAnnualisee', 3, 2, 0, 1, NULL),
       (1037400002, N'ValeurRachatFonds', 5, 3, 0, 1, NULL),
       (1037400003, N'PrimeAnnuelleVersee_iScenario', 3, 2, 1, 1, NULL),
       (1037400003, N'ValeurRachatTotale_iScenario', 5, 3, 1, 1, NULL);
