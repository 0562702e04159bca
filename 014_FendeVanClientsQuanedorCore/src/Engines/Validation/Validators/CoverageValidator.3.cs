using VALVIVIO.IPA.Service.Protection.Interface.Service;
using FluentValidation;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Models.Constants;
using FendeVan.Clients.Quanedor.Core.Types.Constants;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Engines.Validation;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Core.Workflows.Validation.Common.Extensions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using FendeVan.Core.Infrastructure.Types.Enums;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.Service;
using VALVIVIO.IPA.Service.Core.Models.Models.Extensions;

namespace FendeVan.Clients.Quanedor.Core.Engines.Validation.Validators
{
    public partial class CoverageValidator : AbstractValidator<IPACoverageEx>, IFendeVanValidator
    {
        private static readonly IEnumerable<PolicyProductType> _termPolicyProductTypes =
            new HashSet<PolicyProductType>(new[]
            {
                PolicyProductType.TauxVariable,
                PolicyProductType.TauxVariableExcedent
            });

        private static readonly IEnumerable<PolicyProductType> _wholeLifePolicyProductTypes =
            new HashSet<PolicyProductType>(new[]
            {
                PolicyProductType.Vie,
                PolicyProductType.VieAccumulation
            });

        private static readonly IEnumerable<PolicyProductType> _maladiesGravesAffairesPolicyProductTypes =
            new HashSet<PolicyProductType>(new[]
            {
                PolicyProductType.MaladiesGravesAvecRenouvellementAffaires
            });

        private static readonly IEnumerable<PolicyProductType> _invaliditePolicyProductTypes =
            new HashSet<PolicyProductType>(new[]
            {
                PolicyProductType.Solo,
                PolicyProductType.AssuranceSalaire,
                PolicyProductType.SoloEssentiel
            });

        private static readonly IEnumerable<PolicyProductType> _soinsSantePolicyProductTypes =
            new HashSet<PolicyProductType>(new[]
            {
                PolicyProductType.SoinsSante
            });

        private FendeVan.Core.Workflows.Validation.Common.ValidationMessage ValidationMessageOptionAutonomieMontantDoitEtreDuBonMultiple(IPACoverageEx option)
        {
            IPAGarantieComp iPAGarantieComp = this._serviceProduitGarantie.ObtenirIPAGarantieComp(option.Policy.PolicyProductCode, CoverageProductCode.OptionAutonomie, ((IPAPolicyEx)option.Policy).EstCotationSpeciale).Donnees;
            return new FendeVan.Core.Workflows.Validation.Common.ValidationMessage()
            {
                EntityId = new int?(option.CoverageId),
                EntityType = FendeVan.Core.Infrastructure.Types.Enums.EntityType.Coverage,
                EntityInfo = (object)(this._serviceUtilitaireIllustration.ObtenirNoCouverture(option).Donnees.GetValueOrDefault() + 1),
                Type = FendeVan.Core.Infrastructure.Types.Enums.ValidationMessageType.Effect,
                Limits = new List<object>()
        {
          (object) iPAGarantieComp.IPAMultipleMontantProtection.ToString("C0", (IFormatProvider) CultureInfo.CurrentCulture)
        }
            };
        }

        private bool InvaliditeMontantRenteMensuelleDoitEtreDuBonMultiple(
          FendeVan.Core.Models.Coverage protection)
        {
            IPACoverageProductOLifEExtension oLifEExtension = this._serviceProduitProtection.ObtenirProduit(protection.ProductCode, ((IPAPolicyEx)protection.Policy).EstCotationSpeciale).Donnees.OLifEExtension as IPACoverageProductOLifEExtension;
            int invaliditeMultipleMontantProtection = oLifEExtension.IPAFamilleProduit.IPAInvalidite.IPAMultipleMontantProtection;
            // A multiple of zero means the family sets no rounding rule. Skipping the check also
            // avoids a modulo by zero.
            if (invaliditeMultipleMontantProtection != 0)
            {
              // Only the first case transaction's amount is checked. First() throws when the
              // coverage has no case transactions.
              var currentValue = protection.CaseTransactions.First().Amount;
          
                // For example, with a multiple of 100, an amount of 2500 passes and 2550 fails
                // because the remainder is 50.
                return currentValue % invaliditeMultipleMontantProtection == 0;
            }
            return true;
        }

        private FendeVan.Core.Workflows.Validation.Common.ValidationMessage ValidationMessageInvaliditeMontantRenteMensuelleDoitEtreDuBonMultiple(
          FendeVan.Core.Models.Coverage protection)
        {
            IPACoverageProductOLifEExtension oLifEExtension = this._serviceProduitProtection.ObtenirProduit(protection.ProductCode, ((IPAPolicyEx)protection.Policy).EstCotationSpeciale).Donnees.OLifEExtension as IPACoverageProductOLifEExtension;
            // The multiple is read the same way as in the predicate, so the message shows the
            // value the amount was tested against.
            int invaliditeMultipleMontantProtection = oLifEExtension.IPAFamilleProduit.IPAInvalidite.IPAMultipleMontantProtection;
            return new FendeVan.Core.Workflows.Validation.Common.ValidationMessage()
            {
                EntityId = new int?(protection.CoverageId),
                EntityType = FendeVan.Core.Infrastructure.Types.Enums.EntityType.Coverage,
                EntityInfo = (object)(this._serviceUtilitaireIllustration.ObtenirNoCouverture(protection).Donnees.GetValueOrDefault() + 1),
                Type = FendeVan.Core.Infrastructure.Types.Enums.ValidationMessageType.Effect,
                Limits = new List<object>()
        {
          (object) invaliditeMultipleMontantProtection.ToString("C0", (IFormatProvider) CultureInfo.CurrentCulture)
        }
            };
        }

