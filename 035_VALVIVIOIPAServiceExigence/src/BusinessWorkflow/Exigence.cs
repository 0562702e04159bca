/*
 * Builds the exigences reply for one policy. The business component turns the policy id into a
 * request, and a TPP service from the factory returns the XPert exigences for it. The component
 * then filters that result and adds extra financial exigences, and an assembler converts it into
 * the reply. The original request is used again to fill the per-insured grid.
 */
using VALVIVIO.IPA.Service.Exigence.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Exigence.Interface.BusinessEntity;

using VALVIVIO.IPA.Service.Exigence.Assembleur;

namespace VALVIVIO.IPA.Service.Exigence.BusinessWorkflow
{
    /// Classe de service Exigence
    public class Exigence : Interface.BusinessWorkflow.IExigence
    {
        #region Champs

        private readonly Interface.BusinessComponent.IExigence _bcExigence;
        private readonly IServiceTPPFactory _bcServiceTPPFactory;

        #endregion

        #region Constructeur

        /// <summary>
        /// Constructeur
        /// </summary>
        public Exigence(Interface.BusinessComponent.IExigence bcExigence, IServiceTPPFactory serviceTPPFactory)
        {
            this._bcExigence = bcExigence;
            this._bcServiceTPPFactory = serviceTPPFactory;
        }
        #endregion Constructeur

        #region Interface du service

        /// <summary>
        /// <para>Permet d'obtenir les exigences rencontrées pour les assurés</para>
        ///<para>[12-080] Ajout d'obtenir les exigences financières miniums</para>
        /// </summary>
        /// <param name="policyId">policyId les identifiant</param>
        /// <returns>IObtenirExigencesReply</returns>
        public IObtenirExigencesReply ObtenirExigences(int policyId)
        {
            IExigencesRequest request = this._bcExigence.ObtenirExigencesRequest(policyId);

            IServiceTPP service = _bcServiceTPPFactory.Obtenir();

            IExigencesReply result = service.ObtenirExigenceXPert(request);
            // The service reply is replaced by the filtered one, so every later step sees only
            // what FiltreExigencesInterne returns.
            result = this._bcExigence.FiltreExigencesInterne(result);

            // Its return value is not kept, so anything it adds must go into result itself, and it
            // runs before assembly.
            this._bcExigence.AjouterExigencesFinancieresSupplementaires(policyId, result);

            AssemblerObtenirExigencesReply assembleur = new AssemblerObtenirExigencesReply();
            IObtenirExigencesReply retour = assembleur.AssemblerRetour(result);

            // [12-080]
            // Obtention de la grille de l'assure
            retour.ListeGrilleParAssure = this._bcExigence.ObtenirGrilleMontantParAssure(request);
            // Only this line sets the grid; the assembler leaves it to this method.
            return retour;

        }
        #endregion
    }
}
