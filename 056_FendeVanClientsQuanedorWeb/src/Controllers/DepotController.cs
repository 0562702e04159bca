/*
 * Serves the deposit and placement tab of a policy in an ASP.NET MVC site. Afficher builds the
 * full page: it sets up the tab context, refreshes and builds the summary, loads the savings data
 * and the default projection duration, and attaches the fund portfolio. The POST actions apply one
 * change at a time through the savings service or the deposit-and-placement workflow, and answer
 * with JSON holding a success flag and the notifications gathered by Notifications.Obtenir(). The
 * modal actions load several service responses and copy them into view models through the private
 * assembler methods. Every action takes the policy id from _currentInformationService rather than
 * from the posted data.
 */
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Workflows.Illustration.Commands;
using System;
using System.Linq;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using System.Web.Mvc;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Core.Repositories.Services;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Illustration.BusinessEntity;
using VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete;
using ShortBus;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Web.Helper;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject.DummySignalR;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse;
using System.Collections.Generic;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Models;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using FendeVan.Clients.Quanedor.Web.BusinessWorkflow.Interface;
using IIllustration = VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IIllustration;
using DepotEtPlacementViewModel = FendeVan.Clients.Quanedor.Web.Models.DepotEtPlacementViewModel;

namespace FendeVan.Clients.Quanedor.Web.Controllers
{
    using Notifications = FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject.DummySignalR.Notifications;

    /// <summary>
    /// Actions with a Route attribute are mapped under this prefix, so their URLs carry the
    /// language and policy id segments; actions without one, such as the modal handlers, get no
    /// route from it.
    /// </summary>
    [RoutePrefix("{lang}/Depot/{policyId}")]
    public class DepotController : BaseController
    {
        /// <summary>
        /// These services are used only by this controller; the protection, configuration and
        /// request assembler services it also uses are inherited from BaseController.
        /// </summary>
        IIllustration _serviceIllustration;
        IEpargne _serviceEpargne;
        IDepotEtPlacement _bwDepotEtPlacement;

        /// <summary>
        /// Passes OngletNavigation.Depot to the base class so the shared base logic knows which tab
        /// this controller serves.
        /// </summary>
        public DepotController(IMediator mediator,
                               ICurrentInformationService currentInformationService,
                               IIllustration serviceIllustration,
                               IEpargne serviceEpargne,
                               IProtection serviceProtection,
                               IAssembleurRequete assembleurRequete,
                               ICotationSpecialePolice serviceCotationSpecialePolice,
                               IDepotEtPlacement bwDepotEtPlacement,
                               IProduitPolice serviceProduitPolice,
                               IProduitProtection serviceProduitProtection,
                               IConfigurationProduit serviceConfigurationProduit,
                               ISommaireHelper sommaireHelper
                               )
            : base(mediator,
                   currentInformationService,
                   serviceProtection,
                   serviceCotationSpecialePolice,
                   assembleurRequete,
                   OngletNavigation.Depot,
                   serviceProduitPolice,
                   serviceProduitProtection,
                   serviceConfigurationProduit,
                   sommaireHelper)
        {
            _serviceIllustration = serviceIllustration;
            _serviceEpargne = serviceEpargne;
            _bwDepotEtPlacement = bwDepotEtPlacement;
        }

