/*
 * Reads, creates, copies and deletes the insured clients of an insurance policy through an Entity
 * Framework context opened on the IPA schema, and turns the stored Insured rows into IInfoClient
 * objects through an InfoClient assembler. Each read or write method opens its own context from
 * the factory, except GererPlateformeSoinsSante, which works on a context the caller passes in.
 * Deleting a client is split across methods: SupprimerProtectionsGarantiesEtOptionsClient clears
 * the client's coverage links, calling AjusterProtectionSupprimerClient for each one.
 * SupprimerClient then removes the insured and participant rows and sends the mediator
 * notifications. Default client values come from the product configuration of a platform code, and
 * ages are computed against the policy effective date.
 */
using VALVIVIO.IPA.Service.Client.Assembleur;
using VALVIVIO.IPA.Service.Client.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Core.Models.Tools;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using EntityFramework.Extensions;
using FendeVan.Clients.Quanedor.Core.Interfaces;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Tools;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Types.Helpers;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Commands;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.Common.Notifications;
using FendeVan.Core.Workflows.Policies.Notifications;
using Ninject;
using ShortBus;
using ServiceException = FendeVan.Clients.Quanedor.Core.Types.Exceptions.ServiceException;
using IOption = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IOption;
using IProtection = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IProtection;
using IModifierSituationFamiliale = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IModifierSituationFamiliale;
using SituationFamiliale = FendeVan.Clients.Quanedor.Core.Constants.SituationFamiliale;

namespace VALVIVIO.IPA.Service.Client.BusinessComponent
{
    public class Client : IClient
    {
        private readonly IMediator _mediateur;
        private readonly IConfigurationProduit _serviceConfigurationProduit;
        private readonly IOption _serviceOption;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IResourceTool _resourceTool;
        /// <summary>
        /// Built in the constructor rather than injected; it converts Insured entities to
        /// IInfoClient (AssemblerInsured) and back (ExtraireInsured).
        /// </summary>
        private readonly InfoClient _assembleurClient;
        private readonly IOutilsEstObsolete _outilsEstObsolete;
        private readonly IDateTool _dateTool;
        private readonly IKernel _kernel;
        /// <summary>
        /// Not readonly, because the ProtectionBW property fills it on first use or replaces it
        /// through its setter.
        /// </summary>
        private IProtection _protectionBW;
        private readonly IGarantie _serviceGarantie;
        private readonly IModifierSituationFamiliale _modifierSituationFamiliale;

        public Client(IFendeVanDbContextFactory dbContextFactory, IOption serviceOption, IResourceTool resourceTool, IDateTool dateTool, IOutilsEstObsolete outilsEstObsolete, IMediator mediateur, IKernel kernel, IConfigurationProduit serviceConfigurationProduit, IGarantie serviceGarantie, IModifierSituationFamiliale modifierSituationFamiliale)
        {
            _dbContextFactory = dbContextFactory;
            _resourceTool = resourceTool;
            _assembleurClient = new InfoClient();
            _outilsEstObsolete = outilsEstObsolete;
            _serviceOption = serviceOption;
            _mediateur = mediateur;
            _serviceConfigurationProduit = serviceConfigurationProduit;
            _dateTool = dateTool;
            _kernel = kernel;
            _serviceGarantie = serviceGarantie;
            _modifierSituationFamiliale = modifierSituationFamiliale;
        }

        public IProtection ProtectionBW
        {
            // The kernel is asked for an IProtection only on the first get; later gets return the
            // cached instance until the setter assigns a different one.
            get { return _protectionBW ?? (_protectionBW = _kernel.Get<IProtection>()); }
            set { _protectionBW = value; }
        }

