/*
 * Declares the contract that converts between the platform's insured-coverage entity and the
 * business insured model, in both directions and for one item or a sequence, and that copies a
 * business insured onto an existing entity.
 */
using System;
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models;

namespace VALVIVIO.IPA.Service.Protection.Interface.Assembleur
{
    public interface IAssure
    {
        BusinessEntity.IAssure AssemblerAssure(IPAInsuredCoverageEx entityInsuredCoverage, AgeCalculationMethod? ageCalculationMethod, DateTime? dateReference);
        IPAInsuredCoverageEx ObtenirEntite(BusinessEntity.IAssure assure);
        IPAInsuredCoverageEx ObtenirEntite(Insured assure);
        /// <summary>
        /// The sequence overload requires an age calculation method, while the single overload
        /// accepts null; the reference date may be null in both.
        /// </summary>
        IEnumerable<BusinessEntity.IAssure> AssemblerAssure(IEnumerable<IPAInsuredCoverageEx> entitiesInsuredCoverage, FendeVan.Core.Models.Constants.AgeCalculationMethod ageCalculationMethod, DateTime? dateReference);
        IEnumerable<string> AjusterAssure(BusinessEntity.IAssure source, IPAInsuredCoverageEx destination);
    }
}
