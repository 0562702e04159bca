/*
 * Picks the awareness text name for Solo policies whose main protection belongs to the ASL family,
 * as reported by the product service for that protection's short name; any other platform or
 * family yields null. Sequence and PositionListe are fixed overrides of the base class.
 */
using System.Linq;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Rapport.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core;

namespace VALVIVIO.IPA.Service.Rapport.BusinessComponent
{
    public class AjouterSensibilisationSoloSalaire : AjouterSensibilisationBase
    {
        private const string NOM_FICHIER_SOLO_SALAIRE = "TexteSoloSalaire";
        private const string PRODUCTEUR_AGRICOLE = "1037400001";
        private readonly IProduitProtection _produitProtection;

        public AjouterSensibilisationSoloSalaire(IProduitProtection produitProtection)
        {
            _produitProtection = produitProtection;
        }

        public override int Sequence
        {
            get { return 800; }
        }

        public override int PositionListe
        {
            get { return 1; }
        }

        protected override string ObtenirNomSensibilisation(ContexteTextesSensibilisation contexte)
        {
            if (contexte.Plateforme == PolicyProductCode.Solo)
            {
                // First throws InvalidOperationException when no protection is flagged as main, so
                // a Solo context must contain one; if several are flagged, the first in
                // enumeration order is used.
                ContexteProtection protectionPrincipale = contexte.Protections.First(x => x.Value.EstProtectionPrincipale).Value;

                var retour = _produitProtection.ObtenirFamilleSelonShortname(protectionPrincipale.ShortName);
                if (retour.Donnees == PolicyProductType.ASL)
                {
                    // When OccupClass equals PRODUCTEUR_AGRICOLE the name becomes
                    // "TexteSoloSalaire_PA"; any other class gives "TexteSoloSalaire".
                    return contexte.OccupClass == PRODUCTEUR_AGRICOLE ?
                        string.Format("{0}_PA", NOM_FICHIER_SOLO_SALAIRE) :
                        NOM_FICHIER_SOLO_SALAIRE;
                }
            }
            return null;
        }
    }
}
