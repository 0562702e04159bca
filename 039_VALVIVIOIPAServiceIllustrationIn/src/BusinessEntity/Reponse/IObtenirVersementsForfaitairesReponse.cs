/*
 * One entry of IEpargne.ObtenirVersementsForfaitaires: an IdEpargne, a TypeInfoDepot kind, an
 * integer Duree and a decimal Montant.
 */
using FendeVan.Clients.Quanedor.Core.Types.Enums;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse
{
    public interface IObtenirVersementsForfaitairesReponse
    {
        int IdEpargne { get; set; }

        TypeInfoDepot TypeInfoDepot { get; set; }

        int Duree { get; set; }

        decimal Montant { get; set; }
    }
}
