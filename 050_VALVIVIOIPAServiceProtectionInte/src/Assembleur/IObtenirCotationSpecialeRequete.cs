/*
 * Declares the contract that builds special-quote responses from coverages read from the database.
 * The option products of each protection come from a dictionary keyed by an int, and a separate
 * flag marks the CPP case.
 */
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using FendeVan.Clients.Quanedor.Core.Models;
using BusinessEntity = VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using BusinessEntityResponse = VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;

namespace VALVIVIO.IPA.Service.Protection.Interface.Assembleur
{
    public interface IObtenirCotationSpecialeRequete
    {
        IEnumerable<BusinessEntityResponse.ObtenirCotationSpecialeReponse> AssemblerCotationsSpeciale(IEnumerable<IPACoverageEx> couverturesBD,
            Dictionary<int, IEnumerable<CovOptionProduct>> covOptionProductsParProtection, bool estCPP);
    }
}
