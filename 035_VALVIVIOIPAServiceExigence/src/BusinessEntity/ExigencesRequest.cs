using System.Collections.Generic;

using VALVIVIO.IPA.Service.Exigence.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Exigence.BusinessEntity
{
    /// Classe d'exigences request
    public class ExigencesRequest : IExigencesRequest
    {
        /// <summary>
        /// CodeSysteme
        /// </summary>
        public string CodeSysteme { get; set; }

        /// <summary>
        /// LigneAffaire
        /// </summary>
        public string LigneAffaire { get; set; }

        /// <summary>
        /// ReseauDistribution
        /// </summary>
        public string ReseauDistribution { get; set; }

        /// <summary>
        /// TypePreneur
        /// </summary>
        public string TypePreneur { get; set; }

        /// <summary>
        /// ListeInfoAssureXPert
        /// </summary>
        public List<IInfoAssureXPert> ListeInfoAssureXPert { get; set; }

        /// <summary>
        /// ExigencesRequest
        /// </summary>
        public ExigencesRequest()
        {
            // Starts empty so a policy with no insured persons yields an empty list, not null,
            // when the request is built or read for the grids.
            this.ListeInfoAssureXPert = new List<IInfoAssureXPert>();
        }
    }
}
