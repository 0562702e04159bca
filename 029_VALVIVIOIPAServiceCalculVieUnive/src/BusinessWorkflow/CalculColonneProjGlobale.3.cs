using System.Collections.Generic;
using System.Linq;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessWorkflow;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.Formules.BusinessWorkflow
{
    public partial class CalculColonneProjGlobale : ICalculColonneProjGlobale
    {
        /// <summary>
        /// Builds the month-by-month total of the five cost columns, one value per month over the
        /// whole projection. Each input column must be readable at every month index from 1 to the
        /// projection length.
        /// </summary>
        public IColonne CoutGCTotalVU(IColonne colCoutMMATotalVU, IColonne colCoutACTotalVU, IColonne colCoutGATotalVU,
            IColonne colCoutGAETotalVU, IColonne colCoutVMITotalVU, IProjectionGlobaleContext context)
        {
            var colCoutGCTotalVU = CreerColonneSiInexistante(null, "CoutGCTotalVU");

            // The projection end is in years, so 20 years gives 240 monthly values.
            var nbMois = context.Durees.FinProjectionIllustrationVU * 12;

            for (int iMois = 1; iMois <= nbMois; iMois++)
            {
                // Reads all five inputs at the same month index, so the columns must share the
                // same month numbering.
                var CoutGCTotalVU = _formulesGlobale.CoutGCTotalVU(
                    GestionListeValeur.ObtenirElement(colCoutMMATotalVU, iMois),
                    GestionListeValeur.ObtenirElement(colCoutACTotalVU, iMois),
                    GestionListeValeur.ObtenirElement(colCoutGATotalVU, iMois),
                    GestionListeValeur.ObtenirElement(colCoutGAETotalVU, iMois),
                    GestionListeValeur.ObtenirElement(colCoutVMITotalVU, iMois)
                );

                colCoutGCTotalVU.Elements.Add(CoutGCTotalVU);
            }

            // The column is registered on the global table as well as returned, so later formulas
            // can find it by its id.
            context.Tableau.ColonneElements.Add(colCoutGCTotalVU);
            return colCoutGCTotalVU;
        }

        /// <summary>
        /// Sums the monthly total into one value per policy year, stopping at the lapse year when
        /// that comes before the end of the projection.
        /// </summary>
        public IColonne CoutGCTotalVUCumulAnnuel(IColonne colCoutGCTotalVU, IProjectionGlobaleContext context)
        {
            var colResult = CreerColonneSiInexistante(null, "CoutGCTotalVUCumulAnnuel");

            // Only the first entry of DureeLapse sets the cut-off. Other entries play no part in
            // the yearly totals.
            var finAnnee = context.Durees.DureeLapse[0];

            // The result can be shorter than the monthly column divided by twelve. For example, a
            // lapse at year 10 in a 20-year projection gives 10 yearly values from 240 months.
            // Callers that line yearly columns up by index must allow for this.
            var nombreAnnees = System.Math.Min(finAnnee, context.Durees.FinProjectionIllustrationVU);

            for (int iAnnee = 1; iAnnee <= nombreAnnees; iAnnee++)
            {
                // Months are numbered from 1, so year 3 covers months 25 through 36.
                var iMoisDebut = 12 * (iAnnee - 1) + 1;
                var iMoisFin = 12 * iAnnee;

                var sommeAnnuelle = 0M;

                for (int iMois = iMoisDebut; iMois <= iMoisFin; iMois++)
                {
                    sommeAnnuelle += GestionListeValeur.ObtenirElement(colCoutGCTotalVU, iMois);
                }

                colResult.Elements.Add(sommeAnnuelle);
            }
            context.Tableau.ColonneElements.Add(colResult);
            return colResult;
        }

        /// <summary>
        /// Adds up the per-coverage "CoutMMAVU" columns month by month across all coverages.
        /// </summary>
        public IColonne CoutMMATotalVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var colResult = CreerColonneSiInexistante(null, "CoutMMATotalVU");
            var nbMois = context.Durees.FinProjectionIllustrationVU * 12;

            // Collected once before the loop, so each coverage column is found a single time
            // rather than once per month. If no coverage has this column, Sum over the empty set
            // gives 0 for every month.
            var colsCoutMMACouvs = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "CoutMMAVU").ToArray();
            for (int iDuree = 1; iDuree <= nbMois; iDuree++)
            {
                // A coverage holding more than one column with this id has each one counted in the
                // sum.
                var coutMMATotalVU = colsCoutMMACouvs.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree));
                colResult.Elements.Add(coutMMATotalVU);
            }

            context.Tableau.ColonneElements.Add(colResult);
            return colResult;
        }

        /// <summary>
        /// Same yearly grouping as the other cumulative columns: twelve months per entry, cut off
        /// at the lapse year.
        /// </summary>
        public IColonne CoutMMATotalVUCumulAnnuel(IColonne colCoutMMATotalVU, IProjectionGlobaleContext context)
        {
            var colResult = CreerColonneSiInexistante(null, "CoutMMATotalVUCumulAnnuel");

            var finAnnee = context.Durees.DureeLapse[0];

            var nombreAnnees = System.Math.Min(finAnnee, context.Durees.FinProjectionIllustrationVU);

            for (int iAnnee = 1; iAnnee <= nombreAnnees; iAnnee++)
            {
                var iMoisDebut = 12 * (iAnnee - 1) + 1;
                var iMoisFin = 12 * iAnnee;

                var sommeAnnuelle = 0M;

                for (int iMois = iMoisDebut; iMois <= iMoisFin; iMois++)
                {
                    sommeAnnuelle += GestionListeValeur.ObtenirElement(colCoutMMATotalVU, iMois);
                }

                colResult.Elements.Add(sommeAnnuelle);
            }

            context.Tableau.ColonneElements.Add(colResult);
            return colResult;
        }

        /// <summary>
        /// Adds up the per-coverage "CoutVMIVU" columns month by month. Only the id differs from
        /// the "CoutMMAVU" total.
        /// </summary>
        public IColonne CoutVMITotalVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var colResult = CreerColonneSiInexistante(null, "CoutVMITotalVU");
            var nbMois = context.Durees.FinProjectionIllustrationVU * 12;

            var colsCoutMMACouvs = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "CoutVMIVU").ToArray();
            for (int iDuree = 1; iDuree <= nbMois; iDuree++)
            {
                var coutMMATotalVU = colsCoutMMACouvs.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree));
                colResult.Elements.Add(coutMMATotalVU);
            }

            context.Tableau.ColonneElements.Add(colResult);
            return colResult;
        }

        /// <summary>
        /// Yearly sums of the monthly total, limited to the lapse year or the projection end,
        /// whichever is earlier.
        /// </summary>
        public IColonne CoutVMITotalVUCumulAnnuel(IColonne colCoutVMITotalVU, IProjectionGlobaleContext context)
        {
            var colResult = CreerColonneSiInexistante(null, "CoutVMITotalVUCumulAnnuel");

            var finAnnee = context.Durees.DureeLapse[0];

            var nombreAnnees = System.Math.Min(finAnnee, context.Durees.FinProjectionIllustrationVU);

            for (int iAnnee = 1; iAnnee <= nombreAnnees; iAnnee++)
            {
                var iMoisDebut = 12 * (iAnnee - 1) + 1;
                var iMoisFin = 12 * iAnnee;

                var sommeAnnuelle = 0M;

                for (int iMois = iMoisDebut; iMois <= iMoisFin; iMois++)
                {
                    sommeAnnuelle += GestionListeValeur.ObtenirElement(colCoutVMITotalVU, iMois);
                }

                colResult.Elements.Add(sommeAnnuelle);
            }
            context.Tableau.ColonneElements.Add(colResult);
            return colResult;
        }

        /// <summary>
        /// Lists one calendar year per projection year. This column runs to the full projection end
        /// and is not cut at lapse, so it can be longer than the cumulative columns.
        /// </summary>
        public IColonne DateProjectionIllustrationVU(IProjectionGlobaleContext context)
        {
            var colResult = CreerColonneSiInexistante(null, "DateProjectionIllustrationVU");

            var nombreAnnees = context.Durees.FinProjectionIllustrationVU;

            var anneeDepartIllustration = context.DateDepartIllustration.Year;

            for (int iAnnee = 1; iAnnee <= nombreAnnees; iAnnee++)
            {
                // Year 1 is the start year itself. A start in year Y gives Y, Y+1, Y+2 for the
                // first three rows.
                var date = anneeDepartIllustration + iAnnee - 1;

                colResult.Elements.Add(date);
            }

            context.Tableau.ColonneElements.Add(colResult);
            return colResult;
        }

        /// <summary>
        /// Adds up the per-coverage "DeductionCOIAComblerVU" columns for every month. No yearly
        /// cumulative column is built for this total here.
        /// </summary>
        public IColonne DeductionCOIAComblerTotalVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var colResult = CreerColonneSiInexistante(null, "DeductionCOIAComblerTotalVU");
            var nbMois = context.Durees.FinProjectionIllustrationVU * 12;

            var colsCoutMMACouvs = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "DeductionCOIAComblerVU").ToArray();
            for (int iDuree = 1; iDuree <= nbMois; iDuree++)
            {
                var deductionCOIAComblerTotalVU = colsCoutMMACouvs.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree));
                colResult.Elements.Add(deductionCOIAComblerTotalVU);
            }

            context.Tableau.ColonneElements.Add(colResult);
            return colResult;
        }

        /// <summary>
        /// Adds up the per-coverage "DeductionMensuelleCOICouvertureVU" columns for every month of
        /// the projection.
        /// </summary>
        public IColonne DeductionMensuelleCOICouvertureTotalVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var colResult = CreerColonneSiInexistante(null, "DeductionMensuelleCOICouvertureTotalVU");
            var nbMois = context.Durees.FinProjectionIllustrationVU * 12;

            var colsCoutMMACouvs = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "DeductionMensuelleCOICouvertureVU").ToArray();
            for (int iDuree = 1; iDuree <= nbMois; iDuree++)
            {
                var deductionMensuelleCOICouvertureTotalVU = colsCoutMMACouvs.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree));
                colResult.Elements.Add(deductionMensuelleCOICouvertureTotalVU);
            }

            context.Tableau.ColonneElements.Add(colResult);
            return colResult;
        }

        /// <summary>
        /// Yearly sums of the monthly coverage deductions, limited to the lapse year or the
        /// projection end, whichever is earlier.
        /// </summary>
        public IColonne DeductionMensuelleCOICouvertureTotalVUCumulAnnuel(IColonne colDeductionMensuelleCOICouvertureTotalVU, IProjectionGlobaleContext context)
        {
            var colResult = CreerColonneSiInexistante(null, "DeductionMensuelleCOICouvertureTotalVUCumulAnnuel");

            var finAnnee = context.Durees.DureeLapse[0];

            var nombreAnnees = System.Math.Min(finAnnee, context.Durees.FinProjectionIllustrationVU);

            for (int iAnnee = 1; iAnnee <= nombreAnnees; iAnnee++)
            {
                var iMoisDebut = 12 * (iAnnee - 1) + 1;
                var iMoisFin = 12 * iAnnee;

                var sommeAnnuelle = 0M;

                for (int iMois = iMoisDebut; iMois <= iMoisFin; iMois++)
                {
                    sommeAnnuelle += GestionListeValeur.ObtenirElement(colDeductionMensuelleCOICouvertureTotalVU, iMois);
                }

                colResult.Elements.Add(sommeAnnuelle);
            }
            context.Tableau.ColonneElements.Add(colResult);
            return colResult;
        }

        /// <summary>
        /// Adds up the per-coverage "DeductionMensuelleCOIAssVieVU" columns for every month of the
        /// projection.
        /// </summary>
        public IColonne DeductionMensuelleCOIAssVieTotalVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var colResult = CreerColonneSiInexistante(null, "DeductionMensuelleCOIAssVieTotalVU");
            var nbMois = context.Durees.FinProjectionIllustrationVU * 12;

            var colsCoutMMACouvs = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "DeductionMensuelleCOIAssVieVU").ToArray();
            for (int iDuree = 1; iDuree <= nbMois; iDuree++)
            {
                var deductionMensuelleCOIAssVieTotalVU = colsCoutMMACouvs.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree));
                colResult.Elements.Add(deductionMensuelleCOIAssVieTotalVU);
            }

            context.Tableau.ColonneElements.Add(colResult);
            return colResult;
        }

        /// <summary>
        /// Yearly sums of the monthly life deductions, with the same lapse cut-off as the other
        /// cumulative columns.
        /// </summary>
        public IColonne DeductionMensuelleCOIAssVieTotalVUCumulAnnuel(IColonne colDeductionMensuelleCOIAssVieTotalVU,
            IProjectionGlobaleContext context)
        {
            var colResult = CreerColonneSiInexistante(null, "DeductionMensuelleCOIAssVieTotalVUCumulAnnuel");

            var finAnnee = context.Durees.DureeLapse[0];

            var nombreAnnees = System.Math.Min(finAnnee, context.Durees.FinProjectionIllustrationVU);

            for (int iAnnee = 1; iAnnee <= nombreAnnees; iAnnee++)
            {
                var iMoisDebut = 12 * (iAnnee - 1) + 1;
                var iMoisFin = 12 * iAnnee;

                var sommeAnnuelle = 0M;

                for (int iMois = iMoisDebut; iMois <= iMoisFin; iMois++)
                {
                    sommeAnnuelle += GestionListeValeur.ObtenirElement(colDeductionMensuelleCOIAssVieTotalVU, iMois);
                }

                colResult.Elements.Add(sommeAnnuelle);
            }
            context.Tableau.ColonneElements.Add(colResult);
            return colResult;
        }
    }
}
