/*
 * Builds the list of options for one coverage. It loads the coverage and its existing option child
 * coverages through the database context passed to the call. It then asks the product services for
 * the family, the policy product and the options allowed today. For each allowed option it decides
 * eligibility, copies the data of any matching existing rider and gathers supplementary product
 * codes, then passes all of this to the injected assembler. The family is resolved first because
 * the policy product lookup and the supplementary-code rule both take it as input.
 */
using VALVIVIO.IPA.Service.Core.Models.Workflows.CovOptions.Queries;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.Interface.Assembleur;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.Helper;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Workflows.CovOptions.Queries;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's

namespace VALVIVIO.IPA.Service.Protection.BusinessComponent
{
    public class ObtenirOption : IObtenirOption
    {
        private readonly IProduitProtection _serviceProduitProtection;
        private readonly IProduitPolice _serviceProduitPolice;
        private readonly IAdmissibiliteOptions _admissibiliteOptions;
        private readonly IObtenirOptions _assembleurObtenirOptions;
        private readonly IProduitGarantie _serviceProduitGarantie;

        public ObtenirOption(IProduitProtection serviceProduitProtection, 
            IProduitPolice serviceProduitPolice, 
            IAdmissibiliteOptions admissibiliteOptions,
            IObtenirOptions assembleurObtenirOptions,
            IProduitGarantie produitGarantie)
        {
            _serviceProduitProtection = serviceProduitProtection;
            _serviceProduitPolice = serviceProduitPolice;
            _admissibiliteOptions = admissibiliteOptions;
            _assembleurObtenirOptions = assembleurObtenirOptions;
            _serviceProduitGarantie = produitGarantie;
        }

        /// <summary>
        /// Reads through the caller's context rather than a stored one, so the lifetime of the
        /// context and its transaction belong to the caller.
        /// </summary>
        public async Task<ObtenirOptionsReponse> ObtenirOptions(ObtenirOptionsRequete requete, IIPAFendeVanDbContext contexteBD)
        {
            // FirstAsync throws when no coverage of type Coverage has the requested id. The
            // includes bring in the insured coverages, the policy and the parent case transactions
            // that the loop reads later.
            var protection = await contexteBD.IPACoverageEx
                .Include(p => p.CaseTransactions)
                .Include(p => p.InsuredCoverages.Select(ic => ic.Insured.Participant))
                .Include(p => p.InsuredCoverages.Select(ic => ic.Coverage.ParentCoverage.CaseTransactions))
                .Include(i => i.Policy).FirstAsync(p => p.CoverageId == requete.ProtectionId && p.CoverageType == CoverageType.Coverage);

            // Loads the child coverages of type Option that exist now. A rider is matched to an
            // allowed product by ProductCode, and with duplicates the first one found wins.
            var options = contexteBD.Coverages.Include(i => i.InsuredCoverages).Include(i => i.CaseTransactions).Where(p => p.ParentCoverageId == requete.ProtectionId && p.CoverageType == CoverageType.Option).ToList();

            // The cast of Policy to IPAPolicyEx throws InvalidCastException for any other policy
            // type. Donnees is used as returned, with no check for an empty result.
            var famille = _serviceProduitProtection.ObtenirFamille(protection.ProductCode, ((IPAPolicyEx)protection.Policy).EstCotationSpeciale).Donnees;
            var policyProduct = _serviceProduitPolice.ObtenirProduit(protection.Policy.PolicyProductCode, famille).Donnees;
            // Every later step iterates over this list, so an empty result gives an empty Options
            // list with no further service calls.
            var optionsApplicablesALaProtection = _admissibiliteOptions.ObtenirOptionsApplicablesPourDateDuJour(protection.ProductCode, policyProduct);

            var covOptionsInfos = new System.Collections.Generic.List<CovOptionsInfo>();

            foreach (var covOptionProduct in optionsApplicablesALaProtection)
            {
                var isApplicable = true;
                // Eligibility is checked only for a policy that is not a special quote, or when
                // the request is in validation. A special-quote policy outside validation keeps
                // isApplicable true for every option.
                if (!((IPAPolicyEx)protection.Policy).EstCotationSpeciale || requete.EstEnValidation)
                {
                    // Only the coverage's first insured coverage is checked, and First() throws if
                    // the coverage has none.
                    isApplicable = _admissibiliteOptions.ValiderAdmissibiliteAssureSurOption(covOptionProduct, protection.InsuredCoverages.First(), protection, ((IPAPolicyEx)protection.Policy).EstCotationSpeciale);
                }
                
                // With no existing rider, this empty object goes to the assembler together with
                // null ids and a null optionSelectionne.
                var insuredCovOption = new InsuredCovOption();
                // Casting a null result yields null, but a matching coverage that is not an
                // IPACoverageEx throws InvalidCastException.
                var optionSelectionne = (IPACoverageEx)options.FirstOrDefault(a => a.ProductCode == covOptionProduct.ProductCode);

                int? protectionId = null;
                int? parentProtectionId = null;

                if (optionSelectionne != null)
                {
                    protectionId = optionSelectionne.CoverageId;
                    parentProtectionId = optionSelectionne.ParentCoverageId;

                    // Ratings and InsuredId come from the rider's first insured coverage, which
                    // must exist. Amount is the first case transaction's amount, or null when the
                    // rider has none.
                    var couvertureAssure = (IPAInsuredCoverageEx) optionSelectionne.InsuredCoverages.First();

                    insuredCovOption = new InsuredCovOption
                    {
                        CoverageId = protectionId.Value,
                        ProductCode = optionSelectionne.ProductCode,
                        CovOptionUniqueIdentifier = null,
                        InsuredId = optionSelectionne.InsuredCoverages.First().InsuredId,
                        Amount = optionSelectionne.CaseTransactions.Any() ? optionSelectionne.CaseTransactions.First().Amount : (decimal?)null,
                        PermTableRating = couvertureAssure.IPA_PermTableRating,
                        UWClass = couvertureAssure.IPA_UWClass,
                        InsuredHasRating = couvertureAssure.IPA_InsuredHasRating,
                        TempFlatExtra = couvertureAssure.IPA_TempFlatExtra,
                        TempFlatExtraDuration = couvertureAssure.IPA_TempFlatExtraDuration,
                        TypeAssure = couvertureAssure.InsuredType,
                    };
                }

                // The lookup uses the coverage's ProductCode and not the option's, so every
                // iteration gets the same product.
                var produitPolice = _serviceProduitPolice.ObtenirProduitPourProductCode(protection.ProductCode).Donnees;
                // Yields null for any family other than the one tested in
                // ObtenirCodesProduitsSupplementaire.
                var listeProduitsSupplementaires = ObtenirCodesProduitsSupplementaire(famille, (IPAPolicyEx)protection.Policy, covOptionProduct.ProductCode);

                covOptionsInfos.Add(_assembleurObtenirOptions.Assembler(covOptionProduct, isApplicable, protectionId, parentProtectionId, insuredCovOption, produitPolice, optionSelectionne, listeProduitsSupplementaires));
            }

            // Options holds one entry per applicable option, in the same order as
            // OptionsApplicables.
            return new ObtenirOptionsReponse
            {
                OptionsApplicables = optionsApplicablesALaProtection,
                Options = covOptionsInfos,
            };
        }

