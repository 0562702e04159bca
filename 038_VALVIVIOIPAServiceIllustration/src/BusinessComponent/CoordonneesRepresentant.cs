/*
 * Reads and writes a representative's business card through an EF context that an injected factory
 * creates for each call, and converts between the card entity and the representative contact
 * interface through an injected assembler. Lookups by agent id load the card and its Agent without
 * tracking and take the first match. A missing card raises ServiceException with the same resource
 * message on both read paths. The update path validates its input, then loads an existing card by
 * card id or starts a new one, lets the assembler copy fields onto it, saves, and returns the
 * assembled result in a success response.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Illustration.Properties;

namespace VALVIVIO.IPA.Service.Illustration.BusinessComponent
{
    /// <summary>
    /// UsedImplicitly only tells JetBrains inspections that the class is created without a visible
    /// reference; it has no effect at runtime.
    /// </summary>
    [UsedImplicitly]
    public class CoordonneesRepresentant : Interface.BusinessComponent.ICoordonneesRepresentant
    {
        /// <summary>
        /// Le factory de contexte de BD.
        /// </summary>
        private readonly IFendeVanDbContextFactory dbContextFactory;

        /// <summary>
        /// L'assembleur pour les coordonnes du representant.
        /// </summary>
        private readonly VALVIVIO.IPA.Service.Illustration.Interface.Assembleur.ICoordonneesRepresentant coordonneesRepresentantAssembleur;

        /// <summary>
        /// Concrète d'une instance de la classe <see cref="CoordonneesRepresentant" />
        /// </summary>
        /// <param name="dbContextFactory">Factory de contexte de BD</param>
        /// <param name="coordonneesRepresentantAssembleur">Assembleur pour les coordonées du représentant</param>
        public CoordonneesRepresentant(IFendeVanDbContextFactory dbContextFactory, Interface.Assembleur.ICoordonneesRepresentant coordonneesRepresentantAssembleur)
        {
            this.dbContextFactory = dbContextFactory;
            this.coordonneesRepresentantAssembleur = coordonneesRepresentantAssembleur;
        }

        /// <see cref="Interface.BusinessComponent.ICoordonneesRepresentant.ObtenirBusinessCardParAgentId"/>
        public async Task<BusinessCard> ObtenirBusinessCardParAgentId(int agentId)
        {
            // The factory result is cast with "as", so a context that is not an
            // IIPAFendeVanDbContext becomes null and fails on first use rather than at
            // the cast.
            using (var contexteDB = dbContextFactory.Get() as IIPAFendeVanDbContext)
            {
                // AsNoTracking gives a detached entity, so edits a caller makes to the returned
                // card are not saved here; Include loads Agent in the same query, which matters
                // because the context is disposed before the caller reads the card.
                var carte = await contexteDB.IPABusinessCardsEx
                    .AsNoTracking()
                    .Include(x => x.Agent)
                    .FirstOrDefaultAsync(x => x.AgentId == agentId);

                if (carte == null)
                {
                    throw new ServiceException(Resources.journal_0001);
                }

                // Returns the entity itself, whereas ObtenirCoordonneesRepresentant returns an
                // assembled copy.
                return carte;
            }
        }

        /// <summary>
        /// Modifie les coordonnées d'un représentant passées en paramètre.
        /// </summary>
        /// <param name="representant">Les coordonnées du représentant à modifier</param>
        /// <returns>Le résultat de la modification du représentant</returns>
        public async Task<ReponseService<ICoordonneesRepresentant>> ModifierCoordonneesRepresentant(ICoordonneesRepresentant representant)
        {
            // A direct cast, so a context of another type throws here; the context is also opened
            // before validation, so rejected input still creates and disposes one.
            using (var contexteBD = (IPAFendeVanDbContext)dbContextFactory.Get())
            {
                // Without proxies or lazy loading, navigation properties stay unloaded when
                // accessed, and the card is a plain entity.
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                // Checks run in this order and the first failure throws, so a null request is
                // reported before a missing AgentId; IsNullOrEmpty lets whitespace-only names
                // through.
                if (representant == null)
                {
                    throw new ServiceException(Resources.journal_0040);
                }

                if (!representant.AgentId.HasValue)
                {
                    throw new ServiceException(Resources.journal_0037);
                }

                if (string.IsNullOrEmpty(representant.Prenom))
                {
                    throw new ServiceException(Resources.journal_0041);
                }

                if (string.IsNullOrEmpty(representant.Nom))
                {
                    throw new ServiceException(Resources.journal_0042);
                }

                var businessCardEF = new IPABusinessCardEx();

                if (!representant.EstNouveau)
                {
                    // An existing card is found by its card Id, not by AgentId; if no row matches,
                    // businessCardEF is null and the next line throws NullReferenceException.
                    businessCardEF = await contexteBD.IPABusinessCardsEx.FirstOrDefaultAsync(f => f.BusinessCardId == representant.Id);
                }

                // Set before the assembler runs, so the stored value is whatever the assembler
                // leaves.
                businessCardEF.DefaultCard = true;
                businessCardEF = this.coordonneesRepresentantAssembleur.AssemblerCoordonneesRepresentantVersBusinessCard(representant, businessCardEF);

                // Only a new card is added; an existing one was loaded with tracking, so
                // SaveChangesAsync picks up its edits as long as the assembler returns that same
                // instance.
                if (representant.EstNouveau)
                {
                    contexteBD.IPABusinessCardsEx.Add(businessCardEF);
                }

                await contexteBD.SaveChangesAsync();

                // Built after the save, so a database-generated key on a new card appears in
                // Donnees.
                return new ReponseService<ICoordonneesRepresentant>
                {
                    EstSucces = true,
                    Donnees = this.coordonneesRepresentantAssembleur.AssemblerCoordonneesRepresentant(businessCardEF),
                    Messages = new List<Message>()
                };
            }
        }

        public async Task<ICoordonneesRepresentant> ObtenirCoordonneesRepresentant(IObtenirBusinessCardParAgentIdRequete requete)
        {
            // Checked before any context is created, and it reuses the message for a missing
            // AgentId.
            if (requete == null)
            {
                throw new ServiceException(Resources.journal_0037);
            }

            using (var contexteBD = (IPAFendeVanDbContext)dbContextFactory.Get())
            {

                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                var carte = await contexteBD.IPABusinessCardsEx
                    .AsNoTracking()
                    .Include(x => x.Agent)
                    .Where(x => x.AgentId == requete.AgentId)
                    .FirstOrDefaultAsync();

                if (carte == null)
                {
                    throw new ServiceException(Resources.journal_0001);
                }

                // Unlike ObtenirBusinessCardParAgentId, the caller gets the assembler's interface
                // view rather than the entity.
                return this.coordonneesRepresentantAssembleur.AssemblerCoordonneesRepresentant(carte);
            }
        }
    }
}
