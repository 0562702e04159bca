using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using BusinessWorkflow = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using BusinessRequete = VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using BusinessEntity = VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using BusinessReponse = VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Constants;


namespace VALVIVIO.IPA.Service.Protection.Services
{
    public class Rente : Interface.Services.IRente
    {
        #region Fields

        /// <summary>
        /// This overload works in the caller's context and never disposes it, so the caller owns
        /// its lifetime.
        /// </summary>
        private readonly Interface.BusinessWorkflow.IMontantRenteMaximum _montantRenteMaximum;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        #endregion

        #region Constructeur

        /// <summary>
        /// Constructeur de la classe Rente qui instancie les dépendances de la classe.
        /// </summary>
        public Rente(Interface.BusinessWorkflow.IMontantRenteMaximum montantRenteMaximum,
            IFendeVanDbContextFactory dbContextFactory)
        {
            _montantRenteMaximum = montantRenteMaximum;
            _dbContextFactory = dbContextFactory;
        }

        #endregion

        #region Methodes

        /// <summary>
        /// Service qui effectue l'obtention du montant de rente
        /// </summary>
        /// <param name="requete">Représente les paramètres d'entrée du service</param>
        /// <param name="contexteBD">Représente le contexte de la base de données nécessaire pour les opérations de lecture</param>
        /// <returns></returns>
        public ReponseService<BusinessReponse.ObtenirMontantRenteMaximumReponse> ObtenirMontantRenteMaximum(
            BusinessRequete.ObtenirMontantRenteMaximumRequete requete, IIPAFendeVanDbContext contexteBD)
        {
            return new ReponseService<BusinessReponse.ObtenirMontantRenteMaximumReponse>
            {
                EstSucces = true,
                Donnees = _montantRenteMaximum.Obtenir(requete, contexteBD)
            };
        }

        /// <summary>
        /// Obtient le montant maximum d’indemnisation source selon les configurations du produit et le montant des autres indemnisations 
        /// </summary>
        /// <param name="requete"></param>
        /// <returns></returns>
        public ReponseService<BusinessReponse.ObtenirMontantRenteMaximumReponse> ObtenirMontantRenteMaximum(
            BusinessRequete.ObtenirMontantRenteMaximumRequete requete)
        {
            // The calculation runs synchronously, so the context opened here is disposed only
            // after the result is built and is never used after return.
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Ipa))
            {
                return ObtenirMontantRenteMaximum(requete, contexteBD);
            }
        }

        #endregion
    }
}
