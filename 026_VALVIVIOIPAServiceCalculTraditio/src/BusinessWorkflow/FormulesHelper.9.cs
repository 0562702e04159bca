using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.BusinessWorkflow
{
    public partial class FormulesHelper : IFormulesHelper
    {
        /// <summary>
        /// Builds the total modal extra-premium column, one element per projection year from 1 to
        /// FinProjection, by combining the modal premium with the modal premium without extra
        /// premium for the same year. The column is also appended to the calculation table, so each
        /// call adds one more column there.
        /// </summary>
        public IColonne SurprimeTotaleMod(IColonne colPrimeModale, IColonne colPrimeModSansSurprime, ICalculContext context)
        {
            var nombreDuree = context.Durees.FinProjection;
            var surprimeTotMod = Colonne.Creer(nombreDuree, "SurprimeTotaleMod");
            for (var iDuree = 1; iDuree <= nombreDuree; iDuree++)
            {
                var surprimeTotalMod = _formules.SurprimeTotaleMod(
                    GestionListeValeur.ObtenirElement(colPrimeModale, iDuree),
                    GestionListeValeur.ObtenirElement(colPrimeModSansSurprime, iDuree));
                surprimeTotMod.Elements.Add(surprimeTotalMod);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(surprimeTotMod);
            return surprimeTotMod;
        }

        /// <summary>
        /// Applies the same frequency factor to every year of the total modal extra-premium column
        /// to give a yearly cumulative amount per coverage. The result has FinProjection elements,
        /// like its input.
        /// </summary>
        public IColonne SurprimeTotaleModCumulAnnuelParCouv(IColonne colSurprimeTotaleMod, decimal facteurFrequence, ICalculContext context)
        {
            var nombreDuree = context.Durees.FinProjection;
            var surprimeTotModCouvAn = Colonne.Creer(nombreDuree, "SurprimeTotaleModCumulAnnuelParCouv");
            for (var iDuree = 1; iDuree <= nombreDuree; iDuree++)
            {
                var surprimeTotModCouvAnnuel = _formules.SurprimeTotaleModCumulAnnuelParCouv(
                    GestionListeValeur.ObtenirElement(colSurprimeTotaleMod, iDuree),
                    facteurFrequence);
                surprimeTotModCouvAn.Elements.Add(surprimeTotModCouvAnnuel);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(surprimeTotModCouvAn);
            return surprimeTotModCouvAn;
        }

        /// <summary>
        /// Combines, year by year, the yearly cumulative extra premium of a parent coverage with
        /// that of its linked coverage. Both inputs are read over the same range, 1 to
        /// FinProjection.
        /// </summary>
        public IColonne SurprimeTotaleModCumulAnnuelParCouvLiee(IColonne colSurprimeTotaleModCumulAnnuelParCouvParent, IColonne colSurprimeTotaleModCumulAnnuelParCouvLiee, ICalculContext context)
        {
            var nombreDuree = context.Durees.FinProjection;
            var surprimeTotModCouvAnLiee = Colonne.Creer(nombreDuree, "SurprimeTotaleModCumulAnnuelParCouvLiee");
            for (var iDuree = 1; iDuree <= nombreDuree; iDuree++)
            {
                var surprimeTotModCouvAnnLiee = _formules.SurprimeTotaleModCumulAnnuelParCouvLiee(
                    GestionListeValeur.ObtenirElement(colSurprimeTotaleModCumulAnnuelParCouvParent, iDuree),
                    GestionListeValeur.ObtenirElement(colSurprimeTotaleModCumulAnnuelParCouvLiee, iDuree));
                surprimeTotModCouvAnLiee.Elements.Add(surprimeTotModCouvAnnLiee);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(surprimeTotModCouvAnLiee);
            return surprimeTotModCouvAnLiee;
        }

        /// <summary>
        /// Copies each insured's premium rates into a column of its own, tagged with that insured's
        /// IDInsured so later steps can find it again. Rate columns run to FinProjectionDesTaux,
        /// not to FinProjection.
        /// </summary>
        public IEnumerable<IColonne> TauxDePrime(ICalculContext context)
        {
            var nombreDureePourTaux = context.Durees.FinProjectionDesTaux;
            var colsTauxDePrime = new List<IColonne>();
            foreach (var iAss in context.Assures)
            {
                var tauxDePrime = Colonne.Creer(nombreDureePourTaux, "TauxDePrime", iAss.IDInsured);
                for (var iDuree = 1; iDuree <= nombreDureePourTaux; iDuree++)
                {
                    var taux = GestionListeValeur.ObtenirElement(iAss.TauxDePrimeAssure, iDuree);
                    tauxDePrime.Elements.Add(taux);
                }
                colsTauxDePrime.Add(tauxDePrime);
                ((Tableau)context.Tableau).ColonneElements.Add(tauxDePrime);
            }
            return colsTauxDePrime;
        }

        /// <summary>
        /// Coverage premium rate for a year is the sum of that year's rate over all insured
        /// columns. With rates 0.012 and 0.008 in year 3, the coverage rate for year 3 is 0.020. An
        /// empty sequence gives 0 for every year.
        /// </summary>
        public IColonne TauxDePrimeCouverture(IEnumerable<IColonne> colsTauxPrimeAssures, ICalculContext context)
        {
            var nombreDureePourTaux = context.Durees.FinProjectionDesTaux;
            var tauxDePrimeCouv = Colonne.Creer(nombreDureePourTaux, "TauxDePrimeCouverture");
            for (var iDuree = 1; iDuree <= nombreDureePourTaux; iDuree++)
            {
                var tauxDePrimeCouverturei = colsTauxPrimeAssures.Sum(col => GestionListeValeur.ObtenirElement(col, iDuree));
                tauxDePrimeCouv.Elements.Add(tauxDePrimeCouverturei);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(tauxDePrimeCouv);
            return tauxDePrimeCouv;
        }

        /// <summary>
        /// Same year-by-year sum as TauxDePrimeCouverture, applied to the rates without discount.
        /// </summary>
        public IColonne TauxDePrimeCouvertureSansRabais(IEnumerable<IColonne> colsTauxPrimeSansRabais, ICalculContext context)
        {
            var nombreDureePourTaux = context.Durees.FinProjectionDesTaux;
            var tauxDePrimeCouvSansRabais = Colonne.Creer(nombreDureePourTaux, "TauxDePrimeCouvertureSansRabais");
            for (var iDuree = 1; iDuree <= nombreDureePourTaux; iDuree++)
            {
                var tauxDePrimeCouverturei = colsTauxPrimeSansRabais.Sum(col => GestionListeValeur.ObtenirElement(col, iDuree));
                tauxDePrimeCouvSansRabais.Elements.Add(tauxDePrimeCouverturei);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(tauxDePrimeCouvSansRabais);
            return tauxDePrimeCouvSansRabais;
        }

        /// <summary>
        /// Without-discount counterpart of TauxDePrime, read from TauxDePrimeAssureSansRabais and
        /// tagged per insured in the same way.
        /// </summary>
        public IEnumerable<IColonne> TauxDePrimeSansRabais(ICalculContext context)
        {
            var nombreDureePourTaux = context.Durees.FinProjectionDesTaux;
            var colsTauxDePrimeSansRabais = new List<IColonne>();
            foreach (var iAss in context.Assures)
            {
                var tauxDePrimeSansRabais = Colonne.Creer(nombreDureePourTaux, "TauxDePrimeSansRabais", iAss.IDInsured);
                for (var iDuree = 1; iDuree <= nombreDureePourTaux; iDuree++)
                {
                    var taux = GestionListeValeur.ObtenirElement(iAss.TauxDePrimeAssureSansRabais, iDuree);
                    tauxDePrimeSansRabais.Elements.Add(taux);
                }
                colsTauxDePrimeSansRabais.Add(tauxDePrimeSansRabais);
                ((Tableau)context.Tableau).ColonneElements.Add(tauxDePrimeSansRabais);
            }
            return colsTauxDePrimeSansRabais;
        }

        /// <summary>
        /// Copies a single list of net single premium rates into one column, not one per insured,
        /// over the rate horizon.
        /// </summary>
        public IColonne TauxDePrimeUniqueNetteAnnuel(List<decimal> tauxDePrimeUniqueNetteAssure, ICalculContext context)
        {
            var nombreDureePourTaux = context.Durees.FinProjectionDesTaux;
            var tauxDePrimeUniqueNetteAnnuel = Colonne.Creer(nombreDureePourTaux, "TauxDePrimeUniqueNetteAnnuel");
            for (var iDuree = 1; iDuree <= nombreDureePourTaux; iDuree++)
            {
                var taux = GestionListeValeur.ObtenirElement(tauxDePrimeUniqueNetteAssure, iDuree);
                tauxDePrimeUniqueNetteAnnuel.Elements.Add(taux);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(tauxDePrimeUniqueNetteAnnuel);
            return tauxDePrimeUniqueNetteAnnuel;
        }

        /// <summary>
        /// Combines the non-reduced and reduced extra-premium rates of each insured. Either input
        /// may be null, and then that side is read from a null list for every year. When an input
        /// is present, it must hold a column for every insured; otherwise First throws.
        /// </summary>
        public IEnumerable<IColonne> TauxDeSurprime(IEnumerable<IColonne> colsTauxDeSurprimeNonAllege, IEnumerable<IColonne> colsTauxDeSurprimeAllege, ICalculContext context)
        {
            var nombreDureePourTaux = context.Durees.FinProjectionDesTaux;
            var colsTauxDeSurprime = new List<IColonne>();
            foreach (var iAss in context.Assures)
            {
                List<decimal> surprimeNonAllege = null;
                List<decimal> surprimeAllege = null;
                if (colsTauxDeSurprimeNonAllege != null)
                    surprimeNonAllege = colsTauxDeSurprimeNonAllege.First(x => x.IAss == iAss.IDInsured).Elements;
                if (colsTauxDeSurprimeAllege != null)
                    surprimeAllege = colsTauxDeSurprimeAllege.First(x => x.IAss == iAss.IDInsured).Elements;

                // The column is created only after both source lists are picked, so one insured's
                // rates are never mixed with another's.
                var tauxDeSurprime = Colonne.Creer(nombreDureePourTaux, "TauxDeSurprime", iAss.IDInsured);
                for (var iDuree = 1; iDuree <= nombreDureePourTaux; iDuree++)
                {
                    var taux = _formules.TauxDeSurprime(GestionListeValeur.ObtenirElement(surprimeNonAllege, iDuree),
                        GestionListeValeur.ObtenirElement(surprimeAllege, iDuree));
                    tauxDeSurprime.Elements.Add(taux);
                }
                colsTauxDeSurprime.Add(tauxDeSurprime);
                ((Tableau)context.Tableau).ColonneElements.Add(tauxDeSurprime);
            }
            return colsTauxDeSurprime;
        }

        /// <summary>
        /// Copies each insured's reduced extra-premium rates over the rate horizon, one column per
        /// insured.
        /// </summary>
        public IEnumerable<IColonne> TauxDeSurprimeAllege(ICalculContext context)
        {
            var nombreDureePourTaux = context.Durees.FinProjectionDesTaux;
            var colsTauxDeSurprimeAllege = new List<IColonne>();
            foreach (var iAss in context.Assures)
            {
                var tauxDeSurprimeAllegee = Colonne.Creer(nombreDureePourTaux, "TauxDeSurprimeAllege", iAss.IDInsured);
                for (var iDuree = 1; iDuree <= nombreDureePourTaux; iDuree++)
                {
                    var taux = GestionListeValeur.ObtenirElement(iAss.TauxDeSurprimeAllegeAssure, iDuree);
                    tauxDeSurprimeAllegee.Elements.Add(taux);
                }
                colsTauxDeSurprimeAllege.Add(tauxDeSurprimeAllegee);
                ((Tableau)context.Tableau).ColonneElements.Add(tauxDeSurprimeAllegee);
            }
            return colsTauxDeSurprimeAllege;
        }

        /// <summary>
        /// Derives the non-reduced extra-premium rate from the premium rate of the same insured and
        /// year. It therefore depends on the TauxDePrime columns, which must already exist for
        /// every insured.
        /// </summary>
        public IEnumerable<IColonne> TauxDeSurprimeNonAllege(IEnumerable<IColonne> colsTauxDePrime, ICalculContext context)
        {
            var nombreDureePourTaux = context.Durees.FinProjectionDesTaux;
            var colsTauxDeSurprimeNonAllege = new List<IColonne>();
            foreach (var iAss in context.Assures)
            {
                var tauxDeSurprimeNonAllege = Colonne.Creer(nombreDureePourTaux, "TauxDeSurprimeNonAllege", iAss.IDInsured);
                // Matched by IDInsured and not by position, so the order of the input columns does
                // not matter.
                var tauxDePrime = colsTauxDePrime.First(x => x.IAss == iAss.IDInsured).Elements;

                for (var iDuree = 1; iDuree <= nombreDureePourTaux; iDuree++)
                {
                    var taux = _formules.TauxDeSurprimeNonAllege(GestionListeValeur.ObtenirElement(tauxDePrime, iDuree));
                    tauxDeSurprimeNonAllege.Elements.Add(taux);
                }
                colsTauxDeSurprimeNonAllege.Add(tauxDeSurprimeNonAllege);
                ((Tableau)context.Tableau).ColonneElements.Add(tauxDeSurprimeNonAllege);
            }
            return colsTauxDeSurprimeNonAllege;
        }

        /// <summary>
        /// Without-discount version of TauxDeSurprimeNonAllege, fed from the TauxDePrimeSansRabais
        /// columns.
        /// </summary>
        public IEnumerable<IColonne> TauxDeSurprimeNonAllegeSansRabais(IEnumerable<IColonne> colsTauxDePrimeSansRabais, ICalculContext context)
        {
            var nombreDureePourTaux = context.Durees.FinProjectionDesTaux;
            var colsTauxDeSurprimeNonAllegeSansRabaisAssur = new List<IColonne>();

            foreach (var iAss in context.Assures)
            {
                var tauxDeSurprimeNonAllegeSansRabais = Colonne.Creer(nombreDureePourTaux, "TauxDeSurprimeNonAllegeSansRabais", iAss.IDInsured);
                var tauxDePrime = colsTauxDePrimeSansRabais.First(x => x.IAss == iAss.IDInsured).Elements;

                for (var iDuree = 1; iDuree <= nombreDureePourTaux; iDuree++)
                {
                    var taux = _formules.TauxDeSurprimeNonAllegeSansRabais(GestionListeValeur.ObtenirElement(tauxDePrime, iDuree));
                    tauxDeSurprimeNonAllegeSansRabais.Elements.Add(taux);
                }
                colsTauxDeSurprimeNonAllegeSansRabaisAssur.Add(tauxDeSurprimeNonAllegeSansRabais);
                ((Tableau)context.Tableau).ColonneElements.Add(tauxDeSurprimeNonAllegeSansRabais);
            }
            return colsTauxDeSurprimeNonAllegeSansRabaisAssur;
        }

        /// <summary>
        /// Unlike TauxDeSurprime, an empty input sequence is also treated like null here, so First
        /// is never called on an empty sequence. A non-empty input must still contain every
        /// insured.
        /// </summary>
        public IEnumerable<IColonne> TauxDeSurprimeSansRabais(IEnumerable<IColonne> colsTauxDeSurprimeNonAllegeSansRabais, IEnumerable<IColonne> colsTauxDeSurprimeAllege, ICalculContext context)
        {
            var nombreDureePourTaux = context.Durees.FinProjectionDesTaux;
            var colsTauxDeSurprimeSansRabais = new List<IColonne>();
            foreach (var iAss in context.Assures)
            {
                var tauxDeSurprimeSansRabais = Colonne.Creer(nombreDureePourTaux, "TauxDeSurprimeSansRabais", iAss.IDInsured);

                List<decimal> surprimeNonAllege = null;
                List<decimal> surprimeAllege = null;
                if (colsTauxDeSurprimeNonAllegeSansRabais != null && colsTauxDeSurprimeNonAllegeSansRabais.Count() > 0)
                    surprimeNonAllege = colsTauxDeSurprimeNonAllegeSansRabais.First(x => x.IAss == iAss.IDInsured).Elements;
                if (colsTauxDeSurprimeAllege != null && colsTauxDeSurprimeAllege.Count() > 0)
                    surprimeAllege = colsTauxDeSurprimeAllege.First(x => x.IAss == iAss.IDInsured).Elements;

                for (var iDuree = 1; iDuree <= nombreDureePourTaux; iDuree++)
                {
                    var taux = _formules.TauxDeSurprimeSansRabais(GestionListeValeur.ObtenirElement(surprimeNonAllege, iDuree),
                        GestionListeValeur.ObtenirElement(surprimeAllege, iDuree));
                    tauxDeSurprimeSansRabais.Elements.Add(taux);
                }
                colsTauxDeSurprimeSansRabais.Add(tauxDeSurprimeSansRabais);
                ((Tableau)context.Tableau).ColonneElements.Add(tauxDeSurprimeSansRabais);
            }
            return colsTauxDeSurprimeSansRabais;
        }

        /// <summary>
        /// Copies a single list of surrender value rates into one column over the rate horizon.
        /// </summary>
        public IColonne TauxDeValeurRachatAnnuel(List<decimal> tauxDeValeurRachatAssure, ICalculContext context)
        {
            var nombreDureePourTaux = context.Durees.FinProjectionDesTaux;
            var tauxDeValeurRachatAnnuel = Colonne.Creer(nombreDureePourTaux, "TauxDeValeurRachatAnnuel");
            for (var iDuree = 1; iDuree <= nombreDureePourTaux; iDuree++)
            {
                var taux = GestionListeValeur.ObtenirElement(tauxDeValeurRachatAssure, iDuree);
                tauxDeValeurRachatAnnuel.Elements.Add(taux);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(tauxDeValeurRachatAnnuel);
            return tauxDeValeurRachatAnnuel;
        }

        /// <summary>
        /// The temporary extra premium lasts for the shorter of the premium payment period and the
        /// insured's temporary extra-premium duration. A 10-year duration with 7 years of payments
        /// gives 7 elements. A zero or negative duration gives an empty column. Every year gets the
        /// same rate, computed from MontantSurprimeTemporaire.
        /// </summary>
        public IEnumerable<IColonne> TauxSurprimeTemporaire(ICalculContext context)
        {
            var colsTauxTemp = new List<IColonne>();
            foreach (var iAss in context.Assures)
            {
                var nbDureeSurprTemp = Math.Min(context.Durees.FinPmtDesPrimes, iAss.DureeSurprimeTemporaire);
                var colTauxTemp = Colonne.Creer(nbDureeSurprTemp, "TauxSurprimeTemporaire", iAss.IDInsured);

                for (var iDuree = 1; iDuree <= nbDureeSurprTemp; iDuree++)
                {
                    var tauxSurprTemp = _formules.TauxSurprimeTemporaire(iAss.MontantSurprimeTemporaire);
                    colTauxTemp.Elements.Add(tauxSurprTemp);
                }
                colsTauxTemp.Add(colTauxTemp);
                ((Tableau)context.Tableau).ColonneElements.Add(colTauxTemp);
            }
            return colsTauxTemp;
        }

        /// <summary>
        /// One element more than FinProjectionFiscalite, so the tax projection has a value for its
        /// final year as well. With FinProjectionFiscalite = 20, the column holds 21 rates.
        /// </summary>
        public IEnumerable<IColonne> TauxInteret(ICalculContext context)
        {
            var colsTauxInteret = new List<IColonne>();
            foreach (var iAss in context.Assures)
            {
                var nbDureeFisca = iAss.FinProjectionFiscalite + 1;
                var colTauxInteret = Colonne.Creer(nbDureeFisca, "TauxInteret", iAss.IDInsured);

                for (var iDuree = 1; iDuree <= nbDureeFisca; iDuree++)
                {
                    // The interest rate is the same constant for every insured and every year;
                    // nothing in the context changes it.
                    var tauxInteret = 0.035m;
                    colTauxInteret.Elements.Add(tauxInteret);
                }
                colsTauxInteret.Add(colTauxInteret);
                ((Tableau)context.Tableau).ColonneElements.Add(colTauxInteret);
            }
            return colsTauxInteret;
        }

        /// <summary>
        /// Survival probabilities are cumulative. Year 1 is fixed at 1, and each later year
        /// combines the previous tPx with the px of the current year. The loop must therefore run
        /// in increasing order and read back from the column it is filling.
        /// </summary>
        public IEnumerable<IColonne> tPx(IEnumerable<IColonne> colsPx, ICalculContext context)
        {
            var colstPx = new List<IColonne>();

            foreach (var iAss in context.Assures)
            {
                // Uses the same length as TauxInteret, so the two per-insured columns line up year
                // by year.
                var nbDureeFisca = iAss.FinProjectionFiscalite + 1;

                var pxAss = colsPx.First(x => x.IAss == iAss.IDInsured);
                var tPxAss = Colonne.Creer(nbDureeFisca, "tPx", iAss.IDInsured);
                for (var iDuree = 1; iDuree <= nbDureeFisca; iDuree++)
                {
                    decimal currentPx;
                    if (iDuree == 1)
                    {
                        // At the start of the projection the insured is alive with certainty,
                        // whatever px holds for year 1.
                        currentPx = 1;
                    }
                    else
                    {
                        // Element iDuree - 1 was added on the previous pass, so it is always
                        // present when it is read here.
                        currentPx = _formules.tPx(GestionListeValeur.ObtenirElement(tPxAss, iDuree - 1), GestionListeValeur.ObtenirElement(pxAss, iDuree));
                    }
                    tPxAss.Elements.Add(currentPx);
                }
                colstPx.Add(tPxAss);
                ((Tableau)context.Tableau).ColonneElements.Add(tPxAss);
            }
            return colstPx;
        }
    }
}
