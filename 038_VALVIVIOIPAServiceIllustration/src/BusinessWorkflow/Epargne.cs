/*
 * Handles savings requests for a policy, mostly by passing each request unchanged to the injected
 * savings business component and returning its response. The personalised-deposit path does more.
 * It first stores the first submitted amount as the specified amount through MettreAJourEpargne.
 * It creates deposit/withdrawal records only when the submitted amounts differ. It then reloads
 * the policy's savings row to report the stored amount and publishes a notification through the
 * mediator. Two validation methods each open their own database context: one throws
 * ServiceException for a missing policy or an out-of-range list size, the other returns error
 * messages instead of throwing.
 */
using VALVIVIO.IPA.Service.Illustration.Properties;
using FendeVan.Clients.Quanedor.Core.Interfaces;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Workflows.Depot.Notifications;
using ShortBus;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using VALVIVIO.IPA.Service.Illustration.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Tools.Interfaces;
using VALVIVIO.IPA.Service.Illustration.BusinessEntity;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using IServiceEpargne = VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent.IEpargne;
using System.Threading.Tasks;
using FendeVanSchemaName = FendeVan.Core.Models.Constants.SchemaName;

namespace VALVIVIO.IPA.Service.Illustration.BusinessWorkflow
{
  /// <summary>
  /// WorkFlow Epargne
  /// </summary>
  public class Epargne : IEpargne
  {
    /// <summary>
    /// Savings business component that receives the forwarded calls and the version-record
    /// creation.
    /// </summary>
    private readonly IServiceEpargne _serviceEpargne;
    private readonly IFendeVanDbContextFactory _dbContextFactory;
    private readonly IResourceTool _resourceTool;
    private readonly IOutilsEstObsolete _outilsEstObsolete;
    private readonly IMediator _mediator;

    public Epargne(IServiceEpargne serviceEpargne, IFendeVanDbContextFactory dbContextFactory, IResourceTool resourceTool, IOutilsEstObsolete outilsEstObsolete, IMediator mediateur)
    {
      _serviceEpargne = serviceEpargne;
      _dbContextFactory = dbContextFactory;
      _resourceTool = resourceTool;
      _outilsEstObsolete = outilsEstObsolete;
      _mediator = mediateur;
    }

    public ReponseService<ICalculerDureeProjectionParDefautReponse> CalculerDureeProjectionParDefaut(CalculerDureeProjectionParDefautRequete requete)
    {

      return _serviceEpargne.CalculerDureeProjectionParDefaut(requete);
    }

    /// <summary>
    /// Forwards the request and awaits the component's result without inspecting it.
    /// </summary>
    public async Task<ReponseService<IObtenirEpargneReponse>> ObtenirEpargne(ObtenirEpargneRequete requete)
    {
      return await _serviceEpargne.ObtenirEpargne(requete);
    }

    /// <inheritdoc />
    public async Task<ReponseService<List<IObtenirDepotsSpecifiesReponse>>> ObtenirDepotsSpecifies(ObtenirDepotsSpecifiesRequete requete)
    {
      return await _serviceEpargne.ObtenirDepotsSpecifies(requete);
    }

    /// <inheritdoc />
    public async Task<ReponseService<List<IObtenirVersementsForfaitairesReponse>>> ObtenirVersementsForfaitaires(ObtenirVersementsForfaitairesRequete requete)
    {
      return await _serviceEpargne.ObtenirVersementsForfaitaires(requete);
    }

    /// <inheritdoc />
    public async Task<ReponseService<IInitialiserEpargneReponse>> InitialiserEpargne(IInitialiserEpargneRequete requete)
    {
      return await _serviceEpargne.InitialiserEpargne(requete);
    }

    /// <inheritdoc />
    public async Task<ReponseService> MettreAJourEpargne(MettreAJourEpargneRequete requete)
    {
      return await _serviceEpargne.MettreAJourEpargne(requete);
    }

    /// <inheritdoc />
    public async Task<ReponseService<ISupprimerEpargneReponse>> SupprimerEpargne(ISupprimerEpargneRequete requete)
    {
      return await _serviceEpargne.SupprimerEpargne(requete);
    }

