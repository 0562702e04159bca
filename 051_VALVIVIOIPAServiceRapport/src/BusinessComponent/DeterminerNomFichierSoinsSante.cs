/*
 * For the platform code in PLATEFORME_SOINS_SANTE, tags each description with its rider regime and
 * builds an exclusion copy of it. It then appends a "ServiceAssistance" entry, followed by all the
 * copies. Example: A with regime R and B with no regime become A "_R", B unchanged,
 * ServiceAssistance, A copy "_R_EXCL", B copy "_EXCL".
 */
using System.Collections.Generic;
using System.Xml.Linq;
using VALVIVIO.IPA.Service.Rapport.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Rapport.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Rapport.BusinessComponent
{
    public class DeterminerNomFichierSoinsSante : ITraitementListeDescription
    {
        private const string PLATEFORME_SOINS_SANTE = "1037400005";

        public int Sequence => 400;

        public void Traiter(XDocument xml111, LinkedList<DescriptionInfo> listeDescriptions, ContexteTextesSensibilisation contexte)
        {
            if (contexte.Plateforme == PLATEFORME_SOINS_SANTE)
            {
                // Copies are gathered separately because adding to the LinkedList inside the
                // foreach would make its enumerator throw.
                var listeFichierExclusion = new List<DescriptionInfo>();

                foreach (var desc in listeDescriptions)
                {
                    string regimeProtection = contexte.Protections[desc.CouvertureId].RegimeAvenant;
                    string codePr = contexte.Protections[desc.CouvertureId].CodeProtection;

                    var descriptionForcerTout = desc.Cloner();

                    // A null regime leaves the original's existing suffix untouched.
                    if (regimeProtection != null)
                    {
                        desc.SuffixeVariationDescription = $"_{regimeProtection}";
                    }
  
                    descriptionForcerTout.SuffixeVariationDescription = regimeProtection != null ? $"_{regimeProtection}_EXCL" : "_EXCL";

                    listeFichierExclusion.Add(descriptionForcerTout);
                }

                listeDescriptions.AddLast(new DescriptionInfo()
                {
                    NomFichier = "ServiceAssistance",
                });

                foreach (var fichier in listeFichierExclusion)
                {
                    listeDescriptions.AddLast(fichier);
                }

            }
        }
    }
}
