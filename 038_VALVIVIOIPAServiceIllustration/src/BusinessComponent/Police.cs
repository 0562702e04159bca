using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Illustration.Properties;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using ShortBus;
using Ninject;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using VALVIVIO.IPA.Service.Protection.Interface.Services;

namespace VALVIVIO.IPA.Service.Illustration.BusinessComponent
{
    public class Police : IPolice
    {
        
        /// <summary>
        /// Lazily resolved from the kernel when nothing was assigned; the resolved instance is not
        /// stored, so each read without a setter value asks the kernel again.
        /// </summary>
        public IAvenant ServiceAvenant
        {
            get { return _serviceAvenant ?? _kernel.Get<IAvenant>(); }
            set { _serviceAvenant = value; }
        }

        /// <summary>
        /// Le mediateur.
        /// </summary>
        private readonly IMediator _mediateur;
       
        /// <summary>
        /// Inject
        /// </summary>
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        #region Services
        private readonly IProduitGarantie _serviceProduitGarantie;
        private readonly IKernel _kernel;
        private IAvenant _serviceAvenant;
        #endregion


        /// <summary>
        /// Constructeur d'une instance de la classe <see cref="Police" />
        /// </summary>
        /// <param name="dbContextFactory">Factory de contexte de BD</param>
        /// <param name="mediateur">Le médiateur.</param>
        /// <param name="serviceProduitGarantie">service produit garantie</param>
        public Police(IFendeVanDbContextFactory dbContextFactory,
            IMediator mediateur, IProduitGarantie serviceProduitGarantie, IKernel kernel)
        {
            _dbContextFactory = dbContextFactory;
            _mediateur = mediateur;
            _serviceProduitGarantie = serviceProduitGarantie;
            _kernel = kernel;
        }

        /// <summary>
        /// Invalide les calculs sur une Police IPA et l'enregistre dans la base de donnée.
        /// </summary>
        /// <param name="police">a invalider et a sauvegarder</param>
        /// <param name="contexteBD">contexte de base de donne</param>
        /// <param name="doitEffectuerNotification">Effectue une notification pour rafraichir la soumission</param>
        /// <returns>La surcharge de l'objet BaseReponse</returns>
        public async Task<BaseReponse> InvaliderCalculsEtSauvegarder(IPAPolicyEx police, IIPAFendeVanDbContext contexteBD, bool doitEffectuerNotification)
        {
            // The flag is set before saving so the notification below carries the value false.
            police.CalcResultsAreUpToDate = false;
            // Sets EstObsolete at most once per HTTP request; needs HttpContext.Current, so it
            // cannot run outside a web request.
            RendrePoliceObsolete(police);
            
            // Saves every pending change in the shared context, not only this policy.
            await contexteBD.SaveChangesAsync();
            // Listeners are notified only after the save succeeded; the returned response never
            // holds messages or notifications.
            if (doitEffectuerNotification)
            {
                await _mediateur.NotifyAsync(new FendeVan.Core.Workflows.Policies.Notifications.PolicyFieldChangedNotification
                {
                    EntityId = police.PolicyId,
                    FieldName = "CalcResultsAreUpToDate",
                    FieldValue = police.CalcResultsAreUpToDate,
                    ModelFieldName = "CalcResultsAreUpToDate",
                    ConnectionId = null,
                    Policy = police,
                    PolicyId = police.PolicyId,
                    ActionType = FendeVan.Core.Infrastructure.Types.Enums.CommandActionType.Updated
                });
            }
            return new BaseReponse
            {
                Messages = new List<Message>(),
                Notifications = new List<FendeVan.Shared.Infrastructure.Types.INotification>()
            };
        }

        /// <summary>
        /// Invalide les calculs sur la police passée en argument.
        /// </summary>
        /// <param name="police">La police à invalider</param>
        /// <param name="contexteBD">Contexte de base de donne</param>
        /// <param name="doitEffectuerNotification">Effectue une notification pour rafraichir la soumission</param>
        /// <returns>La surcharge de l'objet BaseReponse</returns>
        public BaseReponse InvaliderCalculsEtSauvegarderSynchrone(IPAPolicyEx police, IIPAFendeVanDbContext contexteBD, bool doitEffectuerNotification)
        {
            // Synchronous twin of the async overload: same order of flag, obsolete marker, save,
            // then notification.
            police.CalcResultsAreUpToDate = false;
            RendrePoliceObsolete(police);

            contexteBD.SaveChanges();
            if (doitEffectuerNotification)
            {
                _mediateur.Notify(new FendeVan.Core.Workflows.Policies.Notifications.PolicyFieldChangedNotification
                {
                    EntityId = police.PolicyId,
                    FieldName = "CalcResultsAreUpToDate",
                    FieldValue = police.CalcResultsAreUpToDate,
                    ModelFieldName = "CalcResultsAreUpToDate",
                    ConnectionId = null,
                    Policy = police,
                    PolicyId = police.PolicyId,
                    ActionType = FendeVan.Core.Infrastructure.Types.Enums.CommandActionType.Updated
                });
            }
            return new BaseReponse
            {
                Messages = new List<Message>(), 
                Notifications = new List<FendeVan.Shared.Infrastructure.Types.INotification>()
            };
        }

