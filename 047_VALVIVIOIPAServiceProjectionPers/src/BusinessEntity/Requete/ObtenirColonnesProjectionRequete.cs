namespace VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessEntity.Requete
{
    /// <summary>
    /// Requete utilisée pour obtenir les projections accessibles à l'utilisateur sur la police demandée
    /// </summary>
    public class ObtenirColonnesProjectionRequete
    {
        /// <summary>
        /// L'ID de la police dont les projections sont demandées
        /// </summary>
        public int PoliceId { get; set; }
    }
}
