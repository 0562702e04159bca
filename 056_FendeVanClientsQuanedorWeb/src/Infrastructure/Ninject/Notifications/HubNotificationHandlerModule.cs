/*
 * Registers with Ninject the handlers that react to field changes, and to entities added or
 * removed, reported through the SignalR hub. Load binds the hub in the main kernel, then creates a
 * child kernel over it. It fills that child kernel with named singleton bindings of
 * IHubNotification<T>, where T is the changed model type and the binding name is the field or
 * entity key. The main kernel then exposes the child kernel under the name
 * HubNotificationChildKernel, along with a singleton IHubNotificationFactory. Handlers that need
 * extra dependencies resolve them through the activation context's kernel.
 */
using FendeVan.Core.Engines.Notifications;
using FendeVan.Clients.Quanedor.Web.Hubs;
using FendeVan.Clients.Quanedor.Web.Notifications.Coverages.HubNotifications;
using FendeVan.Clients.Quanedor.Web.Notifications.Depot.HubNotifications;
using Microsoft.AspNet.SignalR.Hubs;
using Ninject;
using Ninject.Extensions.ChildKernel;
using Ninject.Modules;
using FendeVan.Core.Models;
using FendeVan.Clients.Quanedor.Web.Notifications.Participants.HubNotifications;
using FendeVan.Core.Models.Constants;
using FendeVan.Clients.Quanedor.Web.Notifications.Entreprises.HubNotifications;
using FendeVan.Clients.Quanedor.Web.Notifications.Policies.HubNotifications;
using FendeVan.Clients.Quanedor.Web.Notifications.Insureds.HubNotifications;
using FendeVan.Clients.Quanedor.Web.Notifications.CovOptions.HubNotifications;
using FendeVan.Clients.Quanedor.Web.Notifications.Entities.HubNotifications;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Clients.Quanedor.Core.Models;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;


namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject.Notifications
{
    /// <summary>
    /// Ninject module for <see cref="IHub"/> instances
    /// </summary>
    public class HubNotificationHandlerModule : NinjectModule
    {
        /// <summary>
        /// Created in Load and filled by the Common...Bindings methods, so the handler bindings are
        /// visible only through this child kernel and not through the module's own kernel. It stays
        /// null until Load runs, so no bind helper may be called before then.
        /// </summary>
        private IChildKernel _hubNotificationChildKernel;

        /// <summary>
        /// Load the module and its bindings
        /// </summary>
        public override void Load()
        {
            // Every IHub request in the main kernel gets the same PlanDesignHub instance.
            Bind<IHub>().To<PlanDesignHub>().InSingletonScope();
            // A child kernel resolves its own bindings first and falls back to the parent Kernel
            // for anything it lacks. This lets handlers built here receive services bound in the
            // main kernel.
            _hubNotificationChildKernel = new ChildKernel(Kernel);
            // Must come after the child kernel is created, because every helper below binds on
            // _hubNotificationChildKernel and would throw NullReferenceException while it is still
            // null.
            CommonBindings();

            // ToMethod returns the same child kernel held in the field. The name lets consumers
            // request it explicitly with Get<IChildKernel>("HubNotificationChildKernel").
            Bind<IChildKernel>().ToMethod(ctx => _hubNotificationChildKernel).InSingletonScope().Named("HubNotificationChildKernel");
            Bind<IHubNotificationFactory>().To<HubNotificationFactory>().InSingletonScope();
        }

        /// <summary>
        /// Adds bindings common to all hub notification reactions
        /// </summary>
        private void CommonBindings()
        {
            // The order of these calls does not matter, because each group binds either its own
            // service type or, for the coverage and optional-benefit groups, distinct names under
            // the shared Coverage type.
            CommonInsuredFieldChangedNotificationBindings();
            CommonCoverageFieldChangedNotificationBindings();
            CommonParticipantFieldChangedNotificationBindings();
            CommonParticipationFieldChangedNotificationBindings();
            CommonEntrepriseFieldChangedNotificationBindings();
            CommonOptionalBenefitFieldChangedNotificationBindings();
            CommonPolicyFieldChangedNotificationBindings();
            CommonEntityAddedOrRemovedNotificationBindings();
            CommoDepotFieldChangedNotificationBindings();
        }


        #region Entreprise

        private void CommonEntrepriseFieldChangedNotificationBindings()
        {
            // The binding name is the key the handler is looked up by. The same handler type
            // serves two keys here, so a change to either the company name or its type triggers
            // the same reaction.
            BindEntrepriseHubNotification<RaisonSocialeNomFieldChangedNotificationHandler>("IPA_RaisonSocialeNom");
            BindEntrepriseHubNotification<RaisonSocialeNomFieldChangedNotificationHandler>("IPA_TypeRaisonSociale");
            BindEntrepriseHubNotification<EstPreneurEntrepriseFieldChangedNotificationHandler>("IPA_EstPreneur");
        }

        /// <summary>
        /// Unlike most binders in this module, this one supplies one constructor argument of the
        /// handler explicitly instead of leaving it to normal resolution.
        /// </summary>
        private void BindEntrepriseHubNotification<T>(string fieldName) where T : IHubNotification<IPAEntreprise>
        {
            // The lambda runs when the handler is activated and fetches the
            // IPostEntrepriseFieldChangedNotification binding whose name is the IPA enum member's
            // name, so that named binding must exist in this kernel or its parent. The string
            // "postEntrepriseFieldChangedNotification" must match the parameter name of T's
            // constructor.
            _hubNotificationChildKernel.Bind<IHubNotification<IPAEntreprise>>().To<T>().InSingletonScope().Named(fieldName)
                .WithConstructorArgument("postEntrepriseFieldChangedNotification",
                                         c => c.Kernel.Get<IPostEntrepriseFieldChangedNotification>(PolicyProductGroupCode.IPA.ToString()));
        }

        #endregion Entreprise

        #region Insured

        private void CommonInsuredFieldChangedNotificationBindings()
        {
            // LastName and MiddleName share one handler; FirstName has its own.
            BindInsuredHubNotification<NomInsuredFieldChangedNotificationHandler>("LastName");
            BindInsuredHubNotification<NomInsuredFieldChangedNotificationHandler>("MiddleName");
            BindInsuredHubNotification<PrenomInsuredFieldChangedNotificationHandler>("FirstName");
            BindInsuredHubNotification<DateNaissanceInsuredFieldChangedNotificationHandler>("BirthDate");
            BindInsuredHubNotification<StatutInsuredFieldChangedNotificationHandler>("Smoker");
            BindInsuredHubNotification<SexeInsuredFieldChangedNotificationHandler>("Gender");
            BindInsuredHubNotification<UnderwritingRiskClassInsuredFieldChangedNotificationHandler>("UnderwritingRiskClass");
        }

        private void BindInsuredHubNotification<T>(string fieldName) where T : IHubNotification<Insured>
        {
            // Same pattern as the Entreprise binder, passing the IPA-named
            // IPostInsuredFieldChangedNotification as the postInsuredFieldChangedNotification
            // parameter.
            _hubNotificationChildKernel.Bind<IHubNotification<Insured>>().To<T>().InSingletonScope().Named(fieldName)
                .WithConstructorArgument("postInsuredFieldChangedNotification",
                                         c => c.Kernel.Get<IPostInsuredFieldChangedNotification>(PolicyProductGroupCode.IPA.ToString()));
        }

        #endregion Insured

        #region Depot

        private void CommoDepotFieldChangedNotificationBindings()
        {
            // Keys here are ChampMiseAJourEpargne member names produced by ToString(); for
            // example, ChampMiseAJourEpargne.ModeDepot gives "ModeDepot". Renaming an enum member
            // therefore changes the key the handler is found under.
            BindDepotHubNotification<ModeDepotFieldChangedNotificationHandler>(ChampMiseAJourEpargne.ModeDepot.ToString());
            BindDepotHubNotification<MontantDepotFieldChangedNotificationHandler>(ChampMiseAJourEpargne.MontantSpecifie.ToString());
            BindDepotHubNotification<PeriodeDepotFieldChangedNotificationHandler>(ChampMiseAJourEpargne.DureeDepot.ToString());
            BindDepotHubNotification<TauxImpotDepotFieldChangedNotificationHandler>(ChampMiseAJourEpargne.TauxImpot.ToString());
            BindDepotHubNotification<TauxRendementInitialFieldChangedNotificationHandler>(ChampMiseAJourEpargne.TauxRendementInitial.ToString());
            BindDepotHubNotification<TauxCompteTransitoireFieldChangedNotificationHandler>(ChampMiseAJourEpargne.TauxCompteTransitoire.ToString());
            BindDepotHubNotification<DureeRendementInitialFieldChangedNotificationHandler>(ChampMiseAJourEpargne.TauxRendementInitialDuree.ToString());
            BindDepotHubNotification<TauxRendementFinalFieldChangedNotificationHandler>(ChampMiseAJourEpargne.TauxRendementFinal.ToString());
        }

        private void BindDepotHubNotification<T>(string fieldName) where T : IHubNotification<IPAEpargne>
        {
            // Depot handlers get no explicit constructor argument, so Ninject resolves all their
            // parameters from the child kernel or its parent.
            _hubNotificationChildKernel.Bind<IHubNotification<IPAEpargne>>().To<T>().InSingletonScope().Named(fieldName);
        }

        #endregion Depot

        #region Coverage

        private void CommonCoverageFieldChangedNotificationBindings()
        {
            BindCoverageHubNotification<TermIdCoverageFieldChangedNotificationHandler>("TermID");
            BindCoverageHubNotification<InsuredIdCoverageFieldChangedNotificationHandler>("InsuredId");
            BindCoverageHubNotification<CoverageLivesTypeCoverageFieldChangedNotificationHandler>("CoverageLivesType");
            BindCoverageHubNotification<AjouterAssureCoverageFieldChangedNotificationHandler>("AjouterAssure");
            BindCoverageHubNotification<SupprimerAssureCoverageFieldChangedNotificationHandler>("SupprimerAssure");
            BindCoverageHubNotification<PolicyProductCodeCoverageFieldChangedNotificationHandler>("PolicyProductCode");
            BindCoverageHubNotification<DureeCoverageFieldChangedNotificationHandler>("Duree");
            BindCoverageHubNotification<SolvedAmountCoverageFieldChangedNotificationHandler>("SolvedAmount");
            // UnderwritingRiskClass is also an Insured key, but the two bindings do not clash
            // because they register different service types.
            BindCoverageHubNotification<UnderwritingRiskClassInsuredCoverageFieldChangedNotificationHandler>("UnderwritingRiskClass");
            BindCoverageHubNotification<EstTransformationFieldChangedNotificationHandler>("EstTransformation");
            BindCoverageHubNotification<OptionMontantFieldChangedNotificationHandler>("MontantOption");
            BindCoverageHubNotification<RegroupementOptionFieldChangedNotificationHandler>("Regroupement");
            BindCoverageHubNotification<OffrePreferentielleFieldChangedNotificationHandler>("IPA_OffrePreferentielle");
            BindCoverageHubNotification<PeriodeIndemnisationNotificationHandler>("PeriodeIndemnisation");
            BindCoverageHubNotification<PeriodeAttenteNotificationHandler>("PeriodeAttente");
        }

        private void BindCoverageHubNotification<T>(string fieldName) where T : IHubNotification<Coverage>
        {
            // This binder registers the same IHubNotification<Coverage> service type as the
            // optional-benefit binder. A name used in both groups would leave two matching
            // bindings and make a named Get ambiguous.
            _hubNotificationChildKernel.Bind<IHubNotification<Coverage>>().To<T>().InSingletonScope().Named(fieldName);
        }

        #endregion Coverage

        #region Participant

        private void CommonParticipantFieldChangedNotificationBindings()
        {
            // IPA_EstPreneur is also bound for IPAEntreprise; the requested service type, not the
            // name alone, decides which handler is returned.
            BindParticipantHubNotification<ParticipantOwnerChangedNotificationHandler>("IPA_EstPreneur");
        }

        private void BindParticipantHubNotification<T>(string fieldName) where T : IHubNotification<Participant>
        {
            _hubNotificationChildKernel.Bind<IHubNotification<Participant>>().To<T>().InSingletonScope().Named(fieldName);
        }

        #endregion Participant

        #region Participation

        private void CommonParticipationFieldChangedNotificationBindings()
        {
            BindParticipationHubNotification<TauxImpotFieldChangedNotificationHandler>("TauxImpot");
            BindParticipationHubNotification<OptionParticipationNotificationHandler>("OptionParticipation");
            BindParticipationHubNotification<PaiementAbregeNotificationHandler>("PaiementAbrege");
            BindParticipationHubNotification<CodeDureeSupplementFieldChangedNotificationHandler>("CodeDureeSupplement");
            BindParticipationHubNotification<MontantTotalAssuranceFieldChangedNotificationHandler>("MontantTotalAssurance");
            BindParticipationHubNotification<MontantAssuranceProtectionFieldChangedNotificationHandler>("MontantAssuranceProtection");
            BindParticipationHubNotification<MontantAssuranceSupplementaireFieldChangedNotificationHandler>("MontantAssuranceSupplementaire");
            BindParticipationHubNotification<IndicateurMontantAssuranceSupplementaireMaxFieldChangedNotificationHandler>("IndicateurMontantAssuranceSupplementaireMax");
            // TypePaiementAbregeSpecifie resolves to the same handler type as PaiementAbrege
            // above.
            BindParticipationHubNotification<PaiementAbregeNotificationHandler>("TypePaiementAbregeSpecifie");
        }

        private void BindParticipationHubNotification<T>(string fieldName) where T : IHubNotification<IPAParticipation>
        {
            _hubNotificationChildKernel.Bind<IHubNotification<IPAParticipation>>().To<T>().InSingletonScope().Named(fieldName);
        }

        #endregion Participation

        #region Policy

        private void CommonPolicyFieldChangedNotificationBindings()
        {
            BindPolicyFieldChangedHubNotification<OwnerCountPolicyChangedNotificationHandler>("OwnerCountChange");
            BindPolicyFieldChangedHubNotification<EffectiveDatePolicyFieldChangedNotificationHandler>("EffectiveDate");
            BindPolicyFieldChangedHubNotification<CalcResultsAreUpToDatePolicyFieldChangedNotificationHandler>("CalcResultsAreUpToDate");
            BindPolicyFieldChangedHubNotification<PaymentModePolicyFieldChangedNotificationHandler>("PaymentMode");
            BindPolicyFieldChangedHubNotification<PolicyProductGroupCodePolicyFieldChangedNotificationHandler>("PolicyProductGroupCode");
            BindPolicyFieldChangedHubNotification<SurprimePolicyFieldChangedNotificationHandler>("Surprime");
            // Surprime and SurprimeSoloEssentiel share a handler, as do the two modelInfoAssure
            // keys below.
            BindPolicyFieldChangedHubNotification<SurprimePolicyFieldChangedNotificationHandler>("SurprimeSoloEssentiel");
            BindPolicyFieldChangedHubNotification<DatePropoChangedNotificationHandler>("DatePropo");
            BindPolicyFieldChangedHubNotification<SituationFamilialeChangedNotificationHandler>("SituationFamiliale");
            BindPolicyFieldChangedHubNotification<RemplacerAssureNotificationHandler>("modelInfoAssurePrincipal");
            BindPolicyFieldChangedHubNotification<RemplacerAssureNotificationHandler>("modelInfoAssureConjoint");
        }

        private void BindPolicyFieldChangedHubNotification<T>(string fieldName) where T : IHubNotification<Policy>
        {
            _hubNotificationChildKernel.Bind<IHubNotification<Policy>>().To<T>().InSingletonScope().Named(fieldName);
        }

        #endregion Policy

        #region OptionalBenefit

        private void CommonOptionalBenefitFieldChangedNotificationBindings()
        {
            BindOptionalBenefitsHubNotification<AmountOptionalBenefitFieldChangedNotificationHandler>("Amount");
        }

        /// <summary>
        /// Registers into the same IHubNotification&lt;Coverage&gt; service as the coverage group,
        /// so its key Amount must stay distinct from the coverage keys.
        /// </summary>
        private void BindOptionalBenefitsHubNotification<T>(string fieldName) where T : IHubNotification<Coverage>
        {
            _hubNotificationChildKernel.Bind<IHubNotification<Coverage>>().To<T>().InSingletonScope().Named(fieldName);
        }

        #endregion OptionalBenefit

        #region EntityAddedOrRemoved

        /// <summary>
        /// These keys name the kind of entity added or removed rather than a field. Option and
        /// Option_MaladieGrave map to separate handlers.
        /// </summary>
        private void CommonEntityAddedOrRemovedNotificationBindings()
        {
            BindEntityAddedOrRemovedHubNotification<InsuredEntityAddedOrRemovedNotificationHandler>("Insured");
            BindEntityAddedOrRemovedHubNotification<CoverageEntityAddedOrRemovedNotificationHandler>("Coverage");
            BindEntityAddedOrRemovedHubNotification<OptionEntityAddedOrRemovedNotificationHandler>("Option");
            BindEntityAddedOrRemovedHubNotification<OptionMGEntityAddedOrRemovedNotificationHandler>("Option_MaladieGrave");
            BindEntityAddedOrRemovedHubNotification<EntrepriseEntityAddedOrRemovedNotificationHandler>("Entreprise");
        }

        private void BindEntityAddedOrRemovedHubNotification<T>(string fieldName) where T : IHubNotification<object>
        {
            // The service type is IHubNotification<object>, so these handlers are looked up
            // without a specific model type. The constraint requires each one to implement that
            // closed interface.
            _hubNotificationChildKernel.Bind<IHubNotification<object>>().To<T>().InSingletonScope().Named(fieldName);
        }

        #endregion EntityAddedOrRemoved
    }
}
