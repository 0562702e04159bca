using System;
using System.Data.Entity;
using System.Linq;
using VALVIVIO.IPA.Service.Utilitaire.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Utilitaire.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Utilitaire.Properties;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;

namespace VALVIVIO.IPA.Service.Utilitaire.BusinessComponent
{
	/// <summary>
	/// Classe de composant pour les éléments de l'illustration.
	/// </summary>
	public class UtilitaireIllustration : IUtilitaireIllustration
	{
		#region Champs privés

		private readonly Interface.Assembleur.IUtilitaireIllustration _asObtenirEstObsoleteRequete;
		private readonly IFendeVanDbContextFactory _dbContextFactory;


		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="UtilitaireIllustration"/>.
		/// </summary>
		/// <param name="asObtenirEstObsoleteRequete">Dépendance pour l'assembleur.</param>
		/// <param name="dbContextFactory">Dépendance pour la connection à la base de données.</param>
		public UtilitaireIllustration(Interface.Assembleur.IUtilitaireIllustration asObtenirEstObsoleteRequete,
		                              IFendeVanDbContextFactory dbContextFactory)
		{
			_asObtenirEstObsoleteRequete = asObtenirEstObsoleteRequete;
			_dbContextFactory = dbContextFactory;
		}

		#endregion

		#region Methode publique

		/// <summary>
		/// Opération permettant d'obtenir les informations de la police d'assurance associé à un id.
		/// </summary>
		/// <param name="policeId">Identifiant de la police d'assurance.</param>
		/// <returns>Est obsolète.</returns>
		public ReponseService<IObtenirEstObsoleteReponse> ObtenirEstObsolete(int policeId)
		{
			// The factory result is cast to IPAFendeVanDbContext, so a context of any
			// other type throws InvalidCastException before any query runs.
			using (var dbContext = (IPAFendeVanDbContext) _dbContextFactory.Get(SchemaName.Outil_Illustration))
			{
				// With proxies and lazy loading off, the policy comes back as a plain entity whose
				// navigation properties stay unloaded unless they are explicitly included.
				dbContext.Configuration.ProxyCreationEnabled = false;
				dbContext.Configuration.LazyLoadingEnabled = false;

				//Recherche la police d'assurance sur le polID souhaité
				var policyBD = dbContext.IPAPolicyEx.AsNoTracking().FirstOrDefault(c => c.PolicyId == policeId);

				//Vérifie que la police d'assurance a été trouvée
				if (policyBD == null)
				{
					// The same not-found message is used by all three policy operations.
					throw new ServiceException(Resources.journal_0007);
				}

				return new ReponseService<IObtenirEstObsoleteReponse>
				{
					EstSucces = true,
					Donnees = _asObtenirEstObsoleteRequete.AssemblerObtenirEstObsolete(policyBD)
				};
			}
		}

		/// <summary>
		/// Opération permettant de mettre à jour l'information EstObsolete de la police d'assurance associé à un id.
		/// </summary>
		/// <param name="policeId">Identifiant de la police d'assurance.</param>
		/// <param name="estObsolete">EstObsolete.</param>
		/// <returns>Service réponse.</returns>
		public ReponseService ModifierEstObsolete(int policeId, bool estObsolete)
		{
			using (var dbContext = (IPAFendeVanDbContext) _dbContextFactory.Get(SchemaName.Outil_Illustration))
			{
				dbContext.Configuration.ProxyCreationEnabled = false;
				dbContext.Configuration.LazyLoadingEnabled = false;


				// This query is tracked, unlike the read operations, so that SaveChanges can
				// detect the flag change. Adding AsNoTracking here would make the update silently
				// do nothing.
				var policyBD = dbContext.IPAPolicyEx.FirstOrDefault(p => p.PolicyId == policeId);
				if (policyBD == null)
				{
					throw new ServiceException(Resources.journal_0007);
				}
				policyBD.EstObsolete = estObsolete;
				// This runs even when the flag already has the requested value. In that case
				// Entity Framework finds no change and writes nothing.
				dbContext.SaveChanges();
			}

			var reponse = new ReponseService
			              {
				              EstSucces = true
			              };

			return reponse;
		}

