-- The glossary option leaves the participating platform's reports (1037400003), saved copies
-- included.
DELETE FROM [Snapshot].[tblReportReportOption]
WHERE [ReportOptionId] IN (SELECT [ReportOptionId] FROM [dbo].[tblReportOption] WHERE [ReportOptionKey] = N'Glossaire' AND [PolicyProductCode] = N'1037400003');
DELETE FROM [Common].[tblReportReportOption]
WHERE [ReportOptionId] IN (SELECT [ReportOptionId] FROM [dbo].[tblReportOption] WHERE [ReportOptionKey] = N'Glossaire' AND [PolicyProductCode] = N'1037400003');
DELETE FROM [dbo].[tblReportOption] WHERE [ReportOptionKey] = N'Glossaire' AND [PolicyProductCode] = N'1037400003';
