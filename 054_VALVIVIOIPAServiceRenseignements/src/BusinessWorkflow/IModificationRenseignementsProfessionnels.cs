using System.Threading.Tasks;
using RenseignementsProfessionnelsRequete = VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessEntity.Requete.RenseignementsProfessionnelsRequete;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;

namespace VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessWorkflow
{
    /// <summary>
    /// Applies a request to a policy's existing occupation details. The work runs asynchronously,
    /// so callers must await the task before using the context again.
    /// </summary>
    public interface IModificationRenseignementsProfessionnels
    {
        /// <summary>
        /// Modifier les renseignements professionnels de la police contenu dans la requête.
        /// Si l'enregistrement de renseignements professionnels n'existe pas, génère un RenseignementsProfessionnelsNonExistantException
        /// </summary>
        Task Modifier(RenseignementsProfessionnelsRequete renseignementsProfessionnelsRequete, IIPAFendeVanDbContext contexteBD);
    }
}