        private static bool ValiderPeriodeAttenteCongeParentalProprio(
          IPACoverageEx protection)
        {
            RenseignementProfessionnel professionnel = CoverageValidator.ObtenirRenseignementProfessionnel((FendeVan.Core.Models.Coverage)protection);
            // Fails only when a professional record exists with EstParental set and the waiting
            // period is "E" or "G". A missing record or a null flag counts as not parental, so the
            // coverage passes.
            if ((professionnel != null ? (professionnel.EstParental.GetValueOrDefault() ? 1 : 0) : 0) != 0 && (protection.PeriodeAttente == "E" || protection.PeriodeAttente == "G"))
                return false;
            return true;
        }

        private static bool ValiderPeriodeAttenteFemmeEnceinte(
          IPACoverageEx protection)
        {
            // No professional record, or an EstParental that is null or false, passes at once.
            // Only parental cases reach the waiting-period test below.
            if (!(CoverageValidator.ObtenirRenseignementProfessionnel((FendeVan.Core.Models.Coverage)protection)?.EstParental).GetValueOrDefault())
                return true;
            // Passes for any waiting period other than "E", "F", "G" and "J". A null
            // PeriodeAttente also passes.
            if (protection.PeriodeAttente != "E" && protection.PeriodeAttente != "F" && (protection.PeriodeAttente != "G" && protection.PeriodeAttente != "J"))
                return true;
            return false;
        }

        private bool EstSoloProprioOuAssuranceSalaire(IPACoverageEx coverage)
        {
            return this.EstFamille(coverage, PolicyProductType.Solo, PolicyProductType.AssuranceSalaire);
        }

        private bool EstSoloProprio(IPACoverageEx protection)
        {
            return this.EstFamille(protection, PolicyProductType.Solo);
        }

        private bool EstSoloEssentiel(IPACoverageEx protection)
        {
            return this.EstFamille(protection, PolicyProductType.SoloEssentiel);
        }

        private bool EstSoloAssuranceSalaire(IPACoverageEx protection)
        {
            return this.EstFamille(protection, PolicyProductType.AssuranceSalaire);
        }

        private bool EstFamille(
          IPACoverageEx protection,
          params PolicyProductType[] familles)
        {
            // The family is looked up on every call from the product code and the
            // special-quotation flag. Policy must be an IPAPolicyEx, or the cast throws.
            return ((IEnumerable<PolicyProductType>)familles).Contains<PolicyProductType>(this._serviceProduitProtection.ObtenirFamille(protection.ProductCode, ((IPAPolicyEx)protection.Policy).EstCotationSpeciale).Donnees);
        }

        private bool EstClasseProfessionXouCI(
          FendeVan.Core.Models.Coverage protection)
        {
            string classeProfession = CoverageValidator.ObtenirRenseignementProfessionnel(protection)?.Profession?.ClasseProfession;
            // With no professional record or no profession, the class is null, and this is true
            // only if the configured list contains null.
            return ((IEnumerable<string>)this._classesProfessionXouCi).Contains<string>(classeProfession);
        }

        private static bool EstClasseProfessionEssentiel(
          FendeVan.Core.Models.Coverage protection,
          params string[] classesProfessionEssentiel)
        {
            // With no professional record the final class is null, so the result is true only if
            // null is among the given classes.
            return ((IEnumerable<string>)classesProfessionEssentiel).Contains<string>(CoverageValidator.ObtenirRenseignementProfessionnel(protection)?.ClasseEssentielFinale());
        }

        private static bool EstChoixHeureSemaine(
          FendeVan.Core.Models.Coverage protection,
          int choixHeureSemaine)
        {
            int choixHeureSemaineAttendu = choixHeureSemaine;
            int? heureSemaine = CoverageValidator.ObtenirRenseignementProfessionnel(protection)?.ChoixHeureSemaine;
            int valueOrDefault = heureSemaine.GetValueOrDefault();
            // HasValue is required so that a missing choice never matches. Without it, an expected
            // value of 0 would match a null choice through GetValueOrDefault.
            return choixHeureSemaineAttendu == valueOrDefault && heureSemaine.HasValue;
        }

        private static bool EstChoixAdmissibiliteEssentiel(
          FendeVan.Core.Models.Coverage protection,
          int choixAdmissibiliteEssentiel)
        {
            int admissibiliteEssentiel = choixAdmissibiliteEssentiel;
            int? essentielChoixAdmissibilite = CoverageValidator.ObtenirRenseignementProfessionnel(protection)?.ChoixAdmissibiliteEssentiel;
            int valueOrDefault = essentielChoixAdmissibilite.GetValueOrDefault();
            // Same rule as the hours check: a null admissibility choice never matches, even when 0
            // is expected.
            return admissibiliteEssentiel == valueOrDefault && essentielChoixAdmissibilite.HasValue;
        }

        private static RenseignementProfessionnel ObtenirRenseignementProfessionnel(
          FendeVan.Core.Models.Coverage protection)
        {
            // Returns null when the policy is not an IPAPolicyEx or has no professional record.
            // Every caller treats null as not matching.
            return (protection.Policy as IPAPolicyEx)?.RenseignementProfessionnel;
        }
    }
}
