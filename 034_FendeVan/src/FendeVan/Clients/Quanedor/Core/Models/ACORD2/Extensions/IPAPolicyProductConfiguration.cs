/*
 * Extends the shared policy product configuration with an extra configuration object, a list of
 * employment situation values and an optional maximum amount. The constructor fills every
 * reference member.
 */
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.Extensions;

namespace FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions
{
    public class IPAPolicyProductConfiguration : FendeVan.Core.Models.ACORD2.Extensions.PolicyProductConfiguration
    {
        public IPAPolicyProductConfiguration()
        {
            IPAConfiguration = new IPAConfiguration();
            LimitConfiguration = new IPALimitConfiguration();  // the platform limits are read as IPALimitConfiguration
            IPAListeValeursSituationEmploi = new List<IPAValeurEmploi>();
        }

        public IPAConfiguration IPAConfiguration { get; set; }
        public List<IPAValeurEmploi> IPAListeValeursSituationEmploi { get; set; }

        /// <summary>
        /// This is nullable so that an absent maximum stays distinct from zero.
        /// </summary>
        public decimal? MontantMaxRenteNoteAutresDoc { get; set; }
    }
}
