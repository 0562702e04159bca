/*
 * Holds one insured person's identifier, age and coverage list, in the shape of the
 * IInfoAssureXPert items listed in ExigencesRequest.
 */
using System.Collections.Generic;

using VALVIVIO.IPA.Service.Exigence.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Exigence.BusinessEntity
{
    public class InfoAssureXPert : IInfoAssureXPert
    {
        /// <summary>
        /// IdentifiantAssure
        /// </summary>
        public string IdentifiantAssure { get; set; }

        /// <summary>
        /// AgeAssuree
        /// </summary>
        public int AgeAssuree { get; set; }
        /// <summary>
        /// ListeCouvertureXPert
        /// </summary>
        public List<ICouvertureXPert> ListeCouvertureXPert { get; set; }

        /// <summary>
        /// InfoAssureXPert
        /// </summary>
        public InfoAssureXPert()
        {
            // The list starts empty rather than null, so callers can add coverages or loop over it
            // without a null check.
            this.ListeCouvertureXPert = new List<ICouvertureXPert>();
        }
    }
}