    /// <inheritdoc />
    public async Task<ReponseService<EnregistrerVersForfaitaireRetraitReponse>> EnregistrerVersForfaitaireRetrait(EnregistrerVersForfaitaireRetraitRequete requete)
    {
      return await _serviceEpargne.EnregistrerVersForfaitaireRetrait(requete);
    }

    /// <summary>
    /// Sets IndicateurDepotPerso to true only when at least two distinct amounts were submitted;
    /// MontantDepotInitial is the specified amount as reread from the database after the writes.
    /// </summary>
    public async Task<ReponseService<IEnregistrerDepotsPersoReponse>> EnregistrerDepotsPersonnalises(IEnregistrerDepotsPersoRequete requete)
    {
      var retour = new ReponseService<IEnregistrerDepotsPersoReponse>();
      retour.Donnees = new EnregistrerDepotsPersoReponse();
      var notificationTasks = new List<Task>();
      //on persiste d'abord les informations sur l'épargne
      bool possedeDepotPersonnalise = false;
      // Reads the first entry's amount, so the list must hold at least one entry;
      // ValiderIntrantsEnregistrerDepotPerson rejects an empty list when it is called beforehand.
      var retourservice = await MettreAJourEpargne(new MettreAJourEpargneRequete()
      {
        PoliceId = requete.PoliceId,
        Champs = new List<MettreAJourEpargneNomValeur>(){
        new MettreAJourEpargneNomValeur{
          NomChamps = ChampMiseAJourEpargne.MontantSpecifie,
          Valeur = requete.ListeDureeeMontantDeporspecifie.FirstOrDefault().Montant
        }
      },
        EstAppelerParDepotPersonnalise = true//on met ce champs pour le call en recursif de la mettre à jour de l'épargne
      });

      //ensuite on persiste les informations des versements
      if (requete.ListeDureeeMontantDeporspecifie.Select(item => item.Montant).Distinct().Count() > 1)
      {
        // Amounts 500, 500, 500 give one distinct value, so no records are created and the
        // indicator stays false. Amounts 500, 800 give two distinct values, so the full list is
        // sent here with the illustration marked obsolete, and the indicator becomes true.
        var retourserviceCreerMontant = await _serviceEpargne.CreerVersementRetrait(new CreerVersementRetraitRequete()
        {
          PoliceId = requete.PoliceId,
          ListeDureeMontantDepotSpecifie = requete.ListeDureeeMontantDeporspecifie,// au cas ou il y aurait eu une modification
          RendreIllustrationObsolete = true
        });
        possedeDepotPersonnalise = true;
      }
      using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(FendeVanSchemaName.IPAFendeVan))
      {
        // With proxies and lazy loading off, navigation properties are filled only through
        // Include, which is why IPAEpargne is included explicitly below.
        contexteBD.Configuration.ProxyCreationEnabled = false;
        contexteBD.Configuration.LazyLoadingEnabled = false;

        // Loaded after both writes so the response and notification carry the amount actually
        // persisted.
        var policeEF = await contexteBD.IPAPolicyEx.Include(i => i.IPAEpargne).FirstOrDefaultAsync(c => c.PolicyId == requete.PoliceId);
        retour.Donnees.MontantDepotInitial = policeEF.IPAEpargne.MontantSpecifie.Value;
        var depotFieldChangedNotification = _mediator.NotifyAsync(new DepotPersonnaliseEnregistrementNotification()
        {
          PossedeVersement = possedeDepotPersonnalise,
          Montant = policeEF.IPAEpargne.MontantSpecifie
        });
        notificationTasks.Add(depotFieldChangedNotification);
        // Awaited inside the using block so the handlers finish before the context is disposed; an
        // exception from a handler propagates to the caller.
        await Task.WhenAll(notificationTasks);
      }
      retour.EstSucces = true;
      retour.Donnees.IndicateurDepotPerso = possedeDepotPersonnalise;
      return retour;
    }

