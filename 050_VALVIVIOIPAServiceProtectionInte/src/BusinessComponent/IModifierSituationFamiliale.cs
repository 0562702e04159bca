/*
 * Contract for creating or removing the spouse and children protections when the family situation
 * moves from one integer code to another.
 */
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Core.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent
{
    public interface IModifierSituationFamiliale
    {
        /// <summary>
        /// The spouse variant takes the police identifier while the children variant takes the
        /// whole police entity; both use the caller's context.
        /// </summary>
        Task CreerOuSupprimerProtectionConjoint(int policeId, IList<IInfoClient> clients, IList<InsuredCoverage> assures, int situationFamilialeDepart, int nouvelleSituationFamiliale, IIPAFendeVanDbContext contexteBD);
        Task CreerOuSupprimerProtectionEnfants(IPAPolicyEx police, IList<IInfoClient> clients, IList<InsuredCoverage> assures, int situationFamilialeDepart, int nouvelleSituationFamiliale, IIPAFendeVanDbContext contexteBD);
    }
}
