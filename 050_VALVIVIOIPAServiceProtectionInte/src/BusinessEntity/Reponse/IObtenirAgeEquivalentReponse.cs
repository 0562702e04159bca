/*
 * The equivalent age, Gender sex and status are nullable. The admissibility and special-quotation
 * flags are plain bools that default to false.
 */
using FendeVan.Clients.Quanedor.Core.Types.Enums;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse
{
    public interface IObtenirAgeEquivalentReponse
    {
        int? AgeEquivalent { get; set; }

        Gender? SexeEquivalent { get; set; }

        bool? StatutEquivalent { get; set; }

        bool SexeEstCotationSpeciale { get; set; }

        bool EstAdmissibleCalcEqui { get; set; }
    }
}
