/*
 * Reads and writes a per-policy obsolete flag through IUtilitaireIllustration and keeps the last
 * known value for the current web request in HttpContext.Current.Items["EstObsolete"]. The setters
 * skip the service call when that entry already holds the target value. Every write updates both
 * the service and the entry, so later calls in the same request see it. All methods except
 * PlateformeEstObsolete need a live HttpContext.
 */
using FendeVan.Clients.Quanedor.Core.Interfaces;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories.Services;
using VALVIVIO.IPA.Service.Utilitaire.Interface.BusinessComponent;
using System.Web;

namespace FendeVan.Clients.Quanedor.Core.Tools
{
    public class OutilsEstObsolete : IOutilsEstObsolete
    {
        #region Business component

        /// <summary>
        /// This business component is the only persistent store the class writes to or reads from.
        /// </summary>
        private readonly IUtilitaireIllustration _bcUtilitaireIllustration;

        #endregion Business component

        #region Constructeur

        public OutilsEstObsolete(IUtilitaireIllustration bcUtilitaireIllustration)
        {
            this._bcUtilitaireIllustration = bcUtilitaireIllustration;
        }

        #endregion Constructeur

        /// <summary>
        /// Writes true unless this request has already recorded true; a missing entry also triggers
        /// the write. The policy id is fetched from the current information service only when a
        /// write happens.
        /// </summary>
        public void RendreObsolete(ICurrentInformationService _currentInformationService)
        {
            //Verifier si on passe par la section conseils (redirect à partir du calcul force mineur) si valeur est null
            if ((bool?)HttpContext.Current.Items["EstObsolete"] == null)
            {
                var policeId = _currentInformationService.GetPolicyId().Value;
                this.MAJEstObsolete(policeId, true);
            }
            else if ((bool?)HttpContext.Current.Items["EstObsolete"] == false)
            {
                var policeId = _currentInformationService.GetPolicyId().Value;
                this.MAJEstObsolete(policeId, true);
            }
        }

        /// <summary>
        /// Applies the same rule as the overload above, with a policy id supplied by the caller.
        /// </summary>
        public void RendreObsolete(int policeId)
        {
            if (HttpContext.Current.Items["EstObsolete"] == null || (bool?)HttpContext.Current.Items["EstObsolete"] == false)
            {
                this.MAJEstObsolete(policeId, true);
            }
        }

        public void RendreNonObsolete(ICurrentInformationService _currentInformationService)
        {
            //Verifier si on passe par la section conseils (redirect à partir du calcul force mineur) si valeur est null
            if ((bool?)HttpContext.Current.Items["EstObsolete"] == null)
            {
                var policeId = _currentInformationService.GetPolicyId().Value;
                this.MAJEstObsolete(policeId, false);
            }
            else if ((bool?)HttpContext.Current.Items["EstObsolete"] == true)
            {
                var policeId = _currentInformationService.GetPolicyId().Value;
                this.MAJEstObsolete(policeId, false);
            }
        }

        /// <summary>
        /// The two checks run in sequence. A write from the first sets the entry to false, so the
        /// second cannot fire in the same call and the service is written at most once.
        /// </summary>
        public void RendreNonObsolete(int policeId)
        {
            // Verifier que le champ est NULL pour etre false(considéré false)
            if ((bool?)HttpContext.Current.Items["EstObsolete"] == null)
            {
                this.MAJEstObsolete(policeId, false);
            }

            if ((bool?)HttpContext.Current.Items["EstObsolete"] == true)
            {
                this.MAJEstObsolete(policeId, false);
            }
        }

        /// <summary>
        /// Falls back to the service only while the request entry is empty. The fetched value is
        /// not stored, so each call before any write queries the service again.
        /// </summary>
        public bool EstObsolete(int policeId)
        {
            if ((bool?)HttpContext.Current.Items["EstObsolete"] == null)
            {
                return this.ObtenirEstObsolete(policeId);
            }

            return (bool?)HttpContext.Current.Items["EstObsolete"] ?? false;
        }

        /// <summary>
        /// Reads a separate platform-level flag straight from the service, bypassing the request
        /// entry.
        /// </summary>
        public bool PlateformeEstObsolete(int policeId)
        {
            return _bcUtilitaireIllustration.ObtenirPlateformeEstObsolete(policeId).Donnees.EstObsolete;
        }

        #region Methodes privées

        /// <summary>
        /// The service is updated before the request entry, so if ModifierEstObsolete throws, the
        /// entry keeps its previous value.
        /// </summary>
        private void MAJEstObsolete(int policeId, bool estObsolete)
        {
            _bcUtilitaireIllustration.ModifierEstObsolete(policeId, estObsolete);
            HttpContext.Current.Items["EstObsolete"] = estObsolete;
        }

        private bool ObtenirEstObsolete(int policeId)
        {
            return _bcUtilitaireIllustration.ObtenirEstObsolete(policeId).Donnees.EstObsolete;
        }

        #endregion Methodes privées
    }
}