        public IEnumerable<IInfoClient> ObtenirClients(int policeId, int? ageMinimum, int? ageMaximum)
        {
            var clients = new List<IInfoClient>();

            using (var contexteBD = _dbContextFactory.Get(SchemaName.IPA))
            {
                // With proxies and lazy loading turned off, only the navigations named in Include
                // are filled, so the policy's Insureds and each Participant must be loaded eagerly
                // here.
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                var police = contexteBD.Policies
                    .Include(i => i.Insureds)
                    .Include(i => i.Insureds.Select(a => a.Participant))
                    .SingleOrDefault(p => p.PolicyId == policeId);

                foreach (var assure in police.Insureds)
                {
                    var client = _assembleurClient.AssemblerInsured(assure);

                    // A client without a birth date keeps whatever Age the assembler gave it, and
                    // that age is still used by the filter below.
                    if (client.DateNaissance.HasValue)
                    {
                        // Age is the age at the last birthday, and AgePlusProche is the age
                        // rounded to the nearest birthday by months, both measured at the policy
                        // effective date rather than today.
                        client.Age = _dateTool.LastBirthdayAgeFromDob(client.DateNaissance.Value, police.EffectiveDate.Value);
                        client.AgePlusProche = _dateTool.NearestByMonthsBirthdayAgeFromDob(client.DateNaissance.Value, police.EffectiveDate.Value);
                    }

                    // Both bounds are inclusive. With a minimum of 18 and a maximum of 65, ages 18
                    // and 65 are kept and 66 is dropped. With no bounds, every insured of the
                    // policy is returned.
                    if (ageMinimum.HasValue || ageMaximum.HasValue)
                    {
                        if (ageMinimum.HasValue && ageMaximum.HasValue)
                        {
                            if (client.Age >= ageMinimum.Value && !(client.Age > ageMaximum.Value))
                            {
                                clients.Add(client);
                            }
                        }
                        else if (ageMinimum.HasValue && !ageMaximum.HasValue)
                        {
                            if (!(client.Age < ageMinimum.Value))
                            {
                                clients.Add(client);
                            }
                        }
                        else if (!ageMinimum.HasValue && ageMaximum.HasValue)
                        {
                            if (!(client.Age > ageMaximum.Value))
                            {
                                clients.Add(client);
                            }
                        }
                    }
                    else
                    {
                        clients.Add(client);
                    }
                }
            }

            return clients;
        }

        public ReponseService<IInfoClient> ObtenirClient(int clientId, int? policeId)
        {
            var reponse = new ReponseService<IInfoClient>();

            using (var contexteBD = _dbContextFactory.Get(SchemaName.IPA))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                // A policy id that is missing or unknown leaves the age as produced by the
                // assembler.
                if (contexteBD.Insureds.Any(i => i.InsuredId == clientId))
                {
                    var assure = contexteBD.Insureds
                        .Where(i => i.InsuredId == clientId)
                        .Include(i => i.Participant)
                        .FirstOrDefault();

                    var client = _assembleurClient.AssemblerInsured(assure);

                    if (policeId.HasValue)
                    {
                        var police = contexteBD.Policies.FirstOrDefault(p => p.PolicyId == policeId.Value);
                        if (police != null)
                        {
                            if (client.DateNaissance.HasValue)
                            {
                                // Only the last-birthday age is recomputed here; AgePlusProche
                                // keeps the assembler's value.
                                client.Age = _dateTool.LastBirthdayAgeFromDob(client.DateNaissance.Value, police.EffectiveDate.Value);
                            }
                        }
                    }

                    reponse.Donnees = client;
                    reponse.EstSucces = true;
                }
                else
                {
                    reponse.EstSucces = false;
                }
            }

            return reponse;
        }

        public IInfoClient AjouterClient(int idPolice, IInfoClient client)
        {
            // The assembler builds a new Insured with its Participant from the client data; it is
            // attached to the policy below so that SaveChanges inserts both.
            var assure = _assembleurClient.ExtraireInsured(client);

            var contexteBD = _dbContextFactory.Get(SchemaName.IPA);
            contexteBD.Configuration.ProxyCreationEnabled = false;

            var police = contexteBD.Policies.FirstOrDefault(p => p.PolicyId == idPolice);
            police.Insureds.Add(assure);
            // The new participant must belong to the same portfolio as the policy it is added to.
            assure.Participant.PortfolioId = police.PortfolioId;

            // The policy is marked obsolete before the insert is saved.
            _outilsEstObsolete.RendreObsolete(idPolice);

            contexteBD.SaveChanges();

            // The result is assembled from the entity after SaveChanges, so it carries the ids the
            // database generated.
            return _assembleurClient.AssemblerInsured(assure);
        }

