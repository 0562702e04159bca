-- Links each participant to the portfolio of the policy on which it is insured.
UPDATE pa
SET pa.[PortfolioId] = po.[PortfolioId]
FROM [Snapshot].[tblParticipant] pa
INNER JOIN [Snapshot].[tblInsured] i ON i.[ParticipantId] = pa.[ParticipantId]
INNER JOIN [Snapshot].[tblPolicy] po ON po.[PolicyId] = i.[PolicyId];
