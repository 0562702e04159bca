/*
 * Packs the arguments for adding an option coverage into an AjouterOptionRequete, with the product
 * type fixed to Option.
 */
using DI = VALVIVIO.IPA.Service.Protection.Interface;
using BE = VALVIVIO.IPA.Service.Protection.BusinessEntity;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Protection.Assembleur
{
    public class CreerOptionRequete: DI.Assembleur.ICreerOptionRequete
    {
        /// <summary>
        /// Every argument is copied unchanged, with no validation. TypeProduit is not a parameter,
        /// so every request built here is typed CoverageType.Option whatever product code is
        /// passed.
        /// </summary>
        public DI.BusinessEntity.Requete.AjouterOptionRequete AssemblerCreerOptionRequete(int policyId, int protectionParentId, CoverageProductCode CodeProduit, int assureId, int echeancePaiementPrime, bool executerNotification, bool estCotationSpeciale)
        {
            DI.BusinessEntity.Requete.AjouterOptionRequete requete = new DI.BusinessEntity.Requete.AjouterOptionRequete
            {
                PoliceId = policyId,
                AssureId = assureId,
                CodeProduit = CodeProduit,
                EcheancePaiementPrime = echeancePaiementPrime,
                ProtectionParentId = protectionParentId,
                TypeProduit = CoverageType.Option,
                ExecuterNotification = executerNotification,
                EstCotationSpeciale = estCotationSpeciale
            };

            return requete;
        }
    }
}
