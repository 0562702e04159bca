/*
 * Adds or removes spouse and child health-care coverages on a policy when its family-situation
 * code changes. Each public method compares the starting and new codes. One group of transitions
 * creates coverages through the health-care creation component, and the reverse group deletes them
 * through the protection workflow. Creation calls receive the caller's database context, while
 * deletion requests are built without it and with notifications turned off. Any other pair of
 * codes, including an unchanged code, does nothing.
 */
using System.Linq;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using Ninject;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Commands;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using System.Collections.Generic;
using FendeVan.Core.Models;
using IModifierSituationFamiliale = VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IModifierSituationFamiliale;
using IProtection = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IProtection;

namespace VALVIVIO.IPA.Service.Protection.BusinessComponent
{
    /// <summary>
    /// Composante d'affaire de modifier situation familiale 
    /// </summary>
    public class ModifierSituationFamiliale : IModifierSituationFamiliale
    {
        /// <summary>
        /// Backing field for Protection; it stays null until the property is first read or
        /// assigned.
        /// </summary>
        private IProtection _protection;
        private readonly ICreationSoinsSante _creationSoinsSante;
        private readonly IKernel _kernel;
        private readonly IProduitPolice _produitPolice;

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        /// <param name="creationSoinsSante">Instance de création soin de santé</param>
        /// <param name="kernel">Composante Kernel pour l'injection de dépendances</param>
        /// <param name="produitPolice">Produit police</param>
        public ModifierSituationFamiliale(ICreationSoinsSante creationSoinsSante, IKernel kernel, IProduitPolice produitPolice)
        {
            _creationSoinsSante = creationSoinsSante;
            _kernel = kernel;
            _produitPolice = produitPolice;
        }

        /// <summary>
        /// Instance du workflow protection
        /// </summary>
        public IProtection Protection {
            // The first read resolves the workflow from the Ninject kernel and caches it, and
            // later reads reuse that instance. Assigning null makes the next read resolve it
            // again.
            get => _protection ?? (_protection = _kernel.Get<IProtection>());
            set => _protection = value;
        }

        /// <summary>
        /// Créer ou supprimer une protection de type conjoint selon situation familiale
        /// </summary>
        /// <param name="policeId">ID de la police</param>
        /// <param name="clients">Liste des clients</param>
        /// <param name="assures">Liste des assurés</param>
        /// <param name="situationFamilialeDepart">Situation familiale de départ</param>
        /// <param name="nouvelleSituationFamiliale">Nouvelle situation familiale</param>
        /// <param name="contexteBD">Contexte BD</param>
        public async Task CreerOuSupprimerProtectionConjoint(int policeId, IList<IInfoClient> clients, IList<InsuredCoverage> assures, int situationFamilialeDepart, int nouvelleSituationFamiliale, IIPAFendeVanDbContext contexteBD) 
        {
            // Moving from code 1 or 4 to code 2 or 3 adds a spouse coverage, and moving from 2 or
            // 3 to 1 or 4 removes it.
            if ((situationFamilialeDepart == 1 || situationFamilialeDepart == 4) &&
                (nouvelleSituationFamiliale == 2 || nouvelleSituationFamiliale == 3))
            {
                // Picks the first client whose InsuredId appears nowhere in assures, otherwise the
                // first insured who is not Titulaire. For example, clients 10 and 11 with only 10
                // in assures gives 11. If every client is already insured and assures holds only
                // Titulaire entries, First throws InvalidOperationException.
                var assureId = clients.Any(x => !assures.Select(y => y.InsuredId).Contains(x.InsuredId))
                    ? clients.First(x => !assures.Select(y => y.InsuredId).Contains(x.InsuredId)).InsuredId
                    : assures.First(x => x.InsuredType != InsuredType.Titulaire).InsuredId;

                // Runs the creation against the caller's contexteBD, so the new coverage goes
                // through that same context.
                await _creationSoinsSante.Creer(new CreationSoinsSanteRequete
                                                {
                                                    AssureId = assureId,
                                                    PoliceId = policeId,
                                                    TypeAssure = InsuredType.Spouse
                                                }, contexteBD);
            }
            else if ((situationFamilialeDepart == 2 || situationFamilialeDepart == 3) &&
                (nouvelleSituationFamiliale == 1 || nouvelleSituationFamiliale == 4))
            {
                // First throws if no Spouse entry exists, and only the first one found is removed
                // when there are several.
                var idProtectionASupprimer = assures.First(x => x.InsuredType == InsuredType.Spouse).CoverageId;
                // Reading Protection here may trigger the lazy kernel resolution. The request
                // disables notifications and carries a fresh UpdateCoverageCommand.
                await Protection.SupprimerProtection(new SupprimerProtectionRequete
                                                        {
                                                            PoliceId = policeId,
                                                            ProtectionId = idProtectionASupprimer,
                                                            EffectuerNotifications = false,
                                                            command = new UpdateCoverageCommand()
                                                        });
            }
        }

