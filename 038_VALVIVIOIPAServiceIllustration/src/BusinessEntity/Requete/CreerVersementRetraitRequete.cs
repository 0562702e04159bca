/*
 * Request for a policy carrying an obsolete-illustration flag and a list of duration-amount pairs.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete
{
    public class CreerVersementRetraitRequete : ICreerVersementRetraitRequete
    {
        public int PoliceId { get; set; }

        public bool RendreIllustrationObsolete { get; set; }

        /// <summary>
        /// List of IDureeMontant; it is null unless the caller assigns it.
        /// </summary>
        public List<IDureeMontant> ListeDureeMontantDepotSpecifie { get; set; }
    }
}
