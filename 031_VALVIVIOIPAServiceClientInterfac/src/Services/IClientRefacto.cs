using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Types.Services;

namespace VALVIVIO.IPA.Service.Client.Interface.Services
{
    /// <summary>
    /// Interface des services pour les opérations sur le clients
    /// Cette interface contient les méthodes retravaillés en utilisant l'architecture AutoMapper + Workflow + NoSql
    /// </summary>
    public interface IClientRefacto
    {
        #region 1 - Méthodes de statuts assurés

        /// <summary>
        /// Ajuster le statut de fumeur des assurés concernés par rapport à une liste de date de référence.
        /// </summary>
        /// <param name="requete">requête</param>
        ReponseService AjusterStatutClientSelonAge(AjusterStatutClientSelonAgeRequete requete);

        #endregion
    }
}
