using System.Collections.Generic;
using System.Linq;
using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using IColonne = VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.IColonne;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.BusinessWorkflow
{
    public partial class CalculColonneProjGlobale : ICalculColonneProjGlobale
    {
        /// <summary>
        /// Each year is the total OS premium for that year times facteurFrequence. For example,
        /// 1200 with a factor of 0.5 gives 600. Years run from 1 to the end of the illustration
        /// projection.
        /// </summary>
        public IColonne PrimeModaleOSCumulAnnuel(IColonne colPrimeOSTotale, decimal facteurFrequence,
            IProjectionGlobaleContext context)
        {
            int duree = context.Durees.FinProjectionIllustration;
            IColonne colonneRetour = Colonne.Creer(duree, "PrimeModaleOSCumulAnnuel");

            for (int annee = 1; annee <= duree; annee++)
            {
                decimal montant = _gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeOSTotale, annee), facteurFrequence);
                colonneRetour.Elements.Add(montant);
            }
            // The column is added to the shared projection table and also returned, so a caller
            // that adds it again creates a duplicate.
            context.Tableau.ColonneElements.Add(colonneRetour);

            return colonneRetour;
        }

        /// <summary>
        /// Sums the PrimeModaleOA column of every coverage, year by year. When no coverage has that
        /// column, it returns null and adds nothing to the table.
        /// </summary>
        public IColonne PrimeOATotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int duree = context.Durees.FinProjectionIllustration;
            IColonne colonne = null;

            // Every column matching the id is kept, including several from the same coverage, and
            // each one counts in the sum.
            IColonne[] colPrimeRegrouppees =
                couvertures.Select(x => x.DonneesCouvCourante.TableauColonne)
                    .SelectMany(x => x.ColonneElements)
                    .Where(x => x.Id == "PrimeModaleOA")
                    .ToArray();

            if (colPrimeRegrouppees.Any())
            {
                colonne = Colonne.Creer(duree, "PrimeOATotale");

                for (int iDuree = 1; iDuree <= duree; iDuree++)
                {
                    var montant = colPrimeRegrouppees.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree));
                    colonne.Elements.Add(montant);
                }
                context.Tableau.ColonneElements.Add(colonne);
            }

            return colonne;
        }


        /// <summary>
        /// Same as the OA total, but for PrimeModaleOS columns. It returns null when none exist.
        /// </summary>
        public IColonne PrimeOSTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int duree = context.Durees.FinProjectionIllustration;
            IColonne colonne = null;

            IColonne[] colPrimeRegrouppees =
                couvertures.Select(x => x.DonneesCouvCourante.TableauColonne)
                    .SelectMany(x => x.ColonneElements)
                    .Where(x => x.Id == "PrimeModaleOS")
                    .ToArray();

            if (colPrimeRegrouppees.Any())
            {
                colonne = Colonne.Creer(duree, "PrimeOSTotale");

                for (int iDuree = 1; iDuree <= duree; iDuree++)
                {
                    var montant = colPrimeRegrouppees.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree));
                    colonne.Elements.Add(montant);
                }
                context.Tableau.ColonneElements.Add(colonne);
            }

            return colonne;
        }


        /// <summary>
        /// Each year is the total GC premium for that year times facteurFrequence, and the column
        /// is added to the projection table.
        /// </summary>
        public IColonne PrimeModaleGCCumulAnnuel(IColonne colPrimeGCTotale, decimal facteurFrequence,
            IProjectionGlobaleContext context)
        {
            int duree = context.Durees.FinProjectionIllustration;
            IColonne colonneRetour = Colonne.Creer("PrimeModaleGCCumulAnnuel");

            for (int annee = 1; annee <= duree; annee++)
            {
                colonneRetour.Elements.Add(_gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeGCTotale, annee), facteurFrequence));
            }
            context.Tableau.ColonneElements.Add(colonneRetour);

            return colonneRetour;
        }

        /// <summary>
        /// Scenarios 1 and 2, or ignorerEclipse equal to 1, copy the modal cumulative premium for
        /// every year. Every other scenario splits the years at an intermediate duration.
        /// </summary>
        public IColonne PrimeAnnuelleVerseePAR(int ignorerEclipse, IColonne colPrimeModaleCumulAnnuel,
            int dureeEclipse, decimal dureeTentative, int frequencePrime, IColonne colPrimeAnnuelleTotale,
            IProjectionGlobaleContext context)
        {
            int duree = context.Durees.FinProjectionIllustration;

            // The column is created with the current scenario, so each scenario gets its own
            // PrimeAnnuelleVerseePAR column.
            IColonne colonne = Colonne.Creer(duree, "PrimeAnnuelleVerseePAR", context.ScenarioEnCours);

            if (context.ScenarioEnCours == 1 || context.ScenarioEnCours == 2 || ignorerEclipse == 1)
            {
                for (int annee = 1; annee <= duree; annee++)
                {
                    colonne.Elements.Add(GestionListeValeur.ObtenirElement(colPrimeModaleCumulAnnuel, annee));
                }
            }
            else
            {
                PrimeAnnuelleVersPARAutreScenario(colPrimeModaleCumulAnnuel, dureeEclipse, dureeTentative, frequencePrime,
                    colPrimeAnnuelleTotale, colonne, duree);
            }
            // Added to the table after it is filled, whichever branch ran.
            context.Tableau.ColonneElements.Add(colonne);

            return colonne;
        }

        /// <summary>
        /// Sums the PrimeModaleAssuranceVie columns of all coverages by year. It returns null and
        /// leaves the table unchanged when there are none.
        /// </summary>
        public IColonne PrimeAssuranceVieTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int duree = context.Durees.FinProjectionIllustration;
            IColonne colonne = null;

            IColonne[] colPrimeRegrouppees =
                couvertures.Select(x => x.DonneesCouvCourante.TableauColonne)
                    .SelectMany(x => x.ColonneElements)
                    .Where(x => x.Id == "PrimeModaleAssuranceVie")
                    .ToArray();

            if (colPrimeRegrouppees.Any())
            {
                colonne = Colonne.Creer(duree, "PrimeAssuranceVieTotale");

                for (int iDuree = 1; iDuree <= duree; iDuree++)
                {
                    var montant = colPrimeRegrouppees.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree));
                    colonne.Elements.Add(montant);
                }
                context.Tableau.ColonneElements.Add(colonne);
            }

            return colonne;
        }

        /// <summary>
        /// Adds the two MG base premium column families together for each year. One family alone is
        /// enough to create the column, and the other then contributes zero.
        /// </summary>
        public IColonne PrimeBaseMGTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int duree = context.Durees.FinProjectionIllustration;
            IColonne colonne = null;

            IColonne[] colPrimesMG =
                couvertures.Select(x => x.DonneesCouvCourante.TableauColonne)
                    .SelectMany(x => x.ColonneElements)
                    .Where(x => x.Id == " PrimeModaleBaseMG")
                    .ToArray();

            IColonne[] colPrimesMGDeuxOptions =
                couvertures.Select(x => x.DonneesCouvCourante.TableauColonne)
                    .SelectMany(x => x.ColonneElements)
                    .Where(x => x.Id == " PrimeModaleBaseMGDeuxOptions")
                    .ToArray();

            // Null is returned, and the table is unchanged, only when neither family has a column.
            if (colPrimesMG.Any() || colPrimesMGDeuxOptions.Any())
            {
                colonne = Colonne.Creer(duree, "PrimeBaseMGTotale");

                for (int iDuree = 1; iDuree <= duree; iDuree++)
                {
                    var montant = colPrimesMG.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)) +
                                  colPrimesMGDeuxOptions.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree));
                    colonne.Elements.Add(montant);
                }

                context.Tableau.ColonneElements.Add(colonne);
            }

            return colonne;
        }

        /// <summary>
        /// Returns null when no coverage has a non-zero refund.
        /// </summary>
        public IColonne RemboursementDesPrimesAuDecesTotal(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int duree = context.Durees.FinProjectionIllustration;
            IColonne colonne = null;

            var colRemboursementDesPrimesAuDecesCouvLiees =ObtenirListeRemboursementDesPrimesAuDecesTotalParCouv(couvertures, duree);

            if (colRemboursementDesPrimesAuDecesCouvLiees.Any())
            {
                colonne = Colonne.Creer(duree, "RemboursementDesPrimesAuDecesTotal");

                for (int iDuree = 1; iDuree <= duree; iDuree++)
                {
                    var montant =
                        colRemboursementDesPrimesAuDecesCouvLiees.Sum(
                            x => GestionListeValeur.ObtenirElement(x, iDuree));

                    colonne.Elements.Add(montant);
                }

                // The column is added to the projection table only if some year is non-zero, so a
                // column returned here may not be in the table.
                if (colonne.Elements.Any(x => x != decimal.Zero))
                {
                    context.Tableau.ColonneElements.Add(colonne);
                }
            }

            return colonne;
        }

        /// <summary>
        /// Builds one temporary column per coverage, in coverage order, and keeps it only if at
        /// least one year is non-zero. The result can be empty, and the caller then returns null.
        /// </summary>
        private List<IColonne> ObtenirListeRemboursementDesPrimesAuDecesTotalParCouv(
            IEnumerable<ICouverture> couvertures, int duree)
        {
            List<IColonne> colonnes = new List<IColonne>();

            foreach (var couv in couvertures)
            {
                var colRemboursementDesPrimesAuDecesRegroupee =
                    couv.DonneesCouvCourante.TableauColonne.ColonneElements.Find(
                        x => x.Id == "RemboursementDesPrimesAuDeces");
                var colIndicateurGRPAvecGRPD =
                    couv.DonneesCouvCourante.TableauColonne.ColonneElements.Find(
                        x => x.Id == "IndicateurGRPAvecGRPD");

                var colRemboursementDesPrimesAuDecesParCouvLiee =
                    couv.DonneesCouvCourante.TableauColonne.ColonneElements.Find(
                        x => x.Id == "RemboursementDesPrimesAuDecesParCouvLiee");

                IColonne colRetour = Colonne.Creer(duree, "ColonneTemp");
                // The indicator is read from year 1 only and applies to every year of this
                // coverage.
                var flagIndGRPAvecGrpp = GestionListeValeur.ObtenirElement(colIndicateurGRPAvecGRPD, 1);

                for (int i = 1; i <= duree; i++)
                {
                    decimal montant;
                    // An indicator of -1 takes the refund per linked coverage. Any other value
                    // takes the grouped refund column.
                    if (flagIndGRPAvecGrpp == -1)
                    {
                        montant = GestionListeValeur.ObtenirElement(colRemboursementDesPrimesAuDecesParCouvLiee, i);
                    }
                    else
                    {
                        montant = GestionListeValeur.ObtenirElement(colRemboursementDesPrimesAuDecesRegroupee, i);
                    }

                    colRetour.Elements.Add(montant);
                }

                if (colRetour.Elements.Any(x => x != decimal.Zero))
                {
                    colonnes.Add(colRetour);
                }
            }
            return colonnes;
        }

        /// <summary>
        /// The switch year is dureeEclipse. When dureeEclipse is 0, the tentative duration is used
        /// instead.
        /// </summary>
        private void PrimeAnnuelleVersPARAutreScenario(IColonne colPrimeModaleCumulAnnuel, int dureeEclipse,
            decimal dureeTentative, int frequencePrime, IColonne colPrimeAnnuelleTotale,
            IColonne colPrimeAnnuelleVerseePAR,int duree)
        {
            int dureeIntermediaire;
            if (dureeEclipse == 0)
            {
                // The cast truncates toward zero, so a tentative duration of 7.9 gives 7.
                dureeIntermediaire = (int) dureeTentative;
            }
            else
            {
                dureeIntermediaire = dureeEclipse;
            }

            ObtenirVecteurPrimeAnnuelleVersPARSelonDeuxIntervalles(colPrimeModaleCumulAnnuel, dureeIntermediaire,
                frequencePrime,
                colPrimeAnnuelleTotale, colPrimeAnnuelleVerseePAR,duree);
        }

        /// <summary>
        /// Fills the column in two spans and appends in year order, so element k belongs to year k
        /// only when nothing was added to the column before. For example, with dureeIntermediaire 5
        /// and duree 20, years 1 to 4 come from the modal cumulative column and years 5 to 20 from
        /// the second span.
        /// </summary>
        private void ObtenirVecteurPrimeAnnuelleVersPARSelonDeuxIntervalles(IColonne colPrimeModaleCumulAnnuel,
            int dureeIntermediaire, int frequencePrime, IColonne colPrimeAnnuelleTotale,
            IColonne colPrimeAnnuelleVerseePAR,int duree)
        {
            // Years before dureeIntermediaire always copy the modal cumulative premium. When
            // dureeIntermediaire is 1 or less, this loop adds nothing.
            for (int iIndiceElement = 1; iIndiceElement <= dureeIntermediaire - 1; iIndiceElement++)
            {
                colPrimeAnnuelleVerseePAR.Elements.Add(GestionListeValeur.ObtenirElement(colPrimeModaleCumulAnnuel,
                    iIndiceElement));
            }

            for (int iIndiceElement = dureeIntermediaire; iIndiceElement <= duree; iIndiceElement++)
            {
                // From dureeIntermediaire on, a frequency of 1 keeps the modal cumulative premium.
                // Any other frequency switches to the annual total column.
                if (frequencePrime == 1)
                {
                    colPrimeAnnuelleVerseePAR.Elements.Add(GestionListeValeur.ObtenirElement(colPrimeModaleCumulAnnuel,
                        iIndiceElement));
                }
                else
                {
                    colPrimeAnnuelleVerseePAR.Elements.Add(GestionListeValeur.ObtenirElement(colPrimeAnnuelleTotale,
                        iIndiceElement));
                }
            }
        }
    }
}
