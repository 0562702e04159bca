/*
 * Tells whether a product's entry in a lookup dictionary equals an expected value, falling back
 * from the most specific key to a catch-all key.
 */
using static VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.Taux
{
    public class EstTraitement<T>
    {
        /// <summary>
        /// Keys are tried in order: product with version, product alone, platform with family,
        /// platform alone, then the no-argument default. The first key present decides and later
        /// ones are ignored. Example: if both the product key and the platform key exist, only the
        /// product entry is compared. Returns null when no key matches, so callers can tell a
        /// missing entry from a false comparison.
        /// </summary>
        public bool? EstTypeTraitement(Dictionary<string, T> listeProduitsAdmissible, T expected, int? plateformeProduit, FamilleProtection? famille, string codeProduit, string codeVersionProduit)
        {
            bool? value = null;
            if (listeProduitsAdmissible.ContainsKey(CalculFactory.NomBindingCodeProduit(codeProduit, codeVersionProduit)))
            {
                value = listeProduitsAdmissible[CalculFactory.NomBindingCodeProduit(codeProduit, codeVersionProduit)].Equals(expected);
            }
            else if (listeProduitsAdmissible.ContainsKey(CalculFactory.NomBindingCodeProduit(codeProduit)))
            {
                value = listeProduitsAdmissible[CalculFactory.NomBindingCodeProduit(codeProduit)].Equals(expected);
            }
            else if (listeProduitsAdmissible.ContainsKey(CalculFactory.NomBindingPlateformeFamille(plateformeProduit, famille)))
            {
                value = listeProduitsAdmissible[CalculFactory.NomBindingPlateformeFamille(plateformeProduit, famille)].Equals(expected);
            }
            else if (listeProduitsAdmissible.ContainsKey(CalculFactory.NomBindingPlateformeFamille(plateformeProduit)))
            {
                value = listeProduitsAdmissible[CalculFactory.NomBindingPlateformeFamille(plateformeProduit)].Equals(expected);
            }
            else if (listeProduitsAdmissible.ContainsKey(CalculFactory.NomBindingPlateformeFamille()))
            {
                value = listeProduitsAdmissible[CalculFactory.NomBindingPlateformeFamille()].Equals(expected);
            }
            return value;
        }
    }
}
