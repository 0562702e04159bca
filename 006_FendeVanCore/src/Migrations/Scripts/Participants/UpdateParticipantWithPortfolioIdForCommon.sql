-- Links each participant to the portfolio of the policy on which it is insured.
UPDATE pa
SET pa.[PortfolioId] = po.[PortfolioId]
FROM [Common].[tblParticipant] pa
INNER JOIN [Common].[tblInsured] i ON i.[ParticipantId] = pa.[ParticipantId]
INNER JOIN [Common].[tblPolicy] po ON po.[PolicyId] = i.[PolicyId];
