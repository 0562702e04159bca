/*
 * Read-side facade that returns a policy's professional information and its list of professions,
 * each wrapped in a ReponseService whose EstSucces is set to true. Every operation has two
 * overloads. One takes a context owned by the caller and passes it straight to the workflow
 * without disposing it. The other opens its own context from the factory, calls the first overload
 * and disposes the context once the result has been built. No exception is caught, so a workflow
 * failure propagates to the caller and never turns into a response with EstSucces false.
 */
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessWorkflow;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's

namespace VALVIVIO.IPA.Service.RenseignementsProfessionnels.Service
{
    /// <summary>
    /// Service pour les renseignements professionnels
    /// </summary>
    public class ObtenirRenseignementsProfessionnels : Interface.Service.IObtenirRenseignementsProfessionnels
    {
        /// <summary>
        /// Only the overloads that take no context use the factory, and they do so once per call.
        /// </summary>
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IObtenirRenseignementsProfessionnels _obtenirRenseignementsProfessionnels;
        private readonly IObtenirListeProfession _obtenirListeProfession;

        public ObtenirRenseignementsProfessionnels(IFendeVanDbContextFactory dbContextFactory, IObtenirRenseignementsProfessionnels obtenirRenseignementsProfessionnels, IObtenirListeProfession obtenirListeProfession)
        {
            _dbContextFactory = dbContextFactory;
            _obtenirRenseignementsProfessionnels = obtenirRenseignementsProfessionnels;
            _obtenirListeProfession = obtenirListeProfession;
        }

        #region Obtenir

        /// <summary>
        /// The caller keeps ownership of contexteBD, and this overload never disposes it. A null
        /// famille is passed unchanged to the workflow.
        /// </summary>
        public ReponseService<ReponseObtenirRenseignementsProfessionnels> Obtenir(int policeId, PolicyProductType? famille, IIPAFendeVanDbContext contexteBD)
        {
            var renseignementsProfessionnels = _obtenirRenseignementsProfessionnels.Obtenir(policeId, famille, contexteBD);

            return new ReponseService<ReponseObtenirRenseignementsProfessionnels>
            {
                EstSucces = true,
                Donnees = renseignementsProfessionnels
            };
        }

        public ReponseService<ReponseObtenirRenseignementsProfessionnels> Obtenir(int policeId, PolicyProductType? famille)
        {
            // The factory's result is cast through object because its static type is not known to
            // convert to IIPAFendeVanDbContext; if the instance does not implement it,
            // the cast throws InvalidCastException before the using block opens.
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(default(SchemaName)))
            {
                // The result is built inside the using block, so the workflow runs while the
                // context is still open, and the context is disposed as the method returns.
                return Obtenir(policeId, famille, contexteBD);
            }
        }

        #endregion Obtenir

        #region Obtenir Professions

        /// <summary>
        /// Unlike Obtenir, famille is required here. codeLangue is passed to the list workflow as
        /// is, without any check.
        /// </summary>
        public ReponseService<IEnumerable<ReponseObtenirInfoProfessionIndustrie>> ObtenirProfessions(int policeId, PolicyProductType famille, string codeLangue, IIPAFendeVanDbContext contexteBD)
        {
            var listeProfessions = _obtenirListeProfession.GenererListe(policeId, famille, codeLangue, contexteBD);

            return new ReponseService<IEnumerable<ReponseObtenirInfoProfessionIndustrie>>
            {
                EstSucces = true,
                Donnees = listeProfessions
            };
        }

        public ReponseService<IEnumerable<ReponseObtenirInfoProfessionIndustrie>> ObtenirProfessions(int policeId, PolicyProductType famille, string codeLangue)
        {
            // Opens a context for the default SchemaName value, and the using block disposes it
            // after the list has been produced.
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(default(SchemaName)))
            {
                return ObtenirProfessions(policeId, famille, codeLangue, contexteBD);
            }
        }

        #endregion Obtenir Professions
    }
}
