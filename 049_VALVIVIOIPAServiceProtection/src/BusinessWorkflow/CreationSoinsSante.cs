using Ninject;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Protection.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using CreationSoinsSanteRequete = VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.CreationSoinsSanteRequete;
using AjouterOptionRequete = VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.AjouterOptionRequete;

namespace VALVIVIO.IPA.Service.Protection.BusinessWorkflow
{
    /// <summary>
    /// Classe responsable de la création des protections de soins de santé.
    /// </summary>
    public class CreationSoinsSante : ICreationSoinsSante
    {
        /// <summary>
        /// Relation avec le Ninject Kernel pour la gestion des dépendances.
        /// </summary>
        private readonly IKernel _kernel;

        /// <summary>
        /// Composant responsable de la gestion des options.
        /// </summary>
        private readonly IOption _option;

        /// <summary>
        /// Composant responsable de la gestion des protections.
        /// </summary>
        private IProtection _protection;

        /// <summary>
        /// Constructeur de la classe CreationSoinsSante.
        /// </summary>
        /// <param name="kernel">Le NInject Kernel utilisé pour résoudre les dépendances.</param>
        /// <param name="option">Le composant responsable de la gestion des options.</param>
        public CreationSoinsSante(IKernel kernel, IOption option)
        {
            _kernel = kernel;
            _option = option;
        }

        /// <summary>
        /// Composant responsable de la gestion des protections.
        /// </summary>
        public IProtection Protection
        {
            // The protection component is resolved from the kernel on first use and then cached,
            // unless a caller set one through the setter first.
            get { return _protection ?? (_protection = _kernel.Get<IProtection>()); }
            set { _protection = value; }
        }


        /// <summary>
        /// Crée une protection de soins de santé en fonction des informations spécifiées dans la requête.
        /// </summary>
        /// <param name="requete">Objet <see cref="CreationSoinsSanteRequete"/> contenant les informations nécessaires pour créer la protection de soins de santé.</param>
        /// <param name="contexteBD">Le contexte de la base de données pour effectuer les opérations de création.</param>
        /// <returns>
        /// La réponse du service contenant l'identifiant de la protection de soins de santé créée.
        /// </returns>
        public async Task<ReponseService<string>> Creer(CreationSoinsSanteRequete requete, IIPAFendeVanDbContext contexteBD)
        {
            // FirstAsync throws when the policy has no protection (Coverage), so a health care coverage
            // can only be created on a policy that already has one.
            var productCode = await contexteBD.IPACoverageEx.Where(x => x.PolicyId == requete.PoliceId && x.CoverageType == CoverageType.Coverage)
                                                            .Select(x => x.ProductCode)
                                                            .FirstAsync();

            // The new coverage takes the product code of the policy's Death coverage, converted
            // from the enum to its number as a string.
            var resultat = await Protection.CreerProtection(new CreerProtetionRequete()
            {
                PoliceId = requete.PoliceId,
                AssureId = requete.AssureId,
                TypeAssure = requete.TypeAssure,
                ProductCode = ((int)productCode).ToString()
            });

            // Only insureds other than the main insured get the options copied; the main insured's
            // own options are the source of the copy.
            if (requete.TypeAssure != InsuredType.Primary)
            {
                // This runs before EstSucces is checked, so a failed creation with null Donnees
                // throws here instead of returning the failure.
                await CreerAvenants(requete, contexteBD, resultat.Donnees.CoverageId);
            }

            // Donnees is read even when EstSucces is false, so the response needs a non-null
            // Donnees.
            return new ReponseService<string>()
            {
                EstSucces = resultat.EstSucces,
                Messages = resultat.Messages,
                Donnees = resultat.Donnees.CoverageId.ToString()
            };
        }

        /// <summary>
        /// Crée des avenants pour la protection de soins de santé en fonction des options existantes pour l'assuré principal.
        /// </summary>
        /// <param name="requete">Objet <see cref="CreationSoinsSanteRequete"/> contenant les informations nécessaires pour créer les avenants.</param>
        /// <param name="contexteBD">Le contexte de la base de données pour effectuer les opérations de création.</param>
        /// <param name="idNouvelleProtection">L'identifiant de la nouvelle protection de soins de santé.</param>
        private async Task CreerAvenants(CreationSoinsSanteRequete requete, IIPAFendeVanDbContext contexteBD, int idNouvelleProtection)
        {
            // Only Option coverages held by the main insured on this policy are copied;
            // if there are none, no option is added.
            var optionsAssurePrincipal = contexteBD.InsuredCoverages.Where(x =>
                                           x.Coverage.PolicyId == requete.PoliceId &&
                                           x.InsuredType == InsuredType.Primary &&
                                           x.Coverage.CoverageType == CoverageType.Option)
                                           .Select(x => x.Coverage)
                                           .AsEnumerable();

            // Options are added one at a time, each awaited, while the query results are
            // enumerated from the same context.
            foreach (var option in optionsAssurePrincipal)
            {
                // Every copied option gets the new coverage as its parent, and the current
                // insured's id and type.
                await _option.AjouterOption(new AjouterOptionRequete()
                {
                    PoliceId = requete.PoliceId,
                    ProtectionParentId = idNouvelleProtection,
                    CodeProduit = option.ProductCode,
                    AssureId = requete.AssureId,
                    CodeProduitSupplementaire = ((IPACoverageEx)option).CodeProduitSupplementaire,
                    TypeAssure = requete.TypeAssure
                });
            }
        }
    }
}
