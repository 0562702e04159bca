using System.Linq;
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.BusinessWorkflow
{
    public partial class CalculColonneProjGlobale : ICalculColonneProjGlobale
    {
        /// <summary>
        /// Adds up, year by year, the "SurprimePermMod" column of every coverage's current data. A
        /// coverage without that column contributes nothing. With no coverages at all, every year
        /// is 0.
        /// </summary>
        public IColonne SurprimePermTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var nbAnneesProjeterIllustration = context.Durees.FinProjectionIllustration;
            var colSurprimePermTotale = Colonne.Creer("SurprimePermTotale");
            // This is materialised once so each yearly Sum walks the same set of columns, rather
            // than re-running the query for every year.
            var colSurprimeMod = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "SurprimePermMod").ToArray();
            for (int iDuree = 1; iDuree <= nbAnneesProjeterIllustration; iDuree++)
            {
                // Element i of the result is year iDuree, counted from 1. The first element is
                // year 1, so the column's length equals FinProjectionIllustration.
                colSurprimePermTotale.Elements.Add(colSurprimeMod.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
            }

            // Each method appends its result to the shared context table as well as returning it.
            // Calling a method twice adds a second column under the same id.
            context.Tableau.ColonneElements.Add(colSurprimePermTotale);
            return colSurprimePermTotale;
        }

        /// <summary>
        /// Same rule as SurprimePermTotale, applied to the temporary extra premium
        /// "SurprimeTempMod".
        /// </summary>
        public IColonne SurprimeTempTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var nbAnneesProjeterIllustration = context.Durees.FinProjectionIllustration;
            var colSurprimeTempTotale = Colonne.Creer("SurprimeTempTotale");
            var colSurprimeTempMod = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "SurprimeTempMod").ToArray();
            for (int iDuree = 1; iDuree <= nbAnneesProjeterIllustration; iDuree++)
            {
                colSurprimeTempTotale.Elements.Add(colSurprimeTempMod.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
            }

            context.Tableau.ColonneElements.Add(colSurprimeTempTotale);
            return colSurprimeTempTotale;
        }

        /// <summary>
        /// Same rule as SurprimePermTotale, applied to the coverages' "SurprimeTotaleMod" columns.
        /// </summary>
        public IColonne SurprimeTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var nbAnneesProjeterIllustration = context.Durees.FinProjectionIllustration;
            var colSurprimeTotale = Colonne.Creer("SurprimeTotale");
            var colSurprimeTotaleMod = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "SurprimeTotaleMod").ToArray();
            for (int iDuree = 1; iDuree <= nbAnneesProjeterIllustration; iDuree++)
            {
                colSurprimeTotale.Elements.Add(colSurprimeTotaleMod.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
            }

            context.Tableau.ColonneElements.Add(colSurprimeTotale);
            return colSurprimeTotale;
        }

        /// <summary>
        /// Turns a per-payment amount into a yearly one by multiplying by the frequency factor.
        /// Example: a monthly cost of 12.50 with a factor of 12 gives 150 for the year.
        /// </summary>
        public IColonne COIModalCumulAnnuel(IColonne colCoutAssuranceModalTotal, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            var nbAnneesProjeterIllustration = context.Durees.FinProjectionIllustration;
            var colCOIModalCumulAnnuel = Colonne.Creer("COIModalCumulAnnuel");

            for (int iDuree = 1; iDuree <= nbAnneesProjeterIllustration; iDuree++)
            {
                colCOIModalCumulAnnuel.Elements.Add(GestionListeValeur.ObtenirElement(colCoutAssuranceModalTotal, iDuree) * facteurFrequence);
            }
            context.Tableau.ColonneElements.Add(colCOIModalCumulAnnuel);
            return colCOIModalCumulAnnuel;
        }

        public IColonne FraisCouvertureModalCumulAnnuel(IColonne colFraisDeCouvertureTotal, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            var nbAnneesProjeterIllustration = context.Durees.FinProjectionIllustration;
            var colFraisCouvertureModalCumulAnnuel = Colonne.Creer("FraisCouvertureModalCumulAnnuel");

            for (int iDuree = 1; iDuree <= nbAnneesProjeterIllustration; iDuree++)
            {
                colFraisCouvertureModalCumulAnnuel.Elements.Add(GestionListeValeur.ObtenirElement(colFraisDeCouvertureTotal, iDuree) * facteurFrequence);
            }
            context.Tableau.ColonneElements.Add(colFraisCouvertureModalCumulAnnuel);
            return colFraisCouvertureModalCumulAnnuel;
        }

        /// <summary>
        /// Every CumulAnnuel method below follows the same rule: year i equals the input's year i
        /// times facteurFrequence. A factor of 0 yields a column of zeros.
        /// </summary>
        public IColonne SurprimePermCumulAnnuel(IColonne colSurprimePermTotale, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            var nbAnneesProjeterIllustration = context.Durees.FinProjectionIllustration;
            var colSurprimePermCumulAnnuel = Colonne.Creer("SurprimePermCumulAnnuel");

            for (int iDuree = 1; iDuree <= nbAnneesProjeterIllustration; iDuree++)
            {
                colSurprimePermCumulAnnuel.Elements.Add(GestionListeValeur.ObtenirElement(colSurprimePermTotale, iDuree) * facteurFrequence);
            }
            context.Tableau.ColonneElements.Add(colSurprimePermCumulAnnuel);
            return colSurprimePermCumulAnnuel;
        }

        public IColonne SurprimeTempCumulAnnuel(IColonne colSurprimeTempTotale, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            var nbAnneesProjeterIllustration = context.Durees.FinProjectionIllustration;
            var colSurprimeTempCumulAnnuel = Colonne.Creer("SurprimeTempCumulAnnuel");

            for (int iDuree = 1; iDuree <= nbAnneesProjeterIllustration; iDuree++)
            {
                colSurprimeTempCumulAnnuel.Elements.Add(GestionListeValeur.ObtenirElement(colSurprimeTempTotale, iDuree) * facteurFrequence);
            }
            context.Tableau.ColonneElements.Add(colSurprimeTempCumulAnnuel);
            return colSurprimeTempCumulAnnuel;
        }

        public IColonne SurprimeTotaleCumulAnnuel(IColonne colSurprimeTotale, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            var nbAnneesProjeterIllustration = context.Durees.FinProjectionIllustration;
            var colSurprimeTotaleCumulAnnuel = Colonne.Creer("SurprimeTotaleCumulAnnuel");

            for (int iDuree = 1; iDuree <= nbAnneesProjeterIllustration; iDuree++)
            {
                colSurprimeTotaleCumulAnnuel.Elements.Add(GestionListeValeur.ObtenirElement(colSurprimeTotale, iDuree) * facteurFrequence);
            }
            context.Tableau.ColonneElements.Add(colSurprimeTotaleCumulAnnuel);
            return colSurprimeTotaleCumulAnnuel;
        }

        /// <summary>
        /// Scenarios 1 and 2, or ignorerEclipse equal to 1, copy the yearly extra premium unchanged
        /// for every year. Any other scenario splits the years at an intermediate duration. Only
        /// the value 1 of ignorerEclipse bypasses the split; any other value, 0 included, falls
        /// through to it.
        /// </summary>
        public IColonne SurprimeTotalePAR(int ignorerEclipse, IColonne colSurprimeTotaleCumulAnnuel, int dureeEclipse, decimal dureeTentative, int frequencePrime, IColonne colSurprimeAnnuelleTotale, IProjectionGlobaleContext context)
        {
            var nbAnneesProjeterIllustration = context.Durees.FinProjectionIllustration;
            // Unlike the other columns, this one is created with the projection length and the
            // current scenario. Its elements are still appended one per year below.
            var colSurprimeTotalePAR = Colonne.Creer(nbAnneesProjeterIllustration, "SurprimeTotalePAR", context.ScenarioEnCours);
            if (context.ScenarioEnCours == 1 || context.ScenarioEnCours == 2 || ignorerEclipse == 1)
            {
                // permanente et temporaire ont mêmes décompte (même si sc 3 utilisation des valeurs de durées d'éclipse
                // mais pour les deux c'est la même chose comme règle de calcul
                for (int iDuree = 1; iDuree <= nbAnneesProjeterIllustration; iDuree++)
                {
                    colSurprimeTotalePAR.Elements.Add(GestionListeValeur.ObtenirElement(colSurprimeTotaleCumulAnnuel, iDuree));
                }
            }
            else
            {                
                SurprimeTotalePARAutreScenario(colSurprimeTotaleCumulAnnuel, dureeEclipse, dureeTentative, frequencePrime, colSurprimeAnnuelleTotale, colSurprimeTotalePAR, nbAnneesProjeterIllustration);
            }

            context.Tableau.ColonneElements.Add(colSurprimeTotalePAR);
            return colSurprimeTotalePAR;
        }

        /// <summary>
        /// The split year is dureeEclipse when it is non-zero, otherwise dureeTentative. A zero
        /// eclipse duration therefore means "not set" and is never used as a split year itself.
        /// </summary>
        private void SurprimeTotalePARAutreScenario(IColonne colSurprimeTotaleCumulAnnuel, int dureeEclipse, decimal dureeTentative, int frequencePrime, IColonne colSurprimeAnnuelleTotale, IColonne colSurprimeTotalePAR, int duree)
        {
            int dureeIntermediaire;
            if (dureeEclipse == 0)
            {
                // The cast truncates toward zero, so a tentative duration of 7.9 splits at year 7,
                // not 8.
                dureeIntermediaire = (int)dureeTentative;
            }
            else
            {
                dureeIntermediaire = dureeEclipse;
            }

            ObtenirVecteurSurprimeTotalePARSelonDeuxIntervalles(colSurprimeTotaleCumulAnnuel, dureeIntermediaire, frequencePrime, colSurprimeAnnuelleTotale, colSurprimeTotalePAR,
               duree);
        }

        /// <summary>
        /// Years 1 to dureeIntermediaire - 1 take the annualised modal extra premium. Years
        /// dureeIntermediaire to duree take the annual extra premium, unless payment is yearly.
        /// Example: with a split of 5, years 1 to 4 come from colSurprimeTotaleCumulAnnuel. Years 5
        /// onward come from colSurprimeAnnuelleTotale when frequencePrime is not 1. If
        /// dureeIntermediaire is 1 or less, the first loop adds nothing and every year takes the
        /// second rule. If dureeIntermediaire exceeds duree, the second loop adds nothing and the
        /// column stops at dureeIntermediaire - 1 elements.
        /// </summary>
        private void ObtenirVecteurSurprimeTotalePARSelonDeuxIntervalles(IColonne colSurprimeTotaleCumulAnnuel, int dureeIntermediaire, int frequencePrime, IColonne colSurprimeAnnuelleTotale,
            IColonne colSurprimeTotalePAR, int duree)
        {
            // selon l'Excel on a changé le 1 an par les valeur colSurprimeTotaleCumulAnnuel car la différence est de 0,000012$
            // alors on est obligé de faire la meme affaire
            for (int iDuree = 1; iDuree <= dureeIntermediaire - 1; iDuree++)
            {
                colSurprimeTotalePAR.Elements.Add(GestionListeValeur.ObtenirElement(colSurprimeTotaleCumulAnnuel, iDuree));
            }

            for (int iDuree = dureeIntermediaire; iDuree <= duree; iDuree++)
            {
                // With yearly payment the modal and annual extra premiums coincide, so the modal
                // column keeps feeding the result for consistency with the first interval.
                if (frequencePrime == 1)
                {
                    colSurprimeTotalePAR.Elements.Add(GestionListeValeur.ObtenirElement(colSurprimeTotaleCumulAnnuel, iDuree));
                }
                else
                {
                    colSurprimeTotalePAR.Elements.Add(GestionListeValeur.ObtenirElement(colSurprimeAnnuelleTotale, iDuree));
                }
            }
        }

        /// <summary>
        /// The premium, discount and FR/GA columns multiply through _gestOpSimple.Multiplier,
        /// whereas the insurance-cost, fee and extra-premium columns use the plain * operator. Any
        /// rounding that Multiplier applies only reaches the first group.
        /// </summary>
        public IColonne PrimeModaleCumulAnnuel(IColonne colPrimeTotale, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            var nbAnneesProjeterIllustration = context.Durees.FinProjectionIllustration;
            var colPrimeModaleCumulAnnuel = Colonne.Creer("PrimeModaleCumulAnnuel");
            for (int iDuree = 1; iDuree <= nbAnneesProjeterIllustration; iDuree++)
            {
                var valeurVecteurPrime = GestionListeValeur.ObtenirElement(colPrimeTotale, iDuree);
                colPrimeModaleCumulAnnuel.Elements.Add(_gestOpSimple.Multiplier(valeurVecteurPrime, facteurFrequence));
            }
            context.Tableau.ColonneElements.Add(colPrimeModaleCumulAnnuel);
            return colPrimeModaleCumulAnnuel;
        }

        public IColonne PrimeModaleSansRabaisCumulAnnuel(IColonne colPrimeTotaleSansRabais, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            var nbAnneesProjeterIllustration = context.Durees.FinProjectionIllustration;
            var colPrimeModaleSansRabaisCumulAnnuel = Colonne.Creer("PrimeModaleSansRabaisCumulAnnuel");
            for (int iDuree = 1; iDuree <= nbAnneesProjeterIllustration; iDuree++)
            {
                var valeurVecteurPrime = GestionListeValeur.ObtenirElement(colPrimeTotaleSansRabais, iDuree);
                colPrimeModaleSansRabaisCumulAnnuel.Elements.Add(_gestOpSimple.Multiplier(valeurVecteurPrime, facteurFrequence));
            }
            context.Tableau.ColonneElements.Add(colPrimeModaleSansRabaisCumulAnnuel);
            return colPrimeModaleSansRabaisCumulAnnuel;
        }

        public IColonne RabaisFraisModalCumulAnnuel(IColonne colRabaisFraisModalTotal, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            var nbAnneesProjeterIllustration = context.Durees.FinProjectionIllustration;
            var colRabaisFraisModalCumulAnnuel = Colonne.Creer("RabaisFraisModalCumulAnnuel");
            for (int iDuree = 1; iDuree <= nbAnneesProjeterIllustration; iDuree++)
            {
                var valeurVecteurPrime = GestionListeValeur.ObtenirElement(colRabaisFraisModalTotal, iDuree);
                colRabaisFraisModalCumulAnnuel.Elements.Add(_gestOpSimple.Multiplier(valeurVecteurPrime, facteurFrequence));
            }
            context.Tableau.ColonneElements.Add(colRabaisFraisModalCumulAnnuel);
            return colRabaisFraisModalCumulAnnuel;
        }

        public IColonne RabaisModalCumulAnnuel(IColonne colRabaisModalTotal, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            var nbAnneesProjeterIllustration = context.Durees.FinProjectionIllustration;
            var colRabaisModalCumulAnnuel = Colonne.Creer("RabaisModalCumulAnnuel");
            for (int iDuree = 1; iDuree <= nbAnneesProjeterIllustration; iDuree++)
            {
                var valeurVecteurPrime = GestionListeValeur.ObtenirElement(colRabaisModalTotal, iDuree);
                colRabaisModalCumulAnnuel.Elements.Add(_gestOpSimple.Multiplier(valeurVecteurPrime, facteurFrequence));
            }
            context.Tableau.ColonneElements.Add(colRabaisModalCumulAnnuel);
            return colRabaisModalCumulAnnuel;
        }

        /// <summary>
        /// Each year is ten times the annualised discount. The input is expected to already be the
        /// annualised column, so the frequency factor is not applied again here. Example: 40 per
        /// year gives 400.
        /// </summary>
        public IColonne RabaisModalCumulAnnuelDixAns(IColonne colRabaisModalCumulAnnuel, IProjectionGlobaleContext context)
        {
            var nbAnneesProjeterIllustration = context.Durees.FinProjectionIllustration;
            var colRabaisModalCumulAnnuelDixAns = Colonne.Creer("RabaisModalCumulAnnuelDixAns");
            for (int iDuree = 1; iDuree <= nbAnneesProjeterIllustration; iDuree++)
            {
                var valeurVecteurPrime = GestionListeValeur.ObtenirElement(colRabaisModalCumulAnnuel, iDuree);
                colRabaisModalCumulAnnuelDixAns.Elements.Add(_gestOpSimple.Multiplier(valeurVecteurPrime, 10));
            }
            context.Tableau.ColonneElements.Add(colRabaisModalCumulAnnuelDixAns);
            return colRabaisModalCumulAnnuelDixAns;
        }

        public IColonne PrimeModaleFRCumulAnnuel(IColonne colPrimeFRTotale, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            var nbAnneesProjeterIllustration = context.Durees.FinProjectionIllustration;
            var colPrimeModaleFRCumulAnnuel = Colonne.Creer("PrimeModaleFRCumulAnnuel");
            for (int iDuree = 1; iDuree <= nbAnneesProjeterIllustration; iDuree++)
            {
                var valeurVecteurPrime = GestionListeValeur.ObtenirElement(colPrimeFRTotale, iDuree);
                colPrimeModaleFRCumulAnnuel.Elements.Add(_gestOpSimple.Multiplier(valeurVecteurPrime, facteurFrequence));
            }
            context.Tableau.ColonneElements.Add(colPrimeModaleFRCumulAnnuel);
            return colPrimeModaleFRCumulAnnuel;
        }

        public IColonne PrimeModaleFRECumulAnnuel(IColonne colPrimeFRETotale, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            var colPrimeModaleFRECumulAnnuel = Colonne.Creer("PrimeModaleFRECumulAnnuel");
            var nbAnneesProjeterIllustration = context.Durees.FinProjectionIllustration;

            for (int iDuree = 1; iDuree <= nbAnneesProjeterIllustration; iDuree++)
            {
                var valeurVecteurPrime = GestionListeValeur.ObtenirElement(colPrimeFRETotale, iDuree);
                colPrimeModaleFRECumulAnnuel.Elements.Add(_gestOpSimple.Multiplier(valeurVecteurPrime, facteurFrequence));
            }
            context.Tableau.ColonneElements.Add(colPrimeModaleFRECumulAnnuel);
            return colPrimeModaleFRECumulAnnuel;
        }

        public IColonne PrimeModaleGACumulAnnuel(IColonne colPrimeGATotale, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            var nbAnneesProjeterIllustration = context.Durees.FinProjectionIllustration;
            var colPrimeModaleGACumulAnnuel = Colonne.Creer("PrimeModaleGACumulAnnuel");
            for (int iDuree = 1; iDuree <= nbAnneesProjeterIllustration; iDuree++)
            {
                var valeurVecteurPrime = GestionListeValeur.ObtenirElement(colPrimeGATotale, iDuree);
                colPrimeModaleGACumulAnnuel.Elements.Add(_gestOpSimple.Multiplier(valeurVecteurPrime, facteurFrequence));
            }
            context.Tableau.ColonneElements.Add(colPrimeModaleGACumulAnnuel);
            return colPrimeModaleGACumulAnnuel;
        }

        public IColonne PrimeModaleGAECumulAnnuel(IColonne colPrimeGAETotale, decimal facteurFrequence, IProjectionGlobaleContext context)
        {

            var nbAnneesProjeterIllustration = context.Durees.FinProjectionIllustration;
            var colPrimeModaleGAECumulAnnuel = Colonne.Creer("PrimeModaleGAECumulAnnuel");
            for (int iDuree = 1; iDuree <= nbAnneesProjeterIllustration; iDuree++)
            {
                var valeurVecteurPrime = GestionListeValeur.ObtenirElement(colPrimeGAETotale, iDuree);
                colPrimeModaleGAECumulAnnuel.Elements.Add(_gestOpSimple.Multiplier(valeurVecteurPrime, facteurFrequence));
            }
            context.Tableau.ColonneElements.Add(colPrimeModaleGAECumulAnnuel);
            return colPrimeModaleGAECumulAnnuel;
        }
    }
}
