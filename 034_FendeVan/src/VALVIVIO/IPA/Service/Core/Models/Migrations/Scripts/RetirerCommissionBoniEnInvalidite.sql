-- The bonus commission option leaves the disability platform's reports (1037400004), saved copies
-- included.
DELETE FROM [Snapshot].[tblReportReportOption]
WHERE [ReportOptionId] IN (SELECT [ReportOptionId] FROM [dbo].[tblReportOption] WHERE [ReportOptionKey] = N'CommissionBoni' AND [PolicyProductCode] = N'1037400004');
DELETE FROM [Common].[tblReportReportOption]
WHERE [ReportOptionId] IN (SELECT [ReportOptionId] FROM [dbo].[tblReportOption] WHERE [ReportOptionKey] = N'CommissionBoni' AND [PolicyProductCode] = N'1037400004');
DELETE FROM [dbo].[tblReportOption] WHERE [ReportOptionKey] = N'CommissionBoni' AND [PolicyProductCode] = N'1037400004';
