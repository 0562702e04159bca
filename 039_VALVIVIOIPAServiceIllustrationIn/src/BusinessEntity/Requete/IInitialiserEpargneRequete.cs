using FendeVan.Clients.Quanedor.Core.Types.Enums;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete
{
    /// <summary>
    /// Input of InitialiserEpargne; ModeDepot is nullable, so the request may omit it.
    /// </summary>
    public interface IInitialiserEpargneRequete
    {
        int PoliceId { get; set; }

        ModeDepot? ModeDepot { get; set; }
    }
}
