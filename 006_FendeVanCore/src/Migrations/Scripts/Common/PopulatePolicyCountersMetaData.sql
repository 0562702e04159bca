-- Starts each policy's counters (the numbers given to new insureds, coverages and annuities) at the
-- count of those it already holds.
UPDATE p
SET p.[InsuredsCounter] = (SELECT COUNT(*) FROM [Common].[tblInsured] i WHERE i.[PolicyId] = p.[PolicyId]),
    p.[CoveragesCounter] = (SELECT COUNT(*) FROM [Common].[tblCoverage] c WHERE c.[PolicyId] = p.[PolicyId]),
    p.[AnnuitiesCounter] = (SELECT COUNT(*) FROM [Common].[tblAnnuity] a WHERE a.[PolicyId] = p.[PolicyId])
FROM [Common].[tblPolicy] p;
