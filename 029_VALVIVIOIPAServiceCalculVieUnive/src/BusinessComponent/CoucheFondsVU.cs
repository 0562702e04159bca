/*
 * Keeps, for each scenario, a set of fund layers, each held as a column of values read and written
 * by 1-based position. Layer n is stored at colsCoucheFondsVU[n - 1], and the layer count for
 * scenario s is stored at nbrCoucheFondsVU[s - 1]. InitialisationCoucheFondsPrimaire seeds layer
 * 1. CroissanceDuFonds and DecroissanceDuFonds rebuild layer 1 at iDuree - 11 from its value at
 * iDuree - 23. Whenever the variation column exceeds the comparison column, a new layer column is
 * appended, the count is raised and the layer's start position is recorded. DecroissanceDuFonds
 * drains layers from the newest down. Arithmetic is delegated to the injected IFormulesGlobale,
 * and column access goes through GestionListeValeur.
 */
using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessComponent;
using IFormulesGlobale = VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessComponent.IFormulesGlobale;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.Formules.BusinessComponent
{
    public class CoucheFondsVU : ICoucheFondsVU
    {
        /// <summary>
        /// Filler passed to MettreAJourElement when a start-position list has to grow past its end.
        /// </summary>
        const int ValeurNullListesParDefault = 0;
        /// <summary>
        /// Supplies every formula this class applies; it is set once in the constructor and shared
        /// by all methods.
        /// </summary>
        private IFormulesGlobale _formulesGlobale;

        public CoucheFondsVU(IFormulesGlobale formulesGlobale)
        {
            _formulesGlobale = formulesGlobale;
        }

        /// <summary>
        /// Reads a 1-based position from an int list and returns 0 when the list is null;
        /// MettreAJourAgeAtteint uses it to fetch a scenario's layer count.
        /// </summary>
        private int ObtenirElement(List<int> liste, int position)
        {
            int element = 0;
            if (liste != null)
            {
                element = ObtenirElement(liste, position, element);
            }
            return element;
        }

        /// <summary>
        /// Positions are 1-based, so position 3 reads index 2. A position past the end returns
        /// valeurParDefault instead of throwing, e.g. position 5 on a list of 2.
        /// </summary>
        private T ObtenirElement<T>(List<T> listeValeurs, int position, T valeurParDefault)
        {
            T retour = valeurParDefault;
            int index = position - 1;
            if (listeValeurs != null && listeValeurs.Count > index)
            {
                retour = listeValeurs[index];
            }

            return retour;
        }

        /// <summary>
        /// Writes valeur at 1-based position iDuree. An existing slot is overwritten; beyond the
        /// end, the write is handed to GestionListeValeur.AjouterElement with valeurParDefault as
        /// filler. Returns valeur itself, which NouvelleCoucheFondsSiNecessaire reuses as the new
        /// layer's start position.
        /// </summary>
        private T MettreAJourElement<T>(List<T> liste, int iDuree, T valeur, T valeurParDefault)
        {
            if (liste == null)
            {
                throw new System.ArgumentException();
            }

            int index = iDuree - 1;
            if (liste.Count > index)
            {
                liste[index] = valeur;
            }
            else
            {
                GestionListeValeur.AjouterElement(liste, iDuree, valeur, valeurParDefault);
            }

            return valeur;
        }

        /// <summary>
        /// An existing column is returned untouched. Only a null column gets a new one, with the
        /// scenario appended to the id when given, e.g. "X" with 2 gives "X_2".
        /// </summary>
        private IColonne CreerColonneSiInexistante(IColonne colonne, string idColonne, int? scenarioEnCours)
        {
            if (colonne == null)
            {
                if (scenarioEnCours != null)
                {
                    idColonne = idColonne + "_" + scenarioEnCours;
                }
                colonne = Colonne.Creer(idColonne);
            }
            return colonne;
        }

        /// <summary>
        /// The two-suffix id needs both scenario and layer: "CoucheFondsVU", 2, 4 gives
        /// "CoucheFondsVU_2_4". If either is missing, it falls back to the scenario-only overload.
        /// </summary>
        private IColonne CreerColonneSiInexistante(IColonne colonne, string idColonne, int? scenarioEnCours, int? couche)
        {
            if (colonne == null)
            {
                if (couche != null && scenarioEnCours != null)
                {
                    idColonne = idColonne + "_" + scenarioEnCours + "_" + couche;
                    colonne = Colonne.Creer(idColonne);
                }
                else
                {
                    colonne = CreerColonneSiInexistante(colonne, idColonne, scenarioEnCours);
                }
            }
            return colonne;
        }

        public void InitialisationCoucheFondsPrimaire(List<IColonne> colsCoucheFondsVU, int iDuree, int scenarioEnCours, List<int> nbrCoucheFondsVU, List<List<int>> dureeDepartIemeCoucheFondsVU, IColonne colVariationFondsAccumuleFinVU, IColonne colEspace8PctDebutVU)
        {
            // Layer 1 starts from a formula over the current variation and the comparison value 11
            // positions back.
            var ajustement = _formulesGlobale.CoucheFondsVUMinFondsAccumuleFinOuEspace8PctDebut(GestionListeValeur.ObtenirElement(colVariationFondsAccumuleFinVU, iDuree), GestionListeValeur.ObtenirElement(colEspace8PctDebutVU, iDuree - 11));
            GestionListeValeur.MettreAJourElement(colsCoucheFondsVU[0], 1, ajustement);

            // The same amount is also written at position 13 of layer 1, twelve positions after
            // position 1.
            GestionListeValeur.MettreAJourElement(colsCoucheFondsVU[0], 13, ajustement);
            // The candidate amount for a new layer is computed from layer 1 as just written, so it
            // must follow the two writes above.
            var valeurNouvelleCouche = _formulesGlobale.CoucheFondsVUFondsAccumuleFinMoinsCoucheFonds(GestionListeValeur.ObtenirElement(colVariationFondsAccumuleFinVU, iDuree), GestionListeValeur.ObtenirElement(colsCoucheFondsVU[0], 1));
            NouvelleCoucheFondsSiNecessaire(colsCoucheFondsVU, iDuree, scenarioEnCours, nbrCoucheFondsVU, dureeDepartIemeCoucheFondsVU, colVariationFondsAccumuleFinVU, colEspace8PctDebutVU, valeurNouvelleCouche);
        }

        /// <summary>
        /// Adds a layer only when the variation at iDuree strictly exceeds the comparison value at
        /// iDuree - 11; equal values add nothing. Because the method is virtual, a subclass can
        /// replace this rule.
        /// </summary>
        public virtual void NouvelleCoucheFondsSiNecessaire(List<IColonne> colsCoucheFondsVU, int iDuree, int scenarioEnCours, List<int> nbrCoucheFondsVU, List<List<int>> dureeDepartIemeCoucheFondsVU, IColonne colVariationFondsAccumuleFinVU, IColonne colEspace8PctDebutVU, decimal valeurNouvelleCouche)
        {
            if (GestionListeValeur.ObtenirElement(colVariationFondsAccumuleFinVU, iDuree) > GestionListeValeur.ObtenirElement(colEspace8PctDebutVU, iDuree - 11))
            {
                // The pre-increment updates the caller's count in place and yields the new layer
                // number, e.g. a count of 3 becomes 4.
                var numeroNouvelleCouche = ++nbrCoucheFondsVU[scenarioEnCours - 1];
                // Records iDuree + 1 as the start position of layer numeroNouvelleCouche. The
                // returned value is that same iDuree + 1, which is where the layer's first amount
                // is written below.
                var valeurNouvelleCoucheIndex = MettreAJourElement(dureeDepartIemeCoucheFondsVU[scenarioEnCours - 1], numeroNouvelleCouche, iDuree + 1, ValeurNullListesParDefault);

                var colNouvelleCoucheFonds = CreerColonneSiInexistante(null, "CoucheFondsVU", scenarioEnCours, numeroNouvelleCouche);
                // Appending keeps layer n at index n - 1 only if the list already holds exactly n
                // - 1 columns. AdapterVecteurCouches and DecroireCouchePTE both index by that
                // rule.
                colsCoucheFondsVU.Add(colNouvelleCoucheFonds);

                GestionListeValeur.MettreAJourElement(colNouvelleCoucheFonds, valeurNouvelleCoucheIndex, valeurNouvelleCouche);
            }
        }

        public void AdapterVecteurCouches(List<IColonne> colsCoucheFondsVU, int iDuree, int scenarioEnCours, List<int> nbrCoucheFondsVU)
        {
            // The loop starts at layer 2 because layer 1 is handled by CroissanceDuFonds and
            // DecroissanceDuFonds; with a single layer the loop does nothing.
            for (int indexCouche = 2; indexCouche <= nbrCoucheFondsVU[scenarioEnCours - 1]; indexCouche++)
            {
                // Carries each layer's value forward from 11 positions back to iDuree + 1, e.g.
                // iDuree 24 copies position 13 to position 25.
                GestionListeValeur.MettreAJourElement(
                    colsCoucheFondsVU[indexCouche - 1],
                    iDuree + 1,
                    GestionListeValeur.ObtenirElement(colsCoucheFondsVU[indexCouche - 1], iDuree - 11));
            }
        }

        public void CroissanceDuFonds(List<IColonne> colsCoucheFondsVU, int iDuree, int scenarioEnCours, List<int> nbrCoucheFondsVU, List<List<int>> dureeDepartIemeCoucheFondsVU, IColonne colVariationFondsAccumuleFinVU, IColonne colEspace8PctDebutVU)
        {
            // The previous layer-1 balance sits at iDuree - 23. With iDuree 24 it is read from
            // position 1, and the result is written at position 13.
            var soldeCoucheFonds = GestionListeValeur.ObtenirElement(colsCoucheFondsVU[0], iDuree - 23);
            var fondsAccumuleDebut = GestionListeValeur.ObtenirElement(colEspace8PctDebutVU, iDuree - 11);
            var fondsAccumuleFin = GestionListeValeur.ObtenirElement(colVariationFondsAccumuleFinVU, iDuree);

            var nouveauSolde = _formulesGlobale.CoucheFondsVUCroissanceDuFonds(soldeCoucheFonds, fondsAccumuleDebut, fondsAccumuleFin);
            GestionListeValeur.MettreAJourElement(colsCoucheFondsVU[0], iDuree - 11, nouveauSolde);

            // The amount is passed on, but NouvelleCoucheFondsSiNecessaire re-tests the variation
            // against the comparison value before adding any layer.
            var croissance = _formulesGlobale.CoucheFondsVUFondsAccumuleFinMoinsEspace8PctDebut(fondsAccumuleFin, fondsAccumuleDebut);
            NouvelleCoucheFondsSiNecessaire(colsCoucheFondsVU, iDuree, scenarioEnCours, nbrCoucheFondsVU, dureeDepartIemeCoucheFondsVU, colVariationFondsAccumuleFinVU, colEspace8PctDebutVU, croissance);
        }

        public void DecroissanceDuFonds(List<IColonne> colsCoucheFondsVU, int iDuree, int scenarioEnCours, List<int> nbrCoucheFondsVU, IColonne colVariationFondsAccumuleFinVU)
        {
            // The amount to remove is derived only from the variation at iDuree.
            decimal soldeDiminutionCoucheVU = _formulesGlobale.CoucheFondsVUValeurAbsolueVariationFondsAccumuleFin(GestionListeValeur.ObtenirElement(colVariationFondsAccumuleFinVU, iDuree));

            // Layer 1 is first carried from iDuree - 23 to iDuree - 11. DecroireCouchePTECouche1
            // reads that slot, so swapping these two steps would make it read a stale or absent
            // value.
            GestionListeValeur.MettreAJourElement(colsCoucheFondsVU[0], iDuree - 11, GestionListeValeur.ObtenirElement(colsCoucheFondsVU[0], iDuree - 23));

            DecroireCouchePTE(colsCoucheFondsVU, iDuree, scenarioEnCours, nbrCoucheFondsVU, soldeDiminutionCoucheVU);
        }

        /// <summary>
        /// Removes the decrease from the newest layer downward; higher layers work at position
        /// iDuree + 1 and layer 1 at iDuree - 11. A layer smaller than the remaining decrease is
        /// zeroed and the reduced remainder moves on. The first layer able to absorb the remainder
        /// is reduced by it, and the loop stops there. For example, with three layers and a
        /// decrease larger than layer 3, layer 3 becomes 0 and layer 2 is tested with the reduced
        /// amount. A decrease equal to the layer takes the absorbing branch.
        /// </summary>
        public virtual void DecroireCouchePTE(List<IColonne> colsCoucheFondsVU, int iDuree, int scenarioEnCours, List<int> nbrCoucheFondsVU, decimal soldeDiminutionCoucheVU)
        {
            for (var icouche = nbrCoucheFondsVU[scenarioEnCours - 1]; icouche >= 1; icouche--)
            {
                if (icouche == 1)
                {
                    DecroireCouchePTECouche1(colsCoucheFondsVU, iDuree, soldeDiminutionCoucheVU, icouche);
                }
                else
                {
                    var soldeCouchePrecedente = GestionListeValeur.ObtenirElement(colsCoucheFondsVU[icouche - 1], iDuree + 1);
                    if (soldeDiminutionCoucheVU > soldeCouchePrecedente)
                    {
                        soldeDiminutionCoucheVU = _formulesGlobale.CoucheFondsVUDiminutionMoinsCouche(soldeDiminutionCoucheVU, soldeCouchePrecedente);
                        GestionListeValeur.MettreAJourElement(colsCoucheFondsVU[icouche - 1], iDuree + 1, 0);
                    }
                    else
                    {
                        var nouveauSolde = _formulesGlobale.CoucheFondsVUCoucheMoinsDiminution(soldeCouchePrecedente, soldeDiminutionCoucheVU);
                        GestionListeValeur.MettreAJourElement(colsCoucheFondsVU[icouche - 1], iDuree + 1, nouveauSolde);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Layer 1 is the last stop: if the remaining decrease exceeds its value at iDuree - 11,
        /// layer 1 becomes 0 and the excess is passed nowhere. Otherwise the formula result is
        /// stored.
        /// </summary>
        private void DecroireCouchePTECouche1(List<IColonne> colsCoucheFondsVU, int iDuree, decimal soldeDiminutionCoucheVU, int icouche)
        {
            var soldeCouchePrecedente = GestionListeValeur.ObtenirElement(colsCoucheFondsVU[icouche - 1], iDuree - 11);
            if (soldeDiminutionCoucheVU > soldeCouchePrecedente)
            {
                GestionListeValeur.MettreAJourElement(colsCoucheFondsVU[icouche - 1], iDuree - 11, 0);
            }
            else
            {
                var nouveauSolde = _formulesGlobale.CoucheFondsVUCoucheMoinsDiminution(soldeCouchePrecedente, soldeDiminutionCoucheVU);
                GestionListeValeur.MettreAJourElement(colsCoucheFondsVU[icouche - 1], iDuree - 11, nouveauSolde);
            }
        }

        /// <summary>
        /// Applies the same strict test as NouvelleCoucheFondsSiNecessaire, but only while iDuree
        /// is below finProjectionIllustrationVU * 12, e.g. below 240 for 20.
        /// </summary>
        public void MettreAJourAgeAtteint(int iDuree, int scenarioEnCours, IColonne colVariationFondsAccumuleFinVU, IColonne colEspace8PctDebutVU, List<List<decimal>> ageAtteintReservePTEVU, List<int> nbrCoucheFondsVU, int finProjectionIllustrationVU)
        {
            if (GestionListeValeur.ObtenirElement(colVariationFondsAccumuleFinVU, iDuree) > GestionListeValeur.ObtenirElement(colEspace8PctDebutVU, iDuree - 11) && iDuree < finProjectionIllustrationVU * 12)
            {
                // The age formula receives the scenario's first stored age and the whole years
                // elapsed; integer division makes iDuree 30 give 2.
                var age = _formulesGlobale.CoucheFondsVuAgeAtteintPTE(GestionListeValeur.ObtenirElement(ageAtteintReservePTEVU[scenarioEnCours - 1], 1), iDuree / 12);

                // The age is stored at the position equal to the scenario's current layer count.
                // When a layer was added on the same step, that position matches the new layer's
                // number.
                MettreAJourElement(ageAtteintReservePTEVU[scenarioEnCours - 1], ObtenirElement(nbrCoucheFondsVU, scenarioEnCours), age, 0);
            }
        }
    }
}
