-- Links each participant to the portfolio of the policy on which it is insured.
UPDATE pa
SET pa.[PortfolioId] = po.[PortfolioId]
FROM [CaseTemplate].[tblParticipant] pa
INNER JOIN [CaseTemplate].[tblInsured] i ON i.[ParticipantId] = pa.[ParticipantId]
INNER JOIN [CaseTemplate].[tblPolicy] po ON po.[PolicyId] = i.[PolicyId];
