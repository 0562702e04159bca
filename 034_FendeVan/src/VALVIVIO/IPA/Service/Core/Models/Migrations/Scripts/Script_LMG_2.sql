-- Sample values (chosen): the width of each projection column in the report (the age and the year are
-- narrow), and its report rule (0, none).
UPDATE [dbo].[IEBT1017_ColonneProjection] SET [LargeurColonneRapport] = 10, [RegleRapport] = 0 WHERE [Nom] IN (N'Duree', N'Age');
UPDATE [dbo].[IEBT1017_ColonneProjection] SET [LargeurColonneRapport] = 18, [RegleRapport] = 0 WHERE [Nom] NOT IN (N'Duree', N'Age');
