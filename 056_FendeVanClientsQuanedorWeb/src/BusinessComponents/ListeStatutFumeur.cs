/*
 * Builds the two smoker-status choices, keyed "1" and "2", for a given age, taking the display
 * labels from the Labels resources.
 */
using System.Collections.Generic;
using FendeVan.Clients.Quanedor.Web.BusinessComponents.Interface;
using FendeVan.Clients.Quanedor.Web.Properties;

namespace FendeVan.Clients.Quanedor.Web.BusinessComponents
{
    public class ListeStatutFumeur : IListeStatutFumeur
    {
        public Dictionary<string, string> FaireLaListe(int age)
        {
            Dictionary<string, string> statutFumeurs = new Dictionary<string, string>();

            // Any age under 18 gets the minor label set; 18 and above, including any value passed
            // unchecked, gets the adult labels. A missing resource key yields a null label.
            if (age < 18)
            {
                statutFumeurs.Add("1", Labels.ResourceManager.GetString("statut_fumeur_mineur.privilegie"));
                statutFumeurs.Add("2", Labels.ResourceManager.GetString("statut_fumeur_mineur.regulier"));
            }
            else
            {
                statutFumeurs.Add("1", Labels.ResourceManager.GetString("statut_fumeur.privilegie"));
                statutFumeurs.Add("2", Labels.ResourceManager.GetString("statut_fumeur.regulier"));
            }

            return statutFumeurs;
        }
    }
}
