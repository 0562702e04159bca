/*
 * Gathers the protections behind a policy's coverages of type 1 and returns them in a success
 * response. Each protection is fetched in turn through the protection service. Essential-insurance
 * protections are then tagged with a product group code, taken from the policy's product
 * definition obtained through the product service. For special-rated policies whose first
 * protection is essential insurance, one rated insured's rating values are copied onto the first
 * protection's first insured.
 */
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Protection.BusinessComponent
{
    public class ObtenirPrestations : IObtenirPrestations
    {
        private readonly IProtection _serviceProtection;
        private readonly IProduitPolice _serviceProduitPolice;

        public ObtenirPrestations(IProtection serviceProtection, IProduitPolice serviceProduitPolice)
        {
            _serviceProtection = serviceProtection;
            _serviceProduitPolice = serviceProduitPolice;
        }

        public async Task<ReponseService<IEnumerable<Interface.BusinessEntity.Protection>>> Obtenir(ObtenirPrestationsRequete requete, IIPAFendeVanDbContext contexteBD)
        {
            var coverages = contexteBD.IPACoverageEx.Where(f => f.PolicyId == requete.PoliceId
             && (int)f.CoverageType == 1).ToList();

            // With no matching coverages, the data is null rather than an empty list, so callers
            // must check for null.
            if (!coverages.Any())
            {
                return new ReponseService<IEnumerable<Interface.BusinessEntity.Protection>>()
                { EstSucces = true, Donnees = null };
            }

            var protections = new List<Interface.BusinessEntity.Protection>();
            // Protections are fetched sequentially in coverage order, so the list index lines up
            // with the coverages list.
            foreach (var coverageEx in coverages)
            {
                var protection = (await _serviceProtection.ObtenirProtection(coverageEx.CoverageId).ConfigureAwait(false)).Donnees;
                protections.Add(protection);
            }

            // This modifies the protections in place before the rating copy and the response.
            AssignerTypeGroupeProduitAssuranceEssentiel(protections, requete.PoliceId, contexteBD);

            var protectionPACO = protections.FirstOrDefault();            
            // The null-conditional means an empty list leaves the rating block out. The
            // special-rating flag is read from the policy of the first coverage.
            if ((int?)protectionPACO?.CategorieId == (int)SubCoverageType.PAssuranceEssentiel && ((IPAPolicyEx)coverages.First().Policy).EstCotationSpeciale)
            {
                // Takes the first rated insured of the first coverage that has any rated insured.
                var paco = protections.FirstOrDefault(p => p.Assures.Any(a => a.IPA_InsuredHasRating))?.Assures?.FirstOrDefault(a => a.IPA_InsuredHasRating);
                if (paco != null)
                {
                    // If the second protection holds the first rated insured, its rating flag and
                    // permanent table rating overwrite those of the first protection's first
                    // insured.
                    var pcouv = protections.First().Assures.First();
                    pcouv.IPA_InsuredHasRating = paco.IPA_InsuredHasRating;
                    pcouv.IPA_PermTableRating = paco.IPA_PermTableRating;
                }
            }

            return new ReponseService<IEnumerable<Interface.BusinessEntity.Protection>>() { EstSucces = true, Donnees = protections };
        }

        public virtual void AssignerTypeGroupeProduitAssuranceEssentiel(List<Interface.BusinessEntity.Protection> protections, int policeId, IIPAFendeVanDbContext contexteBD)
        {
            var protectionsEssentiel = protections
                .Where(x => (int)x.CategorieId == (int)SubCoverageType.PAssuranceEssentiel);
            if (protectionsEssentiel.Any())
            {
                //identifier le groupe de produit
                var productPolice = _serviceProduitPolice.ObtenirProduit(contexteBD.Policies.First(x => x.PolicyId == policeId).PolicyProductCode, PolicyProductType.Police).Donnees;
                var invalidite = ((IPAInvalidite)((dynamic)productPolice.OLifEExtension).IPAInvalidite).IPAListeGroupeProduit;

                // The distinct product codes are matched as a set; for example, codes 12, 12 and
                // 15 become {12, 15}.
                var groupeProduit = ObtenirTypeGroupeProduitAssuranceEssentiel(protectionsEssentiel.Select(x => (int)x.ProductCode).Distinct(), invalidite);

                foreach (var protection in protectionsEssentiel)
                {
                    // Every essential protection gets the same group code.
                    protection.PrestationGroupeProduit = groupeProduit.Attributes.tc;
                }
            }
        }

        public virtual IPAGroupeProduit ObtenirTypeGroupeProduitAssuranceEssentiel(IEnumerable<int> productCodes, IEnumerable<IPAGroupeProduit> groupesProduits)
        {
            // A group qualifies when its list contains every requested code. With codes {12, 15},
            // a group listing {12, 15, 20} matches but {12, 20} does not. The first qualifying
            // group in list order wins.
            var groupeProduit = groupesProduits
                .Where(x => !productCodes.Except(x.IPAListeProductCode.Select(y => y.ProductCode)).Any())
                .FirstOrDefault();

            // With no match, the exception message joins the codes with semicolons, for example
            // "12;15".
            if (groupeProduit == null)
                throw new ApplicationException($"Impossible d'identifier un <GroupeProduit> dans XML 201 pour {string.Join(";", productCodes)}");

            return groupeProduit;
        }
    }
}
