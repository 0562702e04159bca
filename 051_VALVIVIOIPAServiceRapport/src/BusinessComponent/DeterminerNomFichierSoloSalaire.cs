/*
 * Sets the suffix "_PA" on every description whose coverage is the main protection. This happens
 * only for Solo policies whose occupation class equals PRODUCTEUR_AGRICOLE and whose main
 * protection's family, looked up by short name, is ASL. It matches the "_PA" text choice in
 * AjouterSensibilisationSoloSalaire and runs at Sequence 400.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Rapport.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Rapport.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Core;
using FendeVan.Clients.Quanedor.Core.Types.Enums;

namespace VALVIVIO.IPA.Service.Rapport.BusinessComponent
{
    public class DeterminerNomFichierSoloSalaire : ITraitementListeDescription
    {
        private readonly IProduitProtection _produitProtection;
        private const string PRODUCTEUR_AGRICOLE = "1037400001";

        public DeterminerNomFichierSoloSalaire(IProduitProtection produitProtection)
        {
            _produitProtection = produitProtection;
        }

        public int Sequence => 400;

        public void Traiter(XDocument xml111, LinkedList<DescriptionInfo> listeDescriptions, ContexteTextesSensibilisation contexte)
        {
            if (contexte.Plateforme == PolicyProductCode.Solo && contexte.OccupClass == PRODUCTEUR_AGRICOLE)
            {
                // First throws when no protection is flagged as main. The platform and occupation
                // checks run before it, so other contexts never reach it.
                ContexteProtection protectionPrincipale = contexte.Protections.First(x => x.Value.EstProtectionPrincipale).Value;

                var retour = _produitProtection.ObtenirFamilleSelonShortname(protectionPrincipale.ShortName);
                if (retour.Donnees == PolicyProductType.ASL)
                {
                    var descriptionProtectionMaladie = 
                        listeDescriptions
                            .Select(x => new { ElementListe = x, ElementXML111 = contexte.Protections[x.CouvertureId] })
                            .Where(x => x.ElementXML111.EstProtectionPrincipale)
                            .Select(x => x.ElementListe);

                    foreach (var desc in descriptionProtectionMaladie)
                    {
                        // Assignment replaces any earlier suffix instead of appending to it.
                        desc.SuffixeVariationDescription = "_PA";
                    }
                }
            }
        }
    }
}
