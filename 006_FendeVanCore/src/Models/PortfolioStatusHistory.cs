/*
 * One dated status entry in a portfolio's history.
 */
using System;
using FendeVan.Core.Models.Constants;
using PortfolioConstants = FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models
{
    public class PortfolioStatusHistory
    {
        public int PortfolioStatusHistoryId { get; set; }
        public int PortfolioId { get; set; }
        public DateTime StatusDate { get; set; }
        /// <summary>
        /// Status and ExtendedStatus are plain ints, not the CaseStatusCode enum that
        /// Portfolio.Status uses, so values here are stored and compared as numbers.
        /// </summary>
        public int Status { get; set; }
        public int ExtendedStatus { get; set; }

        #region Navigation properties
        public virtual Portfolio Portfolio { get; set; }
        #endregion
    }
}
