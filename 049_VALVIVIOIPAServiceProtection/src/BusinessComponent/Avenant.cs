/*
 * Builds the endorsement lists shown for a policy, and provides two lookups used around them.
 * ObtenirAvenants combines the options returned by the guarantee component with options requested
 * separately for one coverage. It marks the PPPH options applicable, and gives them a coverage and
 * extension period, from the policy's stored coverages. The combined lists are then sorted by
 * sequence. ObtenirPremiereProtectionComplementaire returns one coverage found through its policy.
 * ObtenirCodeProduitsSupplementaire chooses a supplementary product code by province for health
 * products.
 */
using VALVIVIO.IPA.Service.Core.Models;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Constants;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Workflows;
using FendeVan.Clients.Quanedor.Core.Workflows.CovOptions.Queries;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows;
using Ninject;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using CoverageProductCode = FendeVan.Core.Models.Constants.CoverageProductCode;
using CoverageType = FendeVan.Core.Models.Constants.CoverageType;

namespace VALVIVIO.IPA.Service.Protection.BusinessComponent
{
    public class Avenant : IAvenant
    {
        #region CTOR

        /// <summary>
        /// Collaborators supplied through the constructor: prestations, guarantees, options, the
        /// database context factory and product guarantees.
        /// </summary>
        private readonly IObtenirPrestations _serviceObtenirPrestation;
        private readonly IGarantie _serviceGarantieBC;
        private readonly IObtenirOption _serviceObtenirOption;

        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IProduitGarantie _serviceProduitGarantie;

        public Avenant(IObtenirPrestations serviceObtenirPrestation, IGarantie serviceGarantieBC,
                       IObtenirOption serviceObtenirOption, IFendeVanDbContextFactory dbContextFactory,
                       IProduitGarantie serviceProduitGarantie)
        {
            _serviceObtenirPrestation = serviceObtenirPrestation;
            _serviceGarantieBC = serviceGarantieBC;
            _serviceObtenirOption = serviceObtenirOption;
            _dbContextFactory = dbContextFactory;
            _serviceProduitGarantie = serviceProduitGarantie;
        }

        #endregion

        public async Task<ReponseService<Interface.BusinessEntity.Reponse.ObtenirAvenantsReponse>> ObtenirAvenants(ObtenirAvenantsRequete requete)
        {
            // One context serves the whole method and is passed to the prestation and option
            // calls, so they read through the same connection before it is disposed at the end of
            // the using block.
            using (IIPAFendeVanDbContext contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Default))
            {
                // Entities come back as plain objects without lazy navigation, so nothing tries to
                // load after the context is disposed.
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                int coverageId;
                // A coverage id in the request is used as is; otherwise the id of the first
                // prestation found for the policy is used.
                if (requete.CoverageId != null)
                {
                    coverageId = requete.CoverageId.GetValueOrDefault();
                }
                else
                {
                    // Le business component prestation utilise la requête ObtenirPrestationPourAdmissibilité qui contient toute la logique nécessaire.
                    var prestation = await _serviceObtenirPrestation.Obtenir(
                        new Interface.BusinessEntity.Requete.ObtenirPrestationsRequete() { PoliceId = requete.PoliceId }, contexteBD);

                    // Without prestation data the call still reports success, but Donnees stays
                    // null, so callers must check it.
                    if (prestation.Donnees == null)
                    {
                        return new ReponseService<Interface.BusinessEntity.Reponse.ObtenirAvenantsReponse>()
                        {
                            EstSucces = true
                        };
                    }

                    coverageId = prestation.Donnees.First().Id;
                }

                // Guarantees are read without special quotation and without the shared context.
                var garanties =
                    await _serviceGarantieBC.ObtenirGaranties(
                        new Interface.BusinessEntity.Requete.ObtenirGarantiesRequete()
                        {
                            PoliceId = requete.PoliceId,
                            EstCotationSpeciale = false
                        });

                // ToList gives new lists, so the AddRange calls below extend these lists and leave
                // the guarantee results' own collections unchanged.
                List<CovOptionsInfo> avenantsDisponibles = garanties.Donnees.CovOptions.ToList();
                List<Core.Models.Models.ACORD2.CovOptionProduct> avenantsApplicables = garanties.Donnees.ApplicableCovOptions.ToList();

                // ObtenirAvenants étant utilisé pour la page des options lorsque la requête est faite, mais
                // les PPPH ne sont pas encore sauvegardés (donc non visbles par ObtenirGaranties), il faut
                // demander les options d'avenants distinctement. (Ex. : Santé sans PPPH)
                var options =
                    await _serviceObtenirOption.ObtenirOptions(
                        new Interface.BusinessEntity.Requete.ObtenirOptionsRequete()
                        {
                            ProtectionId = coverageId
                        }, contexteBD);

                // Only options whose product code belongs to the PPPH set need the adjustment
                // below.
                List<CovOptionsInfo> avenantsPPPH = options.Options.Where(x => FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode.AvenantsPPPH.Contains(x.ProductCode)).ToList();

                if (avenantsPPPH.Any())
                {
                    // All coverages of the policy are loaded once, read-only, and both checks
                    // below run in memory on this list.
                    List<IPACoverageEx> protections =
                        await contexteBD.IPACoverageEx
                            .AsNoTracking()
                            .Where(x => x.PolicyId == requete.PoliceId)
                            .ToListAsync();

                    //  Les PPPH s'appliquent si une protection d'invalidité a une période d'indemnisation autre que 2
                    bool estApplicable = protections.Any(x => x.CoverageType == CoverageType.Coverage && x.PeriodeIndemnisation != "2");

                    // The first PPPH coverage already stored with an extension period supplies the
                    // coverage id and period given to every PPPH option.
                    IPACoverageEx premierPPPH =
                        protections.FirstOrDefault(x => FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode.AvenantsPPPH.Contains(x.ProductCode) && !String.IsNullOrEmpty(x.PeriodeProlongation));

                    foreach (CovOptionsInfo avenantPPPH in avenantsPPPH)
                    {
                        // The &= can only turn applicability off. An option already marked
                        // applicable becomes not applicable when no disability coverage qualifies,
                        // and an option that was not applicable stays so.
                        avenantPPPH.IsApplicable &= estApplicable;
                        // The coverage id becomes null when no stored PPPH coverage has a period.
                        avenantPPPH.CoverageId = premierPPPH?.CoverageId;
                        // The period is kept only when the options apply, so a stale period is not
                        // shown on a non-applicable option.
                        avenantPPPH.PeriodeProlongation = estApplicable ? premierPPPH?.PeriodeProlongation : null;
                    }
                }

                // Options are appended after the guarantee entries. Because OrderBy is stable,
                // entries with equal Sequence keep that order, guarantees first.
                avenantsDisponibles.AddRange(options.Options.ToList());
                avenantsApplicables.AddRange(options.OptionsApplicables.ToList());

                return new ReponseService<Interface.BusinessEntity.Reponse.ObtenirAvenantsReponse>()
                {
                    EstSucces = true,
                    Donnees = new Interface.BusinessEntity.Reponse.ObtenirAvenantsReponse()
                    {
                        AvenantsDisponibles = avenantsDisponibles.OrderBy(x => x.Sequence).ToList(),
                        AvenantsApplicables = avenantsApplicables.OrderBy(x => x.Sequence).ToList()
                    }
                };
            }
        }

