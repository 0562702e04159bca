using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Commands;
using ShortBus;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Coverages.Notifications;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using FendeVan.Core.Engines.Adjustment.Extensions;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using FendeVan.Core.Engines.Validation.Helpers;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Workflows.Validation.Common;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Core.Interfaces;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using VALVIVIO.IPA.Service.Utilitaire.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Properties;

namespace VALVIVIO.IPA.Service.Protection.BusinessComponent
{
  public partial class Protection : IProtection, IAssure
  {
    private async Task<ReponseService> GererAjoutMemeAssure(int policeId, UpdateCoverageCommand command, IPACoverageEx protection)
    {
      // Sends a critical message so the client learns a joint coverage cannot hold the same
      // insured twice.
      await _mediateur.NotifyAsync(
          new CoverageFieldChangedNotification
          {
            ActionType = command.ActionType,
            EntityId = command.Coverage?.OldInsuredId ?? command.EntityId,
            FieldName = command.FieldName,
            FieldValue = command.FieldValue,
            ModelFieldName = command.ModelFieldName,
            ConnectionId = command.ConnectionId,
            Coverage = protection,
            PolicyId = command.PolicyId,
            AdjustmentMessages = new List<ValidationMessage>
                        {
                            new ValidationMessage
                            {
                                EntityId = command.EntityId,
                                EntityType = EntityType.Coverage,
                                EntityInfo = (_serviceUtilitaireIllustration.ObtenirNoCouverture(protection).Donnees ?? 0) + 1,
                                Type = ValidationMessageType.Critical,
                                Limits = null,
                                Key = "JointCoverageWithSameInsured",
                            }
                        }
          });

      // Calculations are marked obsolete even though the addition is refused.
      _outilsEstObsolete.RendreObsolete(policeId);

      // Always reports failure; callers must not treat the insured as added.
      return new ReponseService
      {
        EstSucces = false,
        Messages = new List<FendeVan.Clients.Quanedor.Core.Types.Services.Message>
        {
          new FendeVan.Clients.Quanedor.Core.Types.Services.Message{
            Description = Resources.journal_0028,
            Severite = FendeVan.Clients.Quanedor.Core.Types.Services.Message.SeveriteEnum.Critique
          }
        }
      };
    }

    public async Task<ReponseService> SupprimerAssure(SupprimerAssureRequete requete)
    {
      using (var contexteBD = _dbContextFactory.Get(SchemaName.Current) as IIPAFendeVanDbContext)
      {
        // Proxies and lazy loading are off, so every navigation used later must be loaded by the
        // Include calls below.
        contexteBD.Configuration.ProxyCreationEnabled = false;
        contexteBD.Configuration.LazyLoadingEnabled = false;
        IPACoverageEx protectionEF = await contexteBD.IPACoverageEx
          .Include(x => x.InsuredCoverages.Select(s => s.Insured))
          .Include(i => i.ChildCoverages.Select(s => s.InsuredCoverages.Select(s2 => s2.Insured.Participant)))
          .Include(i => i.ChildCoverages.Select(s => s.CaseTransactions))
          .Include(x => x.CaseTransactions)
          .Include(i => i.Policy.Insureds.Select(s => s.Participant))
          .Include(i => i.Policy.Portfolio)
          .Include(i => i.Policy.Coverages)
          .Include(i => i.Policy.Coverages.Select(s => s.InsuredCoverages.Select(s2 => s2.Insured.Participant)))
          .Include(i => i.Policy.Coverages.Select(s => s.CaseTransactions))
          .FirstOrDefaultAsync(x => x.CoverageId == requete.ProtectionId);

        if (protectionEF == null)
        {
          throw new ServiceException(Resources.journal_0007);
        }

        // Options are cleared before the insured is removed, and stay cleared even when the
        // removal is then refused by the count rules.
        await SupprimerOptions(protectionEF, true);

        var reponseSupprimerAssure = await SupprimerAssureAvecValidation(protectionEF, requete.AssureId, requete.Command, contexteBD);

        // A refused removal returns early, skipping age-based processing, obsolescence and
        // notification.
        if (reponseSupprimerAssure.EstSucces == false)
        {
          return reponseSupprimerAssure;
        }

        // Age-based processing runs after removal with the term reset, since the remaining
        // insureds may change age-driven values.
        await _protectionWF.DeclencherTraitementsSelonAge(new DeclencherTraitementsSelonAgeRequete
        {
          PoliceId = protectionEF.PolicyId,
          ProtectionId = protectionEF.CoverageId,
          ReinitialiserDuree = true
        });

        // The platform is marked obsolete and calculations invalidated after the insured change,
        // and only then is the change notified.
        _policeWF.RendrePlateformeObsolete((IPAPolicyEx)protectionEF.Policy, contexteBD);
        await _policeWF.InvaliderCalculsEtSauvegarder((IPAPolicyEx)protectionEF.Policy, contexteBD, true);

        // Without a command there is no client context to notify, so the removal completes
        // silently.
        if (requete.Command != null)
        {
          await _mediateur.NotifyAsync(
            new CoverageFieldChangedNotification
            {
              ActionType = requete.Command.ActionType,
              EntityId = requete.Command.Coverage?.OldInsuredId ?? requete.Command.EntityId,
              FieldName = requete.Command.FieldName,
              FieldValue = requete.Command.FieldValue,
              ModelFieldName = requete.Command.ModelFieldName,
              ConnectionId = requete.Command.ConnectionId,
              Coverage = protectionEF,
              PolicyId = requete.Command.PolicyId,
              AdjustmentMessages  = new List<ValidationMessage>()
            });
        }

        return new ReponseService
        {
          EstSucces = true
        };
      }
    }

