/*
 * Holds the data describing one protection as plain settable properties, with no logic or checks.
 * Each property stays at its default until a caller sets it.
 */
using FendeVan.Core.Models.Constants;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Rapport.Interface.BusinessEntity
{
    public class ContexteProtection
    {
        public int OrdreTri { get; set; }

        /// <summary>
        /// Nullable, unlike OrdreTri, so a protection may carry no option sort order at all.
        /// </summary>
        public int? OrdreTriOption { get; set; }

        public bool EstConjointe { get; set; }

        public string CoverageId { get; set; }

        public string CoverageXMLId { get; set; }

        public string ShortName { get; set; }

        public CoverageProductCode ProductCode { get; set; }

        public bool EstProtectionPrincipale { get; set; }

        public bool EstOption { get; set; }

        public bool EstAvenantPPPH { get; set; }

        /// <summary>
        /// Both sequences start null and nothing here creates them, so readers must allow for null.
        /// </summary>
        public IEnumerable<string> AssureIds { get; set; }

        public string CodeProtection { get; set; }

        public IEnumerable<string> OptionIds { get; set; }

        public string CategorieProduit { get; set; }

        public string CoverageType { get; set; }

        public string PeriodePhSommaire { get; set; }

        public string RegimeAvenant { get; set; }
    }
}
