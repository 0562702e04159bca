/*
 * Manages the fund placements attached to a policy: it builds them from a portfolio, adds, updates
 * and deletes them, and lists them along with the funds that can be chosen. Each public method
 * opens its own database context with proxies and lazy loading turned off, so related rows are
 * loaded only through explicit Include calls. Methods that change data load the policy with its
 * placements, change the collection, and then pass the policy and context to the policy service's
 * InvaliderCalculsEtSauvegarder. No SaveChanges call appears in this class.
 * InitialiserFondPlacement chains the other public methods, each in its own context, and then
 * re-reads the policy to send a change notification.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Core.Models.Models;
using VALVIVIO.IPA.Service.Placement.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Placement.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Placement.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Core.Interfaces;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Policies.Notifications;
using ShortBus;
#pragma warning disable CS0436 // Conflit de type importé avec le type dans l'assemblage actuel
using VALVIVIO.IPA.Service.Placement.Properties;
#pragma warning restore CS0436 // Conflit de type importé avec le type dans l'assemblage actuel
using VALVIVIO.IPA.Service.Core.Models.Tools;
namespace VALVIVIO.IPA.Service.Placement.BusinessComponent
{
    /// <summary>
    /// Composant d'affaires du service de placement
    /// </summary>
    public class Placement : IPlacement
    {
        /// <summary>
        /// Source of the per-call database contexts. Every public method disposes the context it
        /// obtains before returning.
        /// </summary>
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IOutilsEstObsolete _outilsEstObsolete;
        /// <summary>
        /// Policy service. It marks the platform obsolete and invalidates calculations after the
        /// placements change.
        /// </summary>
        private readonly IPolice _servicePolice;
        /// <summary>
        /// Mediator used by InitialiserFondPlacement to publish the PolicyFieldChangedNotification.
        /// </summary>
        private readonly IMediator _mediateur;

        /// <summary>
        /// Permet d'assigner les fonds pour les placements du portefeuille catégorie
        /// </summary>
        /// <param name="requete">Requête avec l'identifiant de la police et le code portefeuille d'origine.</param>
        /// <returns>Les fonds de placements</returns>
        public async Task<ReponseService<InitialiserFondPlacementReponse>> InitialiserFondPlacement(InitialiserFondPlacementRequete requete)
        {
            // This context is used only to read the policy and for RendrePlateformeObsolete. The
            // deletions and additions below run in contexts opened by SupprimerFondPlacement and
            // AjouterFondPlacement.
            using (IIPAFendeVanDbContext contexteBD = (IIPAFendeVanDbContext) _dbContextFactory.Get(SchemaName.Shared))
            {
                ConfigurerContexte(contexteBD);
                List<IPAPlacement> listeNouveauPlacement = new List<IPAPlacement>();
                
                // Attention : on ne doit pas utiliser '.Include()' avec le 'Linq.Select()' simultanément (dans la même requête 'Linq')
                Policy policy = await contexteBD.Policies.AsNoTracking().FirstOrDefaultAsync(w => w.PolicyId == requete.IdPolice);
                // The policy is read without tracking and cast with "as". A policy that is not an
                // IPAPolicyEx therefore becomes null, and ValiderPresencePolice rejects it just
                // like a missing policy.
                IPAPolicyEx police = policy as IPAPolicyEx;
                // Throws before anything is deleted. The call after this check sets no
                // IdPlacement, so it removes every existing placement of the policy and passes
                // true as the notification flag.
                ValiderPresencePolice(police);

                // Remise à zéro des placements existants.
                await SupprimerFondPlacement(new SupprimerFondPlacementRequete()
                    {IdPolice = requete.IdPolice, EffectuerNotification = true});
                

                // Without a portfolio code, the request is changed in place to code 0 and the
                // funds linked to portfolio 0 are used. The platform is then not marked obsolete
                // here.
                if (!requete.CodePortefeuille.HasValue)
                {
                    requete.CodePortefeuille = 0;
                }
                else
                {
                    // Runs only when the caller supplied a portfolio code. The policy instance
                    // passed in was loaded with AsNoTracking in this context.
                    _servicePolice.RendrePlateformeObsolete(police, contexteBD);
                }

                //applicable que pour la categorie PorteMonde ( ou tous les fonds ont une repartition '0')
                ReponseService<List<ObtenirFondLiePortefeuilleReponse>> reponseObtenirFondLiePortefeuille =
                    ObtenirFondsLiePortefeuille(new ObtenirFondLiePortefeuilleRequete() { CodePortefeuille = requete.CodePortefeuille.Value });

                // Each linked fund is added through AjouterFondPlacement with its portfolio
                // percentage. Each call reads the placements already stored to compute the next
                // order. For example, portfolio funds with repartitions 60 and 40 give orders 1
                // and 2, provided each call's changes are saved before the next call reads them.
                // An empty portfolio adds nothing and returns an empty list.
                foreach (ObtenirFondLiePortefeuilleReponse fond in reponseObtenirFondLiePortefeuille.Donnees)
                {
                    ReponseService<AjouterFondPlacementReponse> reponse = await AjouterFondPlacement(
                        new AjouterFondPlacementRequete
                        {
                            IdFonds = fond.IdFond,
                            IdPolice = requete.IdPolice,
                            PourcentageRepartition = fond.Repartition
                        });
                    // Collects the entity created by each call. The context that call used is
                    // already disposed, and its navigation properties are filled only as far as
                    // that call set them.
                    listeNouveauPlacement.Add(reponse.Donnees.Placement);
                }

                // The policy is read again, untracked, so the notification carries the value
                // saved by the deletions and additions.
                police = (await contexteBD.Policies.AsNoTracking().FirstOrDefaultAsync(w => w.PolicyId == requete.IdPolice)) as IPAPolicyEx;
                // Throws if the policy vanished between the first read and this one.
                ValiderPresencePolice(police);
                // Publishes the policy's CalcResultsAreUpToDate value, as saved by the deletions
                // and additions above, as a Save action.
                await _mediateur.NotifyAsync<PolicyFieldChangedNotification>(
                    new PolicyFieldChangedNotification()
                    {
                        EntityId = police.PolicyId,
                        FieldName = "CalcResultsAreUpToDate",
                        FieldValue = police.CalcResultsAreUpToDate,
                        ModelFieldName = "CalcResultsAreUpToDate",
                        ConnectionId = "1",
                        Policy = police,
                        PolicyId = police.PolicyId,
                        ActionType = CommandActionType.Save
                    });

                // Success is always reported here. Failures reach the caller only as exceptions
                // thrown earlier.
                return new ReponseService<InitialiserFondPlacementReponse>()
                {
					EstSucces = true,
                    Donnees = new InitialiserFondPlacementReponse()
                    {
                        ListePlacement = listeNouveauPlacement
                    }
                };
            }
        }

        /// <summary>
        /// Assigne un fond de placement pour un contrat du régime 5
        /// </summary>
        /// <param name="requete">Requête du fond de placement</param>
        /// <returns>Le fond de placement assigné</returns>
        public async Task<ReponseService<AjouterFondPlacementReponse>> AjouterFondPlacement(AjouterFondPlacementRequete requete)
        {
            // The policy is loaded with tracking and with its placements and their funds, so the
            // new placement added to the collection is inserted when the policy service saves.
            using (IIPAFendeVanDbContext contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Shared))
            {
                ConfigurerContexte(contexteBD);
                
                IPAPolicyEx police = await contexteBD.IPAPolicyEx.Include(i => i.IPAPlacements.Select(p => p.IPAFonds)).FirstOrDefaultAsync(w => w.PolicyId == requete.IdPolice);
                ValiderPresencePolice(police);
                // Yields null when no fund id is given. Throws when a given id does not exist.
                IPAFonds fond = ValiderFond(requete.IdFonds, contexteBD);
                // A missing percentage becomes 0 on the request itself, so Value below cannot
                // fail.
                DeterminerPourcentageRepartition(requete);
                // Obtention de la série des fonds assignés
                ReponseService<ObtenirFondsPlacementReponse> reponse = ObtenirFondsPlacement(new ObtenirFondsPlacementRequete()
                {
                    IdPolice = police.PolicyId,
                    Langue = LocalizationHelper.GetTwoLetterLanguageFromCulture()
                });
                // Obtention du prochain fond de placement
                if (fond == null)
                {
                    // No fund was requested, so the next available fund after the last placement's
                    // fund is chosen automatically.
                    fond = ObtenirProchainFondsDisponible(reponse.Donnees.ListePlacement);
                }

                // The list comes back sorted by Ordre, so Last holds the highest order. For
                // example, existing orders 1, 2 and 3 give a new order of 4, and an empty list
                // gives 1.
                int ordre = reponse.Donnees.ListePlacement.Count == 0 ? 0 : reponse.Donnees.ListePlacement.Last().Ordre;
                // The new placement is only attached to the tracked policy's collection. It gets
                // an IdPlacement only once it is saved.
                IPAPlacement nouveauPlacement = AjouterPlacement(police, fond.IdFonds, requete.PourcentageRepartition.Value, ordre + 1, contexteBD);

                // valider si mise à jour des valeurs d'actifs est nécessaire
                if (nouveauPlacement.Repartition != 100.00M || reponse.Donnees.ListePlacement.Count != 0)
                {
                    // Skipped only when this is the sole placement and it carries 100%. A first
                    // placement at 50%, or any second placement, marks the platform obsolete.
                    _servicePolice.RendrePlateformeObsolete(police, contexteBD);
                }

                // The third argument is true, matching the notification flag that
                // InitialiserFondPlacement passes explicitly to the deletion.
                await _servicePolice.InvaliderCalculsEtSauvegarder(police, contexteBD, true);

                return new ReponseService<AjouterFondPlacementReponse>
                {
                    EstSucces = true,
                    Donnees = new AjouterFondPlacementReponse()
                    {
                        Placement = nouveauPlacement
                    }
                };
            }
        }

        /// <summary>
        /// Ajoute un fond de placement dans la base de données
        /// </summary>
        private IPAPlacement AjouterPlacement(IPAPolicyEx police, int idFond, decimal repartition, int ordre, IIPAFendeVanDbContext contexteBD)
        {
            // IdPolice is set explicitly as well as by adding the placement to the policy's
            // collection. The caller gets the same instance back to return in its response.
            IPAPlacement nouveauPlacement = new IPAPlacement()
            {
                IdPolice = police.PolicyId,
                IdFonds = idFond,
                Ordre = ordre,
                Repartition = repartition
            };
            // Adding to the collection of a tracked policy is what makes the placement part of the
            // pending changes.
            police.IPAPlacements.Add(nouveauPlacement);
            return nouveauPlacement;
        }

        /// <summary>
        /// Chooses a fund in rotation. It takes the first available fund whose Ordre is greater
        /// than the Ordre of the last placement's fund, and wraps to the first fund when none is
        /// greater. For example, with available orders 1, 2 and 3 and a last placed fund of order
        /// 3, the fund of order 1 is picked.
        /// </summary>
        private IPAFonds ObtenirProchainFondsDisponible(List<IPAPlacement> listePlacement)
        {
            IPAFonds prochainFond = null;

            // The available list is always requested in French, whatever language the caller used
            // elsewhere.
            ReponseService<ObtenirFondDisponibleReponse> reponseFonds = ObtenirFondsDisponibles(new ObtenirFondDisponibleRequete {Langue = "fr"});

            if (listePlacement.Count == 0)
            { 
                // With no placement yet, the first available fund is taken. First throws
                // InvalidOperationException if no fund is available.
                prochainFond = reponseFonds.Donnees.ListeFondsDisponibles.First();
            }
            else
            {
                // Relies on IPAFonds being loaded with each placement, which ObtenirFondsPlacement
                // does through its Include.
                IPAFonds dernierFondPlacement = listePlacement.Last().IPAFonds;
                prochainFond = reponseFonds.Donnees.ListeFondsDisponibles.FirstOrDefault(f => f.Ordre > dernierFondPlacement.Ordre);
                if (prochainFond == null)
                {
                    prochainFond = reponseFonds.Donnees.ListeFondsDisponibles.First();
                }
            }

            return prochainFond;
        }

        /// <summary>
        /// Normalizes the request so callers can rely on PourcentageRepartition having a value.
        /// </summary>
        private void DeterminerPourcentageRepartition(AjouterFondPlacementRequete requete)
        {
            if (!requete.PourcentageRepartition.HasValue)
            {
                requete.PourcentageRepartition = (decimal)0;
            }
        }

        /// <summary>
        /// Returns null when no fund is requested, so the caller can tell "choose for me" apart
        /// from an existing fund. Throws ServiceException when the id matches no row.
        /// </summary>
        private IPAFonds ValiderFond(int? idFond, IIPAFendeVanDbContext contexteBD)
        {
            IPAFonds fond = null;

            if (idFond.HasValue)
            {
                fond = contexteBD.IPAFonds.FirstOrDefault(f => f.IdFonds == idFond);
                if (fond == null)
                {
                    throw new ServiceException(Resources.journal_0071);
                }
            }

            return fond;
        }

        /// <summary>
        /// Obtien les fonds comprit dans le portefeuille sélectionner
        /// </summary>
        /// <param name="requete">Contient la langue désirer et le portefeuille sélectionner</param>
        public ReponseService<List<ObtenirFondLiePortefeuilleReponse>> ObtenirFondsLiePortefeuille(ObtenirFondLiePortefeuilleRequete requete)
        {

            // Returns the funds of one portfolio that are active today, together with the
            // percentage the portfolio assigns to each, sorted by the funds' Ordre.
            List<ObtenirFondLiePortefeuilleReponse> listeFondPortefeuilleReponse = new List<ObtenirFondLiePortefeuilleReponse>();

            using (IIPAFendeVanDbContext IIPAFendeVanDbContexte = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Shared))
            {
                ConfigurerContexte(IIPAFendeVanDbContexte);
                // The time of day is dropped so the date bounds compare by day. A start or end
                // date equal to today still counts as active.
                DateTime dateDuJour = DateTimeIPA.Now.Date;

                // The link row must be active today, and a null DateExpiration means it never
                // expires. The fund itself is loaded with the link.
                List<IPAFondsPortefeuille> listeFondPortefeuille = IIPAFendeVanDbContexte.IPAFondsPortefeuille.AsNoTracking()
                    .Include(p => p.IPAFonds).Where(p =>  p.DateEffective <= dateDuJour 
                                                       && (!p.DateExpiration.HasValue || p.DateExpiration >= dateDuJour)
                                                       && p.CodePortefeuille == requete.CodePortefeuille).OrderBy(p => p.IPAFonds.Ordre).ToList();                        
               
                foreach (IPAFondsPortefeuille fonds in listeFondPortefeuille)
                {
                    // The fund's own validity dates are checked in memory, so an expired fund is
                    // skipped even when its portfolio link is still active.
                    if (fonds.IPAFonds.DateEffective <= dateDuJour && (!fonds.IPAFonds.DateExpiration.HasValue || fonds.IPAFonds.DateExpiration>= dateDuJour))
                    {
                        listeFondPortefeuilleReponse.Add(new ObtenirFondLiePortefeuilleReponse()
                        {
                            IdFond = fonds.IPAFonds.IdFonds,
                            Repartition = fonds.Repartition
                        });
                    }
                }
                // An unknown portfolio code gives a successful response with an empty list.
                return new ReponseService<List<ObtenirFondLiePortefeuilleReponse>>()
                {
                    EstSucces = true,
                    Donnees = listeFondPortefeuilleReponse
                };

            }
        }

        /// <summary>
        /// Obtiens La liste des fonds disponible pour la police dont un fond au minimum lui est déjà attribué.
        /// </summary>
        /// <param name="requete">La langue de la liste de fonds désirée</param>
        /// <returns>Liste de <see cref="IPAFonds" /> </returns>
        public ReponseService<ObtenirFondDisponibleReponse> ObtenirFondsDisponibles(ObtenirFondDisponibleRequete requete)
        {
            // A language is required, because funds are kept only if they have a name in that
            // language.
            if (string.IsNullOrEmpty(requete.Langue))
            {
                throw new ServiceException(Resources.journal_0070);
            }

            using (IIPAFendeVanDbContext IIPAFendeVanDbContexte = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Shared))
            {
                ConfigurerContexte(IIPAFendeVanDbContexte);
                // Same day-based comparison as in ObtenirFondsLiePortefeuille.
                DateTime dateDuJour = DateTimeIPA.Now.Date;
                //Retourne les fonds porfeuille en date du jour et de la langue sélectionné
                var listeFondDisponibles = IIPAFendeVanDbContexte.IPAFonds.AsNoTracking().Include(fn => fn.IPAFondsNoms)
                    .Where(f => f.DateEffective <= dateDuJour
                                && (!f.DateExpiration.HasValue || f.DateExpiration >= dateDuJour)
                                && f.IPAFondsNoms.FirstOrDefault(fn => fn.CodeLangue == requete.Langue) != null)
                    .OrderBy(f => f.CodeCategorie)
                    .OrderBy(f => f.Ordre)
                    .ToList();

                // The fund entities are returned with all their loaded names, not only the names
                // in the requested language.
                return new ReponseService<ObtenirFondDisponibleReponse>()
                {
                    EstSucces = true,
                    Donnees = new ObtenirFondDisponibleReponse()
                    {
                        ListeFondsDisponibles = listeFondDisponibles
                    }
                };
            }
        }

        /// <summary>
        /// Met à jour un fond de placement
        /// </summary>
        /// <param name="requete">Nouveau paramètre de fond de placement</param>
        /// <returns>La réponse sans paramètre</returns>
        public async Task<ReponseService<MettreAJourFondPlacementReponse>> MettreAJourFondPlacement(MettreAJourFondPlacementRequete requete)
        {
            List<string> ajustementRuleSet = new List<string>();
              
            using (IIPAFendeVanDbContext contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Shared))
            {
                ConfigurerContexte(contexteBD);
                
                // Attention : on ne doit pas utiliser '.Include()' avec le 'Linq.Select()' simultanément (dans la même requête 'Linq')
                IPAPolicyEx police = await contexteBD.IPAPolicyEx.Include(i => i.IPAPlacements.Select(p => p.IPAFonds)).FirstOrDefaultAsync(w => w.PolicyId == requete.IdPolice);
                // Throws for an unknown policy before the field name and placement are checked.
                ValiderPresencePolice(police);
                // NonTouche is rejected, so a request must name the field it changes.
                ValiderNomChamp(requete.NomChamps);
                // The placement is looked up only among this policy's placements, so an id
                // belonging to another policy is treated as not found.
                IPAPlacement placement = police.IPAPlacements.FirstOrDefault(p => p.IdPlacement == requete.IdPlacement);
                // Throws journal_0071 when the placement is not found.
                ValiderPlacement(placement);

                // Value is interpreted according to the field named in the request: a fund id for
                // Fond, a percentage for Repartition.
                switch (requete.NomChamps)
                {
                    case ChampMiseAJourPlacement.Fond:
                        MettreAJourFond(requete, contexteBD, placement, ajustementRuleSet);
                        break;
                    case ChampMiseAJourPlacement.Repartition:
                        MettreAJourRepartition(requete, placement, ajustementRuleSet);
                        break;
                }

                // Any successful update marks the platform obsolete, unlike an addition, which is
                // exempt when it is a sole placement at 100%.
                _servicePolice.RendrePlateformeObsolete(police, contexteBD);
                await _servicePolice.InvaliderCalculsEtSauvegarder(police, contexteBD, true);

                return new ReponseService<MettreAJourFondPlacementReponse>()
                {
                    EstSucces = true,
                    Donnees = new MettreAJourFondPlacementReponse()
                };
            }
        }

        /// <summary>
        /// Value arrives as an object and is converted through ToString. For example, "12" becomes
        /// fund 12, while "12.5" fails to parse and throws journal_0073. The same message is used
        /// when the parsed id matches no fund.
        /// </summary>
        private void MettreAJourFond(MettreAJourFondPlacementRequete requete, IIPAFendeVanDbContext contexteBD, IPAPlacement placement, List<string> notificationRuleSet)
        {
            // Vérification sur le paramètre valeur
            if (requete.Valeur == null)
            {
                // A null value is rejected before any parsing.
                throw new ServiceException(Resources.journal_0002);
            }

            // vérification si conversion possible du paramètre
            int idFond;
            if (!int.TryParse(requete.Valeur.ToString(), out idFond))
            {
                throw new ServiceException(Resources.journal_0073);
            }

            // vérification existence du fonds dans la base de donnée
            if (contexteBD.IPAFonds.FirstOrDefault(f => f.IdFonds == idFond) == null)
            {
                throw new ServiceException(Resources.journal_0073);
            }

            // Only the foreign key is changed. The policy service then saves it with the rest of
            // the policy.
            placement.IdFonds = idFond;
        }

        /// <summary>
        /// The percentage is parsed with the current culture's number format, so under a French
        /// culture "12,5" gives 12.5.
        /// </summary>
        private void MettreAJourRepartition(MettreAJourFondPlacementRequete requete, IPAPlacement placement, List<string> notificationRuleSet)
        {
            if (requete.Valeur == null)
            {
                throw new ServiceException(Resources.journal_0002);
            }

            decimal repartition;
            if (!decimal.TryParse(requete.Valeur.ToString(), out repartition))
            {
                // Throws journal_0074 when Value does not parse as a decimal.
                throw new ServiceException(Resources.journal_0074);
            }

            // The parsed value is stored as is.
            placement.Repartition = repartition;
        }

        /// <summary>
        /// Only NonTouche is rejected.
        /// </summary>
        private void ValiderNomChamp(ChampMiseAJourPlacement champ)
        {
            if (champ == ChampMiseAJourPlacement.NonTouche)
            {
                throw new ServiceException(Resources.journal_0043);
            }
        }

        /// <summary>
        /// Shared by the update path to turn a missing placement into a ServiceException.
        /// </summary>
        private void ValiderPlacement(IPAPlacement placement)
        {
            if (placement == null)
            {
                throw new ServiceException(Resources.journal_0071);
            }
        }
        /// <summary>
        /// Supprime le dernier fond de placement
        /// </summary>
        /// <param name="requete">Requête du fond de placement à supprimer</param>
        /// <returns>Le fond de placement supprimé</returns>
        public async Task<ReponseService<SupprimerFondPlacementReponse>> SupprimerFondPlacement(SupprimerFondPlacementRequete requete)
        {
            // Only the placements are included, because deleting them does not need their funds.
            using (IIPAFendeVanDbContext contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Shared))
            {
                ConfigurerContexte(contexteBD);

                // Attention : on ne doit pas utiliser '.Include()' avec le 'Linq.Select()' simultanément (dans la même requête 'Linq')
                IPAPolicyEx police = await contexteBD.IPAPolicyEx.Include(i => i.IPAPlacements).FirstOrDefaultAsync(w => w.PolicyId == requete.IdPolice);
                ValiderPresencePolice(police);

                // With an IdPlacement, that single placement is removed and the platform is marked
                // obsolete. Without one, every placement is removed and the platform is not marked
                // obsolete.
                if (requete.IdPlacement.HasValue)
                {
                    IPAPlacement placement = police.IPAPlacements.FirstOrDefault(p => p.IdPlacement == requete.IdPlacement);
                    if (placement == null)
                    {
                        throw new ServiceException(Resources.journal_0071);
                    }
                    police.IPAPlacements.Remove(placement);
                    // Remove on the set marks the row as deleted. Taking it out of the navigation
                    // collection alone would only sever the relationship.
                    contexteBD.IPAPlacement.Remove(placement);
                    _servicePolice.RendrePlateformeObsolete(police, contexteBD);

                }
                else
                {
                    // ToList iterates over a copy. Removing a tracked placement from the set can
                    // also take it out of police.IPAPlacements, which would change the collection
                    // during the loop.
                    foreach (IPAPlacement placement in police.IPAPlacements.ToList())
                    {
                        contexteBD.IPAPlacement.Remove(placement);
                    }
                    // Clears the in-memory collection, which is now empty whether or not the set
                    // removals already emptied it.
                    police.IPAPlacements.Clear();
                }
                
                // The caller's flag decides whether the policy service sends a notification.
                // InitialiserFondPlacement passes true.
                await _servicePolice.InvaliderCalculsEtSauvegarder(police, contexteBD, requete.EffectuerNotification);

                return new ReponseService<SupprimerFondPlacementReponse>()
                {
                    EstSucces = true,
                    Donnees = new SupprimerFondPlacementReponse()
                };
            }
        }

        /// <summary>
        /// Obtients les fonds de placements pour le contrat du régime 5
        /// </summary>
        /// <param name="requete">Requête du fond de placement</param>
        /// <returns>La liste des fonds de placements</returns>
        public ReponseService<ObtenirFondsPlacementReponse> ObtenirFondsPlacement(ObtenirFondsPlacementRequete requete)
        {
            // A language is required, because fund names are trimmed to that language below.
            if (string.IsNullOrEmpty(requete.Langue))
            {
                throw new ServiceException(Resources.journal_0070);
            }

            using (IIPAFendeVanDbContext contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Shared))
            {
                ConfigurerContexte(contexteBD);

                // Attention : on ne doit pas utiliser '.Include()' avec le 'Linq.Select()' simultanément (dans la même requête 'Linq')
                IPAPolicyEx police = contexteBD.IPAPolicyEx.AsNoTracking().Include(i => i.IPAPlacements.Select(p => p.IPAFonds.IPAFondsNoms)).FirstOrDefault(w => w.PolicyId == requete.IdPolice);
                // Throws for an unknown policy before the placement loop runs.
                ValiderPresencePolice(police);

                foreach (IPAPlacement placement in police.IPAPlacements)
                {
                    // From each fund's loaded names, the first name whose language differs from
                    // the request is dropped. With AsNoTracking, this change stays in memory and
                    // is never written back.
                    placement.IPAFonds.IPAFondsNoms.Remove(placement.IPAFonds.IPAFondsNoms.FirstOrDefault(p => p.CodeLangue != requete.Langue));
                }

                // Placements are sorted by Ordre, which AjouterFondPlacement relies on when it
                // takes the last one as the highest order.
                return new ReponseService<ObtenirFondsPlacementReponse>()
                {
                    EstSucces = true,
                    Donnees = new ObtenirFondsPlacementReponse()
                    {
                        ListePlacement = police.IPAPlacements.OrderBy(p => p.Ordre).ToList()
                    }
                };
            }
        }

        #region constructeur

        /// <summary>
        /// Constructeur par paramètre de la classe
        /// </summary>
        /// <param name="dbContextFactory">Contexte de la base de données</param>
        /// <param name="outilsEstObsolete">Outils des estimations obsolètes</param>
        /// <param name="servicePolice">Service des polices</param>
        /// <param name="mediateur">Médiateur des notifications</param>
        public Placement(IFendeVanDbContextFactory dbContextFactory, IOutilsEstObsolete outilsEstObsolete, IPolice servicePolice, IMediator mediateur)
        {
            _dbContextFactory = dbContextFactory;
            _outilsEstObsolete = outilsEstObsolete;
            _servicePolice = servicePolice;
            _mediateur = mediateur;
        }

        #endregion

        #region méthodes privées

        /// <summary>
        /// Configure le contexte de la base de données
        /// </summary>
        /// <param name="contexteBD">Le contexte de la base de données</param>
        private void ConfigurerContexte(IIPAFendeVanDbContext contexteBD)
        {
            // With no proxies and no lazy loading, entities are plain objects, and navigation
            // properties are filled only by Include. Any navigation a query does not include stays
            // empty or null.
            contexteBD.Configuration.ProxyCreationEnabled = false;
            contexteBD.Configuration.LazyLoadingEnabled = false;
        }

        /// <summary>
        /// Valide la validité de la police
        /// </summary>
        /// <param name="police">La police à valider</param>
        private void ValiderPresencePolice(Policy police)
        {
            // Takes the base Policy type so it also rejects a failed cast to IPAPolicyEx, which
            // yields null.
            if (police == null)
            {
                throw new ServiceException(Resources.journal_0004);
            }
        }

        #endregion
    }
}
