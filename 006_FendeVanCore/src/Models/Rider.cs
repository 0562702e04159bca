/*
 * A rider on an annuity, identified by a code, a type and an optional subtype, with the
 * transactions recorded against it.
 */
using System.Collections.Generic;
using System.Web;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models
{
    public class Rider
    {
        public int RiderId { get; set; }
        public int AnnuityId { get; set; }

        public string RiderCode { get; set; }
        public RiderTypeCode RiderTypeCode { get; set; }
        public RiderSubTypeCode? RiderSubTypeCode { get; set; }
        #region Navigation Properties
        public virtual Annuity Annuity { get; set; }
        public virtual ICollection<Transaction> Transactions { get; set; }
        #endregion

        #region Default class and constructor
        /// <summary>
        /// Transactions starts empty, so a new rider can take transactions without a null check.
        /// </summary>
        public Rider()
        {
            Transactions = new List<Transaction>();
        }
        #endregion
    }
}