        /// <summary>
        /// Invalide les calculs sur la police passée en argument.
        /// </summary>
        /// <param name="policeId">L'ID de la police</param>
        /// <param name="contexteBD">Contexte de base de donne</param>
        public void InvaliderCalculsEtSauvegarder(int policeId, IIPAFendeVanDbContext contexteBD)
        {
            // Find returns null for an unknown Id and the next line then throws.
            IPAPolicyEx policeEx = contexteBD.IPAPolicyEx.Find(policeId);
            policeEx.CalcResultsAreUpToDate = false;
            // The request-scoped "EstObsolete" item makes only the first invalidation in a request
            // set EstObsolete; later policies in the same request keep their value.
            if (!Convert.ToBoolean(HttpContext.Current.Items["EstObsolete"]))
            {
                policeEx.EstObsolete = true;
                HttpContext.Current.Items["EstObsolete"] = true;
            }
            contexteBD.SaveChanges();
        }

        /// <summary>
        /// Mise à jour de la police avec le statut plateforme obsolete.
        /// </summary>
        /// <param name="policeId">Identifiant de la police.</param>
        /// <param name="contexteBD">Connexion avec la base de données.</param>
        public void RendrePlateformeObsolete(int policeId, IIPAFendeVanDbContext contexteBD)
        {
            // Only changes the tracked entity; nothing is saved here, so the caller must call
            // SaveChanges on the same context.
            IPAPolicyEx policeEx = contexteBD.IPAPolicyEx.Find(policeId);
            policeEx.EstPlateformeObsolete = true;

        }

        /// <summary>
        /// Rend l'instance de la police obsolete pour le recalcul
        /// </summary>
        /// <param name="police">Police assurance particulier</param>
        private static void RendrePoliceObsolete(IPAPolicyEx police)
        {
            // HttpContext.Current.Items lives for one HTTP request; a missing item converts to
            // false, so the first call in a request marks the policy.
            if (!Convert.ToBoolean(HttpContext.Current.Items["EstObsolete"]))
            {
                police.EstObsolete = true;
                HttpContext.Current.Items["EstObsolete"] = true;
            }
        }

        /// <summary>
        /// Mise à jour de la police avec le statut plateforme obsolete.
        /// </summary>
        /// <param name="police">Police à mettre à jour.</param>
        /// <param name="contexteBD">Connexion avec la base de données.</param>
        /// <returns> base reponse.</returns>
        public BaseReponse RendrePlateformeObsolete(IPAPolicyEx police, IIPAFendeVanDbContext contexteBD)
        {
            // Changes the entity only; the caller saves. The context parameter is not used.
            if (!police.EstPlateformeObsolete)
            {
                police.EstPlateformeObsolete = true;
            }

            return new BaseReponse
            {
                Messages = new List<Message>(),
                Notifications = new List<FendeVan.Shared.Infrastructure.Types.INotification>()
            };
        }

        /// <summary>
        /// Rend la plateforme de la police non obsolète et sauvegarde.
        /// </summary>
        /// <param name="policeId">L'identifiant de la police</param>
        /// <returns>La réponse de base</returns>
        public async Task<BaseReponse> RendrePlateformeNonObsolete(int policeId)
        {
            // Owns its context, unlike the overload taking an entity, and so saves itself.
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get())
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                // A policy that does not exist gives null here and the overload below then throws
                // a NullReferenceException.
                var policeExt = await contexteBD.IPAPolicyEx.FirstOrDefaultAsync(policeEx => policeEx.PolicyId == policeId);

                await RendrePlateformeNonObsolete(policeExt, contexteBD);

                await contexteBD.SaveChangesAsync();

