/*
 * Carries the ColonneProjectionPersonnalisee entries returned by ObtenirColonnesDonneesProjection.
 */
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessEntity.Reponse
{
    /// <summary>
    /// Reponse contenant les donnee des projections demandées
    /// </summary>
    public class ObtenirColonnesDonneesProjectionReponse
    {
        public List<ColonneProjectionPersonnalisee> ColonnesProjectionPersonnalisees { get; set; }

        /// <summary>
        /// Creating the list here means a response with no columns holds an empty list, not null.
        /// </summary>
        public ObtenirColonnesDonneesProjectionReponse()
        {
            ColonnesProjectionPersonnalisees = new List<ColonneProjectionPersonnalisee>();
        }
    }
}
