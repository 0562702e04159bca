-- The 1970-2014 historical scenario (105, no longer in AnnuityEconomicScenarioType) is withdrawn;
-- annuities that used it take the historical scenario from 1987 (Historical30Years, 101).
UPDATE [CaseTemplate].[tblAnnuity] SET [EconomicScenarioType] = 101 WHERE [EconomicScenarioType] = 105;