		/// <summary>
		/// Opération permettant d'obtenir les informations de la police d'assurance associé à un id.
		/// </summary>
		/// <param name="policeId">Identifiant de la police d'assurance.</param>
		/// <returns>Est obsolète.</returns>
		public ReponseService<IObtenirEstObsoleteReponse> ObtenirPlateformeEstObsolete(int policeId)
		{
			using (var dbContext = (IPAFendeVanDbContext) _dbContextFactory.Get(SchemaName.Outil_Illustration))
			{
				dbContext.Configuration.ProxyCreationEnabled = false;
				dbContext.Configuration.LazyLoadingEnabled = false;

				//Recherche la police d'assurance sur le polID souhaité
				var policyBD = dbContext.IPAPolicyEx.AsNoTracking().FirstOrDefault(c => c.PolicyId == policeId);

				//Vérifie que la police d'assurance a été trouvée
				if (policyBD == null)
				{
					throw new ServiceException(Resources.journal_0007);
				}

				return new ReponseService<IObtenirEstObsoleteReponse>
				{
					EstSucces = true,
					Donnees = _asObtenirEstObsoleteRequete.AssemblerObtenirPlateformeEstObsolete(policyBD)
				};
			}
		}

		#endregion

		#region Methode publique

		/// <summary>
		/// Méthode permettant d'obtenir le numéro de couverture de type P d'une couverture.
		/// </summary>
		/// <param name="coverage">La couverture.</param>
		/// <returns>Le numéro de couverture.</returns>
		public ReponseService<int?> ObtenirNoCouverture(FendeVan.Core.Models.Coverage coverage)
		{
			//Variable locale
			int coverageID;
			// A child coverage is numbered by its parent, so both the id and the type come from
			// the parent.
			CoverageType typeCouverture;

			//Recherche l'id de la couverture
			if (coverage.ParentCoverageId == null)
			{
				coverageID = coverage.CoverageId;
				typeCouverture = coverage.CoverageType;
			}
			else
			{
				// The parent must be present in coverage.Policy.Coverages. Otherwise coveragePere
				// is null and the next line throws NullReferenceException.
				coverageID = (int) coverage.ParentCoverageId;
				var coveragePere = coverage.Policy.Coverages.Where(x => x.CoverageId == coverageID).FirstOrDefault();
				typeCouverture = coveragePere.CoverageType;
			}

			// This is a zero-based position among the policy's coverages of the same type, ordered
			// by CoverageId. For example, with ids 5, 9 and 12, coverage 9 gives 1, and a child of
			// 12 gives 2. IndexOf returns -1, not null, when nothing matches. coverage.Policy and
			// its Coverages must already be loaded.
			return new ReponseService<int?>
			{
				EstSucces = true,
				Donnees = coverage.Policy.Coverages.Where(c => c.CoverageType == typeCouverture)
				                  .OrderBy(c => c.CoverageId)
				                  .ToList()
				                  .IndexOf(coverage.Policy.Coverages.FirstOrDefault(fod => fod.CoverageId == coverageID))
			};
		}

		/// <summary>
		/// Méthode permettant d'obtenir le numéro de couverture de type P d'une couverture.
		/// </summary>
		/// <param name="police">Police.</param>
		/// <param name="idProtection">Id protection.</param>
		/// <returns>Le numéro de couverture.</returns>
		public ReponseService<int?> ObtenirNoCouverture(FendeVan.Core.Models.Policy police, int idProtection)
		{
			// Unlike the other overload, this counts only Protection coverages, in the
			// collection's enumeration order, not ordered by id. For example, with protections in
			// order 12, 5, 9, idProtection 9 gives 2. An id that is not a Protection yields null.
			return new ReponseService<int?>
			{
				EstSucces = true,
				Donnees = police.Coverages.Where(x => x.CoverageType == CoverageType.Coverage)
				                .Select((x, i) => new { CoverageId = x.CoverageId, Index = i })
				                .FirstOrDefault(x => x.CoverageId == idProtection)?.Index
			};
		}

        #endregion
    }
}
