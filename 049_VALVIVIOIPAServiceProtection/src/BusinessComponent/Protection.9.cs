using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Tools.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using AMetier = FendeVan.Clients.Quanedor.Core.BusinessEntity.Metier.PolicyProduct.Protection;
using MNumerique;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using ModuleProduit = VALVIVIO.IPA.Service.Produit.Interface.BusinessModule.IIntegerProduit;
using MPProtection = VALVIVIO.IPA.Core.ManagerParameter.Interface.IManagerProtection;
using ModuleDependance = FendeVan.Clients.Quanedor.Core.Models;
using Contexte = FendeVan.Clients.Quanedor.Context;
using System.Transactions;
using MClient = VALVIVIO.IPA.Service.Client.Interface.BusinessModule.IClient;
using MRenseignementsProfessionnels = VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessModule.IRenseignementsProfessionnels;
using FabriqueBusinessModule = FendeVan.Clients.Quanedor.Core.BusinessEntity.Metier.FabriqueModuleMetier;
using System.Web;
using FendeVan.Clients.Quanedor.Core.Models;
using System.Data.Entity.Core.Objects;
using VALVIVIO.IPA.Service.Produit.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Produit.Interface.BusinessWorkflow;
using ShortBus;
using ServiceLocator = FendeVan.Core.Tools.ServiceLocator;
using ModuleCalcul = VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessWorkflow.IModuleCalcul;
using ModuleParticipation = VALVIVIO.IPA.Service.Participation.Interface.BusinessModule.IParticipation;
using ModuleIllustration = VALVIVIO.IPA.Service.Illustration.Interface.BusinessModule.IIllustration;
using ModuleSouscription = FendeVan.Clients.Quanedor.Core.BusinessEntity.Service.Interface.Local.BusinessWorkflow.Souscription.ISouscripteur;
using ModuleProtection = FendeVan.Clients.Quanedor.Core.BusinessEntity.Service.Interface.Local.BusinessComponent.IProtection;
using ModuleRTU = FendeVan.Clients.Quanedor.Core.BusinessEntity.Service.Interface.Local.BusinessComponent.IRTU;
using ModuleBeneficiaire = FendeVan.Core.v2.BusinessEntity.Interface.BusinessComponent.IBeneficiaryRole;
using ModuleInformation = FendeVan.Clients.Quanedor.Core.BusinessEntity.Service.Interface.Local.BusinessComponent.IInformation;

namespace VALVIVIO.IPA.Service.Protection.BusinessComponent
{
    #region CLASS DEFINITION


    public partial class Protection : IProtection, IAssure
    {
        /// <summary>
        /// Checks each insured entry on the coverage against the product's underwriting classes. An
        /// entry that fits no class is moved to the configured default class. Entries are changed
        /// in place and nothing is returned.
        /// </summary>
        private void VerifierAdmissibiliteClasse(IPACoverageEx protection, IEnumerable<UnderwritingClassProduct> underwritingClassProducts, PolicyProductConfiguration policyProductConfiguration)
        {
            // Only the first case transaction is read, and a missing amount counts as 0, which
            // then has to lie within a class's issue-amount range like any other value. An empty
            // CaseTransactions makes First() throw.
            var montant = protection.CaseTransactions.First().Amount ?? 0.0M;
            var methode = _methodeCalculAge.ObtenirMethode(protection);

            foreach (IPAInsuredCoverageEx insuredCoverage in protection.InsuredCoverages)
            {
                // DateOfBirth and EffectiveDate are read with .Value, so a null on either throws.
                var age = _dateTool.GetAge(methode, insuredCoverage.Insured.Participant.DateOfBirth.Value, protection.Policy.EffectiveDate.Value);

                // A null tc on a class acts as a wildcard for class or tobacco. Tobacco use is
                // compared as code "2" for a smoker and "1" for a non-smoker. Amount and age
                // ranges include both ends, so an age of 18 fits a class with MinIssueAge 18.
                if (!underwritingClassProducts.Any(x => (x.UnderwritingClass.Attributes.tc == null || x.UnderwritingClass.Attributes.tc == insuredCoverage.IPA_UWClass.ToString()) &&
                    (x.TobaccoPremiumBasis.Attributes.tc == null || x.TobaccoPremiumBasis.Attributes.tc == (insuredCoverage.IPA_TobaccoUse ? 2 : 1).ToString()) &&
                    (montant >= x.MinIssueAmt && montant <= x.MaxIssueAmt) && (age >= x.MinIssueAge && age <= x.MaxIssueAge)))
                {
                    // The product's default class is stored as a string and converted here, so a
                    // non-numeric value throws.
                    insuredCoverage.IPA_UWClass = Convert.ToInt32(policyProductConfiguration.InsuredConfiguration.UnderwritingClass);

                    // This picks up every entry for the same insured on this coverage, so that all
                    // of them end up with the same default class.
                    var assures = protection.InsuredCoverages.Where(i => i.InsuredId == insuredCoverage.InsuredId && i.CoverageId == protection.CoverageId);

                    foreach (IPAInsuredCoverageEx assure in assures)
                    {
                        assure.IPA_UWClass = insuredCoverage.IPA_UWClass;
                    }
                }
            }
        }
    }
    #endregion TOOL FUNCTIONS;
}