    /// <inheritdoc />
    public async Task<ReponseService<IEnumerable<Message>>> ValiderCoherenceEnregistrerDepotPerson(IEnregistrerDepotsPersoRequete requete)
    {
      // Returns at most one message, because the second check runs only when the first found
      // nothing. IPA0117 means the entry count differs from DureeDepot. IPA0118 means an existing
      // record has a TypeInfoDepot other than InformationRempliedepot. An empty list means the
      // request is coherent.
      using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(FendeVanSchemaName.IPAFendeVan))
      {
        contexteBD.Configuration.ProxyCreationEnabled = false;
        contexteBD.Configuration.LazyLoadingEnabled = false;

        // Read-only query, so tracking is skipped; the nested record collection must be included
        // because lazy loading is off.
        var policeEF = await contexteBD.IPAPolicyEx.AsNoTracking().Include(i => i.IPAEpargne.IPAVersementRetraits).FirstOrDefaultAsync(c => c.PolicyId == requete.PoliceId);
        var messagesRetour = new List<Message>();
        // Requires an exact match: with DureeDepot 5, three entries yield IPA0117 and the
        // record-type check is skipped.
        if (requete.ListeDureeeMontantDeporspecifie.Count() != policeEF.IPAEpargne.DureeDepot)
        {
          messagesRetour.Add(new Message
          {
            Description = "message.IPA0117",
            Severite = Message.SeveriteEnum.Erreur
          });
        }
        if (!messagesRetour.Any() && policeEF.IPAEpargne.IPAVersementRetraits.Any(x => x.TypeInfoDepot != FendeVan.Clients.Quanedor.Core.Types.Enums.TypeInfoDepot.InformationRempliedepot))
        {
          messagesRetour.Add(new Message
          {
            Description = "message.IPA0118",
            Severite = Message.SeveriteEnum.Erreur
          });
        }
        return new ReponseService<IEnumerable<Message>>
        {
          Donnees = messagesRetour,
        };
      }
    }

    /// <inheritdoc />
    public async Task ValiderIntrantsEnregistrerDepotPerson(IEnregistrerDepotsPersoRequete requete)
    {
      // Throws rather than returning messages, so callers must handle ServiceException.
      using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(FendeVanSchemaName.IPAFendeVan))
      {
        contexteBD.Configuration.ProxyCreationEnabled = false;
        contexteBD.Configuration.LazyLoadingEnabled = false;

        // The existence check runs first so that the full load below finds a row for this policy.
        if (!await contexteBD.IPAPolicyEx.AnyAsync(c => c.PolicyId == requete.PoliceId))
        {
          throw new ServiceException(Resources.journal_0004);
        }
        var policeEF = await contexteBD.IPAPolicyEx.Include(i => i.IPAEpargne.IPAVersementRetraits).FirstOrDefaultAsync(c => c.PolicyId == requete.PoliceId);
        // A null list passes. Otherwise the count must lie between 1 and DureeDepot. With
        // DureeDepot 5, zero or six entries throw journal_0048, while one to five pass here even
        // though the coherence check later demands exactly five.
        if (requete.ListeDureeeMontantDeporspecifie != null && (requete.ListeDureeeMontantDeporspecifie.Count < 1 || requete.ListeDureeeMontantDeporspecifie.Count > policeEF.IPAEpargne.DureeDepot))
        {
          throw new ServiceException(Resources.journal_0048);
        }
      }
    }
    /// <inheritdoc />
    public async Task<ReponseService<bool>> SupprimerDepotsPersonnalises(ISupprimerDepotsPersonnalisesRequete requete)
    {
      // Forwards removal of personalised deposits; the boolean result comes from the business
      // component unchanged.
      return await _serviceEpargne.SupprimerDepotsPersonnalises(requete);
    }

    /// <inheritdoc />
    public async Task<ReponseService<bool>> SupprimerVersementsForfaitaires(ISupprimerVersementsForfaitairesRequete requete)
    {
      return await _serviceEpargne.SupprimerVersementsForfaitaires(requete);
    }
  }
}
