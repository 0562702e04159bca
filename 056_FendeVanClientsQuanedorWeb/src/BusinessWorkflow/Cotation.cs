/*
 * Reads and updates the special pricing (cotation spéciale) of the current policy for the web
 * layer. ObtenirViewModel combines the policy-level special pricing with the per-protection
 * pricing. For each protection, it adds a list of plan code and Bareme choices fetched from the
 * protection service. The update methods pass a field change through the request assembler to the
 * matching workflow service. MettreAJourCotation returns the single modified protection wrapped in
 * a view model, while the policy-level update returns nothing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Protection.Interface.Services;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Assembleurs.Interface;
using FendeVan.Clients.Quanedor.Web.Assembleurs.Requete.Interface;
using FendeVan.Clients.Quanedor.Web.BusinessWorkflow.Interface;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Extensions;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Core.Repositories.Services;
using ICotationSpecialePolice = VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.ICotationSpecialePolice;
using IObtenirCotationSpecialePoliceRequete = VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete.IObtenirCotationSpecialePoliceRequete;
using IObtenirCotationSpecialePoliceReponse = VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse.IObtenirCotationSpecialePoliceReponse;
using IModifierCotationSpecialePoliceRequete = VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete.IModifierCotationSpecialePoliceRequete;

namespace FendeVan.Clients.Quanedor.Web.BusinessWorkflow
{
    /// <summary>
    /// Holds only injected services; each method works from the policy id given by the
    /// current-information service or from the caller's field change.
    /// </summary>
    public class Cotation: ICotation
    {
        private readonly ICotationSpeciale bwCotationSpeciale;
        private readonly ICotationSpecialePolice bwCotationSpecialePolice;
        private readonly ICotationViewModel assembleurCotation;
        private readonly ICurrentInformationService currentInformationService;
        private readonly IAssembleurCotationRequete assembleurCotationRequete;
        private readonly VALVIVIO.IPA.Service.Protection.Interface.Services.IProtection _serviceProtection;

        public Cotation(ICurrentInformationService currentInformationService, ICotationSpeciale bwCotationSpeciale, ICotationSpecialePolice bwCotationSpecialePolice, ICotationViewModel assembleurCotation, IAssembleurCotationRequete assembleurCotationRequete, VALVIVIO.IPA.Service.Protection.Interface.Services.IProtection serviceProtection )
        {
            this.bwCotationSpeciale = bwCotationSpeciale;
            this.bwCotationSpecialePolice = bwCotationSpecialePolice;
            this.currentInformationService = currentInformationService;
            this.assembleurCotation = assembleurCotation;
            this.assembleurCotationRequete = assembleurCotationRequete;
            _serviceProtection = serviceProtection;
        }

        /// <summary>
        /// Expects a current policy and at least one protection with a selected family. First
        /// throws InvalidOperationException when no protection has FamilleSelectionnee set, and the
        /// family of the first one that does is used for the whole view model.
        /// </summary>
        public async Task<CotationViewModel> ObtenirViewModel()
        {
            var policyId = currentInformationService.GetPolicyId().Value;

            var cotationSpecialePolice =
                await bwCotationSpecialePolice.ObtenirCotationsSpecialesPolice(
                    new VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete.ObtenirCotationSpecialePoliceRequete() {PoliceId = policyId});

            var cotationSpecialeProtection =
                await bwCotationSpeciale.ObtenirCotationsSpeciale(
                    assembleurCotationRequete.AssemblerObtenirCotationSpecialeRequete(policyId));

            var data = cotationSpecialeProtection.Donnees;

            PolicyProductType? producttype = data.First(x => x.FamilleSelectionnee.HasValue).FamilleSelectionnee;
                
            var viewModel = assembleurCotation.AssemblerCotation(cotationSpecialePolice.Donnees, producttype);

            // Avoir la liste de tout les codes de plans classés par protection.
            var listeShortename = new Dictionary<int, IEnumerable<KeyValuePair<string, string>>>();

            // Calls the protection service once per protection, awaiting each in turn, so the
            // number of remote calls equals the number of protections.
            foreach (var prot in data)
            {
               
                // Avoir la liste des codes de plans pour chaque protection et ajouter l'élément vide au début de cette liste.
                var listeShortnameByProtection = new List<KeyValuePair<string, string>>()
                {
                    new KeyValuePair<string, string>(null, Labels.cotation_speciale_liste_code_plan)
                };

                var listeShortNameInfoByProtection = await _serviceProtection.ObtenirListeShortNameInfo(prot.ProtectionId);

                // Newest effective date first; entries sharing a date are ordered by plan code,
                // then by Bareme. For example, entries (older, B, 1), (newer, A, 2) and (newer, A,
                // 1) come out as newer A 1, newer A 2, older B 1.
                var listeTrieParProtection = listeShortNameInfoByProtection.Donnees.OrderByDescending(x => x.DateEffective)
                                                                                    .ThenBy(x => x.CodeDePlan)
                                                                                    .ThenBy(x => x.Bareme);

                var newListe = listeTrieParProtection.Select(CreerElementListeShortNames);

                listeShortnameByProtection.AddRange(newListe);
                
                // Dictionary.Add throws ArgumentException if two protections share a ProtectionId.
                listeShortename.Add(prot.ProtectionId, listeShortnameByProtection);
            }

            // The assembler receives the policy pricing, the protection pricing and the plan-code
            // lists keyed by ProtectionId, and builds the per-protection rows from them.
            viewModel.ProtectionsCotation = assembleurCotation.AssemblerListeCotationsObtenues(cotationSpecialePolice.Donnees, data, listeShortename);
            return viewModel;
        }

        /// <summary>
        /// Builds one list entry. The key joins plan code and Bareme with an underscore, and the
        /// text joins them with a dash, followed by the effective date, the "au" label and the
        /// expiration date. For plan code A1 and Bareme 3, the key is "A1_3" and the text is "A1-3
        /// &lt;effective&gt; &lt;label&gt; &lt;expiration&gt;".
        /// </summary>
        private KeyValuePair<string, string> CreerElementListeShortNames(ShortNameInfo info)
        {
            // DateTime.MinValue means no date and is shown as an empty string. Other dates use the
            // short date format with a specific culture built from the current culture's
            // two-letter language, so "fr" becomes fr-FR.
            var dateEffective = info.DateEffective != DateTime.MinValue
                                    ? info.DateEffective.ToString(LocalizationHelper.GetShortDateFormat(), CultureInfo.CreateSpecificCulture(CultureInfo.CurrentCulture.TwoLetterISOLanguageName))
                                    : String.Empty;

            var dateExpiration = info.DateExpiration != DateTime.MinValue
                                     ? info.DateExpiration.ToString(LocalizationHelper.GetShortDateFormat(), CultureInfo.CreateSpecificCulture(CultureInfo.CurrentCulture.TwoLetterISOLanguageName))
                                    : String.Empty;

            return new KeyValuePair<string, string>(String.Format("{0}_{1}", info.CodeDePlan, info.Bareme),
                String.Format("{0}-{1} {2} {3} {4}", info.CodeDePlan, info.Bareme, dateEffective, Labels.cotation_speciale_code_plan_au, dateExpiration));
        }

        /// <summary>
        /// Returns only the three policy-level flags from the service reply and drops the rest.
        /// </summary>
        public async Task<CotationSpecialePoliceModel> ObtenirCotationSpecialePolice()
        {
            var policyId = currentInformationService.GetPolicyId().Value;

            var reponse =
                (await
                    bwCotationSpecialePolice.ObtenirCotationsSpecialesPolice(
                        assembleurCotationRequete.AssemblerObtenirCotationSpecialePoliceRequete(policyId))).Donnees;

            var model = new CotationSpecialePoliceModel()
            {
                AppliquerFraisPoliceSecondaire = reponse.AppliquerFraisPoliceSecondaire,
                DesactiverCalculRabais = reponse.DesactiverCalculRabais,
                EstCotationSpeciale = reponse.EstCotationSpeciale
            };

            return model;
        }

        public async Task<CotationViewModel> MettreAJourCotation(FieldChangeInputModel fieldChangeModel)
        {
            var requete = assembleurCotationRequete.AssemblerModifierCotationRequete(fieldChangeModel);
            // The modified protection returned by the service becomes the only entry of
            // ProtectionsCotation; the other view-model properties keep their defaults.
            return new CotationViewModel() { ProtectionsCotation = new List<ProtectionCotationViewModel>() { assembleurCotation.AssemblerCotationModifiee((await bwCotationSpeciale.ModifierCotationSpeciale(requete)).Donnees) } };
        }

        public async Task MettreAJourCotationSpecialePolice(FieldChangeInputModel fieldChangeModel)
        {
            var requete = assembleurCotationRequete.AssemblerModifierCotationSpecialePoliceRequete(fieldChangeModel);
            // The service reply is awaited but neither inspected nor returned.
            await bwCotationSpecialePolice.ModifierCotationSpecialePolice(requete);
        }
    }
}
