/*
 * Selects a policy product's coverage options that are in effect today with protection level code
 * "4", and decides whether an insured qualifies for an option. Qualification matches the insured's
 * age, computed with the method the age-calculation service picks for the protection, against the
 * option's underwriting classes. A minimum protection amount can then reverse a passing result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.Helper;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using VALVIVIO.IPA.Service.Core.Models.Tools;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Tools.Interfaces;
using IPACovOptionProduct = VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.CovOptionProduct;
using FendeVan.Core.Workflows.Insureds.Extensions;

namespace VALVIVIO.IPA.Service.Protection.BusinessComponent.Helper
{
    public class AdmissibiliteOptions : IAdmissibiliteOptions
    {
        private readonly IDateTool _dateTool;
        private readonly IMethodeCalculAge _methodeCalculAge;

        public AdmissibiliteOptions(IDateTool dateTool, IMethodeCalculAge methodeCalculAge)
        {
            _dateTool = dateTool;
            _methodeCalculAge = methodeCalculAge;
        }

        public IEnumerable<IPACovOptionProduct> ObtenirOptionsApplicablesPourDateDuJour(CoverageProductCode productCode, PolicyProduct policyProduct)
        {
            var listeOptions = new List<IPACovOptionProduct>();

            var cp = policyProduct.LifeProduct.CoverageProductList.FirstOrDefault(w => w.ProductCode == productCode);
            // A date equal to DateTime.MinValue counts as unset, so an option with no effective
            // date or no expiry date is open on that side; both bounds include today.
            var options = cp.CovOptionProductList.OfType<IPACovOptionProduct>().Where(w => (w.EffDate <= DateTimeIPA.Today || w.EffDate == DateTime.MinValue) && (DateTimeIPA.Today <= w.ExpDate || w.ExpDate == DateTime.MinValue));
            foreach (var opt in options)
            {
                // Keeps only options whose protection-level type code is "4", in the order the
                // product lists them.
                if (((IPAGarantieComp)opt.OLifEExtension.IPAGarantieComp).IPANiveauProtection.Attributes.tc == "4")
                {
                    listeOptions.Add(opt);
                }
            }
            return listeOptions;
        }

        public bool ValiderAdmissibiliteAssureSurOption(CovOptionProduct covOptionProduct, InsuredCoverage assureCouverture, IPACoverageEx protection, bool estCotationSpeciale)
        {
            var methode = _methodeCalculAge.ObtenirMethode(protection);
            var assure = assureCouverture.Insured;
            var age = assure.CalculatedAge(_dateTool, methode);
            // Both bounds are inclusive: with a minimum of 18 and a maximum of 65, ages 18 and 65
            // pass and 66 fails; one matching class is enough.
            var fitList = covOptionProduct.UnderwritingClassProductList;
            // An entry with no minimum age admits any age up to its maximum, and an entry with
            // no maximum age admits any age from its minimum.
            var result = fitList.Any(uw => (!uw.MinIssueAge.HasValue || uw.MinIssueAge.Value <= age) && (!uw.MaxIssueAge.HasValue || !(uw.MaxIssueAge.Value < age)));
            // Only for IPARPPP on a non-special quote with coverage type Coverage, the first case
            // transaction's amount must reach the option's minimum: 40000 against a minimum of
            // 50000 rejects the insured even when the age fits.
            if (covOptionProduct.ProductCode == CoverageProductCode.IPARPPP && !estCotationSpeciale && assureCouverture.Coverage.CoverageType == CoverageType.Coverage)
            {
                var montant = assureCouverture.Coverage.CaseTransactions.First().Amount;
                if (montant < (decimal)((IPAGarantieComp)covOptionProduct.OLifEExtension.IPAGarantieComp).IPAMinMontantProtection)
                {
                    result = false;
                }
            }
            return result;
        }

    }
}
