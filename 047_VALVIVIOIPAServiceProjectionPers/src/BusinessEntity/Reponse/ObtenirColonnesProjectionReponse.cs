using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessEntity.Reponse
{
    /// <summary>
    /// Reponse contenant les données des projections qui sont accessibles pour la police demandée
    /// </summary>
    public class ObtenirColonnesProjectionReponse
    {
        public List<ColonneProjectionPersonnalisee> ColonnesProjection { get; set; }

        public ObtenirColonnesProjectionReponse()
        {
            // An empty list means no accessible columns; callers never receive a null collection
            // here.
            ColonnesProjection = new List<ColonneProjectionPersonnalisee>();
        }
    }
}