        public IInfoClient ObtenirInfoClientValeurParDefaut(string codePlateforme, int? policeId, int noClientPolice, IInfoClient clientRefere)
        {
            DateTime dateEffective = DateTimeIPA.Now;

            using (var contexteBD = _dbContextFactory.Get(SchemaName.IPA))
            {
                var police = policeId.HasValue ? contexteBD.Policies.FirstOrDefault(p => p.PolicyId == policeId.Value) : null;

                // Falls back to the current IPA time when no policy id is given, the policy does
                // not exist, or it has no effective date.
                dateEffective = police == null || !police.EffectiveDate.HasValue ? DateTimeIPA.Now : police.EffectiveDate.Value;
            }

            return ObtenirInfoClientValeurParDefaut(codePlateforme, dateEffective, noClientPolice, clientRefere);
        }

        /// <summary>
        /// Fills the gaps of clientRefere, or of a new InfoClient, from the platform's client
        /// configuration and returns that same instance. Sex, smoker status, first name, last name
        /// and birth date are set only when empty, whereas EstPreneur and classePreferentiel are
        /// always overwritten. Nothing changes when the configuration has no data.
        /// </summary>
        public IInfoClient ObtenirInfoClientValeurParDefaut(string codePlateforme, DateTime dateEffective, int noClientPolice, IInfoClient clientRefere)
        {
            var configuration = _serviceConfigurationProduit.ObtenirConfigurationClient(codePlateforme);

            IInfoClient client = clientRefere ?? new BusinessEntity.InfoClient();

            if (configuration.Donnees != null)
            {
                if (string.IsNullOrEmpty(client.Sexe))
                {
                    client.Sexe = configuration.Donnees.Gender;
                }

                if (!client.EstFumeur.HasValue)
                {
                    client.EstFumeur = configuration.Donnees.TobaccoUse;
                }

                // A missing IsOwner setting counts as not owner.
                client.EstPreneur = configuration.Donnees.IsOwner ?? false;

                if (string.IsNullOrEmpty(client.Prenom))
                {
                    client.Prenom = _resourceTool.GenerateInsuredFirstNameIPA(null);
                }

                if (string.IsNullOrEmpty(client.Nom))
                {
                    // The generated last name depends on the client's number within the policy.
                    client.Nom = _resourceTool.GenerateInsuredLastNameIPA(noClientPolice, null);
                }

                if (!client.DateNaissance.HasValue)
                {
                    // The birth date is set back from the effective date by the configured age,
                    // with the time of day dropped. With Age 40 the client is born exactly 40
                    // years before the effective date. With no configured age, Age becomes 0 and
                    // the birth date is the effective date itself.
                    client.Age = configuration.Donnees.Age ?? 0;
                    client.DateNaissance = dateEffective.AddYears((configuration.Donnees.Age * -1) ?? 0).Date;
                }

                // Unlike the other settings, UnderwritingClass is read with .Value, so the
                // configuration is expected to provide it whenever Donnees is present.
                client.classePreferentiel = Transcodeur.Convertir(configuration.Donnees.UnderwritingClass.Value);
            }

            return client;
        }

