using System.Collections.Generic;
using System.Linq;
using Common.Logging;
using Ninject;
using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.BusinessWorkflow
{
    public partial class CalculColonneProjGlobale : ICalculColonneProjGlobale
    {
        /// <summary>
        /// Sums every coverage's "PrimeModaleGAV" column year by year into one total column. When
        /// no coverage has that column, nothing is added to the table and null is returned, so
        /// callers must handle a null result.
        /// </summary>
        public IColonne PrimeGAVTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int dureeFinProj = context.Durees.FinProjectionIllustration;
            IColonne colPrimeGAVTotale = null;

            // The Id match is exact and case-sensitive. A coverage holding two columns with this
            // Id contributes both to the sum.
            IColonne[] Colonnes = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "PrimeModaleGAV").ToArray();

            if (Colonnes.Any())
            {

                colPrimeGAVTotale = Colonne.Creer(dureeFinProj, "PrimeGAVTotale");
                // Years run from 1 to FinProjectionIllustration inclusive, so element 0 of the new
                // column is year 1. If the end duration is zero or negative, an empty column is
                // still created and added.
                for (int iDuree = 1; iDuree <= dureeFinProj; iDuree++)
                    colPrimeGAVTotale.Elements.Add(Colonnes.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));

                // The total is appended to the shared projection table. Calling this method twice
                // adds a second column with the same Id.
                context.Tableau.ColonneElements.Add(colPrimeGAVTotale);
            }

            return colPrimeGAVTotale;
        }


        /// <summary>
        /// Same rule as the GAV total, applied to "PrimeModaleGMGE". It returns null and adds
        /// nothing when no coverage has the column.
        /// </summary>
        public IColonne PrimeGMGETotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int dureeFinProj = context.Durees.FinProjectionIllustration;
            IColonne colPrimeGMGETotale = null;

            IColonne[] Colonnes = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "PrimeModaleGMGE").ToArray();

            if (Colonnes.Any())
            {

                colPrimeGMGETotale = Colonne.Creer(dureeFinProj, "PrimeGMGETotale");
                for (int iDuree = 1; iDuree <= dureeFinProj; iDuree++)
                    colPrimeGMGETotale.Elements.Add(Colonnes.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));

                context.Tableau.ColonneElements.Add(colPrimeGMGETotale);
            }

            return colPrimeGMGETotale;
        }

        /// <summary>
        /// Same rule applied to "PrimeModaleGRPD". Its Id filter must stay distinct from
        /// "PrimeModaleGRP", since the match is exact and not a prefix.
        /// </summary>
        public IColonne PrimeGRPDTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int dureeFinProj = context.Durees.FinProjectionIllustration;
            IColonne colPrimeGRPDTotale = null;

            IColonne[] Colonnes = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "PrimeModaleGRPD").ToArray();

            if (Colonnes.Any())
            {

                colPrimeGRPDTotale = Colonne.Creer(dureeFinProj, "PrimeGRPDTotale");
                for (int iDuree = 1; iDuree <= dureeFinProj; iDuree++)
                    colPrimeGRPDTotale.Elements.Add(Colonnes.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));

                context.Tableau.ColonneElements.Add(colPrimeGRPDTotale);
            }

            return colPrimeGRPDTotale;
        }

        /// <summary>
        /// Same rule applied to "PrimeModaleGRP". It returns null when absent.
        /// </summary>
        public IColonne PrimeGRPTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int dureeFinProj = context.Durees.FinProjectionIllustration;
            IColonne colPrimeGRPTotale = null;

            IColonne[] Colonnes = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "PrimeModaleGRP").ToArray();

            if (Colonnes.Any())
            {

                colPrimeGRPTotale = Colonne.Creer(dureeFinProj, "PrimeGRPTotale");
                for (int iDuree = 1; iDuree <= dureeFinProj; iDuree++)
                    colPrimeGRPTotale.Elements.Add(Colonnes.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));

                context.Tableau.ColonneElements.Add(colPrimeGRPTotale);
            }

            return colPrimeGRPTotale;
        }

        /// <summary>
        /// Sums the per-linked-coverage premium refund columns into one yearly total. It returns
        /// null when no coverage carries them.
        /// </summary>
        public IColonne RemboursementDesPrimesTotal(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int dureeFinProj = context.Durees.FinProjectionIllustration;
            IColonne colRemboursementDesPrimesTotal = null;

            IColonne[] Colonnes = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "RemboursementDesPrimesParCouvLiee").ToArray();

            if (Colonnes.Any())
            {

                colRemboursementDesPrimesTotal = Colonne.Creer(dureeFinProj, "RemboursementDesPrimesTotal");
                for (int iDuree = 1; iDuree <= dureeFinProj; iDuree++)
                    colRemboursementDesPrimesTotal.Elements.Add(Colonnes.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));

                context.Tableau.ColonneElements.Add(colRemboursementDesPrimesTotal);
            }

            return colRemboursementDesPrimesTotal;
        }

        /// <summary>
        /// Same summing rule applied to "MontantAssuranceOS". It returns null when absent.
        /// </summary>
        public IColonne MontantAssuranceOSTotal(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int dureeFinProj = context.Durees.FinProjectionIllustration;
            IColonne colMontantAssuranceOSTotal = null;

            IColonne[] Colonnes = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "MontantAssuranceOS").ToArray();

            if (Colonnes.Any())
            {

                colMontantAssuranceOSTotal = Colonne.Creer(dureeFinProj, "MontantAssuranceOSTotal");
                for (int iDuree = 1; iDuree <= dureeFinProj; iDuree++)
                    colMontantAssuranceOSTotal.Elements.Add(Colonnes.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));

                context.Tableau.ColonneElements.Add(colMontantAssuranceOSTotal);
            }

            return colMontantAssuranceOSTotal;
        }

        /// <summary>
        /// Unlike the other totals, this copies a single given column rather than summing across
        /// coverages. It always adds a column and never returns null, so the source column must be
        /// non-null.
        /// </summary>
        public IColonne MontantAssuranceVieGarantiTotal(IColonne colMontantAssuranceVieGaranti, IProjectionGlobaleContext context)
        {
            int dureeFinProj = context.Durees.FinProjectionIllustration;

            IColonne colMontantAssuranceVieGarantiTotal = Colonne.Creer(dureeFinProj, "MontantAssuranceVieGarantiTotal");
            // The copy is reindexed to the projection length. The source may be longer or shorter
            // than FinProjectionIllustration, and each year is read through ObtenirElement.
            for (int iDuree = 1; iDuree <= dureeFinProj; iDuree++)
                colMontantAssuranceVieGarantiTotal.Elements.Add(GestionListeValeur.ObtenirElement(colMontantAssuranceVieGaranti, iDuree));

            context.Tableau.ColonneElements.Add(colMontantAssuranceVieGarantiTotal);

            return colMontantAssuranceVieGarantiTotal;
        }

        /// <summary>
        /// Same summing rule applied to "MontantAssuranceEPI". It returns null and adds nothing
        /// when no coverage has the column.
        /// </summary>
        public IColonne MontantAssuranceEPITotal(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int dureeFinProj = context.Durees.FinProjectionIllustration;
            IColonne colMontantAssuranceEPITotal = null;

            IColonne[] Colonnes = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "MontantAssuranceEPI").ToArray();

            if (Colonnes.Any())
            {

                colMontantAssuranceEPITotal = Colonne.Creer(dureeFinProj, "MontantAssuranceEPITotal");
                for (int iDuree = 1; iDuree <= dureeFinProj; iDuree++)
                    colMontantAssuranceEPITotal.Elements.Add(Colonnes.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));

                context.Tableau.ColonneElements.Add(colMontantAssuranceEPITotal);
            }

            return colMontantAssuranceEPITotal;
        }
    }
}
