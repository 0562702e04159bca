namespace VALVIVIO.IPA.Service.Protection.BusinessWorkflow
{
    using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
    using FendeVan.Core.Models.ACORD2;
    using System;
    using System.Linq;
    using FendeVan.Clients.Quanedor.Core.Models;
    using VALVIVIO.IPA.Service.Produit.Interface.Service;
    using FendeVan.Core.Models.Constants;
    using FendeVan.Core.Models;
    using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
    using VALVIVIO.IPA.Service.Protection.Interface.Services;
    using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
    using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
    using FendeVan.Clients.Quanedor.Core.Types.Services;
    using System.Threading.Tasks;
    using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
    using IAvenant = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IAvenant;

    /// <summary>
    /// Classe responsable de la modification du régime d'une protection.
    /// </summary>
    public class ModificationRegimeProtection : IModificationRegimeProtection
    {
        private readonly IProduitProtection _serviceProduitProtection;
        private readonly IAdmissibiliteSoinsSante _admissibiliteSoinsSante;
        private readonly IAvenant _serviceAvenant;

        /// <summary>
        /// Constructeur de la classe ModificationRegimeProtection.
        /// </summary>
        /// <param name="serviceProduitProtection">Service de produit de protection.</param>
        /// <param name="admissibiliteSoinsSante">Composant Business Component d'admissibilité aux soins de santé.</param>
        /// <param name="serviceAvenant">Service d'avenant.</param>
        public ModificationRegimeProtection(IProduitProtection serviceProduitProtection, IAdmissibiliteSoinsSante admissibiliteSoinsSante, IAvenant serviceAvenant)
        {
            _serviceProduitProtection = serviceProduitProtection;
            _admissibiliteSoinsSante = admissibiliteSoinsSante;
            _serviceAvenant = serviceAvenant;
        }

        /// <summary>
        /// Workflow permettant de modifier le régime d'une protection.
        /// </summary>
        /// <param name="policyId">Identifiant de la police.</param>
        /// <param name="productCode">Nouveau code de produit à mettre sur la protection.</param>
        /// <param name="contexteBD">Contexte de la base de données.</param>
        public async Task Modifier(int policyId, CoverageProductCode productCode, IIPAFendeVanDbContext contexteBD)
        {
            // Find returns null for an unknown id, and the next steps then throw on police.
            var police = contexteBD.IPAPolicyEx.Find(policyId);

            // The coverages are changed and saved before the drug rider check, so the product
            // lookup and rider tests see the new plan.
            await ModifierProtections(police, productCode, contexteBD);
            await CreerAvenantMedicament(police, productCode);
        }

        /// <summary>
        /// Modifier les protections.
        /// </summary>
        /// <param name="police">Police</param>
        /// <param name="productCode">Nouveau code de produit à mettre sur la protection.</param>
        /// <param name="contexteBD">Contexte de la base de données.</param>
        private static async Task ModifierProtections(IPAPolicyEx police, CoverageProductCode productCode, IIPAFendeVanDbContext contexteBD)
        {
            // Only protections (Coverage) take the new product code; options and riders keep theirs.
            var protections = police.Coverages.Where(x => x.CoverageType == CoverageType.Coverage);

            foreach (var protection in protections)
            {
                protection.ProductCode = productCode;

                if (police.EstCotationSpeciale)
                {
                    // For a special quote the short name is cleared when the plan changes.
                    protection.ShortName = null;
                }

            }

            // Both flags mark the stored results as out of date, so the policy has to be worked
            // out again after the plan change.
            police.CalcResultsAreUpToDate = false;
            police.EstObsolete = true;
            // A single save applies every coverage change and both flags together.
            await contexteBD.SaveChangesAsync();
        }

        /// <summary>
        /// Crée l'avenant médicament lorsque le nouveau régime l'exige.
        /// </summary>
        /// <param name="police">Police</param>
        /// <param name="productCode">Nouveau code de produit à mettre sur la protection.</param>
        private async Task CreerAvenantMedicament(IPAPolicyEx police, CoverageProductCode productCode)
        {
            // The rider is added only when all three tests pass. The && order means the product
            // lookup runs first and the eligibility check runs last.
            if (EstRegimeEtendu(productCode, police) && AucunAvenantMedicament(police) && AssurePrincipalAdmissible(police))
            {
                // The rider is created through the rider service by policy id, not through this
                // context.
                await _serviceAvenant.CreerAvenant(new CreerAvenantRequete() { PolicyId = police.PolicyId, ProductCode = (int)CoverageProductCode.DrugCover });
            }
        }

        /// <summary>
        /// Test si le régime d'une police IPA est "Étendue".
        /// </summary>
        /// <param name="productCode">Code produit de la protection.</param>
        /// <returns>True si le régime est "Étendue", sinon false.</returns>
        private bool EstRegimeEtendu(CoverageProductCode productCode, IPAPolicyEx police)
        {
            // The product is looked up with the special quote flag, so the same code can resolve
            // to a different product for a special quote.
            CoverageProduct produitProtection = _serviceProduitProtection.ObtenirProduit(productCode, police.EstCotationSpeciale).Donnees;
            // Only the regime code "E" counts as extended, in any letter case.
            return produitProtection.OLifEExtension.IPARegime.Equals("E", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Test si la police n'a pas d'avenant médicament.
        /// </summary>
        /// <param name="police">Police</param>
        /// <returns>True si la police n'a pas d'avenant médicament, sinon false.</returns>
        private static bool AucunAvenantMedicament(IPAPolicyEx police)
        {
            // Gives true when the policy has no coverages at all.
            return police.Coverages.All(x => x.ProductCode != CoverageProductCode.DrugCover);
        }

        /// <summary>
        /// Test si la police a une l'assuré principal admissible.
        /// </summary>
        /// <param name="police">Police</param>
        /// <returns>True si la police a une l'assuré principal admissible, sinon false.</returns>
        private bool AssurePrincipalAdmissible(IPAPolicyEx police)
        {
            // Eligibility is checked for the drug rider product code on the policy as a whole.
            return _admissibiliteSoinsSante.AvenantEstAdmissible(police, CoverageProductCode.DrugCover);
        }
    }
}