        /// <summary>
        /// Copies the requested insureds and their participants as new rows under the destination
        /// policy and its portfolio. It answers with journal_0004 when the destination policy is
        /// missing and with journal_0025 when none of the ids match.
        /// </summary>
        public ReponseService CopierClients(CopierClientsRequete requete)
        {
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.IPA))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                var policeDestination = contexteBD.Policies
                    .Include(x => x.Portfolio)
                    .Where(x => x.PolicyId == requete.PolicyIdDestination)
                    .FirstOrDefault();

                if (policeDestination == null)
                {
                    return new ReponseService
                    {
                        EstSucces = false,
                        Messages = new List<Message>
                        {
                            new Message { Description = Properties.Resources.journal_0004, Severite = Message.SeveriteEnum.Erreur }
                        }
                    };
                }

                // AsNoTracking loads detached entities, so after their keys are reset to 0 in the
                // loop, Add treats them as new rows instead of updating the source ones. Ids not
                // found are ignored, and duplicated ids still match each row only once.
                IEnumerable<Insured> assures = contexteBD.Insureds
                    .AsNoTracking()
                    .Include(x => x.Participant)
                    .Where(x => requete.AssureIds.Contains(x.InsuredId))
                    .ToArray();

                if (!assures.Any())
                {
                    return new ReponseService
                    {
                        EstSucces = false,
                        Messages = new List<Message>
                        {
                            new Message { Description = Properties.Resources.journal_0025, Severite = Message.SeveriteEnum.Erreur }
                        }
                    };
                }

                foreach (var assure in assures)
                {
                    // Resetting InsuredId, ParticipantId and the foreign key lets the database
                    // assign new identities; the copy is moved into the destination portfolio.
                    assure.ParticipantId = 0;
                    assure.Participant.PortfolioId = policeDestination.PortfolioId;
                    assure.Participant.ParticipantId = 0;
                    assure.InsuredId = 0;

                    contexteBD.Participants.Add(assure.Participant);
                    contexteBD.Insureds.Add(assure);
                    // Adding to the navigation collections as well as the sets ties the copies to
                    // the destination policy and portfolio when saved.
                    policeDestination.Portfolio.Participants.Add(assure.Participant);
                    policeDestination.Insureds.Add(assure);
                }

                contexteBD.SaveChanges();
            }

            return new ReponseService { EstSucces = true };
        }
        
        public async Task SupprimerClient(int idInsured)
        {
            using ( var contexteBD = _dbContextFactory.Get(SchemaName.IPA))
            {

                var assure = await contexteBD.Insureds
                    .Where(i => i.InsuredId == idInsured)
                    .Include(i => i.Participant)
                    .Include(i => i.Policy)
                    .FirstOrDefaultAsync();

                // An unknown insured id raises a ServiceException with the journal_0025 message.
                if (assure == null)
                {
                    throw new ServiceException(Properties.Resources.journal_0025);
                }                

                var police = assure.Policy;
                // The policy's calculation results are marked stale because removing an insured
                // changes them; this flag is saved together with the deletion.
                police.CalcResultsAreUpToDate = false;
                contexteBD.Participants.Remove(assure.Participant);
                contexteBD.Insureds.Remove(assure);

                // Notifications are sent only after the save succeeds. They read PolicyId and the
                // policy from the in-memory entities, which keep their values after removal.
                contexteBD.SaveChanges();

                await _mediateur.NotifyAsync(new EntityAddedOrRemovedNotification
                {
                    EntityType = EntityType.Insured,
                    PortfolioId = police.PortfolioId,
                    ConnectionId = "-1",
                    EntityId = idInsured,
                    PolicyId = assure.PolicyId,
                    EntityAddRemoveType = EntityAddRemoveType.Remove
                });

                // Tells listeners that the policy field CalcResultsAreUpToDate changed, sending
                // the new false value with the UpdateCalcResults action.
                await _mediateur.NotifyAsync(new PolicyFieldChangedNotification
                {
                    EntityId = assure.PolicyId,
                    FieldName = "CalcResultsAreUpToDate",
                    FieldValue = police.CalcResultsAreUpToDate,
                    ModelFieldName = "CalcResultsAreUpToDate",
                    ConnectionId = "-1",
                    Policy = police,
                    ActionType = CommandActionType.UpdateCalcResults
                });
            }
        }

        /// <summary>
        /// Processes each coverage link of the insured in turn and returns at the first failed
        /// adjustment, before any link is deleted. When every adjustment succeeds, it returns the
        /// ids of the coverages from which only this insured was removed, as opposed to coverages
        /// deleted outright.
        /// </summary>
        public async Task<ReponseService> SupprimerProtectionsGarantiesEtOptionsClient(int idInsured, IPAPolicyEx police)
        {
            var protectionsSeulementModifies = new List<int>();

            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.IPA))
            {
                
                    var insuredCoverages = await contexteBD.InsuredCoverages
                                                            .Include(x => x.Coverage)
                                                            .Where(x => x.InsuredId == idInsured).ToListAsync();
                    foreach (var insuredCoverage in insuredCoverages)
                    {
                        var reponseAjuster = await AjusterProtectionSupprimerClient(insuredCoverage, police.PolicyId);
                        if (!reponseAjuster.EstSucces)
                        {
                            return new ReponseService<IEnumerable<int>>(reponseAjuster);
                        }
                        else if( reponseAjuster.Donnees.HasValue )
                        {
                            protectionsSeulementModifies.Add(reponseAjuster.Donnees.Value);
                        }    
                    }
                    // The Delete extension from EntityFramework.Extensions runs as a batch delete
                    // against the database for every InsuredCoverage row of the insured.
                    contexteBD.InsuredCoverages.Where(w => w.InsuredId == idInsured).Delete();

                    contexteBD.SaveChanges();
             
                return new ReponseService<IEnumerable<int>> { EstSucces = true, Donnees = protectionsSeulementModifies };
            }
        }
        /// <summary>
        /// Chooses what happens to a coverage when one of its insureds is removed, based on the
        /// coverage type. Donnees holds the coverage id only when the insured was taken out of a
        /// coverage that remains; it is null when the coverage was deleted or left alone.
        /// </summary>
        public async Task<ReponseService<int?>> AjusterProtectionSupprimerClient(InsuredCoverage insuredCoverage, int policeId)
        {
            ReponseService reponse;
            switch (insuredCoverage.Coverage.CoverageType)
            {
                case CoverageType.Coverage:
                    //Supprimer la protectiopn que l'assuré a si l'assuré est le seul
                    if (insuredCoverage.Coverage.CoverageLivesType == CoverageLivesType.Single || insuredCoverage.Coverage.InsuredCoverages.Count == 2)
                    {
                        reponse = await ProtectionBW.SupprimerProtection(new SupprimerProtectionRequete
                        {
                            PoliceId = policeId,
                            ProtectionId = insuredCoverage.CoverageId,
                            EffectuerNotifications = false,
                            command = new UpdateCoverageCommand()
                        });
                    }
                    else if (insuredCoverage.Coverage.CoverageLivesType != CoverageLivesType.Single || insuredCoverage.Coverage.InsuredCoverages.Count > 2)
                    {
                        // Otherwise only this insured is detached from the coverage, through an
                        // Update command that carries the insured id as FieldValue and does send
                        // notifications.
                        reponse = await ProtectionBW.SupprimerAssure(new SupprimerAssureRequete
                        {
                            AssureId = insuredCoverage.InsuredId,
                            ProtectionId = insuredCoverage.CoverageId,
                            Command = new UpdateCoverageCommand
                            {
                                ActionType = CommandActionType.Update,
                                EffectuerNotifications = true,
                                EntityId = insuredCoverage.CoverageId,
                                ModelFieldName = "SupprimerAssure",
                                FieldValue = insuredCoverage.InsuredId,
                                PolicyId = insuredCoverage.Coverage.PolicyId
                            },
                        });

                        // A null or successful answer counts as success and reports the coverage
                        // id as only modified.
                        if (reponse == null || reponse.EstSucces)
                        {
                            return new ReponseService<int?> { EstSucces = true, Donnees = insuredCoverage.CoverageId };
                        }
                    }
                    else
                    {
                        return new ReponseService<int?> { EstSucces = true, Donnees = insuredCoverage.CoverageId };
                    }

                    break;

                case CoverageType.Option:
                case CoverageType.SousOption:

                    // Options and sub-options need no action here; success is reported directly.
                    reponse = new ReponseService { EstSucces = true};

                    break;

                case CoverageType.CovOption:
                case CoverageType.ChildCovOption:

                    // Cascade is set so that the guarantee is removed together with what depends
                    // on it.
                    reponse = await _serviceGarantie.SupprimerGarantieAsync(new SupprimerGarantieRequete { 
                        PoliceId = policeId, Cascade = true, ProtectionId = insuredCoverage.CoverageId });
                    
                    break;

                default:
                    // Any coverage type not listed above stops the removal with
                    // NotSupportedException.
                    throw new NotSupportedException();
            }

            // A failed answer from the protection or guarantee service is wrapped and returned
            // unchanged to the caller.
            if (reponse != null && !reponse.EstSucces)
            {
                return new ReponseService<int?>(reponse);
            }
            
            return new ReponseService<int?> { EstSucces = true,  Donnees = null };
        }

        
        /// <summary>
        /// Adjusts a health-care policy's coverages and family situation when one insured leaves,
        /// using the caller's context for the family-situation changes. Only InsuredCoverage links
        /// of Coverage-type coverages that belong to this insured are considered.
        /// </summary>
        public async Task GererPlateformeSoinsSante(int insuredId, IPAPolicyEx police, IIPAFendeVanDbContext contexteBD)
        {
            var protectionDeLAssure = police.Coverages.Where(x => x.CoverageType == CoverageType.Coverage).SelectMany(x => x.InsuredCoverages).Where(x => x.InsuredId == insuredId).ToList();
            InsuredCoverage protectionPrincipale = protectionDeLAssure.FirstOrDefault(x => x.InsuredType == InsuredType.Primary);


            // When the insured is the primary life, their main protection is deleted and the
            // family situation becomes client alone.
            if (protectionPrincipale != null)
            {
                await ProtectionBW.SupprimerProtection(new SupprimerProtectionRequete
                {
                    EffectuerNotifications = false,
                    command = new UpdateCoverageCommand(),
                    PoliceId = police.PolicyId,
                    ProtectionId = protectionPrincipale.CoverageId
                });

                await _modifierSituationFamiliale.Modifier(new ModifierSituationFamilialeRequete
                {
                    PoliceId = police.PolicyId,
                    SituationFamiliale = SituationFamiliale.ClientSeul
                }, contexteBD);
            }

            else
            {
                // An insured of type Other is handled as the spouse: the situation loses its
                // spouse part. ClientEtConjoint becomes ClientSeul, and
                // ClientEtEnfantsAChargeEtConjoint becomes ClientEtEnfantsACharge. Any other or
                // missing situation leaves the request's SituationFamiliale at its default.
                InsuredCoverage protectionConjoint = protectionDeLAssure.FirstOrDefault(x => x.InsuredType == InsuredType.Other);
                if (protectionConjoint != null)
                {
                    var requete = new ModifierSituationFamilialeRequete { PoliceId = police.PolicyId };

                    if (police.SituationFamiliale != null)
                    {
                        switch (police.SituationFamiliale)
                        {
                            case SituationFamiliale.ClientEtConjoint:
                                requete.SituationFamiliale = SituationFamiliale.ClientSeul;

                                break;
                            case SituationFamiliale.ClientEtEnfantsAChargeEtConjoint:
                                requete.SituationFamiliale = SituationFamiliale.ClientEtEnfantsACharge;

                                break;
                            default:
                                break;
                        }

                    }

                    await _modifierSituationFamiliale.Modifier(requete, contexteBD);
                }

                InsuredCoverage protectionEnfant = protectionDeLAssure.FirstOrDefault(x => x.InsuredType == InsuredType.Child);
                // A child link removes that child protection outright, without notifications.
                if (protectionEnfant != null)
                {
                    await ProtectionBW.SupprimerProtection(new SupprimerProtectionRequete
                    {
                        EffectuerNotifications = false,
                        command = new UpdateCoverageCommand(),
                        PoliceId = police.PolicyId,
                        ProtectionId = protectionEnfant.CoverageId
                    });

                }

                // When exactly one other insured stays on the policy and the situation is not
                // already client alone, it is reduced to client alone.
                if(police.Insureds.Count(x => x.InsuredId != insuredId) == 1 && police.SituationFamiliale != SituationFamiliale.ClientSeul)
                {
                    await _modifierSituationFamiliale.Modifier(new ModifierSituationFamilialeRequete
                    {
                        PoliceId = police.PolicyId,
                        SituationFamiliale = SituationFamiliale.ClientSeul
                    }, contexteBD);
                }
            }
        }
    }
}