        [HttpGet]
        [Route]
        public async Task<ActionResult> Afficher()
        {
            // The policy id is read through .Value with no check, so the page cannot be built
            // without a current policy.
            int policyId = _currentInformationService.GetPolicyId().Value;
            // The context is set up before the summary is refreshed, and the summary is refreshed
            // before it is built from that refresh's validation messages.
            await InitialiserContexte(policyId, OngletNavigation.Depot);

            var reponseActualiserPrime = await ActualiserSommaire(policyId);
            // Contains is a case-sensitive substring test on each message key, so any key that
            // includes this text sends the user to the product page instead of rendering the
            // deposit tab.
            if (reponseActualiserPrime.Data.ValidationMessages.Any(a => a.Key.Contains("InvalidAssuresVieUniverselle")))
            {
                return RedirectToAction("AfficherProduit", "Produit");
            }

            // The same validation messages from the refresh are passed on so the summary can show
            // them.
            SommaireViewModel sommaireViewModel = await ObtenirSommaire(policyId, reponseActualiserPrime.Data.ValidationMessages);

            var retourObtenirEpargne = await _serviceEpargne.ObtenirEpargne(new ObtenirEpargneRequete
            {
                PoliceId = policyId
            });

            // This call is synchronous and its Duree is used only to decide RendementFinalActif in
            // AssemblerPlacementViewModel.
            var dureeProjection = _serviceEpargne.CalculerDureeProjectionParDefaut(new CalculerDureeProjectionParDefautRequete
            {
                PoliceId = policyId
            }).Donnees.Duree;

            // Builds both the Depot and the Placement parts, so Placement is set before the
            // portfolio is attached to it below.
            var vueModelDepot = AssemblerDepotEtPlacementViewModel(policyId, retourObtenirEpargne, dureeProjection);

            //placement
            var vmPortefeuille = _bwDepotEtPlacement.ObtenirViewPortefeuille(policyId);
            //nombre maximum de placements 
            vmPortefeuille.NbMaxFonds = _serviceConfigurationProduit.ObtenirConfigurationPlateforme("1037400002").Donnees.IPAConfiguration.IPAEpargne.IPANbMaxPlacement;
            // This line depends on AssemblerPlacementViewModel having already created Placement;
            // without it, Placement would be null here.
            vueModelDepot.Placement.Portefeuille = vmPortefeuille;

            // The view reads the policy id and the summary from ViewBag rather than from the
            // model.
            ViewBag.policyId = _currentInformationService.GetPolicyId().Value;
            ViewBag.Sommaire = sommaireViewModel;

            // Renders the "Depot" view explicitly rather than the view named after the action.
            return View("Depot", vueModelDepot);
        }

