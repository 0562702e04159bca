using System.Linq;
using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.BusinessWorkflow
{
    public partial class CalculColonneProjGlobale : ICalculColonneProjGlobale
    {
        public IColonne PrimeFRETotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var FinProjectionIllustration = context.Durees.FinProjectionIllustration;
            IColonne colPrimeFRETotale = null;
            // Gathers every "PrimeModaleFRE" column of every coverage; several coverages may
            // contribute, and they are all summed per duration.
            var colPrimeScenario = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "PrimeModaleFRE").ToArray();

            // When no coverage carries this premium, nothing is added to the table and null is
            // returned, so callers must handle a null column.
            if (colPrimeScenario.Any())
            {
                // Unlike the other totals, this column is created with the projection length
                // passed in.
                colPrimeFRETotale = Colonne.Creer(FinProjectionIllustration, "PrimeFRETotale");
                // Durations run from 1 to FinProjectionIllustration inclusive; element i holds the
                // sum across coverages for duration i. For example, two coverages with 100 and 50
                // in year 3 give 150 in year 3.
                for (var iDuree = 1; iDuree <= FinProjectionIllustration; iDuree++)
                    colPrimeFRETotale.Elements.Add(colPrimeScenario.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
                // The total is added to the shared projection table as a side effect, so calling
                // this twice in one context adds the column twice.
                context.Tableau.ColonneElements.Add(colPrimeFRETotale);
            }

            return colPrimeFRETotale;
        }

        /// <summary>
        /// Same aggregation as PrimeFRETotale, applied to the "PrimeModaleGA" columns.
        /// </summary>
        public IColonne PrimeGATotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var FinProjectionIllustration = context.Durees.FinProjectionIllustration;
            IColonne colPrimeGATotale = null;
            var colPrimeScenario = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "PrimeModaleGA").ToArray();

            if (colPrimeScenario.Any())
            {
                colPrimeGATotale = Colonne.Creer("PrimeGATotale");
                for (var iDuree = 1; iDuree <= FinProjectionIllustration; iDuree++)
                    colPrimeGATotale.Elements.Add(colPrimeScenario.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
                context.Tableau.ColonneElements.Add(colPrimeGATotale);
            }
            return colPrimeGATotale;
        }

        /// <summary>
        /// Same aggregation as PrimeFRETotale, applied to the "PrimeModaleGAE" columns.
        /// </summary>
        public IColonne PrimeGAETotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            IColonne colPrimeGAETotale = null;
            var FinProjectionIllustration = context.Durees.FinProjectionIllustration;
            var colPrimeScenario = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "PrimeModaleGAE").ToArray();

            if (colPrimeScenario.Any())
            {
                colPrimeGAETotale = Colonne.Creer("PrimeGAETotale");
                for (var iDuree = 1; iDuree <= FinProjectionIllustration; iDuree++)
                    colPrimeGAETotale.Elements.Add(colPrimeScenario.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
                context.Tableau.ColonneElements.Add(colPrimeGAETotale);
            
            }

            return colPrimeGAETotale;
        }

        /// <summary>
        /// Same aggregation as PrimeFRETotale, applied to the "PrimeModaleEPI" columns.
        /// </summary>
        public IColonne PrimeEPITotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var FinProjectionIllustration = context.Durees.FinProjectionIllustration;
            IColonne colPrimeEPITotale = null;
            var colPrimeScenario = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "PrimeModaleEPI").ToArray();

            if (colPrimeScenario.Any())
            {
                colPrimeEPITotale = Colonne.Creer("PrimeEPITotale");
                for (var iDuree = 1; iDuree <= FinProjectionIllustration; iDuree++)
                    colPrimeEPITotale.Elements.Add(colPrimeScenario.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
                context.Tableau.ColonneElements.Add(colPrimeEPITotale);
            }
            return colPrimeEPITotale;
        }

        /// <summary>
        /// Same aggregation as PrimeFRETotale, applied to the "PrimeModaleAE" columns.
        /// </summary>
        public IColonne PrimeAETotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var FinProjectionIllustration = context.Durees.FinProjectionIllustration;
            IColonne colPrimeAETotale = null;
            var colPrimeScenario = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "PrimeModaleAE").ToArray();

            if (colPrimeScenario.Any())
            {
                colPrimeAETotale = Colonne.Creer("PrimeAETotale");
                for (var iDuree = 1; iDuree <= FinProjectionIllustration; iDuree++)
                    colPrimeAETotale.Elements.Add(colPrimeScenario.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
                context.Tableau.ColonneElements.Add(colPrimeAETotale);
            }

            return colPrimeAETotale;
        }

        /// <summary>
        /// Same aggregation as PrimeFRETotale, applied to the "PrimeModaleMMA" columns.
        /// </summary>
        public IColonne PrimeMMATotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var FinProjectionIllustration = context.Durees.FinProjectionIllustration;
            IColonne colPrimeMMATotale = null;
            var colPrimeScenario = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "PrimeModaleMMA").ToArray();

            if (colPrimeScenario.Any())
            {
                colPrimeMMATotale = Colonne.Creer("PrimeMMATotale");
                for (var iDuree = 1; iDuree <= FinProjectionIllustration; iDuree++)
                    colPrimeMMATotale.Elements.Add(colPrimeScenario.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
                context.Tableau.ColonneElements.Add(colPrimeMMATotale);
            }
            
            return colPrimeMMATotale;
        }

        /// <summary>
        /// Same aggregation as PrimeFRETotale, applied to the "PrimeModaleMU" columns.
        /// </summary>
        public IColonne PrimeMUTotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var FinProjectionIllustration = context.Durees.FinProjectionIllustration;
            IColonne colPrimeMUTotale = null;
            var colPrimeScenario = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "PrimeModaleMU").ToArray();

            if (colPrimeScenario.Any())
            {
                colPrimeMUTotale = Colonne.Creer("PrimeMUTotale");
                for (var iDuree = 1; iDuree <= FinProjectionIllustration; iDuree++)
                    colPrimeMUTotale.Elements.Add(colPrimeScenario.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
                context.Tableau.ColonneElements.Add(colPrimeMUTotale);
            }

            return colPrimeMUTotale;
        }

        /// <summary>
        /// Computes, for a single duration, the premium that earns policy dividends and appends it
        /// to the column. The result depends on the scenario, the eclipse or tentative horizon and
        /// the premium frequency.
        /// </summary>
        public IColonne PrimeOuvrantDroitAuxParticipations(IColonne colPrimeOuvrantDroitAuxParticipations, int iDuree, int ignorerEclipse, IColonne colPrimeModaleCumulAnnuelParCouvCouv1, int dureeEclipse, decimal dureeTentative, int frequencePrime, IColonne colPrimeAnnuelleCouv1, IProjectionGlobaleContext context)
        {
            // The column is created only on the first call and reused afterwards; the returned
            // instance must be passed back on the next call.
            colPrimeOuvrantDroitAuxParticipations = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colPrimeOuvrantDroitAuxParticipations, "PrimeOuvrantDroitAuxParticipations",
                context.ScenarioEnCours);
            decimal primeOuvrantDroitAuxParticipations = 0;

            // Scenarios 1 and 2, or ignorerEclipse equal to 1, always take the cumulated annual
            // modal premium of the first coverage; only later scenarios switch source at the
            // horizon boundary.
            if (context.ScenarioEnCours <= 2 || ignorerEclipse == 1)
                primeOuvrantDroitAuxParticipations = GestionListeValeur.ObtenirElement(colPrimeModaleCumulAnnuelParCouvCouv1, iDuree);
            else
            {
                // When the eclipse duration is 0 the tentative duration is used as the boundary,
                // truncated toward zero by the int cast (e.g. 7.9 gives 7).
                var dureeMin = dureeEclipse == 0 ? (int)dureeTentative : dureeEclipse;
                // Durations strictly below the boundary are in the projection horizon; the
                // boundary year itself already falls in the tentative horizon.
                if (iDuree < dureeMin) // We are in projection horizon
                    primeOuvrantDroitAuxParticipations = GestionListeValeur.ObtenirElement(colPrimeModaleCumulAnnuelParCouvCouv1, iDuree);
                else // We are in tentative horizon
                {
                    // With a premium frequency of 1 the cumulated modal premium is kept past the
                    // boundary; any other frequency uses the annual premium of the first coverage
                    // instead.
                    if (frequencePrime == 1)
                        primeOuvrantDroitAuxParticipations = GestionListeValeur.ObtenirElement(colPrimeModaleCumulAnnuelParCouvCouv1, iDuree);
                    else
                        primeOuvrantDroitAuxParticipations = GestionListeValeur.ObtenirElement(colPrimeAnnuelleCouv1, iDuree);
                }
            }

            // One value is appended per call, so callers must invoke this once per duration in
            // increasing order starting at 1 for the element index to match iDuree.
            colPrimeOuvrantDroitAuxParticipations.Elements.Add(primeOuvrantDroitAuxParticipations);
            return colPrimeOuvrantDroitAuxParticipations;
        }
    }
}