    private async Task<ReponseService> SupprimerAssureAvecValidation(Coverage protectionEF, int assureId, UpdateCoverageCommand command, IIPAFendeVanDbContext contexteBD)
    {
      // The insured must already be linked to this coverage; an unknown id is an exception rather
      // than a failed response.
      var assure = protectionEF.InsuredCoverages.FirstOrDefault(x => x.InsuredId == assureId);
      if (assure == null)
      {
        throw new ServiceException(Resources.journal_0026);
      }

      // Minimum counts: a single-life coverage must keep at least one insured and any other lives
      // type at least two, so removal is refused when the count is already at that floor.
      switch (protectionEF.CoverageLivesType)
      {
        case CoverageLivesType.SingleLife:
          // With exactly one insured left on a single-life coverage, removal would leave it empty;
          // the caller gets a failed response and nothing is saved.
          if (protectionEF.InsuredCoverages.Count == 1)
          {
            return new ReponseService
            {
              EstSucces = false,
              Messages = new List<FendeVan.Clients.Quanedor.Core.Types.Services.Message>
              {
                new FendeVan.Clients.Quanedor.Core.Types.Services.Message{
                  Description = Resources.journal_0029,
                  Severite = FendeVan.Clients.Quanedor.Core.Types.Services.Message.SeveriteEnum.Critique
                }
              }
            };
          }
          break;
        default:
          // Joint coverages need two insureds; at exactly two, removing one would break the joint
          // rule, so the request fails without changes.
          if (protectionEF.InsuredCoverages.Count == 2)
          {
            return new ReponseService
            {
              EstSucces = false,
              Messages = new List<FendeVan.Clients.Quanedor.Core.Types.Services.Message>
              {
                new FendeVan.Clients.Quanedor.Core.Types.Services.Message{
                Description = Resources.journal_0030,
                Severite = FendeVan.Clients.Quanedor.Core.Types.Services.Message.SeveriteEnum.Critique
                  }
              }
            };
          }
          break;
      }

      if (assure.InsuredType == InsuredType.Primary)
      {
        // A primary insured is being removed, so the first other insured is promoted; a
        // single-life check above guarantees at least two insureds exist here, so First does not
        // throw.
        var assureSuivant = protectionEF.InsuredCoverages.First(x => x.InsuredId != assureId);
        // The promoted link is detached and saved before its type changes and it is re-added, so
        // the store sees a removal followed by an insert rather than an in-place update of the
        // primary flag.
        protectionEF.InsuredCoverages.Remove(assureSuivant);
        contexteBD.SaveChanges();

        assureSuivant.InsuredType = InsuredType.Primary;
        protectionEF.InsuredCoverages.Add(assureSuivant);
      }

      await SupprimerAssureSansValidation((IPACoverageEx)protectionEF, assure.Insured, command, contexteBD);

      return new ReponseService
      {
        EstSucces = true
      };
    }

