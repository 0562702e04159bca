/*
 * Wraps the utility component's read and write of a policy's obsolete flag, turning each
 * unsuccessful response into a generic Exception with a fixed message. The read returns the flag
 * only when the response succeeds, and the write returns nothing.
 */
using System;
using FendeVan.Clients.Quanedor.Web.Assembleurs.Interface;
using FendeVan.Clients.Quanedor.Web.BusinessWorkflow.Interface;
using IUtilitaireIllustrationBC = VALVIVIO.IPA.Service.Utilitaire.Interface.BusinessComponent.IUtilitaireIllustration;

namespace FendeVan.Clients.Quanedor.Web.BusinessWorkflow
{
    public class UtilitaireIllustration: IUtilitaireIllustration
    {
        private readonly IUtilitaireIllustrationBC _bcUtilitaireIllustration;
        private readonly IAssembleurUtilitaireIllustrationRequete _asUtilitaire;


        public UtilitaireIllustration(IUtilitaireIllustrationBC bcUtilitaireIllustration, IAssembleurUtilitaireIllustrationRequete asUtilitaire)
        {
            _bcUtilitaireIllustration = bcUtilitaireIllustration;
            _asUtilitaire = asUtilitaire;
        }

        /// <summary>
        /// The service response is checked for success before its Donnees is read. A failed
        /// response throws a generic Exception whose message names the call.
        /// </summary>
        public bool ObtenirEstObsolete(int policeId)
        {
            var reponse = _bcUtilitaireIllustration.ObtenirEstObsolete(policeId);

            if (reponse.EstSucces)
            {
                return reponse.Donnees.EstObsolete;
            }

            throw new Exception("Erreur lors de l'appel du service ObtenirEstObsolete");
        }

        /// <summary>
        /// A failed update throws, so when this method returns normally, the service reported
        /// success.
        /// </summary>
        public void ModifierEstObsolete(int policeId, bool estObsolete)
        {
            var reponse = _bcUtilitaireIllustration.ModifierEstObsolete(policeId, estObsolete);

            if (!reponse.EstSucces)
            {
                throw new Exception("Erreur lors de l'appel du service ModifierEstObsolete");
            }
        }
    }
}
