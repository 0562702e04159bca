/*
 * Walks the linked list in order and gives each description a suffix taken from the first GMGE, OA
 * or OS option on its coverage. The two flags let the OS suffix and the OA suffix each go to only
 * one description. Whichever of the two comes first also takes in the other code when another
 * coverage with the same short name carries it, giving "_OS_OA" or "_OA_OS". After each matching
 * description, every other entry with the same ShortName and SuffixeVersionTexte is removed, so
 * that description stands alone for its pair. Runs at Sequence 300.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using VALVIVIO.IPA.Service.Rapport.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Rapport.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Rapport.BusinessComponent
{
    public class DeterminerNomFichierProtectionAvecOption : ITraitementListeDescription
    {
        private static readonly HashSet<string> _codesProtectionATraiter = new HashSet<string>() { "GMGE", "OA", "OS" };

        public int Sequence => 300;

        public void Traiter(XDocument xml111, LinkedList<DescriptionInfo> listeDescriptions, ContexteTextesSensibilisation contexte)
        {
            var ajouteSuffixOS = false;
            var ajouteSuffixOA = false;
            // Next is read only after any removals; LinkedList keeps Next current, so nodes
            // deleted further ahead are skipped. The current node itself is never removed, so the
            // walk stays valid.
            for (var iterateur = listeDescriptions.First; iterateur != null; iterateur = iterateur.Next)
            {
                var desc = iterateur.Value;
                var contexteProtection = contexte.Protections[desc.CouvertureId];

                //obtenir le premier code de protection selon tes codes catalog a traiter ci-haut
                var codeProtection = ObtenirCodeProtectionPremiereOption(contexte, contexteProtection);


                if (codeProtection != null)
                {
                    // GMGE sets no flag, so any number of descriptions can receive it, and it is
                    // never combined with OA or OS.
                    switch (codeProtection)
                    {
                        case "GMGE":
                            {
                                desc.SuffixeVariationDescription = "_GMGE";
                                break;
                            }
                        case "OS":
                            {
                                if (!ajouteSuffixOS) //lorsqu'une option PRET est présente avec l'option ASL on doit mettre avant le shortname le suffix _OS
                                {
                                    desc.SuffixeVariationDescription = "_OS";
                                    ajouteSuffixOS = true;

                                    // Example: coverages A and B share short name X; A has an OS
                                    // option and B has an OA option. At A no OA suffix exists yet
                                    // and B is found, so A gets "_OS_OA" and the OA flag is set.
                                    // If B is still in the list when it is reached, its OA case
                                    // does nothing and its suffix stays as it was.
                                    var existePretShortName = ajouteSuffixOA ? false : PresenceCodeProtectionPourShortname("OA", contexte, contexteProtection);

                                    if (existePretShortName)
                                    {
                                        desc.SuffixeVariationDescription = "_OS_OA";
                                        ajouteSuffixOA = true;
                                    }
                                }
                                break;
                            }
                        case "OA":
                            {
                                if (!ajouteSuffixOA) //lorsqu'une option PRET est présente avec l'option ASL on doit mettre avant le shortname le suffix _OA
                                {
                                    desc.SuffixeVariationDescription = "_OA";
                                    ajouteSuffixOA = true;

                                    var existeAslShortName = ajouteSuffixOS ? false : PresenceCodeProtectionPourShortname("OS", contexte, contexteProtection);

                                    if (existeAslShortName)
                                    {
                                        desc.SuffixeVariationDescription = "_OA_OS";
                                        ajouteSuffixOS = true;
                                    }
                                }
                                break;
                            }

                    }

                    // This runs for every description with a GMGE, OA or OS option, even when a
                    // flag blocked the suffix change, so later duplicates are pruned in either
                    // case.
                    SupprimerAutresDescriptionsAvecShortnameEtSuffix(listeDescriptions, iterateur);
                }
            }
        }

        /// <summary>
        /// Removes in place and caches Next before each Remove, because a removed node no longer
        /// links to the list. Entries are matched on SuffixeVersionTexte, not on the variation
        /// suffix set by Traiter.
        /// </summary>
        private static void SupprimerAutresDescriptionsAvecShortnameEtSuffix(LinkedList<DescriptionInfo> listeDescriptions, LinkedListNode<DescriptionInfo> iterateurCourant)
        {
            LinkedListNode<DescriptionInfo> iterateurSupprimer = listeDescriptions.First;

            while (iterateurSupprimer != null)
            {
                LinkedListNode<DescriptionInfo> suivant = iterateurSupprimer.Next;

                if (iterateurSupprimer != iterateurCourant && iterateurSupprimer.Value.ShortName == iterateurCourant.Value.ShortName &&
                   iterateurSupprimer.Value.SuffixeVersionTexte == iterateurCourant.Value.SuffixeVersionTexte)
                {
                    listeDescriptions.Remove(iterateurSupprimer);
                }
                iterateurSupprimer = suivant;
            }
        }

        /// <summary>
        /// Returns the first option, in OptionIds order, whose CodeProtection is in the set; for
        /// example, options OS then GMGE yield "OS". Returns null when nothing matches or OptionIds
        /// is empty.
        /// </summary>
        private static string ObtenirCodeProtectionPremiereOption(ContexteTextesSensibilisation contexte, ContexteProtection protection)
        {
            foreach (var optionId in protection.OptionIds)
            {
                var protectionOption = contexte.ProtectionsParXMLId[optionId].CodeProtection;

                if (_codesProtectionATraiter.Contains(protectionOption))
                {
                    return protectionOption;
                }
            }
            return null;
        }

        private static bool PresenceCodeProtectionPourShortname(string codeProtectionRecherche, ContexteTextesSensibilisation contexte, ContexteProtection contexteProtection)
        {
            // Looks only at other coverages with the same short name, leaving out the current
            // coverage, and checks all of their options.
            var protectionsPreteOsLpd = contexte.Protections.Values.Where(x => x.ShortName == contexteProtection.ShortName && x.CoverageId != contexteProtection.CoverageId);

            foreach (var protection in protectionsPreteOsLpd)
            {
                foreach (var optionId in protection.OptionIds)
                {
                    var protectionOption = contexte.ProtectionsParXMLId[optionId].CodeProtection;

                    if (protectionOption == codeProtectionRecherche)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
