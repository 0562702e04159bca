/*
 * Creates, changes and deletes endorsements on an IPA policy, choosing the path by the protection
 * level of the requested product code. CreerAvenant loads the policy and its coverages, reads the
 * code's protection level from the product guarantee catalogue, and then does one of two things:
 * it adds a single guarantee through the guarantee component, or it adds an option under each
 * protection of the policy through the option workflow. CreerOption is the helper shared by the
 * option path; it appends each new coverage id to one response object that collects ids across the
 * loops. ModifierAvenant and SupprimerAvenant first look up the coverage, then send guarantees to
 * the guarantee component and options to the option component. Option changes apply to every
 * coverage of the policy that carries the same product code. In creation, any failing call returns
 * its messages at once, and the failure response holds none of the ids collected so far.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Protection.Interface.Services;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using FendeVan.Clients.Quanedor.Core.Constants;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using CoverageProductCode = FendeVan.Core.Models.Constants.CoverageProductCode;
using Reponse = VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using Requete = VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using IProtection = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IProtection;
using IPrestation = VALVIVIO.IPA.Service.Protection.Interface.Services.IPrestation;
using CoverageType = FendeVan.Core.Models.Constants.CoverageType;
using CategoryType = VALVIVIO.IPA.Service.Protection.SubCoverageType;  // the same protection categories (CategorieId)

namespace VALVIVIO.IPA.Service.Protection.BusinessWorkflow
{
    /// <summary>
    /// The workflow keeps no state of its own beyond the injected services, so each call is
    /// independent of earlier ones.
    /// </summary>
    public class Avenant : Interface.BusinessWorkflow.IAvenant
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IPrestation _servicePrestation;
        private readonly IProduitGarantie _serviceProduitGarantie;
        private readonly IProtection _protectionBW;
        private readonly Interface.BusinessWorkflow.IOption _optionBW;
        private readonly Interface.BusinessComponent.IAvenant _avenantBC;
        private readonly IGarantie _garantieBC;
        private readonly Interface.BusinessComponent.IOption _optionBC;
        private readonly IProduitPolice _serviceProduitPolice;
        private readonly IObtenirOption _obtenirOption;

        public Avenant(IFendeVanDbContextFactory dbContextFactory, IProduitGarantie produitGarantie, 
            IProtection protectionBW, Interface.BusinessWorkflow.IOption optionBW, IPrestation servicePrestation, Interface.BusinessComponent.IAvenant avenantBC, 
            IGarantie garantieBC, Interface.BusinessComponent.IOption optionBC, IProduitPolice serviceProduitPolice, IObtenirOption obtenirOption)
        {
            _dbContextFactory = dbContextFactory;
            _serviceProduitGarantie = produitGarantie;
            _servicePrestation = servicePrestation;
            _protectionBW = protectionBW;
            _optionBW = optionBW;
            _avenantBC = avenantBC;
            _garantieBC = garantieBC;
            _optionBC = optionBC;
            _serviceProduitPolice = serviceProduitPolice;
            _obtenirOption = obtenirOption;
        }

        /// <summary>
        /// Bad input is thrown as ArgumentException rather than returned as a failed response: an
        /// unknown policy id, a product code missing from the catalogue for the policy's platform,
        /// or a level that is neither a guarantee nor an option. Failures reported by downstream
        /// services come back as EstSucces false instead.
        /// </summary>
        public async Task<ReponseService<CreerAvenantReponse>> CreerAvenant(Requete.CreerAvenantRequete requete)
        {
            ReponseService<CreerAvenantReponse> reponse;
            // The context lives until the awaited creation finishes, because the option path
            // reuses it for the ECRP option lookup.
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.FendeVan))
            {
                // With proxies off and AsNoTracking, the policy is a detached snapshot with no
                // lazy loading. That is why Coverages must be loaded eagerly here: the option path
                // later checks them for an existing ECRP coverage.
                contexteBD.Configuration.ProxyCreationEnabled = false;
                var police = contexteBD.IPAPolicyEx.AsNoTracking().Include(x => x.Coverages).FirstOrDefault(x => x.PolicyId == requete.PolicyId);

                if (police == null)
                {
                    throw new ArgumentException(string.Format("La PolicyId {0} n'existe pas.", requete.PolicyId));
                }

                var reponseIPAGarantieComp = _serviceProduitGarantie.ObtenirIPAGarantieComp(police.PolicyProductCode, (CoverageProductCode)requete.ProductCode, true);
                if (!reponseIPAGarantieComp.EstSucces)
                {
                    throw new ArgumentException(string.Format(
                        "ProductCode {0} n'existe pas dans XML 201 des garanties pour la plateforme {1}.",
                        requete.ProductCode,
                        police.PolicyProductCode));
                }
                
                // The level arrives as the string attribute tc and is parsed to an int, then cast
                // to CoverageType. A non-numeric value throws FormatException here, and a number
                // that matches no handled level falls to the default branch.
                var ipaNiveauProtection = (CoverageType)int.Parse(reponseIPAGarantieComp.Donnees.IPANiveauProtection.Attributes.tc);

                // Guarantee levels (CovOption, ChildCovOption) are added once as a guarantee; Option codes are added
                // to every coverage of the policy; any other level is rejected.
                switch (ipaNiveauProtection)
                {
                    case CoverageType.CovOption:
                    case CoverageType.ChildCovOption:
                        reponse = await CreerAvenantGarantie(requete);
                        break;
                    case CoverageType.Option:
                        reponse = await CreerAvenantOption(requete, police, contexteBD);
                        break;
                    default:
                        throw new ArgumentException(string.Format("ProductCode {0} n'est pas une garantie, ni une option (ipaNiveauProtection = {1}).", requete.ProductCode, ipaNiveauProtection));
                }
            }
            return reponse;
        }

        /// <summary>
        /// Only the first prestation of the policy and its first insured are used, so the guarantee
        /// is added once per policy however many protections exist. First throws if the prestation
        /// list or its insured list is empty.
        /// </summary>
        private async Task<ReponseService<CreerAvenantReponse>> CreerAvenantGarantie(Requete.CreerAvenantRequete requete)
        {
            var reponsePrestation = await _servicePrestation.ObtenirPrestations(new ObtenirPrestationsRequete() { PoliceId = requete.PolicyId });
            if (!reponsePrestation.EstSucces)
            {
                return new ReponseService<CreerAvenantReponse>()
                {
                    EstSucces = false,
                    Messages = reponsePrestation.Messages
                };
            }
            var prestation = reponsePrestation.Donnees.First();
            // A first prestation in the PAssuranceEssentiel category sends a null permanent
            // surcharge; any other category copies the insured's IPA_PermTableRating.
            var estSoloEssentiel = (int)prestation.CategorieId == (int)CategoryType.PAssuranceEssentiel;
            var reponseAjoutGarantie = await _garantieBC.AjouterGarantie(new AjouterGarantieRequete {
                PoliceId = requete.PolicyId,
                ProductCode = requete.ProductCode.ToString(),
                ClientId = prestation.Assures.First().Id,
                SurprimePerm = !estSoloEssentiel ? prestation.Assures.First().IPA_PermTableRating : (int?)null
            });
            if (!reponseAjoutGarantie.EstSucces)
            {
                return new ReponseService<CreerAvenantReponse>()
                {
                    EstSucces = false,
                    Messages = reponseAjoutGarantie.Messages
                };
            }
            // CoverageIds holds exactly one id, the new guarantee; GarantieId.Value throws if the
            // component reports success with a null id.
            return new ReponseService<CreerAvenantReponse>()
            {
                EstSucces = true,
                Donnees = new CreerAvenantReponse()
                {
                    CoverageIds = new System.Collections.Generic.List<int>() { reponseAjoutGarantie.Donnees.GarantieId.Value },
                    Valeur = reponseAjoutGarantie.Donnees.Valeur
                }
            };
        }

        /// <summary>
        /// Adds the requested option under each protection returned by the protection workflow. All
        /// new coverage ids, including ECRP sub-options, are collected in one shared response.
        /// Valeur is overwritten for each protection, so the value returned is the one from the
        /// last protection handled.
        /// </summary>
        private async Task<ReponseService<CreerAvenantReponse>> CreerAvenantOption(Requete.CreerAvenantRequete requete, IPAPolicyEx police, IIPAFendeVanDbContext contexteBD)
        {
            var reponsePrestation = await this._protectionBW.ObtenirProtections(new ObtenirProtectionsRequete() { PoliceId = requete.PolicyId });
            if (!reponsePrestation.EstSucces)
            {
                return new ReponseService<CreerAvenantReponse>()
                {
                    EstSucces = false,
                    Messages = reponsePrestation.Messages
                };
            }
            var reponse = new ReponseService<CreerAvenantReponse>() { EstSucces = true, Donnees = new CreerAvenantReponse() { CoverageIds = new System.Collections.Generic.List<int>() } };

            var codeProduit = (CoverageProductCode)requete.ProductCode;
            // The policy product comes from the first protection's ProductCode, which assumes all
            // protections share one product. First throws when the policy has no protections.
            var policyProduct = this._serviceProduitPolice.ObtenirProduitPourProductCode(reponsePrestation.Donnees.First().ProductCode).Donnees;
            var estPPPH = FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode.AvenantsPPPH.Contains(codeProduit);
            // For PPPH endorsements, the default extension period is the IPACodeCapsil of the code
            // flagged as default. That code is looked up in the first CIA definition of type "H"
            // under IPAInvalidite. The null-conditional chain gives null when IPAInvalidite or the
            // type "H" definition is missing, but First throws if that definition has no default
            // code. For any other code the value is null.
            var periodeProlongationPPPHDefaut = estPPPH ? ((IPAPolicyProductOLifEExtension)policyProduct.OLifEExtension).IPAInvalidite?.IPAListeIPADefinitionCIA.FirstOrDefault(x => x.Attributes.IPATypeCIA == "H")
                ?.IPAListeIPACodeCIA.First(x => x.Attributes.IPAEstDefaut == true)?.Attributes?.IPACodeCapsil : null;

            foreach (var prestation in reponsePrestation.Donnees)
            {
                // PPPH endorsements skip protections whose indemnity period code is "2". Such
                // protections get no option and add no id.
                if (estPPPH && prestation.PeriodeIndemnisation == "2")
                {
                    continue;
                }
                // La validation est faite a chacune des options a l'interieur du createAvenantOption.
                var codeProduitSupplementaire = this._avenantBC.ObtenirCodeProduitsSupplementaire(prestation, police, codeProduit);

                // The protection's own id is the parent of the new option, and the extension
                // period and supplementary code are passed through unchanged.
                var reponseAjoutOption = await CreerOption(reponse, prestation, prestation.Id, requete.PolicyId, codeProduit,
                    periodeProlongationPPPHDefaut, CoverageType.Option, codeProduitSupplementaire);
                if (!reponseAjoutOption.EstSucces)
                {
                    return new ReponseService<CreerAvenantReponse>()
                    {
                        EstSucces = false,
                        Messages = reponseAjoutOption.Messages
                    };
                }

                // The reported value is chosen in this order. A PPPH code gives the default
                // extension period, which may be null. Otherwise a supplementary code, if present,
                // is boxed and used. Otherwise the value is the amount of the new option's first
                // case transaction, and First throws if it has none.
                reponse.Donnees.Valeur = estPPPH ? periodeProlongationPPPHDefaut : codeProduitSupplementaire.HasValue ? (object)codeProduitSupplementaire : reponseAjoutOption.Donnees.CaseTransactions.First().Amount;

                if ((int)codeProduit == (int)CoverageProductCode.ECRP)
                {
                    // The options are read through the same context that holds the detached
                    // policy. The filter in the loop below drops any option coded ECRP, so only
                    // non-ECRP options receive a sub-option.
                    var optionsECRP = await _obtenirOption.ObtenirOptions(new ObtenirOptionsRequete()
                    {
                        ProtectionId = prestation.Id
                    }, contexteBD);
                    // Every option already under the coverage that is not itself ECRP receives a
                    // SousOption ECRP sub-option attached to that option's own coverage id. Options
                    // with no CoverageId are left out because there is nothing to attach to.
                    foreach (var ecrp in optionsECRP.Options.Where(x => x.CoverageId != null && (int)x.ProductCode != (int)CoverageProductCode.ECRP))
                    {
                        // Each sub-option carries the ECRP code with no extension period and no
                        // supplementary code. The reassignment matters: the policy-level ECRP
                        // check below reads reponseAjoutOption for its parent id.
                        reponseAjoutOption = await CreerOption(reponse, prestation, ecrp.CoverageId.Value, requete.PolicyId, codeProduit, null, CoverageType.SousOption);
                        if (!reponseAjoutOption.EstSucces)
                        {
                            return new ReponseService<CreerAvenantReponse>()
                            {
                                EstSucces = false,
                                Messages = reponseAjoutOption.Messages
                            };
                        }
                    }
                }
                // Runs for every coverage whenever the policy already holds any ECRP coverage,
                // including when the requested code is ECRP itself; the parent passed is the
                // coverage id from the last CreerOption call, which after the ECRP branch is the
                // last linked sub-option rather than the new option.
                if (police.Coverages.Any(x => (int)x.ProductCode == (int)CoverageProductCode.ECRP))
                {
                    // On a deja une option ECRP, mais dans un autre solo. Il faut donc quand meme en ajouter une.
                    reponseAjoutOption = await CreerOption(reponse, prestation, reponseAjoutOption.Donnees.CoverageId, requete.PolicyId, CoverageProductCode.ECRP, null, CoverageType.SousOption);
                    // A failure here stops every remaining protection, even though ids from
                    // earlier protections were already added.
                    if (!reponseAjoutOption.EstSucces)
                    {
                        return new ReponseService<CreerAvenantReponse>()
                        {
                            EstSucces = false,
                            Messages = reponseAjoutOption.Messages
                        };
                    }
                }
            }
            return reponse;
        }

        /// <summary>
        /// The AjouterOption request is built from the protection's first insured. The surcharge is
        /// left out for PAssuranceEssentiel protections, and TypeAssure is sent only for SoinSante
        /// protections. The shared response is changed only on success. The raw option response is
        /// returned so callers can check EstSucces and reuse CoverageId as a parent.
        /// </summary>
        private async Task<ReponseService<IPACoverageEx>> CreerOption(ReponseService<CreerAvenantReponse> reponse, Interface.BusinessEntity.Protection protection, int parentId, int policyId,
            CoverageProductCode productCode, string periodeProlongationPPPHDefaut, CoverageType coverageType, CoverageProductCode? codeProduitSupplementaire = null)
        {
            var estSoloEssentiel = (int)protection.CategorieId == (int)CategoryType.PAssuranceEssentiel;
            
            var estSoinsSante = (int)protection.CategorieId == (int)CategoryType.SoinSante;

            var reponseAjoutOption = await _optionBW.AjouterOption(new AjouterOptionRequete
            {
                PoliceId = policyId,
                ProtectionParentId = parentId,
                CodeProduit = productCode,
                TypeProduit = coverageType,
                AssureId = protection.Assures.First().Id,
                SurprimePerm = !estSoloEssentiel ? protection.Assures.First().IPA_PermTableRating : (int?)null,
                PeriodeProlongation = periodeProlongationPPPHDefaut,
                TypeAssure = estSoinsSante ? protection.Assures.First().TypeAssure : (InsuredType?)null,
                CodeProduitSupplementaire = codeProduitSupplementaire
            });
            if (reponseAjoutOption.EstSucces)
            {
                reponse.Donnees.CoverageIds.Add(reponseAjoutOption.Donnees.CoverageId);
            }
            return reponseAjoutOption;
        }

        /// <summary>
        /// The coverage found for the id decides the route: guarantees are changed by coverage id,
        /// and Option coverages go through ModifierOptions. Any other type, such as a sub-option,
        /// changes nothing. The component results are not inspected, so success is reported
        /// whenever no exception is raised.
        /// </summary>
        public async Task<ReponseService> ModifierAvenant(Requete.ModifierAvenantRequete requete)
        {
            var coverage = _avenantBC.ObtenirPremiereProtectionComplementaire(requete.CoverageId);
            if (coverage.CoverageType == CoverageType.CovOption || coverage.CoverageType == CoverageType.ChildCovOption)
            {
                await _garantieBC.ModifierGarantie(new ModifierGarantieRequete() { ProtectionId = requete.CoverageId, Valeur = requete.Valeur, PoliceId = coverage.PolicyId });
            }
            else if (coverage.CoverageType == CoverageType.Option)
            {
                await ModifierOptions(requete, coverage);
            }
            return new ReponseService() { EstSucces = true };
        }

        private async Task ModifierOptions(Requete.ModifierAvenantRequete requete, FendeVan.Core.Models.Coverage coverage)
        {
            // Every Option coverage of the policy with the same product code is changed, not just
            // the requested one, so an endorsement stays consistent across all coverages.
            var options = coverage.Policy.Coverages.Where(c => c.ProductCode == coverage.ProductCode && c.CoverageType == CoverageType.Option);
            // One Option instance is reused for the whole loop. Only ProtectionId and the edited
            // field are set, so every call sends the same new value under a different coverage id.
            var option = new BusinessEntity.Option();

            foreach (var avenantOption in options)
            {
                option.ProtectionId = avenantOption.CoverageId;
                // ChampModifie is matched exactly against three names, and any other name changes
                // nothing. Amount goes through Convert.ToDecimal using the current culture, so the
                // decimal separator follows that culture. ProduitSupplementaire expects the
                // numeric enum value: "5" becomes code 5, and a non-numeric value throws
                // FormatException on the first coverage.
                switch (requete.ChampModifie)
                {
                    case "Amount":
                        option.Montant = Convert.ToDecimal(requete.Valeur);
                        await _optionBC.ModifierMontantOption(option);
                        break;
                    case "PeriodeProlongation":
                        option.PeriodeProlongation = requete.Valeur;
                        await _optionBC.ModifierPeriodeProlongation(option);
                        break;
                    case "ProduitSupplementaire":
                        option.CodeProduitSupplementaire = (CoverageProductCode)int.Parse(requete.Valeur);
                        await _optionBC.ModifierCodeProduitSupplementaire(option);
                        break;
                }
            }
        }

        /// <summary>
        /// The routing matches ModifierAvenant. An id pointing to a sub-option or any other type
        /// deletes nothing, and success is still returned.
        /// </summary>
        public async Task<ReponseService> SupprimerAvenant(Requete.SupprimerAvenantRequete requete)
        {
            var coverage = _avenantBC.ObtenirPremiereProtectionComplementaire(requete.CoverageId);
            if (coverage.CoverageType == CoverageType.CovOption || coverage.CoverageType == CoverageType.ChildCovOption)
            {
                await _garantieBC.SupprimerGarantieAsync(new SupprimerGarantieRequete() { ProtectionId = requete.CoverageId, PoliceId = coverage.PolicyId });
            }
            else if (coverage.CoverageType == CoverageType.Option)
            {
                // Deletion covers both the options and the sub-options that share
                // the product code, so linked sub-options are removed together with the
                // endorsement.
                var options = coverage.Policy.Coverages.Where(c => c.ProductCode == coverage.ProductCode && (c.CoverageType == CoverageType.Option || c.CoverageType == CoverageType.SousOption)).Select(x => x.CoverageId);

                // The ids come from the coverage graph loaded by the lookup. Deletions run one at
                // a time in order, each awaited before the next, and an exception partway leaves
                // the later coverages in place.
                foreach (var option in options)
                {
                    await _optionBC.SupprimerOption(new SupprimerOptionRequete() { ProtectionId = option });
                }
            }
            return new ReponseService() { EstSucces = true };
        }
    }
}