                return new BaseReponse
                {
                    Messages = new List<Message>(),
                    Notifications = new List<FendeVan.Shared.Infrastructure.Types.INotification>()
                };
            }
        }

        /// <summary>
        /// Rend la plateforme de la police non obsolète.
        /// </summary>
        /// <param name="police">entité de base de donnée de la police</param>
        /// <param name="contexteBD">Le contexte de la bd</param>
        /// <returns>La réponse de base</returns>
        public Task<BaseReponse> RendrePlateformeNonObsolete(IPAPolicyEx police, IIPAFendeVanDbContext contexteBD)
        {
            // Completes synchronously; the Task only matches the async signature.
            if (police.EstPlateformeObsolete)
            {
                police.EstPlateformeObsolete = false;
            }

            return Task.FromResult(new BaseReponse
            {
                Messages = new List<Message>(),
                Notifications = new List<FendeVan.Shared.Infrastructure.Types.INotification>()
            });
        }

        /// <summary>
        /// récupérer la plateforme via le PolicyId
        /// </summary>
        /// <param name="policeId">le PolicyId par rapport a la police</param>
        /// <returns>la plateforme</returns>
        public string ObtenirPlateforme(int policeId)
        {
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get())
            {
                // Returns the product code as the platform; an unknown policy or a null code gives
                // an empty string, never null.
                var platform = contexteBD.Policies.AsNoTracking().Where(police => police.PolicyId == policeId).Select(police => police.PolicyProductCode);
                return platform.FirstOrDefault() ?? string.Empty;
            }
        }

        /// <summary>
        /// Modifie la province de la police.
        /// </summary>
        /// <param name="policeId">L'identifiant de la police</param>
        /// <param name="codeProvince">Le code de la province</param>
        /// <param name="contexteBD">connection db</param>
        /// <returns>La réponse du service</returns>
        public async Task<ReponseService> ModifierProvince(int policeId, int codeProvince, IIPAFendeVanDbContext contexteBD)
        {
            // The policy is read through the caller's context so the rider updates and the
            // province save share its tracked state.
            var police = contexteBD.IPAPolicyEx.FirstOrDefault(x => x.PolicyId == policeId);

            if (police == null)
            {
                throw new ServiceException(Resources.journal_0004);
            }

            // The code must be a defined ProvinceAcordCode value; the policy is not changed if it
            // is not.
            if (!Enum.IsDefined(typeof(ProvinceAcordCode), codeProvince))
            {
                throw new ServiceException(Resources.journal_0123);
            }

            // Health-care riders are reset only for this product code, and before the province
            // changes so they are reset against the new code passed in.
            if (police.PolicyProductCode == "1037400005")
            {
                await MettreAJourAvenantsSoinsSante(codeProvince, police);
            }

            // Saves last, after any rider changes requested from the rider service.
            await MettreAJourProvince(police, codeProvince, contexteBD);

            return new ReponseService
            {
                EstSucces = true
            };
        }

        private async Task MettreAJourAvenantsSoinsSante(int codeProvince, IPAPolicyEx police)
        {
            var avenants = ObtenirAvenantsAssurePrincipal(police);

            foreach (var avenant in avenants)
            {
                await ReinitialiserCodeProduitSupplementaire(avenant, codeProvince, police);
            }
        }

        /// <summary>
        /// Keeps only riders of type Option linked to the principal insured;
        /// Coverages must be loaded, and the result is enumerated lazily.
        /// </summary>
        private static IEnumerable<Coverage> ObtenirAvenantsAssurePrincipal(Policy police)
        {
            return police.Coverages.Where(x =>
                x.CoverageType == CoverageType.Option &&
                x.InsuredCoverages.Any(ic => ic.InsuredType == InsuredType.Primary));
        }

        private async Task ReinitialiserCodeProduitSupplementaire(Coverage avenant, int codeProvince, IPAPolicyEx police)
        {
            // Default supplementary codes come from the product service for this policy product
            // and rider product, taking special pricing into account.
            var codesProduitSupplParDefaut = _serviceProduitGarantie
                .ObtenirIPAGarantieComp(police.PolicyProductCode, avenant.ProductCode, police.EstCotationSpeciale)
                .Donnees.IPAListeCodeProduitSupp
                .Where(x => x.Attributes.IPAEstDefaut).ToList();
            // A code specific to the province is preferred; failing that, a default with no
            // province. Example: defaults for province 5 and for none give the province-5 code
            // when the province is 5, and the one with no province for any other.
            var codeProduitSuppl =
                codesProduitSupplParDefaut.FirstOrDefault(x => x.Attributes.IPAProvince == codeProvince)
                ?? codesProduitSupplParDefaut.FirstOrDefault(x => !x.Attributes.IPAProvince.HasValue);

            // When neither default exists, the rider is left unchanged.
            if (codeProduitSuppl != null)
                await ServiceAvenant.ModifierAvenant(new Protection.Interface.BusinessEntity.Requete.ModifierAvenantRequete
            {
                CoverageId = avenant.CoverageId,
                ChampModifie = "ProduitSupplementaire",
                Valeur = codeProduitSuppl.Value
            });
        }

        /// <summary>
        /// Besides the province, marks the results stale and the policy obsolete every time,
        /// without the per-request check in RendrePoliceObsolete.
        /// </summary>
        private static async Task MettreAJourProvince(IPAPolicyEx police, int codeProvince, IIPAFendeVanDbContext contexteBD)
        {
            police.IPA_CodeProvince = codeProvince;
            police.CalcResultsAreUpToDate = false;
            police.EstObsolete = true;
            await contexteBD.SaveChangesAsync();
        }
    }
}
