using System.Collections.Generic;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Attributes;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper;
using FendeVan.Core.Models.ACORD2;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using FendeVan.Core.Repositories.Services;
using FendeVan.Clients.Quanedor.Web.Assembleurs.Interface;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Models;
using CoverageType = FendeVan.Core.Models.Constants.CoverageType;
using System.Linq;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Web.Types;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs
{
    /// <summary>
    /// Classe d'assemblage permettant d'assembler les classes View Model propres à la vue de cotation spéciale.
    /// </summary>
    [ClassLogging]
    public class CotationViewModel : ICotationViewModel
    {
        /// <summary>
        /// All three services are used only to look up product data while building each protection
        /// row.
        /// </summary>
        private readonly IProduitProtection _produitProtection;
        private readonly IProduitGarantie _produitGarantie;
        private readonly ICurrentInformationService _currentInformationService;

        /// <summary>
        /// Méthode permettant d'assembler la classe View Model des cotations spéciales.
        /// </summary>
        public CotationViewModel(IProduitProtection produitProtection, IProduitGarantie produitGarantie, ICurrentInformationService currentInformationService)
        {
            _produitProtection = produitProtection;
            _produitGarantie = produitGarantie;
            _currentInformationService = currentInformationService;
        }

        /// <summary>
        /// Méthode permettant d'assembler les éléments de base provenant de la réponse de l'obtention de la cotation spéciale de la police dans le View Model de la cotation spéciale.
        /// </summary>
        /// <param name="cotationSpecialeObtenue">Cotation spéciale de la police obtenue.</param>
        /// <param name="famille">La famille de produits de la police.</param>
        /// <returns>Eléments de base assemblés provenant de la réponse de l'obtention de la cotation spéciale de la police.</returns>
        public Models.CotationViewModel AssemblerCotation(IObtenirCotationSpecialePoliceReponse cotationSpecialeObtenue, PolicyProductType? famille)
        {
            var cotationViewModel = new Models.CotationViewModel
            {
                AppliquerFraisPoliceSecondaire = cotationSpecialeObtenue.AppliquerFraisPoliceSecondaire,

                DesactiverCalculRabais = cotationSpecialeObtenue.DesactiverCalculRabais,

                EstCotationSpecialePolice = cotationSpecialeObtenue.EstCotationSpeciale,

                Plateforme = cotationSpecialeObtenue.Plateforme,

                Famille = famille
            };

            return cotationViewModel;
        }

        /// <summary>
        /// Méthode permettant d'assembler les cotations spéciales obtenues dans le View Model de la cotation spéciale.
        /// </summary>
        /// <param name="cotationSpecialePolice">Représente la cotation spéciale de la police.</param>
        /// <param name="cotationsSpecialeObtenues">Représente les cotations spéciales obtenues d'un produit du service de Protection.</param>
        /// <param name="listesShortNameParProtectionId">Représente le dictionnaire shortNamesParProtectionId comportant l'identifiant de la protection en tant que clé et les shortNames associés en valeur.</param>
        /// <returns>Cotations spéciales obtenues assemblées d'un produit du service de Protection.</returns>
        public IEnumerable<ProtectionCotationViewModel> AssemblerListeCotationsObtenues(IObtenirCotationSpecialePoliceReponse cotationSpecialePolice, IEnumerable<ObtenirCotationSpecialeReponse> cotationsSpecialeObtenues, Dictionary<int, IEnumerable<KeyValuePair<string, string>>> listesShortNameParProtectionId)
        {
            // This platform value is routed to the disability builder, which places each
            // return-of-premium rider right after its parent. Every other platform keeps the order
            // in which the quotes arrive and sets no parent on any row.
            if (cotationSpecialePolice.Plateforme == "1037400004")
            {
                return AssemblerListeCotationsObtenuesInvalidite(cotationSpecialePolice.Plateforme, cotationsSpecialeObtenues, listesShortNameParProtectionId);
            }

            var listeProtectionCotationViewModel = new List<ProtectionCotationViewModel>();

            foreach (var cotationSpecialeObtenue in cotationsSpecialeObtenues)
            {
                // The indexer throws KeyNotFoundException when a quote's ProtectionId has no entry
                // in the short-name dictionary.
                var modelParent = AssemblerCotationProtection(cotationSpecialePolice.Plateforme, null, cotationSpecialeObtenue, listesShortNameParProtectionId[cotationSpecialeObtenue.ProtectionId]);
                // A null result means the protection has only one short name, so it is left off
                // the screen.
                if (modelParent != null) listeProtectionCotationViewModel.Add(modelParent);
            }

            return listeProtectionCotationViewModel;
        }

        private void AjouterGRP(string plateforme, IEnumerable<ObtenirCotationSpecialeReponse> cotationsSpecialeObtenues, ProtectionCotationViewModel modelParent, Dictionary<int, IEnumerable<KeyValuePair<string, string>>> listesShortNameParProtectionId, ICollection<ProtectionCotationViewModel> listeProtectionCotationViewModel)
        {
            // When the parent was skipped, its return-of-premium rider is skipped too.
            if (modelParent == null) return;

            // Only the first rider matching the parent's ProtectionId is added. Any further
            // matches are ignored.
            var cotationSpecialeObtenue = cotationsSpecialeObtenues.FirstOrDefault(x => (int)x.ProductCode == (int)ProductCodes.GarantieRetourPrimeParent && x.ProtectionParentId == modelParent.ProtectionId);

            if (cotationSpecialeObtenue != null)
            {
                // The rider row receives the parent's product code and selected product. Its own
                // ProtectionId must also have an entry in the short-name dictionary.
                var model = AssemblerCotationProtection(plateforme, modelParent, cotationSpecialeObtenue, listesShortNameParProtectionId[cotationSpecialeObtenue.ProtectionId]);

                if (model != null) listeProtectionCotationViewModel.Add(model);
            }
        }

        /// <summary>
        /// Méthode permettant d'assembler les cotations spéciales obtenues dans le View Model de la cotation spéciale de la plateforme Protection Invalidité.
        /// </summary>
        /// <param name="plateforme">Représente la plateforme.</param>
        /// <param name="cotationsSpecialeObtenues">Représente les cotations spéciales obtenues d'un produit du service de Protection.</param>
        /// <param name="listesShortNameParProtectionId">Représente le dictionnaire shortNamesParProtectionId comportant l'identifiant de la protection en tant que clé et les shortNames associés en valeur.</param>
        /// <returns>Cotations spéciales obtenues assemblées d'une protection du service de Protection.</returns>
        private IEnumerable<ProtectionCotationViewModel> AssemblerListeCotationsObtenuesInvalidite(string plateforme, IEnumerable<ObtenirCotationSpecialeReponse> cotationsSpecialeObtenues, Dictionary<int, IEnumerable<KeyValuePair<string, string>>> listesShortNameParProtectionId)
        {
            var listeProtectionCotationViewModel = new List<ProtectionCotationViewModel>();

            // Riders are excluded from this pass so that each one is added only through its
            // parent, directly after it. A rider whose parent is not in the list never appears.
            foreach (var cotationSpecialeObtenue in cotationsSpecialeObtenues.Where(x => (int)x.ProductCode != (int)ProductCodes.GarantieRetourPrimeParent))
            {
                var modelParent = AssemblerCotationProtection(plateforme, null, cotationSpecialeObtenue, listesShortNameParProtectionId[cotationSpecialeObtenue.ProtectionId]);

                if (modelParent != null) listeProtectionCotationViewModel.Add(modelParent);

                // This call runs after the parent is added, which keeps the list order as parent
                // first, then its rider.
                AjouterGRP(plateforme, cotationsSpecialeObtenues, modelParent, listesShortNameParProtectionId, listeProtectionCotationViewModel);
            }

            return listeProtectionCotationViewModel;
        }

        private ProtectionCotationViewModel AssemblerCotationProtection(string plateforme, ProtectionCotationViewModel modelParent, ObtenirCotationSpecialeReponse cotationSpecialeObtenue, IEnumerable<KeyValuePair<string, string>> listeShortNames)
        {
            // A protection with exactly one short name returns null, and callers drop it from the
            // list. Zero or several short names still produce a row.
            if (listeShortNames.Count() == 1)
            {
                return null;
            }

            // Basic coverages resolve the product code through the selected product. Other
            // coverages resolve it through the current product code and the quote's ProductCode.
            // Either cast throws when the service returns data of a different type.
            string produitSelectionne;
            if (cotationSpecialeObtenue.TypeProtection == CoverageType.Coverage)
            {
                produitSelectionne = _produitProtection.ObtenirProduit(cotationSpecialeObtenue.ProduitSelectionne, true).Donnees.OLifEExtension.IPACodeProtection;
            }
            else
            {
                produitSelectionne = _produitGarantie.ObtenirGarantie(_currentInformationService.GetProductCode(), cotationSpecialeObtenue.ProductCode, true).Donnees.OLifEExtension.IPACodeProtection;
            }

            var codeRegime = string.Empty;
            // The regime code is filled only for basic coverages on this platform. Every other
            // case gets an empty string, not null.
            if (plateforme == "1037400005" && cotationSpecialeObtenue.TypeProtection == CoverageType.Coverage)
            {
                // This lookup uses ProductCode, whereas the lookup above uses ProduitSelectionne.
                codeRegime = _produitProtection.ObtenirProduit(cotationSpecialeObtenue.ProductCode, true).Donnees.OLifEExtension.IPARegime;
            }

            // A zero amount is shown as the "no amount" label. Any other amount is formatted as
            // currency with no decimals in the current culture, so 250000 shows with no cents.
            var cotationProtection = new ProtectionCotationViewModel
            {
                ProtectionId = cotationSpecialeObtenue.ProtectionId,

                IndexProtection = cotationSpecialeObtenue.IndexProtection,

                ProduitSelectionne = produitSelectionne,

                ProtectionSelectionnee = cotationSpecialeObtenue.ProtectionSelectionnee,

                FamilleSelectionnee = cotationSpecialeObtenue.FamilleSelectionnee,

                ProductCode = cotationSpecialeObtenue.ProductCode,

                PourcentageAjustementCommission = cotationSpecialeObtenue.PourcentageAjustementCommission,

                DureeAjustementPrime = cotationSpecialeObtenue.DureeAjustementPrime,

                PourcentageAjustementPrime = cotationSpecialeObtenue.PourcentageAjustementPrime,

                EstCotationSpeciale = cotationSpecialeObtenue.EstCotationSpeciale,

                Montant = cotationSpecialeObtenue.Montant != decimal.Zero ? cotationSpecialeObtenue.Montant.ToString("C0", LocalizationHelper.GetCurrentCulture()) : Properties.Labels.garantie_complementaire_aucun_montant,

                ListeNomPrenomAssures = cotationSpecialeObtenue.ListeNomPrenomAssures,

                ListeNomPrenomEnfants = cotationSpecialeObtenue.ListeNomPrenomEnfants,

                TypeProtection = cotationSpecialeObtenue.TypeProtection,

                ListeShortNames = listeShortNames,

                CodeDePlan = cotationSpecialeObtenue.Shortname,

                ProductCodeProtectionsEnfant = cotationSpecialeObtenue.ProductCodeProtectionsEnfant,

                DateTarification = cotationSpecialeObtenue.DateTarification,

                AgeEquivalent = cotationSpecialeObtenue.AgeEquivalent,

                SexeEquivalent = cotationSpecialeObtenue.SexeEquivalent.ConvertirGenreNullable(),

                StatutEquivalent = cotationSpecialeObtenue.StatutEquivalent.StatutEquivalent(),

                EstCPP = cotationSpecialeObtenue.EstCPP,

                Plateforme = plateforme,

                ProductCodeProtectionsParent = modelParent?.ProductCode,

                ProduitSelectionneParent = modelParent?.ProduitSelectionne,

                TypePremierAssure = cotationSpecialeObtenue.TypePremierAssure,

                CodeProduitSupplementaire = cotationSpecialeObtenue.CodeProduitSupplementaire,

                CodeRegime = codeRegime
            };

            return cotationProtection;
        }

        /// <summary>
        /// Méthode permettant d'assembler les informations obtenues de la modification de la cotation spéciale dans le View Model de la cotation spéciale.
        /// </summary>
        /// <param name="cotationSpecialeModifiee">Cotation spéciale d'une protection modifiée.</param>
        /// <returns>Informations provenant de la modification de la cotation spéciale assemblées.</returns>
        public ProtectionCotationViewModel AssemblerCotationModifiee(IModifierCotationSpecialeReponse cotationSpecialeModifiee)
        {
            // Only the adjustment, rating and equivalent fields are filled. Identifiers, names,
            // amounts and short names keep their default values, so the caller must merge these
            // values into an existing row.
            var cotationProtection = new ProtectionCotationViewModel
            {
                PourcentageAjustementCommission = cotationSpecialeModifiee.PourcentageAjustementCommission,

                DureeAjustementPrime = cotationSpecialeModifiee.DureeAjustementPrime,

                PourcentageAjustementPrime = cotationSpecialeModifiee.PourcentageAjustementPrime,

                EstCotationSpeciale = cotationSpecialeModifiee.EstCotationSpeciale,

                DateTarification = cotationSpecialeModifiee.DateTarification,

                AgeEquivalent = cotationSpecialeModifiee.AgeEquivalent,

                SexeEquivalent = cotationSpecialeModifiee.SexeEquivalent.ConvertirGenreNullable(),

                StatutEquivalent = cotationSpecialeModifiee.StatutEquivalent.StatutEquivalent()
            };

            return cotationProtection;
        }
    }
}
