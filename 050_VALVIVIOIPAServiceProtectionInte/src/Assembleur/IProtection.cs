/*
 * Declares the contract that maps platform coverages into business protections, singly or in a
 * batch, and builds the request for an equivalent-age lookup from a coverage.
 */
using System;
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using BusinessEntityRequete = VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Protection.Interface.Assembleur
{
    public interface IProtection
    {
        /// <summary>
        /// The age calculation method is required here, but the reference date may be null.
        /// </summary>
        BusinessEntity.Protection AssemblerProtection(IPACoverageEx monCoverage, AgeCalculationMethod ageCalculationMethod, DateTime? dateReference);
        BusinessEntity.Protection AssemblerProtection(IPACoverageEx protection);
        /// <summary>
        /// The batch overload takes one age method per coverage from a dictionary keyed by an int,
        /// instead of one value shared by all coverages.
        /// </summary>
        IEnumerable<BusinessEntity.Protection> AssemblerProtections(IEnumerable<IPACoverageEx> monCoverage, Dictionary<int, AgeCalculationMethod> ageCalculationMethodByCoverageId, DateTime? dateReference);
        BusinessEntityRequete.ObtenirAgeEquivalentRequete AssemblerObtenirAgeEquivalentRequete(IPACoverageEx protection);
    }
}
