using System.Collections.Generic;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Attributes;
using System.Linq;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Properties;
using PlateFormeProduit = FendeVan.Clients.Quanedor.Web.Types.UIEnums.PlateFormeProduit;
using FendeVan.Core.Models;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Web.Assembleurs.Interface;
using FendeVan.Clients.Quanedor.Core.Types.Enums;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs
{
    /// <summary>
    /// Classe d'assemblage permettant d'assembler les classes View Model propres à la vue des concepts.
    /// </summary>
    [ClassLogging]
    public class ConceptsViewModel : IConceptsViewModel
    {
        /// <summary>
        /// Méthode permettant d'assembler le View Model de la vue des concepts.
        /// </summary>
        /// <param name="policyId">Identifiant de la police.</param>
        /// <param name="donnees">Liste des regroupements de produits.</param>
        /// <param name="donneesObtenirTract">Données TRACT.</param>
        /// <param name="fichierComparaisonExiste">Détermine si le fichier de comparaison existe.</param>
        /// <param name="clients">Les clients.</param>
        /// <param name="IPAPolicyConfiguration">La configuration IPA de la police.</param>
        /// <returns>View Model de la vue des concepts.</returns>
        public ConceptViewModel AssemblerConcepts(int policyId,
                                                  IEnumerable<IRegroupementProduitsTypeProtection> donnees,
                                                  IObtenirConceptEtTractReponse donneesObtenirTract,
                                                  bool fichierComparaisonExiste,
                                                  IList<IInfoClient> clients,
                                                  IPAPolicyProductConfiguration IPAPolicyConfiguration)
        {
            // The groupings sequence is enumerated several times here and below, so it should be a
            // materialized collection and not a query that reruns on each pass.
            var listeRegroupement = AssemblerListeRegroupement(donnees);
            var listeTypeProtection = AssemblerListeTypeProtection(donnees);
            var listeLimite = AssemblerListeLimiteTypeProtection(donnees);

            // An empty groupings list makes FirstOrDefault return null and the Plateforme line
            // throws. A non-numeric CodePlateforme makes int.Parse throw. The selected-value
            // defaults do not throw on empty dictionaries: FirstOrDefault then yields a default
            // pair whose Value is null.
            var conceptViewModel = new ConceptViewModel
            {
                PolicyId = policyId,

                ConceptId = policyId,

                Plateforme = (PlateFormeProduit)int.Parse(donnees.FirstOrDefault().CodePlateforme),

                FichierComparaisonExiste = fichierComparaisonExiste,

                // Assembler la liste des assurés
                ListeAssures = AssemblerListeAssures(clients),

                // Assembler la liste des regroupements de produits / type de protection.
                ListeRegroupement = listeRegroupement,

                ListeTypeProtection = listeTypeProtection,

                LimitesAssureTypeProteciton = listeLimite,

                // Récupérer le montant par défaut de la comparaison de produits.
                Montant = IPAPolicyConfiguration.IPAConfiguration.IPAComparaisonProduitMontantDefaut,

                RegroupementSelectionne = listeRegroupement.FirstOrDefault().Value, //Valeur par défaut

                TypeProtectionSelectionne = listeTypeProtection.FirstOrDefault().Value, // Valeur par défaut

                ConceptTractViewModel = new ConceptTractViewModel
                {
                    // Assembler la liste des fichiers TRACT
                    ListeFichierConceptEtTract = donneesObtenirTract.ListeFichierConceptEtTract.OrderBy(x => x.NomFichier).GroupBy(x => x.Categorie).OrderBy(x => x.Key)
                }
            };

            // The TRACT list is a deferred LINQ query, so it runs when the view enumerates it.
            // Files are sorted by name before grouping, and GroupBy keeps source order inside each
            // group, so each category lists its files by name. The categories themselves are then
            // ordered by key.
            return conceptViewModel;
        }

        /// <summary>
        /// Méthode permettant d'assembler la liste des assurés.
        /// </summary>
        /// <param name="clients">Liste des assurés.</param>
        /// <returns>Liste des assurés assemblée pour le View Model de la vue des concepts.</returns>
        private IEnumerable<ConceptAssureInfoModelView> AssemblerListeAssures(IList<IInfoClient> clients)
        {
            // An empty client list gives an empty list of insureds. A null list throws in the
            // foreach.
            var listeAssures = new List<ConceptAssureInfoModelView>();

            foreach (var client in clients)
            {
                // Every insured starts unselected, so the user must pick the insureds on the
                // screen.
                listeAssures.Add(new ConceptAssureInfoModelView
                {
                    EstSelectionne = false,

                    InsuredId = client.InsuredId,

                    NomAssure = client.NomComplet
                });
            }

            return listeAssures;
        }

        /// <summary>
        /// Méthode permettant d'assembler la liste des regroupements de produits.
        /// </summary>
        /// <param name="donnees">Liste des regroupements de produits.</param>
        /// <returns>Liste des regroupements de produits assemblée pour le View Model de la vue des concepts.</returns>
        private Dictionary<string, string> AssemblerListeRegroupement(IEnumerable<IRegroupementProduitsTypeProtection> donnees)
        {
            // The keys are the grouping codes as strings, inserted in ascending code order. That
            // order is what the view enumerates for the grouping choices, and its first entry
            // becomes the default selection.
            var regroupementProduits = new Dictionary<string, string>();

            foreach (var regroupement in donnees.OrderBy(x => x.CodeRegroupement))
            {
                // Two groupings with the same code make Dictionary.Add throw. A code with no
                // resource entry gets a null label and is still added.
                regroupementProduits.Add(regroupement.CodeRegroupement.ToString(), Labels.ResourceManager.GetString($"RegroupementProduits.{regroupement.CodeRegroupement}"));
            }

            return regroupementProduits;
        }

        /// <summary>
        /// Méthode permettant d'assembler la liste des types de protection.
        /// </summary>
        /// <param name="donnees">Liste des regroupements de produits.</param>
        /// <returns>Types de protection par regroupement.</returns>
        private Dictionary<string, string> AssemblerListeTypeProtection(IEnumerable<IRegroupementProduitsTypeProtection> donnees)
        {
            // Each entry holds one grouping's protection types as a JSON string keyed by that
            // grouping, for example "regroupement_3" mapped to an object like {"10":"label"}. This
            // lets the view swap the type list when the grouping changes.
            var listeTypeProtectionComplete = new Dictionary<string, string>();
            foreach (var regroupement in donnees)
            {
                var listeTypeProtection = new Dictionary<string, string>();
                // Types are ordered by their enum value, so the JSON keys, and the first default
                // type, follow numeric order.
                foreach (var typeProtectionInfo in regroupement.ListeInfoTypeProtection.OrderBy(x => x.TypeProtection))
                {
                    // A protection type repeated within one grouping makes Add throw. Missing
                    // resource labels serialize as null.
                    listeTypeProtection.Add(((int)typeProtectionInfo.TypeProtection).ToString(), Labels.ResourceManager.GetString($"type.protection.{(int)typeProtectionInfo.TypeProtection}"));
                }

                var cle = $"regroupement_{regroupement.CodeRegroupement}";

                var valeur = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(listeTypeProtection);

                // A duplicate grouping code makes Add throw here as well.
                listeTypeProtectionComplete.Add(cle, valeur);
            }

            return listeTypeProtectionComplete;
        }

        /// <summary>
        /// Méthode permettant d'assembler la liste des limites de types de protection.
        /// </summary>
        /// <param name="donnees">Liste des regroupements de produits.</param>
        /// <returns>Types de protection par regroupement.</returns>
        private Dictionary<string, string> AssemblerListeLimiteTypeProtection(IEnumerable<IRegroupementProduitsTypeProtection> donnees)
        {
            // Limits are keyed by protection type alone, as in "typeProtection_10", and do not
            // depend on the grouping. When a type appears in several groupings, the order of the
            // groupings sequence decides whose limits are kept.
            var listeLimiteComplete = new Dictionary<string, string>();
            foreach (var regroupement in donnees)
            {
                foreach (var typeProtectionInfo in regroupement.ListeInfoTypeProtection.OrderBy(x => x.TypeProtection))
                {
                    var cle = $"typeProtection_{((int)typeProtectionInfo.TypeProtection).ToString()}";

                    // Un type de protection peut appartenir à plusieurs regroupements, seule la première occurance est conservée
                    if (!listeLimiteComplete.ContainsKey(cle))
                    {
                        // The minimum and maximum numbers of insureds are serialized as a JSON
                        // object holding Maximum and Minimum.
                        var limite = new LimiteModel
                        {
                            Maximum = typeProtectionInfo.NbreMaximumAssur,

                            Minimum = typeProtectionInfo.NbreMinimumAssur
                        };

                        var valeur = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(limite);

                        listeLimiteComplete.Add(cle, valeur);
                    }
                }
            }

            return listeLimiteComplete;
        }
    }
}
