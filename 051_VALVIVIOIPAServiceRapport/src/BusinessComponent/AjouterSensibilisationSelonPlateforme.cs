/*
 * Picks the awareness text placed first in the description list from the platform code, looking up
 * product data for two of the platforms. Codes "1037400002" and "1037400005" map straight to a
 * name. Code "1037400003" chooses between two texts from the main protection's product, and
 * "1037400004" chooses from the main protection's family. Any other code returns null, so nothing
 * is inserted.
 */
using System.Linq;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Rapport.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Rapport.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;

namespace VALVIVIO.IPA.Service.Rapport.BusinessComponent
{
    public class AjouterSensibilisationSelonPlateforme : AjouterSensibilisationBase
    {

        private const string NOM_FICHIER_VU = "TexteVieUniverselle";
        private const string NOM_FICHIER_EPARGNANT = "TexteViePartEpargnants";
        private const string NOM_FICHIER_FORTUNES = "TexteViePartFortunes";
        private const string NOM_FICHIER_SOLO_PROPRIO = "TexteSoloProprio";
        private const string NOM_FICHIER_SOLO_ESSENTIEL = "TexteSoloEssentiel";
        private const string NOM_FICHIER_SOINSSANTE = "TexteSoinsSante";
        
        private readonly IProduitProtection _produitProtection;

        public AjouterSensibilisationSelonPlateforme(IProduitProtection produitProtection)
        {
            _produitProtection = produitProtection;
        }

        public override int Sequence => 700;
        public override int PositionListe => 1;

        protected override string ObtenirNomSensibilisation(ContexteTextesSensibilisation contexte)
        {
            switch (contexte.Plateforme)
            {
                case "1037400002":
                    return NOM_FICHIER_VU;
                case "1037400003":
                    return DeterminerNomFichierParticipante(contexte);
                case "1037400004":
                    return DeterminerNomFichierInvalidite(contexte);
                case "1037400005":
                    return NOM_FICHIER_SOINSSANTE;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Requires a protection flagged as principal, since First throws otherwise. The family
        /// returned for its ShortName is compared as an int. Families other than the two listed
        /// return null, and no text is added.
        /// </summary>
        private string DeterminerNomFichierInvalidite(ContexteTextesSensibilisation contexte)
        {
            var protection = contexte.Protections.First(x => x.Value.EstProtectionPrincipale).Value;
            switch ((int)_produitProtection.ObtenirFamilleSelonShortname(protection.ShortName).Donnees)
            {
                case 1037443000:
                    return NOM_FICHIER_SOLO_PROPRIO;
                case 1037442000:
                    return NOM_FICHIER_SOLO_ESSENTIEL;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The product's OLifEExtension must be an IPACoverageProductOLifEExtension or the cast
        /// throws. An IPAIndicateurEpargnant of 1 selects the savers text, and any other value
        /// selects the other one. First throws if no protection is principal.
        /// </summary>
        private string DeterminerNomFichierParticipante(ContexteTextesSensibilisation contexte)
        {
            var protection = contexte.Protections.Values.First(x => x.EstProtectionPrincipale);
            var detailProduit = _produitProtection.ObtenirProduit(protection.ShortName);
            
            return ((IPACoverageProductOLifEExtension) detailProduit.Donnees.OLifEExtension).IPAIndicateurEpargnant == 1 ? NOM_FICHIER_EPARGNANT : NOM_FICHIER_FORTUNES;
        }
    }
}
