/*
 * Filters protections by policy, insured and CoverageType. All three are non-nullable, so an unset
 * one takes its default value rather than being absent.
 */
using FendeVan.Core.Models.Constants;


namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public interface IObtenirProtectionsAssureRequete
    {
        int PolicyId { get; set; }

        int InsuredId { get; set; }

        CoverageType CoverageType { get; set; }
    }
}
