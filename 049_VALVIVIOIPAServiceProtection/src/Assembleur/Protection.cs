/*
 * Turns coverage objects into Protection business entities. Product data comes from three product
 * services, and the insured persons are built by the injected IAssure assembler. The batch method
 * looks up each coverage's age calculation method by coverage id and passes it to the
 * three-argument overload. That overload builds the base entity with the one-argument overload,
 * then attaches the insured list. A separate method builds an equivalent-age request from a
 * coverage without calling any service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALVIVIO.IPA.Service.Protection.Interface.Assembleur;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Models.Constants;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's
using IAssure = VALVIVIO.IPA.Service.Protection.Interface.Assembleur.IAssure;

namespace VALVIVIO.IPA.Service.Protection.Assembleur
{
    public class Protection : IProtection
    {
        private readonly IAssure assureAS;
        private readonly IProduitProtection _serviceProduitProtection;
        private readonly IProduitGarantie _serviceProduitGarantie;
        private readonly IProduitPolice _serviceProduitPolice;

        public Protection(IAssure assureAS, IProduitProtection serviceProduitProtection, IProduitGarantie serviceProduitGarantie, IProduitPolice serviceProduitPolice)
        {
            this.assureAS = assureAS;
            _serviceProduitProtection = serviceProduitProtection;
            _serviceProduitGarantie = serviceProduitGarantie;
            _serviceProduitPolice = serviceProduitPolice;
        }

        public IEnumerable<Interface.BusinessEntity.Protection> AssemblerProtections(IEnumerable<IPACoverageEx> protections, Dictionary<int, AgeCalculationMethod> ageCalculationMethodByCoverageId, DateTime? dateReference)
        {
            // The dictionary indexer throws KeyNotFoundException when a coverage id has no entry.
            // ToList runs every lookup and service call now rather than when the result is
            // enumerated.
            return protections.Select(x => AssemblerProtection(x, ageCalculationMethodByCoverageId[x.CoverageId], dateReference)).ToList();
        }

        public Interface.BusinessEntity.Protection AssemblerProtection(IPACoverageEx protection)
        {
            // Only codeProtection is set in both branches. For non-Coverage types the family stays
            // Aucun, the category stays empty and the stand-alone flag stays false.
            PolicyProductType categorieProduit = PolicyProductType.Aucun;
            string codeProtection;
            string categorie = string.Empty;
            bool estStandAlone = false;
            // A Coverage-type item gets its family and product from the protection product
            // service. Its protection code then selects the policy product, whose extension
            // supplies the category and stand-alone flag. Policy is cast to IPAPolicyEx, so any
            // other policy type throws InvalidCastException.
            if (protection.CoverageType == CoverageType.Coverage)
            {
                categorieProduit =
                    _serviceProduitProtection.ObtenirFamille(protection.ProductCode, ((IPAPolicyEx)protection.Policy).EstCotationSpeciale).Donnees;
                var coverageProduct = _serviceProduitProtection.ObtenirProduit(protection.ProductCode, ((IPAPolicyEx)protection.Policy).EstCotationSpeciale).Donnees;
                codeProtection = coverageProduct.OLifEExtension.IPACodeProtection;

                var policyProduct = _serviceProduitPolice.ObtenirProduitPourCodeProtection(codeProtection);

                categorie = ((IPAPolicyProductOLifEExtension)policyProduct.Donnees.OLifEExtension).IPACategorie;
                // The flag is true only when IPAStandalone equals exactly 1; a value such as 0 or
                // 2 gives false.
                estStandAlone = ((IPAPolicyProductOLifEExtension)policyProduct.Donnees.OLifEExtension).IPAStandalone == 1;
            }
            else
            {
                // Any other coverage type is looked up as a guarantee by the policy's product code
                // plus the coverage's product code. The protection code is read from the
                // guarantee's complement extension.
                var productGarantie = _serviceProduitGarantie.ObtenirGarantie(protection.Policy.PolicyProductCode, protection.ProductCode, ((IPAPolicyEx)protection.Policy).EstCotationSpeciale)
                    .Donnees;
                codeProtection = productGarantie.OLifEExtension.IPAGarantieComp.IPACodeProtection;
            }

            // Montant is the amount of the first case transaction. It falls back to zero when the
            // list is empty or its first element is null.
            Interface.BusinessEntity.Protection protectionAssemble = new Interface.BusinessEntity.Protection
            {
                Id = protection.CoverageId,
                Montant = protection.CaseTransactions.FirstOrDefault()?.Amount ?? decimal.Zero,
                CodeProtection = codeProtection,
                CategorieId = categorieProduit,
                OffrePreferentielle = protection.IPA_OffrePreferentielle,
                TypeProtection = protection.CoverageLivesType,
                NiveauProtection = protection.CoverageType,
                EstTransformation = protection.EstTransformation,
                EstStandAlone = estStandAlone,
                Duree = protection.CoverageDuration,
                ProductCode = protection.ProductCode,
                Categorie = categorie,
                CodeProduitSupplementaire = protection.CodeProduitSupplementaire,
                PeriodeIndemnisation = protection.PeriodeIndemnisation,
                PeriodeAttente = protection.PeriodeAttente
            };

            return protectionAssemble;
        }

        public Interface.BusinessEntity.Protection AssemblerProtection(IPACoverageEx entityCoverage, AgeCalculationMethod ageCalculationMethod, DateTime? dateReference)
        {
            // Each call reaches the product services again through the one-argument overload.
            // OfType silently drops insured coverages that are not IPAInsuredCoverageEx, so
            // Assures can be shorter than InsuredCoverages.
            var protection = this.AssemblerProtection(entityCoverage);
            protection.Assures = entityCoverage.InsuredCoverages.OfType<IPAInsuredCoverageEx>().Select(
                s => this.assureAS.AssemblerAssure(s, ageCalculationMethod, dateReference)).ToList();
            return protection;
        }
        
        public ObtenirAgeEquivalentRequete AssemblerObtenirAgeEquivalentRequete(IPACoverageEx protection)
        {
            // The request copies four coverage fields as they stand. The special-quotation flag
            // comes from the coverage itself, not from its policy as in AssemblerProtection.
            return new ObtenirAgeEquivalentRequete
            {
                ProtectionId  = protection.CoverageId,
                ProducCode = protection.ProductCode,
                CoverageLivesType = protection.CoverageLivesType,
                ProtectionEstCotationSpeciale = protection.EstCotationSpeciale
            };
        }
    }
}
