/*
 * Input for creating a portfolio. It holds the agent, the issue state, the product, a description
 * and the creation mode, plus the client's personal and coverage details. ClientInformation holds
 * the birth date in two forms: separate day, month and year integers, and a nullable DateTime.
 * Both forms sit beside an optional age.
 */
using System;
using FendeVan.Core.Models.Constants;
using PortfolioConstants = FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Portfolios.Common
{
    public class CreatePortfolioInformation
    {
        public int AgentId { get; set; }

        public string IssueStateCode { get; set; }

        public string ProductCode { get; set; }

        public string Description { get; set; }

        public PortfolioConstants.CaseCreationMode CreationMode { get; set; }

        public ClientInformation ClientInformation { get; set; }
    }

    public class ClientInformation
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Gender { get; set; }

        public int DayOfBirth { get; set; }

        public int MonthOfBirth { get; set; }

        public int YearOfBirth { get; set; }

        public int FaceAmount { get; set; }

        /// <summary>
        /// Nullable, unlike the day, month and year integers, so a missing age stays null instead
        /// of becoming 0.
        /// </summary>
        public int? Age { get; set; }

        public DateTime? BirthDate { get; set; }

        public string IssueStateCode { get; set; }

        public bool? Smoker { get; set; }
    }
}
