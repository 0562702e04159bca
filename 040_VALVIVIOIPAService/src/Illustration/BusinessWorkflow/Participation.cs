/*
 * Applies a change to a policy's participation, then saves the policy. The data path runs through
 * several steps: find or reuse the policy, let the business component apply the change and collect
 * adjustment rule names, run those rules, and merge any validation failures into the message list.
 * After that, calculations are invalidated and saved, and a field-changed notification can be
 * published. The public update opens its own IPA database context only when the request carries no
 * policy; otherwise it works with the policy and context given in the request. Initialization,
 * deletion and reads go straight to the business component, and the abbreviated-payment check is
 * built on a read.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse.Participation;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete.Participation;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Core.Engines.Adjustment.Helpers;
using FendeVan.Clients.Quanedor.Core.Engines.Notifications;
using FendeVan.Clients.Quanedor.Core.Engines.Validation.Helpers;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common;
using FendeVan.Core.Models.DatabaseContexts;
using ShortBus;
using FluentValidation.Results;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Engines.Notifications;

namespace VALVIVIO.IPA.Service.Illustration.BusinessWorkflow
{
    /// <inheritdoc/>
    public class Participation : Interface.BusinessWorkflow.IParticipation
    {
        private readonly IMediator _mediator;
        private readonly Interface.BusinessComponent.IParticipation _serviceParticipation;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly Interface.BusinessComponent.IPolice _servicePolice;
        private readonly IAdjustmentHelper _adjustmentHelper;
        private readonly IIPAValidationResultHelper _validationResultHelper;

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="serviceParticipation"></param>
        /// <param name="dbContextFactory"></param>
        /// <param name="servicePolice"></param>
        /// <param name="adjustmentHelper"></param>
        /// <param name="mediator"></param>
        /// <param name="validationResultHelper"></param>
        public Participation(Interface.BusinessComponent.IParticipation serviceParticipation
                             , IFendeVanDbContextFactory dbContextFactory 
                             , Interface.BusinessComponent.IPolice servicePolice
                             , IAdjustmentHelper adjustmentHelper
                             , IMediator mediator
                             , IIPAValidationResultHelper validationResultHelper)
        {
            _serviceParticipation = serviceParticipation;
            _dbContextFactory = dbContextFactory;
            _servicePolice = servicePolice;
            _adjustmentHelper = adjustmentHelper;
            _mediator = mediator;
            _validationResultHelper = validationResultHelper;
        }

        /// <summary>
        /// With an empty rule set, the adjustment helper is not called and an empty list is
        /// returned, so the caller can add the result to its messages without a null check.
        /// </summary>
        private async Task<List<ValidationMessage>> EffectuerAjustements(List<string> ajustementRuleSet, IPAParticipation participation)
        {
            if (ajustementRuleSet.Any())
            {
                return await _adjustmentHelper.AdjustEntityAsync(participation, EntityType.Participation, ajustementRuleSet.ToArray());
            }

            return new List<ValidationMessage>();
        }

        /// <inheritdoc />
        public async Task<ReponseService<MettreAJourParticipationReponse>> MettreAJourParticipation(MettreAJourParticipationRequete requete)
        {
            if (requete.Police == null)
            {
                // The return awaits inside the using block, so this context is disposed only after
                // the whole update, save and notification have finished.
                using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.IPA))
                {
                    // Lazy loading is off, so the participation, coverages, case transactions and
                    // insured participants the update reads must all come from the Include calls
                    // below.
                    ConfigurerContexteBD(contexteBD);

                    // When the request has no policy, IdPolice must hold a value, since Value is
                    // read; FirstOrDefaultAsync gives null when no policy has that id.
                    var police = await contexteBD.IPAPolicyEx
                        .Include(i => i.IPAParticipation)
                        .Include(i => i.Coverages.Select(s => s.CaseTransactions))
                        .Include(i => i.Coverages.Select(s => s.InsuredCoverages.Select(s2 => s2.Insured.Participant)))
                        .FirstOrDefaultAsync(c => c.PolicyId == requete.IdPolice.Value);
                    return await MettreAJourParticipation(police, requete, contexteBD);
                }
            }

            // The context supplied in the request belongs to the caller and is not disposed here.
            return await MettreAJourParticipation(requete.Police, requete, requete.ContexteDB);
        }

        private async Task<ReponseService<MettreAJourParticipationReponse>> MettreAJourParticipation(IPAPolicyEx police, MettreAJourParticipationRequete requete, IIPAFendeVanDbContext contexteBD)
        {
            // The business component adds rule names to this list during the update;
            // EffectuerAjustements reads it afterwards.
            var ajustementRuleSet = new List<string>();
            // Runs before MettreAJourParticipation, so its checks see the policy as it was before
            // the change.
            _serviceParticipation.LancerSiIntrantsChangementInvalide(police, requete);

            var messages = new List<ValidationMessage>();
            messages.AddRange(await _serviceParticipation.MettreAJourParticipation(police, requete, ajustementRuleSet));

            // Messages from the update mean failure unless the policy is a special quote; for
            // example, two messages on a special quote still leave estSucces true.
            var estSucces = !messages.Any() || police.EstCotationSpeciale;

            var resultatsValidation = _serviceParticipation.ValiderChangement(police, requete);
            // Any invalid result turns success off; an empty result list keeps the previous value,
            // because All is true on an empty sequence.
            estSucces = estSucces && resultatsValidation.All(x => x.IsValid);

            // Adjustments run and their messages are kept whether or not the change succeeded.
            messages.AddRange(await EffectuerAjustements(ajustementRuleSet, police.IPAParticipation));
            if (!estSucces)
            {
                // Validation errors are added to the messages only on failure, which may come from
                // update messages alone, from invalid results, or from both.
                var validationErrors = _validationResultHelper.GetValidationErrors(resultatsValidation);
                messages.AddRange(_validationResultHelper.ConvertToValidationMessages(validationErrors));
            }

            // Marking the platform obsolete and invalidating calculations with a save both happen
            // on success and on failure alike.
            _servicePolice.RendrePlateformeObsolete(police, contexteBD);
            await _servicePolice.InvaliderCalculsEtSauvegarder(police, contexteBD, true);
            // The notification is sent after the save, with every message collected so far,
            // including adjustment and validation messages.
            if (requete.DoitEffectuerNotification)
            {
                await EffectuerNotifications(messages, police.IPAParticipation, requete);
            }

            // The response data carries no fields, so EstSucces is the only outcome the caller
            // gets.
            return new ReponseService<MettreAJourParticipationReponse>
            {
                EstSucces = estSucces,
                Donnees = new MettreAJourParticipationReponse()
            };
        }

        private async Task EffectuerNotifications(List<ValidationMessage> notificationMessages, IPAParticipation participation, MettreAJourParticipationRequete requete)
        {
            // PolicyId comes from the first policy linked to the participation, so that collection
            // must hold at least one item or First throws; FieldName and ModelFieldName both take
            // the requested field name, and FieldValue is sent as null.
            await _mediator.NotifyAsync(new ParticipationFieldChangedNotification
            {
                EntityId = participation.IdParticipation,
                FieldName = requete.NomChamps.ToString(),
                ModelFieldName = requete.NomChamps.ToString(),
                Participation = participation,
                PolicyId = participation.IPAPolicyEx.First().PolicyId,
                FieldValue = null,
                AdjustmentMessages = notificationMessages
            });
        }
        /// <inheritdoc />
        /// <summary>
        /// Configure le context de base de donnée
        /// </summary>
        /// <param name="contexteBD"></param>
        public void ConfigurerContexteBD(IIPAFendeVanDbContext contexteBD)
        {
            // With proxies off, loaded entities are plain objects with no change-tracking or
            // lazy-loading proxies.
            contexteBD.Configuration.ProxyCreationEnabled = false;
            contexteBD.Configuration.LazyLoadingEnabled = false;
        }
        /// <inheritdoc />
        public Task<ReponseService<InitialiserParticipationReponse>> InitialiserParticipation(InitialiserParticipationRequete requete)
        {
            return _serviceParticipation.InitialiserParticipation(requete);
        }

        /// <inheritdoc />
        public Task<ReponseService<SupprimerParticipationReponse>> SupprimerParticipation(SupprimerParticipationRequete requete)
        {
            return _serviceParticipation.SupprimerParticipation(requete);
        }
        /// <inheritdoc />
        public ReponseService<ObtenirParticipationReponse> ObtenirParticipation(ObtenirParticipationRequete requete)
        {
            return _serviceParticipation.ObtenirParticipation(requete);
        }

        /// <inheritdoc />
        public bool ObtenirEstPaiementAbrege(ObtenirParticipationRequete requete)
        {
            // A response with null Donnees, or with no participation, gives false below.
            var participation = ObtenirParticipation(requete).Donnees?.Participation;
            if (participation != null)
            {
                // Any nonzero code counts as abbreviated payment; for example, a code of 2 returns
                // true and 0 returns false.
                return participation.CodePaiementAbrege != 0;
            }
            return false;
        }
    }
}