        /// <summary>
        /// Créer ou supprimer des protections de type enfants selon situation familiale
        /// </summary>
        /// <param name="police">Police</param>
        /// <param name="clients">Liste des clients</param>
        /// <param name="assures">Liste des assurés</param>
        /// <param name="situationFamilialeDepart">Situation familiale de départ</param>
        /// <param name="nouvelleSituationFamiliale">Nouvelle situation familiale</param>
        /// <param name="contexteBD">Contexte BD</param>
        public async Task CreerOuSupprimerProtectionEnfants(IPAPolicyEx police, IList<IInfoClient> clients, IList<InsuredCoverage> assures, int situationFamilialeDepart, int nouvelleSituationFamiliale, IIPAFendeVanDbContext contexteBD)
        {
            // Reads the maximum child age from the product of the first insured's coverage before
            // any code is checked, so an empty assures list throws even when no transition
            // applies. The cast throws if the product's extension has another type.
            var ageMaxEnfant = ((IPAPolicyProductOLifEExtension)_produitPolice.ObtenirProduitPourProductCode(assures.First().Coverage.ProductCode).Donnees.OLifEExtension).IPASoinsSante.IPAMaxAgeEnfant;
            // Moving from code 1 or 2 to code 3 or 4 adds child coverages, and moving from 3 or 4
            // to 1 or 2 removes them.
            if ((situationFamilialeDepart == 1 || situationFamilialeDepart == 2) &&
                    (nouvelleSituationFamiliale == 3 || nouvelleSituationFamiliale == 4))
            {
                // Filters clients by age alone. With a maximum of 21, clients aged 45, 17 and 21
                // give coverages for the two aged 17 and 21. When the maximum is null, no client
                // qualifies.
                foreach (var client in clients.Where(x => x.Age <= ageMaxEnfant && ageMaxEnfant.HasValue))
                {
                    // Creations are awaited one after another, so a failure stops the clients that
                    // remain.
                    await _creationSoinsSante.Creer(new CreationSoinsSanteRequete
                                                    {
                                                        AssureId = client.InsuredId,
                                                        PoliceId = police.PolicyId,
                                                        TypeAssure = InsuredType.Child
                                                    }, contexteBD);
                }
            }
            else if ((situationFamilialeDepart == 3 || situationFamilialeDepart == 4) &&
                     (nouvelleSituationFamiliale == 1 || nouvelleSituationFamiliale == 2))
            {
                // Removes only Child entries whose coverage is of type Coverage, one deletion at a
                // time, using the same request shape as the spouse removal.
                foreach (var assure in assures.Where(x => x.InsuredType == InsuredType.Child && x.Coverage.CoverageType == CoverageType.Coverage))
                {
                    await Protection.SupprimerProtection(new SupprimerProtectionRequete
                                                         {
                                                             PoliceId = police.PolicyId,
                                                             ProtectionId = assure.CoverageId,
                                                             EffectuerNotifications = false,
                                                             command = new UpdateCoverageCommand()
                                                         });
                }
            }
        }
    }
}
