/*
 * Gives each description its final file name. Entries still without a name get either the
 * protection's numeric ProductCode or its ShortName. Duplicates are then dropped, and finally
 * every entry's name gets its variation and version suffixes appended. Deduplication works on the
 * unsuffixed names, so the key, not the final string, decides what counts as a duplicate.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using VALVIVIO.IPA.Service.Rapport.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Rapport.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Rapport.BusinessComponent
{
    public class AssignerNomFichier : ITraitementListeDescription
    {
        public int Sequence => 600;

        public void Traiter(XDocument xml111, LinkedList<DescriptionInfo> listeDescriptions, ContexteTextesSensibilisation contexte)
        {
            bool contientCSO = false; // Certains CSO utilisent le <ProductCode> au lieu du <ShortName> 
            // Only entries whose name is null or empty are filled here.
            foreach (var description in listeDescriptions.Where(x => string.IsNullOrEmpty(x.NomFichier)))
            {
                var protection = contexte.Protections[description.CouvertureId];
                var conditionCI = contexte.Plateforme == "1037400001" && protection.CategorieProduit == "CI";
                var conditionParticipante = (contexte.Plateforme == "1037400003");
                var conditionCSO = contexte.Plateforme == "1037400005";
                var conditionAvenant = !protection.EstProtectionPrincipale;
                contientCSO |= conditionCSO;

                // The ProductCode is used for platform "1037400001" products of category "CI", for
                // every protection on platforms "1037400003" and "1037400005", and for every
                // non-principal protection. A principal protection on any other platform uses its
                // ShortName.
                if (conditionCI || conditionParticipante || conditionAvenant || conditionCSO) 
                { 
                    description.NomFichier = ((int)protection.ProductCode).ToString();
                }
                else 
                { 
                    description.NomFichier = description.ShortName;
                }
            }

            SupprimerDoublons(listeDescriptions, contexte.Plateforme);

            foreach (var description in listeDescriptions)
            {
                description.NomFichier = string.Format("{0}{1}{2}",
                                                       description.NomFichier,
                                                       description.SuffixeVariationDescription,
                                                       description.SuffixeVersionTexte);
            }
        }

        /// <summary>
        /// Keeps the first entry for each key and removes later ones in place. Next is saved before
        /// a removal because a removed node no longer links to the rest. Example with name "123"
        /// and version "_2": on most platforms, variations "_A" and "" both give the key "123_2",
        /// so the second entry is removed. On platform "1037400005", the keys are "123_2_A" and
        /// "123_2", so both stay.
        /// </summary>
        private static void SupprimerDoublons(LinkedList<DescriptionInfo> listeDescriptions, string plateforme)
        {
            var descriptionVus = new HashSet<string>();
            var position = listeDescriptions.First;

            while (position != null)
            {
                var suivant = position.Next;

                string key;

                if (plateforme == "1037400005")
                {
                    key = string.Format("{0}{1}{2}",
                                        position.Value.NomFichier,
                                        position.Value.SuffixeVersionTexte,
                                        position.Value.SuffixeVariationDescription);
                }
                else
                {
                    key = string.Format("{0}{1}",
                                        position.Value.NomFichier,
                                        position.Value.SuffixeVersionTexte);
                }

                if (descriptionVus.Contains(key))
                {
                    listeDescriptions.Remove(position);
                }
                else
                {
                    descriptionVus.Add(key);
                }

                position = suivant;
            }
        }
    }
}
