/*
 * Options for age-driven processing: optional policy, insured and protection ids, plus flags to
 * update client statuses and reset duration.
 */
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public class DeclencherTraitementsSelonAgeRequete
    {
        public int? PoliceId { get; set; }

        public bool MettreAJourSatutClients { get; set; }

        public bool ReinitialiserDuree { get; set; }

        public int? InsuredId { get; set; }

        public int? ProtectionId { get; set; }
    }
}