        /// <summary>
        /// Returns null when the family does not match or the guarantee lists no codes. Otherwise
        /// the entries for the policy's province take precedence. Example: the policy is in
        /// province A and the entries are A, B and one with no province; only A is returned. With
        /// no A entry, only the no-province entry is returned. If every entry names another
        /// province, an empty list is returned, not null.
        /// </summary>
        private System.Collections.Generic.List<CodeProduitSupplementaire> ObtenirCodesProduitsSupplementaire(PolicyProductType categorieID, IPAPolicyEx police, CoverageProductCode productCode)
        {
            const int FamilleSoinsSante = 1037451000;
            // The family enum is compared by its integer value against the constant above.
            if ((int)categorieID == FamilleSoinsSante)
            {


                // The false argument is passed through unchanged. Donnees and the list are
                // dereferenced without null checks.
                var listeProduit = _serviceProduitGarantie.ObtenirIPAGarantieComp(police.PolicyProductCode, productCode, false).Donnees.IPAListeCodeProduitSupp;

                if (listeProduit.Count > 0)
                {
                    var iPAListeCodeProduitSupp = new System.Collections.Generic.List<CodeProduitSupplementaire>();

                    // si la police contient des règles inhérentes à la province de l'assuré (Tous les assurés sont de la même province normalement)
                    if (listeProduit.Any(x => x.Attributes.IPAProvince == police.IPA_CodeProvince))
                    {
                        // int.Parse throws FormatException for a non-numeric Value. The parsed
                        // number is cast to CoverageProductCode without checking that it is a
                        // defined member.
                        foreach (var code in listeProduit.Where(x => x.Attributes.IPAProvince == police.IPA_CodeProvince))
                        {
                            iPAListeCodeProduitSupp.Add(new CodeProduitSupplementaire
                            {
                                ProductCode = (CoverageProductCode)int.Parse(code.Value),
                                IPARegime = code.Attributes.IPARegime,
                                Sequence = code.Attributes.Sequence
                            });
                        }
                    }
                    else
                    {
                        // Entries tied to any other province are dropped here, and only entries
                        // with no province are kept.
                        foreach (var code in listeProduit.Where(x => !x.Attributes.IPAProvince.HasValue))
                        {
                            iPAListeCodeProduitSupp.Add(new CodeProduitSupplementaire
                            {
                                ProductCode = (CoverageProductCode)int.Parse(code.Value),
                                IPARegime = code.Attributes.IPARegime,
                                Sequence = code.Attributes.Sequence
                            });
                        }
                    }
                    
                    return iPAListeCodeProduitSupp;
                }
            }
            
            return null;    
        }
    }
}
