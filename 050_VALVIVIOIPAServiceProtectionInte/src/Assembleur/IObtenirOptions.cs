/*
 * Declares the contract that builds one CovOptionsInfo for an option product, given the state of
 * the option for the insured, the policy product and the currently selected option coverage.
 */
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using VALVIVIO.IPA.Service.Core.Models.Workflows.CovOptions.Queries;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Clients.Quanedor.Core.Workflows.CovOptions.Queries;
using CovOptionProduct = VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.CovOptionProduct;  // as its implementation (049 Assembleur.ObtenirOptions) takes it

namespace VALVIVIO.IPA.Service.Protection.Interface.Assembleur
{
    public interface IObtenirOptions
    {
        /// <summary>
        /// Protection and parent protection ids are nullable, so the method can be called for an
        /// option that has no protection yet; the supplementary product code list is passed as a
        /// mutable List.
        /// </summary>
        CovOptionsInfo Assembler(
            CovOptionProduct covOptionProduct,
            bool isApplicable,
            int? protectionId,
            int? parentProtectionId,
            InsuredCovOption insuredCovOption,
            PolicyProduct produitPolice,
            IPACoverageEx optionSelectionne,
            List<CodeProduitSupplementaire> listeCodeProduitSupplementaires);
    }
}
