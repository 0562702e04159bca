-- Sample reference value (chosen): the tax data report option of the participating platform
-- (1037400003), shown by the participating life display rule (7).
INSERT INTO [dbo].[tblReportOption] ([ReportOptionKey], [ReportOptionType], [IsEditable], [DefaultValue], [PolicyProductCode], [PolicyProductGroupCode], [SortOrder],
    [Discriminator], [Groupe], [Rapport], [RegleAffichage], [EnregistreeDansPreferenceUtilisateur])
VALUES (N'DonneesFiscales', 1, 1, N'True', N'1037400003', 8, 11, N'IPAReportOptionEx', N'Sommaire', N'RapportIllustration', 7, 1);
