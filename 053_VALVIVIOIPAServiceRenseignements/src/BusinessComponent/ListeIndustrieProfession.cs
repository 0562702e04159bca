/*
 * Loads profession and industry reference data, with their per-language name rows, from the
 * database once in the constructor and keeps it in four dictionaries keyed by id. Every later
 * method reads only these dictionaries, so rows changed in the database after construction are not
 * seen by an instance. The lookup methods turn an unknown id into a ServiceException. The filter
 * methods return lazy sequences that can be chained before CreerListe hands each profession, its
 * industry and their names in one language to the injected assembler.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using VALVIVIO.IPA.Service.Core.Models.Tools;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.Assembleur;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;
using FendeVan.Core.Models.DatabaseContexts;

namespace VALVIVIO.IPA.Service.RenseignementsProfessionnels.BusinessComponent
{
    public class ListeIndustrieProfession : IListeIndustrieProfession
    {
        /// <summary>
        /// Used only by CreerListe, which calls it once per profession to build each response item.
        /// </summary>
        private readonly IReponseObtenirRenseignementsProfessionnels _assembleurReponseObtenirRenseignementsProfessionnels;

        /// <summary>
        /// Each value is a list built with ToList, so enumerating it later does not touch the
        /// context, which is disposed at the end of the constructor.
        /// </summary>
        private readonly Dictionary<int, IEnumerable<IEBT1021_ProfessionNom>> _cacheProfessionNom;
        private readonly Dictionary<int, IEnumerable<IEBT1019_IndustrieNom>> _cacheIndustrieNom;
        /// <summary>
        /// Profession entities, each with its industry loaded through Include so CreerListe can
        /// pass x.IEBT1018_Industrie without another query.
        /// </summary>
        private readonly Dictionary<int, Profession> _cacheProfessions;
        private readonly Dictionary<int, IEBT1018_Industrie> _cacheIndustries;

        public ListeIndustrieProfession(IReponseObtenirRenseignementsProfessionnels assembleurReponseObtenirRenseignementsProfessionnels, IFendeVanDbContextFactory dbContextFactory)
        {
            _assembleurReponseObtenirRenseignementsProfessionnels = assembleurReponseObtenirRenseignementsProfessionnels;

            // The context only lives for this block, so every query below must be fully
            // materialized by ToDictionary or ToList before it closes.
            using (var contexteBD = (IIPAFendeVanDbContext)dbContextFactory.Get(FendeVan.Core.Models.Constants.SchemaName.Schema_IPA))
            {
                // Example: three name rows for profession 5 become one entry, 5 mapped to a list
                // of those three rows. A profession with no name rows gets no key at all.
                _cacheProfessionNom = contexteBD.IEBT1021_ProfessionNom
                    .GroupBy(x => x.IdProfession)
                    .ToDictionary(x => x.Key, x => (IEnumerable<IEBT1021_ProfessionNom>)x.AsEnumerable().ToList());
                _cacheIndustrieNom = contexteBD.IEBT1019_IndustrieNom
                    .GroupBy(x => x.IdIndustrie)
                    .ToDictionary(x => x.Key, x => (IEnumerable<IEBT1019_IndustrieNom>)x.AsEnumerable().ToList());
                // ToDictionary throws if two rows share the same id.
                _cacheProfessions = contexteBD.IEBT1020_Profession.AsNoTracking().Include(x => x.IEBT1018_Industrie).ToDictionary(x => x.IdProfession, x => x);
                _cacheIndustries = contexteBD.IEBT1018_Industrie.AsNoTracking().ToDictionary(x => x.IdIndustrie, x => x);
            }
        }

        #region Obtenir des enregistrements uniques

        public IEnumerable<Profession> ObtenirProfessions()
        {
            // Returns the cached entity instances, so every caller shares the same objects.
            return _cacheProfessions.Values;
        }

        public Profession ObtenirProfession(int idProfession)
        {
            Profession retVal;
            // An unknown id is reported as a ServiceException with the id in the message, not as a
            // KeyNotFoundException.
            if (!_cacheProfessions.TryGetValue(idProfession, out retVal))
            {
                throw new ServiceException($"La profession avec l'id {idProfession} n'existe pas.");
            }
            return retVal;
        }

        public IEnumerable<IEBT1021_ProfessionNom> ObtenirProfessionNoms(int idProfession)
        {
            IEnumerable<IEBT1021_ProfessionNom> retVal;

            // This also throws for an existing profession that has no name rows, because grouping
            // only creates keys for ids that have rows.
            if (!_cacheProfessionNom.TryGetValue(idProfession, out retVal))
            {
                throw new ServiceException($"Aucun enregistrement dans ProfessionNom n'existe avec l'id {idProfession}.");
            }
            return retVal;
        }

        public IEBT1018_Industrie ObtenirIndustrie(int idIndustrie)
        {
            IEBT1018_Industrie retVal;
            if (!_cacheIndustries.TryGetValue(idIndustrie, out retVal))
            {
                throw new ServiceException($"L'industrie avec l'id {idIndustrie} n'existe pas.");
            }
            return retVal;
        }

        public IEnumerable<IEBT1019_IndustrieNom> ObtenirIndustrieNoms(int idIndustrie)
        {
            IEnumerable<IEBT1019_IndustrieNom> retVal;

            if (!_cacheIndustrieNom.TryGetValue(idIndustrie, out retVal))
            {
                throw new ServiceException($"Aucun enregistrement dans IndustrieNom n'existe avec l'id {idIndustrie}.");
            }
            return retVal;
        }

        #endregion

        #region Filtres

        public IEnumerable<Profession> AppliquerFiltreInvaliditeEssentiel(IEnumerable<Profession> requeteProfessions)
        {
            // ListeApplicable 2 passes both this filter and AppliquerFiltreInvaliditeAutre, 1
            // passes only this one and 0 passes only the other, so any other value is dropped by
            // both.
            return requeteProfessions.Where(x => x.ListeApplicable == 1 || x.ListeApplicable == 2);
        }

        public IEnumerable<Profession> AppliquerFiltreInvaliditeAutre(IEnumerable<Profession> requeteProfessions)
        {
            return requeteProfessions.Where(x => x.ListeApplicable == 0 || x.ListeApplicable == 2);
        }

        public IEnumerable<Profession> AppliquerFiltreHorsCotationSpeciale(IEnumerable<Profession> requeteProfessions)
        {
            // Keeps professions whose effective date is today or earlier and whose expiration is
            // unset. Any expiration date, even a future one, excludes the profession. Because the
            // query is lazy, today is read when the result is enumerated.
            return requeteProfessions.Where(x => x.DateEffective <= DateTimeIPA.Today && x.DateExpiration == null);
        }

        #endregion

        /// <summary>
        /// Nothing runs until the result is enumerated, and then the assembler is called once per
        /// profession. The dictionary indexers throw KeyNotFoundException for a profession or
        /// industry with no name rows. If no row matches codeLangue, an empty sequence is passed on
        /// instead.
        /// </summary>
        public IEnumerable<ReponseObtenirInfoProfessionIndustrie> CreerListe(IEnumerable<Profession> requete, PolicyProductType famille, string codeLangue)
        {
            return requete.Select(x =>
                _assembleurReponseObtenirRenseignementsProfessionnels.AssemblerReponseInfoProfessionIndustrie(
                    famille, x, _cacheProfessionNom[x.IdProfession].Where(y => y.CodeLangue == codeLangue), x.IEBT1018_Industrie,
                    _cacheIndustrieNom[x.IdIndustrie].Where(y => y.CodeLangue == codeLangue)));
        }
    }
}
