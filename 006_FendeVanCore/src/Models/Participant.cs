/*
 * Holds a person in a portfolio, linked by PortfolioId, with name parts, gender, age and birth
 * date, and the contacts held for them.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace FendeVan.Core.Models
{
    public class Participant
    {
        public int ParticipantId { get; set; }
        public int PortfolioId { get; set; }

        #region Derived properties

        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Gender { get; set; }
        /// <summary>
        /// HasDateOfBirth is a non-nullable flag stored apart from the nullable Age and
        /// DateOfBirth, so the three are set independently.
        /// </summary>
        public bool HasDateOfBirth { get; set; }
        public int? Age { get; set; }
        public DateTime? DateOfBirth { get; set; }

        public string Prefix { get; set; }
        public string Suffix { get; set; }

        public string MiddleName { get; set; }


        /// <summary>
        /// PrefixId and SuffixId are nullable ids kept alongside the Prefix and Suffix strings.
        /// </summary>
        public int? PrefixId { get; set; }
        public int? SuffixId { get; set; }

        #endregion
        #region Navigation Properties 
        public virtual ICollection<Contact> Contacts { get; set; }
        public virtual Portfolio Portfolio { get; set; }
        #endregion
        #region Default class and constructor
        /// <summary>
        /// Contacts starts empty, so contacts can be added to a new participant without a null
        /// check.
        /// </summary>
        public Participant()
        {
            Contacts = new List<Contact>();
        }
        #endregion
    }
}