        [HttpPost]
        [Route("ReinitialiserDureeDepot")]
        public async Task<ActionResult> ReinitialiserDureeDepot(FieldChangeInputModel fieldChangeModel)
        {
            // Checks that the posted entity id belongs to the current policy before anything is
            // changed; EntityId must have a value.
            EntiteAutorisation.VerifierAccesPolicy(_currentInformationService.GetPolicyId().Value, fieldChangeModel.EntityId.Value);

            ViewBag.policyId = _currentInformationService.GetPolicyId().Value;
            // ViewBag.policyId is dynamic, so this assignment to PoliceId is bound at run time.
            var retourServiceCalculerDureeProjectionParDefaut = _serviceEpargne.CalculerDureeProjectionParDefaut(new CalculerDureeProjectionParDefautRequete
            {
                PoliceId = ViewBag.policyId
            });
            // The client's FieldValue is replaced by the default duration; for example, a default
            // of 20 becomes the string "20".
            fieldChangeModel.FieldValue = retourServiceCalculerDureeProjectionParDefaut.Donnees.Duree.ToString();
            // The field name is forced to "Periode", so whatever field the client named, the
            // update targets the deposit period.
            fieldChangeModel.FieldName = "Periode";
            // The assembler turns the field name and value into a savings update request.
            var retour = await _serviceEpargne.MettreAJourEpargne(_assembleurRequete.AssemblerModifierEpargneRequete(fieldChangeModel));

            // nouvelleValeur sends the reset value back so the client can show it without
            // reloading.
            var result = new
            {
                Resultat = retour.EstSucces,
                Notifications = Notifications.Obtenir(),
                nouvelleValeur = fieldChangeModel.FieldValue
            };

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        [Route("ReinitialiserTauxRendementInitialDepot")]
        public async Task<ActionResult> ReinitialiserTauxRendementInitialDepot(FieldChangeInputModel fieldChangeModel)
        {
            // Same access check as the other field-change actions, on the posted entity id.
            EntiteAutorisation.VerifierAccesPolicy(_currentInformationService.GetPolicyId().Value, fieldChangeModel.EntityId.Value);

            ViewBag.policyId = _currentInformationService.GetPolicyId().Value;

            // The default projection duration is fetched again for each call instead of being
            // cached.
            var retourServiceCalculerDureeProjectionParDefaut = _serviceEpargne.CalculerDureeProjectionParDefaut(new CalculerDureeProjectionParDefautRequete
            {
                PoliceId = ViewBag.policyId
            }) ;

            // The reset value is the default projection duration, which is the same value Afficher
            // compares with TauxRendementDuree to set RendementFinalActif.
            fieldChangeModel.FieldValue = retourServiceCalculerDureeProjectionParDefaut.Donnees.Duree.ToString();
            // The field name is forced to "TauxRendementInitialDuree", so this update resets the
            // duration of the initial yield rate.
            fieldChangeModel.FieldName = "TauxRendementInitialDuree";
            // Same update path as ReinitialiserDureeDepot, differing only in the field name
            // written above.
            var retour = await _serviceEpargne.MettreAJourEpargne(_assembleurRequete.AssemblerModifierEpargneRequete(fieldChangeModel));

            var result = new
            {
                Resultat = retour.EstSucces,
                Notifications = Notifications.Obtenir(),
                nouvelleValeur = fieldChangeModel.FieldValue
            };

            // Returns the reset value with the success flag so the client can update the field.
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        [Route("DepotFieldChange")]
        public async Task<ActionResult> DepotFieldChange(FieldChangeInputModel fieldChangeModel)
        {
            // Generic savings field change: the posted field name and value go to the service
            // unchanged, after the entity is checked against the current policy.
            EntiteAutorisation.VerifierAccesPolicy(_currentInformationService.GetPolicyId().Value, fieldChangeModel.EntityId.Value);

            ViewBag.policyId = _currentInformationService.GetPolicyId().Value;
            var retour = await _serviceEpargne.MettreAJourEpargne(_assembleurRequete.AssemblerModifierEpargneRequete(fieldChangeModel));

            // Unlike the reset actions, no new value is returned, because the client already holds
            // what it sent.
            var result = new
            {
                Resultat = retour.EstSucces,
                Notifications = Notifications.Obtenir()
            };

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        [Route("PlacementFieldChange")]
        public async Task<ActionResult> PlacementFieldChange(FieldChangeInputModel fieldChangeModel)
        {
            // Placement edits are checked by placement id rather than by EntityId.
            EntiteAutorisation.VerifierAccesPlacement(_currentInformationService.GetPolicyId().Value, fieldChangeModel.PlacementId);

            ViewBag.policyId = _currentInformationService.GetPolicyId().Value;

            // The workflow's outcome is not read; Resultat below is fixed to true.
            await _bwDepotEtPlacement.ModifierFond(fieldChangeModel);

            var result = new
            {
                Resultat = true,
                nomChampModifie = fieldChangeModel.FieldName,
                Notifications = Notifications.Obtenir()
            };

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Supprime un placement et recalcule ses données.
        /// </summary>
        /// <param name="idPlacement">Id du placement à supprimer</param>
        /// <returns></returns>
        [HttpPost]
        [Route("SupprimerFonds")]
        public async Task<ActionResult> SupprimerFonds(int idPlacement)
        {
            // The placement is checked against the current policy before it is deleted.
            EntiteAutorisation.VerifierAccesPlacement(_currentInformationService.GetPolicyId().Value, idPlacement);

            var policyId = _currentInformationService.GetPolicyId().Value;
            ViewBag.policyId = policyId;

            // Both the policy id and the placement id are passed to the workflow.
            await _bwDepotEtPlacement.SupprimerFonds(policyId, idPlacement);

            var result = new
            {
                Resultat = true,
                idFondSupprime = idPlacement,
                Notifications = Notifications.Obtenir()
            };
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Changement du type de portefeuille.
        /// </summary>
        /// <param name="codePortefeuille"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("ChangerTypePortefeuille")]
        public async Task<ActionResult> ChangerTypePortefeuille(int codePortefeuille)
        {
            // No access check is made here; the portfolio code is passed directly to the workflow
            // with the current policy id.
            var policyId = _currentInformationService.GetPolicyId().Value;

            // The workflow builds the portfolio view model for the chosen portfolio code.
            var vmPortefeuille = await _bwDepotEtPlacement.ChangementPortefeuilleViewModel(policyId, codePortefeuille);
            ViewBag.policyId = _currentInformationService.GetPolicyId().Value;

            // The portfolio section is rendered to an HTML string and sent inside the JSON so the
            // client can replace that section.
            var result = new { Resultat = true,
                vueModel = RenderPartialViewToString("_InfosPortefeuille", vmPortefeuille),
                Notifications = Notifications.Obtenir() };
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        [Route("AjouterFonds")]
        public async Task<ActionResult> AjouterFonds(int nbFonds)
        {
            // The policy id is put in ViewBag and also in the partial's view data below.
            var policyId = _currentInformationService.GetPolicyId().Value;
            ViewBag.policyId = policyId;

            // The workflow builds the view model for one new fund.
            var vmFond = await _bwDepotEtPlacement.AjouterFondViewModel(policyId);
            // The client sends the current number of funds and the partial gets the next position;
            // for example, 3 funds gives NbFonds 4.
            var additionnalData = new ViewDataDictionary { { "policyId", policyId }, { "NbFonds", nbFonds + 1 } };
            // Renders the _Fond partial with ViewHelper, passing policyId and NbFonds as extra
            // view data.
            string html = ViewHelper.RenderPartialView("PartialView", "~/Views/Depot/_Fond.cshtml", vmFond, additionnalData);

            var result = new
            {
                Resultat = true,
                vueModel = html,
                Notifications = Notifications.Obtenir()
            };

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<ActionResult> AfficherModaleDepotSpecifique()
        {
            // The model starts empty and is filled by AssemblerDepotSpecifiqueViewModel.
            var modele = new DepotSpecifiqueViewModel();
            int idPolice = _currentInformationService.GetPolicyId().Value;

            // Loads the specific deposits already saved for the current policy.
            var retourObtenir = await _serviceEpargne.ObtenirDepotsSpecifies(new ObtenirDepotsSpecifiesRequete()
            {
                IdPolicy = idPolice
            });

            // ObtenirPolice is synchronous; the policy supplies the effective date and payment
            // frequency.
            var retourObtenirPolice = _serviceIllustration.ObtenirPolice(idPolice);
            // The age at the first protection is shown with the year of the effective date in the
            // modal.
            var retourAge = await _serviceProtection.ObtenirAgePremiereProtection(new VALVIVIO.IPA.Service.Protection.BusinessEntity.Requete.ObtenirAgePremiereProtectionRequete
            {
                PolicyId = idPolice
            });

            // Fills the model in place from the three responses.
            AssemblerDepotSpecifiqueViewModel(retourObtenir, retourObtenirPolice, retourAge, modele);

            return PartialView("_depotPersonnalisePartial", modele);
        }

        [HttpGet]
        public async Task<ActionResult> AfficherModaleVersementsForfaitaires(int idEpargne)
        {
            // Checks that the requested savings id belongs to the current policy before loading
            // it.
            EntiteAutorisation.VerifierAccesEpargne(_currentInformationService.GetPolicyId().Value, idEpargne);

            int idPolice = _currentInformationService.GetPolicyId().Value;
            var modele = new VersementsForfaitairesViewModel();
            // Lump-sum payments are loaded by savings id, while the other data below is loaded by
            // policy id.
            var retourObtenir = await _serviceEpargne.ObtenirVersementsForfaitaires(new ObtenirVersementsForfaitairesRequete
            {
                IdEpargne = idEpargne
            });

            // The default projection duration becomes the model's Duree.
            var retourCalculerDureeProjection = _serviceEpargne.CalculerDureeProjectionParDefaut(new CalculerDureeProjectionParDefautRequete()
            {
                PoliceId = idPolice
            });
            // The savings record supplies the include-payments, include-withdrawals and
            // net-withdrawal flags shown in the modal.
            var retourObtenirEpargne = await _serviceEpargne.ObtenirEpargne(new ObtenirEpargneRequete()
            {
                PoliceId = idPolice
            });

            var retourObtenirPolice = _serviceIllustration.ObtenirPolice(idPolice);
            var retourAge = await _serviceProtection.ObtenirAgePremiereProtection(new VALVIVIO.IPA.Service.Protection.BusinessEntity.Requete.ObtenirAgePremiereProtectionRequete
            {
                PolicyId = idPolice
            });

            // The argument order differs from the parameter names: the model comes before the
            // savings response.
            AssemblerVersementsForfaitairesViewModel(retourObtenir, retourObtenirPolice, retourAge, retourCalculerDureeProjection, modele, retourObtenirEpargne);

            return PartialView("_versementsForfaitaires", modele);
        }

        [HttpPost]
        public async Task<ActionResult> EnregistrerDepotSpecifique(IEnumerable<DureeMontant> listeMontantDuree)
        {
            // ToList<IDureeMontant> upcasts each DureeMontant; a null listeMontantDuree makes
            // ToList throw ArgumentNullException.
            var retour = await _serviceEpargne.EnregistrerDepotsPersonnalises(new EnregistrerDepotsPersoRequete
            {
                ListeDureeeMontantDeporspecifie = listeMontantDuree.ToList<IDureeMontant>(),
                PoliceId = _currentInformationService.GetPolicyId().Value
            });

            var result = new
            {
                Resultat = retour.EstSucces,
                Notifications = Notifications.Obtenir()
            };

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<ActionResult> EnregistrerVersementsForfaitaires(VersementsForfaitairesViewModel viewModel)
        {
            // With no rows, the access checks are skipped and both lists sent below are null.
            if (viewModel.VersementsForfaitaires != null)
            {
                // Each row's IdEpargne is checked before any update is sent.
                foreach (var idEpargne in viewModel.VersementsForfaitaires.Select(x => x.IdEpargne))
                {
                    EntiteAutorisation.VerifierAccesEpargne(_currentInformationService.GetPolicyId().Value, idEpargne);
                }
            }

            // The three modal flags are saved in one update request before the rows themselves are
            // saved.
            var retourMAJEpargne = await _serviceEpargne.MettreAJourEpargne(new MettreAJourEpargneRequete()
            {
                Champs = new List<MettreAJourEpargneNomValeur>
                {
                    new MettreAJourEpargneNomValeur
                    {
                        // InclureVersements takes the include-payments flag; InclureRetraits and
                        // CalculerRetraitNet take the other two.
                        NomChamps = ChampMiseAJourEpargne.InclureVersements,
                        Valeur = viewModel.InclureVersementsForfaitaires
                    },
                    new MettreAJourEpargneNomValeur
                    {
                        NomChamps = ChampMiseAJourEpargne.InclureRetraits,
                        Valeur = viewModel.InclureRetraits
                    },
                    new MettreAJourEpargneNomValeur
                    {
                        NomChamps = ChampMiseAJourEpargne.CalculerRetraitNet,
                        Valeur = viewModel.TypeRetraitNet
                    }
                },
                PoliceId = _currentInformationService.GetPolicyId().Value
            });

            // Rows are split by TypeInfoDepot; for example, a payment of 1000 at 5 and a
            // withdrawal of 500 at 10 go one into each list, and rows of any other type are sent
            // in neither.
            var retour = await _serviceEpargne.EnregistrerVersForfaitaireRetrait(new EnregistrerVersForfaitaireRetraitRequete()
            {
                PoliceId = _currentInformationService.GetPolicyId().Value,
                ListeVersementsForfaitaires = viewModel.VersementsForfaitaires != null ? viewModel.VersementsForfaitaires.Where(w => w.TypeInfoDepot == TypeInfoDepot.VersementForfaitaire).Select(s => new VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.VersementForfaitaireRetrait()
                {
                    Duree = s.Duree,
                    Montant = s.Montant
                }).ToList() : null,
                ListeRetrait = viewModel.VersementsForfaitaires != null ? viewModel.VersementsForfaitaires.Where(w => w.TypeInfoDepot == TypeInfoDepot.Retrait).Select(s => new VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.VersementForfaitaireRetrait()
                {
                    Duree = s.Duree,
                    Montant = s.Montant
                }).ToList() : null
            });

            // Resultat is true only when both the flags update and the row save succeed.
            var result = new
            {
                Resultat = retour.EstSucces && retourMAJEpargne.EstSucces,
                Notifications = Notifications.Obtenir()
            };

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        #region Methods privé

        /// <summary>
        /// Copies the responses into the model without checking EstSucces, so each Donnees must be
        /// present.
        /// </summary>
        private void AssemblerDepotSpecifiqueViewModel(ReponseService<List<IObtenirDepotsSpecifiesReponse>> retourObtenirDepotSpecifique, ReponseService<VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.IIllustration> retourObtenirPolice, ReponseService<VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse.IObtenirAgePremiereProtectionReponse> retourAge, DepotSpecifiqueViewModel vueModelDepot)
        {
            // The age at the first protection and the year of the effective date are shown with
            // the deposit grid.
            vueModelDepot.AgePremiereProtection = retourAge.Donnees.AgePremiereProtection;
            vueModelDepot.AnneeDateEtablissement = retourObtenirPolice.Donnees.DateEffective.Year;
            vueModelDepot.ListeDepotSpecifie = retourObtenirDepotSpecifique.Donnees;
            // EstAnnuel is true only when the policy's payment frequency is Annually.
            vueModelDepot.EstAnnuel = retourObtenirPolice.Donnees.Frequence == FendeVan.Core.Models.Constants.PaymentMode.Annually;
        }

        /// <summary>
        /// Reads the flags from the savings response and rebuilds the row list from the service
        /// response, one view row per item in the same order.
        /// </summary>
        private void AssemblerVersementsForfaitairesViewModel(ReponseService<List<IObtenirVersementsForfaitairesReponse>> retourObtenirVersementsForfaitaires, ReponseService<VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.IIllustration> retourObtenirPolice, ReponseService<VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse.IObtenirAgePremiereProtectionReponse> retourAge, ReponseService<ICalculerDureeProjectionParDefautReponse> retourCalculDuree, VersementsForfaitairesViewModel modele, ReponseService<IObtenirEpargneReponse> retourObtenirEpargne)
        {
            modele.AgePremiereProtection = retourAge.Donnees.AgePremiereProtection;
            modele.AnneeDateEtablissement = retourObtenirPolice.Donnees.DateEffective.Year;
            modele.VersementsForfaitaires = new List<VersementForfaitaireViewModel>();
            // The default projection duration sets the model's Duree.
            modele.Duree = retourCalculDuree.Donnees.Duree;
            modele.InclureVersementsForfaitaires = retourObtenirEpargne.Donnees.InclureVersements;
            modele.InclureRetraits = retourObtenirEpargne.Donnees.InclureRetraits;
            modele.TypeRetraitNet = retourObtenirEpargne.Donnees.CalculerRetraitNet;

            // A null Donnees list would throw here; an empty one leaves the row list empty.
            foreach (var item in retourObtenirVersementsForfaitaires.Donnees)
            {
                modele.VersementsForfaitaires.Add(
                    new VersementForfaitaireViewModel
                    {
                        Duree = item.Duree,
                        IdEpargne = item.IdEpargne,
                        Montant = item.Montant,
                        TypeInfoDepot = item.TypeInfoDepot
                    });
            }
        }

        /// <summary>
        /// Static helper that creates the page model with the policy and savings ids, then fills
        /// its Depot and Placement parts.
        /// </summary>
        private static DepotEtPlacementViewModel AssemblerDepotEtPlacementViewModel(int policyId, ReponseService<IObtenirEpargneReponse> retourObtenirEpargne, int dureeProjection)
        {
            var vueModelDepot = new DepotEtPlacementViewModel { PolicyId = policyId, EpargneId = retourObtenirEpargne.Donnees.EpargneId };

            AssemblerDepotViewModel(retourObtenirEpargne, vueModelDepot);
            AssemblerPlacementViewModel(retourObtenirEpargne, vueModelDepot, dureeProjection);

            return vueModelDepot;
        }

        private static void AssemblerPlacementViewModel(ReponseService<IObtenirEpargneReponse> retourObtenirEpargne, DepotEtPlacementViewModel vueModelDepot, int dureeProjection)
        {
            // RendementFinalActif is true when the yield-rate duration differs from the projection
            // duration; for example, 20 against 35 gives true and 35 against 35 gives false.
            vueModelDepot.Placement = new PlacementViewModel(retourObtenirEpargne.Donnees)
            {
                RendementFinalActif = !(dureeProjection == retourObtenirEpargne.Donnees.TauxRendementDuree)
            };
        }

        /// <summary>
        /// Maps the savings response fields to the deposit section; Periode comes from DureeDepot
        /// and the two indicators from the payment and per-period flags.
        /// </summary>
        private static void AssemblerDepotViewModel(ReponseService<IObtenirEpargneReponse> retourObtenirEpargne, DepotEtPlacementViewModel vueModelDepot)
        {
            vueModelDepot.Depot = new DepotViewModel
            {
                Montant = retourObtenirEpargne.Donnees.MontantSpecifie,
                Periode = retourObtenirEpargne.Donnees.DureeDepot,
                IndicateurVersForf = retourObtenirEpargne.Donnees.ContientVersementForfaitaireOuRetrait,
                IndicateurMontant = retourObtenirEpargne.Donnees.ContientDepotParPeriode,
                ModeDepot = retourObtenirEpargne.Donnees.ModeDepot,
                TauxImpot = retourObtenirEpargne.Donnees.TauxImpot
            };
        }

        #endregion
    }
}
