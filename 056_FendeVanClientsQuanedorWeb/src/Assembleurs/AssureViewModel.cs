using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Clients.Quanedor.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Clients.Quanedor.Core.Workflows.PolicyProducts.Managers.UnderWritingClassProducts;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Properties;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories.Services;
using FendeVan.Clients.Quanedor.Web.Infrastructure;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Extensions;
using FendeVan.Clients.Quanedor.Web.Types;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using UIEnums = FendeVan.Clients.Quanedor.Web.Types.UIEnums;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs
{
    public class AssureViewModel : IAssureViewModel
    {
        private readonly ICurrentInformationService _currentInformationService;

        public AssureViewModel(ICurrentInformationService currentInformationService)
        {
            _currentInformationService = currentInformationService;
        }

        public List<AssureSelectionnee> AssemblerAssures(IEnumerable<IAssure> assures, 
                                                         IEnumerable<IInfoClient> clients,
                                                         Models.ProtectionViewModel protection,
                                                         DateTime dateEtablissement, bool estCotationSpeciale)
        {
            var assureViewModels = assures.Select(assure => AssemblerAssure(assure, assures, clients, protection, dateEtablissement, estCotationSpeciale))
                                          .ToList();

            return assureViewModels;
        }

        public AssureSelectionnee AssemblerAssure(IAssure assure, IEnumerable<IAssure> assures, IEnumerable<IInfoClient> clients,
                                                           Models.ProtectionViewModel protection, DateTime dateEtablissement,
                                                           bool estCotationSpeciale)
        {
            // The info list for all insured persons is rebuilt for each insured, so
            // AssemblerAssures does work proportional to the square of the number of insured.
            var assuresInfo = assures.Select(AssemblerInfoAssureViewModel).ToList();

            var assureViewModel = new AssureSelectionnee
                                      {
                                          IdSelectionnee = assure.Id,
                                          ClasseSelectionnee = assure.EstFumeur.UnderwritingClassProductIdentifier((UnderwritingClassType)assure.Classe),
                                          ListeInfoAssure = assuresInfo,
                                          ListeAssures = clients.ToDictionary(d => d.InsuredId.ToString(),
                                                                              d => d.NomComplet, StringComparer.OrdinalIgnoreCase),
                                          ListeClasses = ObtenirClasses(assure, protection, estCotationSpeciale),
                                          ListeEnfants = ObtenirListeEnfants(clients).ToList()
                                      };

            return assureViewModel;
        }


        private IEnumerable<InfoEnfantModel> ObtenirListeEnfants(IEnumerable<IInfoClient> clients)
        {
            return clients.Select(enfant =>
                                  new InfoEnfantModel
                                      {
                                          Age = enfant.Age,
                                          Sexe = (enfant.Sexe == "M" ? UIEnums.SexeAbrg.Masc.GetDisplayValue() : UIEnums.SexeAbrg.Fem.GetDisplayValue()),
                                          Statut =
                                              enfant.EstFumeur != null && enfant.EstFumeur.Value
                                                  ? UIEnums.StatutFumeurAbrg.Fum
                                                  : UIEnums.StatutFumeurAbrg.NFum,
                                          Nom = enfant.NomComplet,
                                          IdClient = enfant.InsuredId
                                      });
        }

        private Dictionary<string, string> ObtenirClasses(IAssure assure, Models.ProtectionViewModel protection,
                                                                   bool estCotationSpeciale)
        {
            var underwritingClassProductManager = _currentInformationService.GetPolicyProductManager<IUnderWritingClassProductManager>();
            var age = assure.Age;

            // A special quote asks for the classes without age and amount. A normal quote filters
            // on the insured's age and on the coverage amount, converted to decimal.
            var classesDisponibles = estCotationSpeciale
                                         ? underwritingClassProductManager.RetrieveAvailableUnderWritingClassProductForCoverageProduct(
                                             protection.ProtectionId, null, null, assure.EstFumeur, estCotationSpeciale).ToList()
                                         : underwritingClassProductManager.RetrieveAvailableUnderWritingClassProductForCoverageProduct(
                                             protection.ProtectionId, age, (decimal)(protection.Montant), assure.EstFumeur,
                                             estCotationSpeciale).ToList();

            // On a special quote the manager is called without age or amount, so several products
            // can share the same class code. This loop drops every entry whose code appears more
            // than once, the first one as well, so a class offered twice is not offered at all.
            // Example: codes [1, 2, 2] become [1]. Lists of zero or one entry are left as they
            // are.
            if (estCotationSpeciale && classesDisponibles.Count > 1)
            {
                // The loop runs backwards so that RemoveAt does not shift entries that have not
                // been checked yet. The count is taken again on the shrinking list at each step.
                for (var i = classesDisponibles.Count() - 1; i >= 0; i--)
                {
                    if (classesDisponibles.Count(c => c.UnderwritingClass.Attributes.tc == classesDisponibles.ElementAt(i).UnderwritingClass.Attributes.tc) > 1)
                    {
                        classesDisponibles.RemoveAt(i);
                    }
                }
            }

            // Classes are offered only for coverage family "2". Every other family gets an empty
            // dictionary, so the screen has no class to choose.
            if (protection.FamilleSelectionnee == "2")
            {
                // The key is the product identifier built from the smoker status and the class
                // code, and the label is read from the resources under that same identifier.
                // ToDictionary throws if two entries give the same key, which can still happen
                // when a normal quote returns repeated codes.
                return classesDisponibles.ToDictionary(key => (string)UnderwritingClassProductExtension.UnderwritingClassProductIdentifier(assure.EstFumeur, key.UnderwritingClass.Attributes.tc),
                    value => (string)Labels.ResourceManager.GetString(UnderwritingClassProductExtension.UnderwritingClassProductIdentifier(assure.EstFumeur, value.UnderwritingClass.Attributes.tc)));
            }

            return new Dictionary<string, string>();

        }

        private InfoAssureViewModel AssemblerInfoAssureViewModel(IAssure assure)
        {
            return new InfoAssureViewModel
                       {
                           AssureId = assure.Id,
                           Classe = assure.Classe.ToString(),
                           Age = assure.Age,
                           Sexe = (assure.Sexe == "M" ? UIEnums.SexeAbrg.Masc.GetDisplayValue() : UIEnums.SexeAbrg.Fem.GetDisplayValue()),
                           Statut = (assure.EstFumeur ? UIEnums.StatutFumeurAbrg.Fum : UIEnums.StatutFumeurAbrg.NFum),
                           PossedeSurprime = assure.IPA_InsuredHasRating,
                           SurprimePermanante = assure.IPA_PermTableRating,
                           SurprimeTemporaireMontant = assure.IPA_TempFlatExtra,
                           SurprimeTemporaireDuree = assure.IPA_TempFlatExtraDuration,
                           TypeAssure = assure.TypeAssure
                       };
        }
    }
}
