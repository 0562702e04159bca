/*
 * Describes an investment option for a product, with optional minimum, maximum and default rates,
 * an optional effective and expiration window, and a sort position. InvestmentOptionTranslation
 * rows hold its text for each culture.
 */
using System;
using System.Collections.Generic;

namespace FendeVan.Core.Models
{
    public class InvestmentOptionTranslation
    {
        public int InvestmentOptionTranslationId { get; set; }

        public int InvestmentOptionId { get; set; }

        /// <summary>
        /// Culture and Value together give one localized text for the option named by
        /// InvestmentOptionId.
        /// </summary>
        public string Culture { get; set; }

        public string Value { get; set; }

        public virtual InvestmentOption InvestmentOption { get; set; }
    }

    public class InvestmentOption
    {
        public int InvestmentOptionId { get; set; }

        public decimal? MinimumRate { get; set; }

        public decimal? MaximumRate { get; set; }

        public decimal? DefaultRate { get; set; }

        public bool IsDefaultOption { get; set; }

        public DateTime? EffectiveDate { get; set; }

        public DateTime? ExpirationDate { get; set; }

        public string ProductCode { get; set; }

        public int SortPosition { get; set; }

        public virtual IList<InvestmentOptionTranslation> Translations { get; set; }
        public virtual IList<Rate> InterestRates { get; set; }

        /// <summary>
        /// Translations and InterestRates start as empty lists, so a new option can take entries at
        /// once.
        /// </summary>
        public InvestmentOption()
        {
            Translations = new List<InvestmentOptionTranslation>();
            InterestRates = new List<Rate>();
        }
    }
}
