/*
 * Adjusts the coverages of a single policy. It loads a policy's coverages, adds a copy of a PPPH
 * rider under the first main coverage when that coverage has none, and deletes every main coverage
 * after the first. It also reads default Capsil codes from the employment insurance product and
 * changes a coverage's amount or waiting period. Additions go through the option component,
 * deletions through the protection business component, and updates through a workflow component
 * resolved from the Ninject kernel. Which main coverage counts as first depends only on the order
 * of the sequence passed in.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Core.Constants;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Models.Constants;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.Service;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using Ninject;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Constants = FendeVan.Clients.Quanedor.Core.Constants;
using CoverageProductCode = FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's
using IAppliquerMontantRente = VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IAppliquerMontantRente;
using IOption = VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IOption;
using CoverageType = FendeVan.Core.Models.Constants.CoverageType;

namespace VALVIVIO.IPA.Service.Protection.BusinessComponent
{
    public class AppliquerMontantRente : IAppliquerMontantRente
    {
        private readonly Interface.BusinessComponent.IProtection _protectionBC;
        private readonly IOption _option;
        private readonly IProduitPolice _produitPolice;
        /// <summary>
        /// The workflow component is resolved from the kernel on first access and cached in
        /// __protectionBW, not taken in the constructor. If __protectionBW is assigned from outside
        /// before first use, that instance is used instead.
        /// </summary>
        Interface.BusinessWorkflow.IProtection _protectionBW => __protectionBW ?? (__protectionBW = _kernel.Get<Interface.BusinessWorkflow.IProtection>());
        private readonly IKernel _kernel;
        public Interface.BusinessWorkflow.IProtection __protectionBW;
        public AppliquerMontantRente(Interface.BusinessComponent.IProtection protectionBC,
                                    Interface.BusinessComponent.IOption option,
                                    IProduitPolice produitPolice,
                                    IKernel kernel)
        {
            _protectionBC = protectionBC;
            _option = option;
            _produitPolice = produitPolice;
            _kernel = kernel;
        }

        public async Task<IEnumerable<IPACoverageEx>> ObtenirCouvertures(int policeId, IIPAFendeVanDbContext contexteBD)
        {
            // One query returns every coverage of the policy, with InsuredCoverages and Policy
            // loaded. GererPresencePPPH reads the rider's insured id from InsuredCoverages. No
            // ordering is applied.
            var couvertures = await contexteBD.IPACoverageEx
                 .Include(x => x.InsuredCoverages)
                 .Include(x => x.Policy)
                 .Where(x => x.PolicyId == policeId)
                 .ToListAsync();
            return couvertures;
        }

        public async Task GererPresencePPPH(IEnumerable<IPACoverageEx> couvertures)
        {
            // First throws InvalidOperationException when the sequence holds no main coverage. The
            // enum values are compared as integers.
            var premiereProtectionPrincipale = couvertures.First(x => (int)x.CoverageType == (int)Constants.CoverageType.Coverage);
            // The method does nothing when the first main coverage already has a PPPH rider as a
            // direct child.
            if (couvertures.Any(x => x.ParentCoverageId == premiereProtectionPrincipale.CoverageId && CoverageProductCode.AvenantsPPPH.Contains(x.ProductCode)))
                return;

            // Otherwise the first PPPH rider found anywhere else serves as the model. If there is
            // none, the method ends with no change.
            var avenant = couvertures.FirstOrDefault(x => CoverageProductCode.AvenantsPPPH.Contains(x.ProductCode));

            if(avenant != null)
            {
                var produitPPPH = _produitPolice.ObtenirProduitPourProductCode(premiereProtectionPrincipale.ProductCode).Donnees;
                // The prolongation period is the Capsil code of the default entry in the "H"
                // definition of the main coverage's product. It is null when the product has no
                // IPAInvalidite or no "H" definition, but First throws if that definition has no
                // default entry.
                var periodeProlongation = ((IPAPolicyProductOLifEExtension)produitPPPH.OLifEExtension).IPAInvalidite?.IPAListeIPADefinitionCIA.FirstOrDefault(x => x.Attributes.IPATypeCIA == "H")?.IPAListeIPACodeCIA.First(x => x.Attributes.IPAEstDefaut == true)?.Attributes?.IPACodeCapsil;
                // The copy takes the rider's code, type, insured, premium due date, special-quote
                // flag and permanent rating, and is attached to the first main coverage.
                // IPA_EcheancePrime.Value throws when the due date is null, and
                // InsuredCoverages.First throws when the rider has no insured.
                var resultat = await _option.AjouterOption(new AjouterOptionRequete
                {
                    PoliceId = premiereProtectionPrincipale.PolicyId,
                    ProtectionParentId = premiereProtectionPrincipale.CoverageId,
                    CodeProduit = avenant.ProductCode,
                    TypeProduit = avenant.CoverageType,
                    AssureId = avenant.InsuredCoverages.First().InsuredId,
                    EcheancePaiementPrime = avenant.IPA_EcheancePrime.Value,
                    EstCotationSpeciale = avenant.EstCotationSpeciale,
                    SurprimePerm = avenant.PermTableRating,
                    PeriodeProlongation = periodeProlongation
                });

                // When the policy holds an APPI_SSPPPH coverage, a sub-option with that code is
                // added under the new rider, using the id that the first AjouterOption returned.
                // Existing riders are not removed here.
                if (couvertures.Any(x => (int)x.ProductCode == (int)CoverageProductCode.APPI_SSPPPH))
                {
                    await _option.AjouterOption(new AjouterOptionRequete
                    {
                        PoliceId = premiereProtectionPrincipale.PolicyId,
                        ProtectionParentId = resultat.Donnees.CoverageId,
                        CodeProduit = CoverageProductCode.APPI_SSPPPH,
                        TypeProduit = CoverageType.SousOption,
                        AssureId = avenant.InsuredCoverages.First().InsuredId,
                        SurprimePerm = avenant.PermTableRating
                    });
                }
            }
        }

        public async Task SupprimerProtectionsSaufPremiere(IEnumerable<IPACoverageEx> couvertures)
        {
            // Main coverages are selected with the same test as in GererPresencePPPH, so for the
            // same sequence the coverage kept is the one that received the rider. For example,
            // main coverages A, B, C in that order lead to deleting B, then C.
            var protectionsPrincipales = couvertures.Where(x => x.CoverageType == Constants.CoverageType.Coverage)
                                                            .Skip(1);
            // Deletions are awaited one at a time, in sequence order.
            foreach (var protection in protectionsPrincipales)
            {
                await _protectionBC.SupprimerProtection(new SupprimerProtectionRequete()
                {
                    PoliceId = protection.PolicyId,
                    ProtectionId = protection.CoverageId
                });
            }
        }

        public (string, string, string) ObtenirInfosSelonCouvertAssuranceEmploi(PolicyProductType famille, bool? couvertAssuranceEmploi)
        {
            var produit = _produitPolice.ObtenirProduit(CoverageProductCode.Q4_ASSURANCE_EMPLOI.ToString(), famille).Donnees;
            var invalidite = ((IPAPolicyProductOLifEExtension)produit.OLifEExtension).IPAInvalidite;
            Func<IPACodeCIA, bool> codeCapsilAEDefautPredicate;
            Func<IPACodeCIA, bool> codeCapsilCesasEmploiDefautPredicate;

            // Only an explicit true selects the two per-protection default flags. False and null
            // both use the general default flag, so the first two returned codes are then equal.
            if (couvertAssuranceEmploi == true)
            {
                codeCapsilAEDefautPredicate = x => x.Attributes.IPAEstDefautAEProtection1.HasValue && x.Attributes.IPAEstDefautAEProtection1.Value;
                codeCapsilCesasEmploiDefautPredicate = x => x.Attributes.IPAEstDefautAEProtection2.HasValue && x.Attributes.IPAEstDefautAEProtection2.Value;
            }
            else
            {
                codeCapsilCesasEmploiDefautPredicate = codeCapsilAEDefautPredicate = x => x.Attributes.IPAEstDefaut.HasValue && x.Attributes.IPAEstDefaut.Value;
            }
            // Both codes come from the "A" definition, and First throws if it is missing. A code
            // with no entry matching its predicate is returned as null.
            var capsils = invalidite.IPAListeIPADefinitionCIA.First(x => x.Attributes.IPATypeCIA == "A")
                                        .IPAListeIPACodeCIA.ToList();
            
            var codeCapsilAEDefaut = capsils.FirstOrDefault(codeCapsilAEDefautPredicate)?.Attributes.IPACodeCapsil;
            var codeCapsilCasEmploiDefaut = capsils.FirstOrDefault(codeCapsilCesasEmploiDefautPredicate)?.Attributes.IPACodeCapsil;
            // Unlike the two codes above, the default prolongation period from the "I" definition
            // throws when no default entry exists.
            var periodeProlongationDefaut = invalidite.IPAListeIPADefinitionCIA.First(x => x.Attributes.IPATypeCIA == "I")
                                .IPAListeIPACodeCIA.First(x => x.Attributes.IPAEstDefaut.HasValue && x.Attributes.IPAEstDefaut.Value)
                                .Attributes.IPACodeCapsil;
            return (codeCapsilAEDefaut, codeCapsilCasEmploiDefaut, periodeProlongationDefaut);
        }

        /// <summary>
        /// The new amount is sent twice: once as Montant in the Protection entity, and once as the
        /// SolvedAmount field value in the update command.
        /// </summary>
        public async Task ModifierMontantRente(IPACoverageEx protection, int renteMax)
        {
            var modifierProtectionRequete = new ModifierProtectionRequete()
            {
                PoliceId = protection.PolicyId,
                ProtectionId = protection.CoverageId,
                Protection = new Interface.BusinessEntity.Protection()
                {
                    Montant = renteMax
                },
                Command = new FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Commands.UpdateCoverageCommand()
                {
                    ActionType = FendeVan.Core.Infrastructure.Types.Enums.CommandActionType.Processing,
                    PolicyId = protection.PolicyId,
                    ConnectionId = "1",
                    Coverage = new FendeVan.Clients.Quanedor.Core.Workflows.Common.CoverageInformation(),
                    EntityId = protection.CoverageId,
                    FieldValue = renteMax,
                    ModelFieldName = "SolvedAmount",
                    FieldName = "SolvedAmount"
                }
            };

            await _protectionBW.ModifierProtection(modifierProtectionRequete);
        }

        /// <summary>
        /// The request has the same shape as in ModifierMontantRente. Here the command's model
        /// field is PeriodeAttente while its field name is PeriodeAttenteSelectionnee, and the
        /// value is passed on as given.
        /// </summary>
        public async Task ModifierPeriodeAttente(IPACoverageEx protection, string periodeAttente)
        {
            var modifierProtectionRequete = new ModifierProtectionRequete()
            {
                PoliceId = protection.PolicyId,
                ProtectionId = protection.CoverageId,
                Protection = new Interface.BusinessEntity.Protection()
                {
                    PeriodeAttente = periodeAttente
                },
                Command = new FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Commands.UpdateCoverageCommand()
                {
                    ActionType = FendeVan.Core.Infrastructure.Types.Enums.CommandActionType.Processing,
                    PolicyId = protection.PolicyId,
                    ConnectionId = "1",
                    Coverage = new FendeVan.Clients.Quanedor.Core.Workflows.Common.CoverageInformation(),
                    EntityId = protection.CoverageId,
                    FieldValue = periodeAttente,
                    ModelFieldName = "PeriodeAttente",
                    FieldName = "PeriodeAttenteSelectionnee"
                }
            };

            await _protectionBW.ModifierProtection(modifierProtectionRequete);
        }
    }
}