    private async Task<List<int>> SupprimerAssureSansValidation(IPACoverageEx protection, Insured assure, UpdateCoverageCommand command, IIPAFendeVanDbContext contextDB)
    {
      var garantiesSupprimeesIds = new List<int>();

      // The link is removed and saved before adjusting the insured's other coverages, so the
      // adjustment sees the coverage without this insured.
      protection.InsuredCoverages.Remove(protection.InsuredCoverages.First(f => f.InsuredId == assure.InsuredId));
      contextDB.SaveChanges();
      // Collects the ids of coverages removed while adjusting the insured; the second save
      // persists those adjustments.
      garantiesSupprimeesIds.AddRange(await AjusterGarantiesSurAssure(assure, command, contextDB));

      contextDB.SaveChanges();

      return garantiesSupprimeesIds;
    }

    public async Task<ReponseService<IPAInsuredCoverageEx>> AjouterAssure(IAjouterAssureRequete requete)
    {
      using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Current))
      {
        // Lazy loading is off, so the policy's insureds and each insured's participant are loaded
        // up front for the addition.
        contexteBD.Configuration.ProxyCreationEnabled = false;
        contexteBD.Configuration.LazyLoadingEnabled = false;
        var protectionEF = contexteBD.IPACoverageEx
          .Include(i => i.Policy)
          .Include(i => i.CaseTransactions)
          .Include(i => i.Policy.Insureds.Select(s => s.Participant))
          .Include(i => i.InsuredCoverages.Select(s => s.Insured.Participant))
          .FirstOrDefault(p => p.CoverageId == requete.ProtectionId);

        if (protectionEF == null)
        {
          throw new ServiceException(Resources.journal_0007);
        }

        var adjustmentMessages = new List<ValidationMessage>();

        // The action type is forced to Add, overriding whatever the client sent, so the
        // notification reflects an addition.
        requete.Command.ActionType = FendeVan.Core.Infrastructure.Types.Enums.CommandActionType.Add;

        var retourAjoutAssureProtection = AjouterNouvelAssure(new AjouterNouvelAssureRequete { Protection = protectionEF, ContexteBD = contexteBD });
        // Only the face-amount rule is run after the addition; its messages travel with the
        // notification.
        adjustmentMessages.AddRange(await _validationHelper.ValidateEntityAsync(protectionEF, EntityType.Coverage, "CoverageHasFaceAmount"));

        _policeWF.RendrePlateformeObsolete((IPAPolicyEx)protectionEF.Policy, contexteBD);
        await _policeWF.InvaliderCalculsEtSauvegarder((IPAPolicyEx)protectionEF.Policy, contexteBD, true);

        await _protectionWF.DeclencherTraitementsSelonAge(new DeclencherTraitementsSelonAgeRequete
        {
          PoliceId = protectionEF.PolicyId,
          ProtectionId = protectionEF.CoverageId,
          ReinitialiserDuree = true
        });

        // Notification is optional so callers adding insureds in a batch can notify once
        // themselves.
        if (requete.DoitEffectuerNotifications)
        {
          await _mediateur.NotifyAsync(
            new CoverageFieldChangedNotification
            {
              ActionType = requete.Command.ActionType,
              EntityId = retourAjoutAssureProtection.Donnees.InsuredId,
              FieldName = requete.Command.FieldName,
              FieldValue = retourAjoutAssureProtection.Donnees.InsuredId,
              ModelFieldName = "AjouterAssure",
              ConnectionId = requete.Command.ConnectionId,
              Coverage = protectionEF,
              PolicyId = requete.Command.PolicyId,
              AdjustmentMessages = adjustmentMessages
            });
        }

        return new ReponseService<IPAInsuredCoverageEx>(retourAjoutAssureProtection)
        {
          Donnees = retourAjoutAssureProtection.Donnees
        };
      }
    }
  }
}
