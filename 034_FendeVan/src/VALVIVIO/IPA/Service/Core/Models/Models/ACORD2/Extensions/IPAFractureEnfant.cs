/*
 * Pairs a coverage product code with an equivalence percentage, a protection sort order and an
 * IPAGestionCodePlan object.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;

namespace VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.Extensions
{
    public class IPAFractureEnfant
    {
        #region Constructors
        /// <summary>
        /// Builds IPAGestionCodePlan eagerly so it is never null on a new instance; ProductCode is
        /// left at its default.
        /// </summary>
        public IPAFractureEnfant()
        {
            IPAGestionCodePlan = new IPAGestionCodePlan();
        }
        #endregion

        #region Properties

        public CoverageProductCode ProductCode { get; set; }

        public int IPAPourcentageEquivalence { get; set; }

        public int IPAOrdreTriProtection { get; set; }

        public IPAGestionCodePlan IPAGestionCodePlan { get; set; }

        #endregion Properties
    }
}
