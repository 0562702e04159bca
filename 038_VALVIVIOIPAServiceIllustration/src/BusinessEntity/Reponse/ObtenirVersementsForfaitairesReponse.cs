/*
 * Lump-sum entry for a savings record: its id, deposit info type, int duration and decimal amount.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse;
using FendeVan.Clients.Quanedor.Core.Types.Enums;

namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity.Reponse
{
    public class ObtenirVersementsForfaitairesReponse : IObtenirVersementsForfaitairesReponse
    {
        public int IdEpargne { get; set; }

        public TypeInfoDepot TypeInfoDepot { get; set; }

        public int Duree { get; set; }

        public decimal Montant { get; set; }
    }
}
