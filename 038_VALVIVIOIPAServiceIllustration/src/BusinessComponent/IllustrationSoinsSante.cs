/*
 * Copies a health-care product's defaults onto a policy. It reads the product for a platform and
 * product family, takes the family situation marked as default and the product's default discount
 * flag, writes both to the policy and saves the database context. One overload opens and disposes
 * its own context for the FendeVan schema; the other works on a context the caller owns.
 */
using System.Linq;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's

namespace VALVIVIO.IPA.Service.Illustration.BusinessComponent
{
    public class IllustrationSoinsSante : IIllustrationSoinsSante
    {
        private readonly IProduitPolice _produitPolice;
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public IllustrationSoinsSante(IProduitPolice produitPolice, IFendeVanDbContextFactory dbContexte)
        {
            _produitPolice = produitPolice;
            _dbContextFactory = dbContexte;
        }

        public void InitialiserPoliceSoinsSante(IPAPolicyEx police, string plateforme, PolicyProductType famille)
        {
            // The context is cast to the IPA interface and disposed when the using block ends,
            // after the other overload has saved.
            using (var contexteBD = (IIPAFendeVanDbContext) _dbContextFactory.Get(SchemaName.FendeVan))
            {
                InitialiserPoliceSoinsSante(police, plateforme, famille, contexteBD);
            }
        }

        public void InitialiserPoliceSoinsSante(IPAPolicyEx police, string plateforme, PolicyProductType famille, IFendeVanDbContext contexteBD)
        {
            var produit = _produitPolice.ObtenirProduit(plateforme, famille).Donnees;

            var soinsSante = ((IPAPolicyProductOLifEExtension)produit.OLifEExtension).IPASoinsSante;

            // If several situations are marked as default, the first in list order wins.
            var situationDefaut = soinsSante.IPASituationsFamiliales.FirstOrDefault(situation => situation.Attributes.IPAEstDefaut == true);

            police.SituationFamiliale = situationDefaut.Attributes.IPACodeSF;
            police.AppliquerRabais = soinsSante.IPAEstRabaisAppliqueDefaut;

            contexteBD.SaveChanges();
        }
    }
}
