using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using System.Data.Entity;
using System.Linq;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's

namespace VALVIVIO.IPA.Service.Protection.BusinessComponent
{
    /// <summary>
    /// Composant d'affaire du montant de rente maximum
    /// </summary>
    /// <notes> SI-IPA </notes>
    public class MontantRenteMaximum : IMontantRenteMaximum
    {
        /// <summary>
        /// Produit police
        /// </summary>        
        private readonly IProduitPolice _produitPolice;
        
        /// <summary>
        /// Produit Protection
        /// </summary>
        private readonly IProduitProtection _produitProtection;

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        /// <param name="produitPolice"></param>
        /// <param name="produitProtection"></param>
        public MontantRenteMaximum(IProduitPolice produitPolice, IProduitProtection produitProtection)
        {
            _produitPolice = produitPolice;
            _produitProtection = produitProtection;
        }

        /// <summary>
        /// Obtenir la famille
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="contexteBD"></param>
        /// <returns></returns>
        public PolicyProductType ObtenirFamille(int policyId, IIPAFendeVanDbContext contexteBD)
        {
            // The family is derived from the primary coverage only. It is read without tracking,
            // so changes to this entity are never saved. First throws when the policy has no
            // primary coverage.
            IPACoverageEx couvertureTitulaire = contexteBD.IPACoverageEx.AsNoTracking().First(x => x.PolicyId == policyId && x.CoverageType == CoverageType.Coverage);
            return this._produitProtection.ObtenirFamille(couvertureTitulaire.ProductCode, couvertureTitulaire.EstCotationSpeciale).Donnees;
        }

        /// <summary>
        /// Obtenir l'élément FendeVan IPAInvalidite
        /// </summary>
        /// <param name="famille"></param>
        /// <returns></returns>
        public FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions.IPAInvalidite ObtenirIPAInvalidite(PolicyProductType famille)
        {
            // The disability settings are always read from this one fixed tariff number, within
            // the given family, whatever the policy's own products are.
            PolicyProduct policyProduct = this._produitPolice.ObtenirProduit(1037400004.ToString(), famille).Donnees; // 1037400004 => NUMERO TARIF INVALIDITÉ 2000 SALARIÉS
            return ((IPAPolicyProductOLifEExtension)policyProduct.OLifEExtension).IPAInvalidite;
        }
    }
}
