/*
 * Represents a portfolio belonging to an agent, with an optional business card, template codes, a
 * name, a status and a creation mode. It collects the participants, policies, reports, status
 * history, e-app links and metadata that belong to it. Its constructor starts all six of these
 * collections as empty lists.
 */
using System;
using System.Collections.Generic;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using PortfolioConstants = FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models
{
    public class Portfolio : BaseEntity
    {
        public int PortfolioId { get; set; }

        // Foreign keys
        public int AgentId { get; set; }
        public int? BusinessCardId { get; set; }

        // Template information
        public int? TemplateCode { get; set; }
        public int? TemplateOrderCode { get; set; }
        /// <summary>
        /// TemplateCode, TemplateOrderCode and PortfolioServerId are nullable ints, so each can
        /// stay unset on its own.
        /// </summary>
        public int? PortfolioServerId { get; set; }

        // Obsolete - use IssueStateCode into Policy level instead.
        [Obsolete("Method is Obsolete, we replace it with IssueStateCode into Policy level instead.")]
        public string IssueStateCode { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Status and CreationMode are typed through the PortfolioConstants alias, which names the
        /// same Constants namespace also imported directly.
        /// </summary>
        public PortfolioConstants.CaseStatusCode Status { get; set; }
        public PortfolioConstants.CaseCreationMode CreationMode { get; set; }
        /// <summary>
        /// SynchronizationDate is nullable and stays null until a value is assigned.
        /// </summary>
        public DateTime? SynchronizationDate { get; set; }

        #region Navigation properties
        public virtual ICollection<PortfolioStatusHistory> PortfolioStatusHistories { get; set; }

        public virtual ICollection<Participant> Participants { get; set; }

        public virtual ICollection<Policy> Policies { get; set; }

        public virtual ICollection<Report> Reports { get; set; }

        public virtual ICollection<PortfolioEApp> PortfolioEApps { get; set; }

        public virtual Agent Agent { get; set; }
        public virtual BusinessCard BusinessCard { get; set; }
        public virtual CaseAuthority CaseAuthority { get; set; }

        /// <summary>
        /// Metadata is declared as List rather than ICollection like the other collections, so
        /// callers can use List members on it directly.
        /// </summary>
        public virtual List<PortfolioMetadata> Metadata { get; set; }
        #endregion

        #region Default class and constructor
        public Portfolio()
        {
            Policies = new List<Policy>();
            Reports = new List<Report>();
            Participants = new List<Participant>();
            PortfolioStatusHistories = new List<PortfolioStatusHistory>();
            PortfolioEApps = new List<PortfolioEApp>();
            Metadata = new List<PortfolioMetadata>();
        }
        #endregion
    }
}
