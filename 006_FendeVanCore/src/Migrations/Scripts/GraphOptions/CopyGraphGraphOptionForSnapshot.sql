-- Gives every graph a value for each graph option it has none for: the option's default value.
INSERT INTO [Snapshot].[tblGraphGraphOption] ([GraphOptionId], [Value], [GraphId])
SELECT o.[GraphOptionId], o.[DefaultValue], g.[GraphId]
FROM [Snapshot].[tblGraph] g
CROSS JOIN [dbo].[tblGraphOption] o
WHERE NOT EXISTS (SELECT 1 FROM [Snapshot].[tblGraphGraphOption] gg
                  WHERE gg.[GraphId] = g.[GraphId] AND gg.[GraphOptionId] = o.[GraphOptionId]);
