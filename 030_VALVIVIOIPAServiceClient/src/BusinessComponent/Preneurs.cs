/*
 * Answers a request for a policy's policyholders, split into legal entities and individuals.
 * ObtenirPreneurs first confirms the policy exists using a short-lived context. It then gathers
 * legal entities from PersonneMorale and clients from the client service, keeps only those flagged
 * EstPreneur, and converts them through the two preneur assemblers. Finally it wraps the result
 * through the response assembler. The method runs to completion synchronously and returns a
 * completed task.
 */
using VALVIVIO.IPA.Service.Client.BusinessEntity;
using VALVIVIO.IPA.Service.Client.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Client.BusinessComponent
{
    public class Preneurs : IPreneurs
    {
        private IPersonneMorale _ServicePersonneMorale;
        private IClient _ServiceClient;
        private Interface.Assembleur.IInfoPreneurMorale asPreneurMorale;
        private Interface.Assembleur.IInfoPreneurPhysique asPreneurPhysique;
        private readonly IFendeVanDbContextFactory dbContextFactory;
        private readonly Interface.Assembleur.IPreneurs asPreneurs;

        /// <summary>
        /// Takes the concrete PersonneMorale and Client types but stores them through their
        /// interfaces.
        /// </summary>
        public Preneurs(PersonneMorale servicePersonneMorale, Client serviceClient, Interface.Assembleur.IInfoPreneurMorale asPreneurMorale, Interface.Assembleur.IInfoPreneurPhysique asPreneurPhysique, IFendeVanDbContextFactory dbContextFactory, Interface.Assembleur.IPreneurs asPreneurs)
        {
            _ServicePersonneMorale = servicePersonneMorale;
            _ServiceClient = serviceClient;
            this.asPreneurMorale = asPreneurMorale;
            this.asPreneurPhysique = asPreneurPhysique;
            this.dbContextFactory = dbContextFactory;
            this.asPreneurs = asPreneurs;
        }

        public async Task<ReponseService<Interface.BusinessEntity.Reponse.IObtenirPreneursReponse>> ObtenirPreneurs(IObtenirPreneursRequete requete)
        {
            // This context serves only the existence check and is disposed before the lists are
            // gathered; PersonneMorale opens its own context later.
            using (var contexteBD = (IPAFendeVanDbContext)dbContextFactory.Get(SchemaName.IPA))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                var policyEF = contexteBD.Policies.AsNoTracking().FirstOrDefault(c => c.PolicyId == requete.PoliceId);
                // A missing policy ends the request with a ServiceException rather than an
                // unsuccessful response.
                if (policyEF == null)
                {
                    throw new ServiceException(Properties.Resources.journal_0004);
                }
            }

            IInfoPreneurs infoPreneurs = new InfoPreneurs();

            infoPreneurs.ListeInfoPreneursMorales = ObtenirPreneursMorales(requete.PoliceId);
            infoPreneurs.ListeInfoPreneursPhysiques = ObtenirPreneursPhysiques(requete.PoliceId);

            // Success is set unconditionally and no messages are attached, so empty lists of
            // either kind still count as success.
            return new ReponseService<Interface.BusinessEntity.Reponse.IObtenirPreneursReponse>
            {
                EstSucces = true,
                Donnees = asPreneurs.AssemblerObtenirPreneursReponse(infoPreneurs)
            };
        }

        private IEnumerable<IInfoPreneurMorale> ObtenirPreneursMorales(int policeId)
        {
            var moraleInfos = _ServicePersonneMorale.ObtenirPersonneMorales(policeId);
            // Legal entities not flagged as policyholders are dropped; if none is flagged, the
            // list is empty.
            moraleInfos = moraleInfos.Where(w => w.EstPreneur).ToList();
            return asPreneurMorale.AssemblerPreneursMoral(moraleInfos);
        }

        private IEnumerable<IInfoPreneurPhysique> ObtenirPreneursPhysiques(int policeId)
        {

            var clientEligiblePAD = _ServiceClient.ObtenirClients(policeId);
            // Applies the same filter to individuals, keeping only clients whose EstPreneur is
            // true.
            clientEligiblePAD = clientEligiblePAD.Where(s => s.EstPreneur).ToList();
            return asPreneurPhysique.AssemblerPreneursPhysique(clientEligiblePAD);
        }
    }
}
