/*
 * Health-care settings for a policy product: the family situations offered, an optional child age
 * range, a separate maximum age for quoting and a default discount flag; the situations list
 * starts empty.
 */
using FendeVan.Core.Models.ACORD2;
using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions
{
    public class IPASoinsSante
    {
        public List<IPASituationFamilliale> IPASituationsFamiliales { get; set; }

        public int? IPAMinAgeEnfant { get; set; }

        public int? IPAMaxAgeEnfant { get; set; }
        public int? IPAMaxAgeEnfantCotation { get; set; }

        public bool? IPAEstRabaisAppliqueDefaut { get; set; }

        public IPASoinsSante()
        {
            IPASituationsFamiliales = new List<IPASituationFamilliale>();
        }
    }
}
