/*
 * Adds variation suffixes to the descriptions of non-principal protections before file names are
 * built. The main protection's family decides whether every such entry gets "_SAS". Each
 * protection flagged EstAvenantPPPH first gets "_" plus its PeriodePhSommaire. A protection with
 * no matching description is skipped.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Rapport.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Rapport.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Rapport.BusinessComponent
{
    public class DeterminerNomFichierAvenants : ITraitementListeDescription
    {
        private readonly IProduitProtection _produitProtection;

        public DeterminerNomFichierAvenants(IProduitProtection produitProtection)
        {
            _produitProtection = produitProtection;
        }

        public int Sequence => 500;

        public void Traiter(XDocument xml111, LinkedList<DescriptionInfo> listeDescriptions, ContexteTextesSensibilisation contexte)
        {
            // First throws when no protection is flagged as principal.
            var protectionPrincipale = contexte.Protections.First(x => x.Value.EstProtectionPrincipale).Value;
            var famille = _produitProtection.ObtenirFamilleSelonShortname(protectionPrincipale.ShortName).Donnees;
            string suffixeSAS = (int) famille == 1037441000 ? "_SAS" : string.Empty;
            foreach (var protection in contexte.Protections.Where(x => !x.Value.EstProtectionPrincipale))
            {
                var description = listeDescriptions.FirstOrDefault(x => x.CouvertureId == protection.Key);
                var suffixeAvenant = protection.Value.EstAvenantPPPH
                                     ? $"_{protection.Value.PeriodePhSommaire}"
                                     : string.Empty;

                if (description != null)
                {
                    // Appended to any suffix already present. Example: PeriodePhSommaire 10 under
                    // family 1037441000 gives "_10_SAS", while a rider without the flag gets just
                    // "_SAS".
                    description.SuffixeVariationDescription += $"{suffixeAvenant}{suffixeSAS}";
                }
            }
        }
        
    }
}