        // RQ 4594
        public Coverage ObtenirPremiereProtectionComplementaire(int coverageId)
        {
            Coverage resultPremiereProtectionComplementaire = new Coverage();

            using (IIPAFendeVanDbContext contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Default))
            {
                contexteBD.Configuration.LazyLoadingEnabled = false;
                contexteBD.Configuration.ProxyCreationEnabled = false;

                // Coverages are included explicitly because lazy loading is off; the policy is the
                // first one that owns a coverage with this id.
                var resultIPAPolicyCoverage = contexteBD.IPAPolicyEx
                    .Include(i=>i.Coverages)
                    .FirstOrDefault(f => f.Coverages.Any(a => a.CoverageId == coverageId));

                // The matching coverage is taken from the policy's loaded collection.
                resultPremiereProtectionComplementaire = resultIPAPolicyCoverage.Coverages.FirstOrDefault(a => a.CoverageId == coverageId);
            }

            return resultPremiereProtectionComplementaire;
        }

        public CoverageProductCode? ObtenirCodeProduitsSupplementaire(Interface.BusinessEntity.Protection protection, IPAPolicyEx police, CoverageProductCode productCode)
        {
            //Verifie si la protection possede des codes supplementaires via rateup
            if (protection.CategorieId == FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType.OLI_PRODTYPE_SOINS_SANTE)
            {
                //On retire les garanties facultative.
                var codeProduitsSupplementaire = this._serviceProduitGarantie.ObtenirIPAGarantieComp(police.PolicyProductCode, productCode, false).Donnees.IPAListeCodeProduitSupp;
                // Only health-category protections are checked. The list is fetched for the
                // policy's product and the given code, with optional guarantees excluded.
                if (codeProduitsSupplementaire.Count > 0)
                {
                    // If any entry carries the policy's province, the default entry for that
                    // province is taken; otherwise the default entry without a province is used.
                    // For example, with entries for province 5 and for no province, a policy in
                    // province 5 gets the province-5 default.
                    string codeProduitSupplementaire = codeProduitsSupplementaire.Any(x => x.Attributes.IPAProvince == police.IPA_CodeProvince)
                        ? codeProduitsSupplementaire.First(x => x.Attributes.IPAProvince == police.IPA_CodeProvince && x.Attributes.IPAEstDefaut).Value
                        : codeProduitsSupplementaire.First(x => !x.Attributes.IPAProvince.HasValue && x.Attributes.IPAEstDefaut).Value;

                    // The stored value is a numeric string, parsed and cast to the product code
                    // enum.
                    return (CoverageProductCode?)Int32.Parse(codeProduitSupplementaire);
                }
            }
            // Null means no supplementary code: the protection is not a health product or the list
            // is empty.
            return null;
        }
    }
}
