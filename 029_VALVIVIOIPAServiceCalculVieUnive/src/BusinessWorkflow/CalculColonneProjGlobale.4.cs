#region

using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.VieUniverselle.Formules.BusinessEntities;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;
using IColonne = VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.IColonne;
using Colonne = VALVIVIO.IPA.Service.Calcul.BusinessEntities.Colonne;

#endregion

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.Formules.BusinessWorkflow
{
    public partial class CalculColonneProjGlobale : ICalculColonneProjGlobale
    {
        #region Dépenses

        public IColonne DeductionMensuelleCOICouverturePourCommissionTotalVUCumulAnnuel(
            IEnumerable<ICouverture> couvertures,
            IProjectionGlobaleContext context)
        {
            // iNbType is fixed at 1, so this column holds a single element: the sum, over all
            // coverages, of the first element of each per-coverage column.
            var iNbType = 1;

            // Obtention des colonnes vertical
            var cols =
                couvertures
                    .Select(x => x.DonneesCouvCourante.TableauColonne)
                    .SelectMany(x => x.ColonneElements)
                    .Where(x => x.Id == "DeductionMensuelleCOICouverturePourCommissionVUCumulAnnuelParCouv")
                    .ToArray();
            var col = Colonne.Creer("DeductionMensuelleCOICouverturePourCommissionTotalVUCumulAnnuel");
            for (var iDuree = 1; iDuree <= iNbType; iDuree++)
            {
                // If no coverage has the per-coverage column, the sum over an empty array is 0.
                col.Elements.Add(cols.Sum(x => x.ObtenirElement(iDuree)));
            }
            context.Tableau.ColonneElements.Add(col);
            return col;
        }

        public IColonne DeductionMensuelleSurprimeTotaleVU(
            IEnumerable<ICouverture> couvertures,
            IProjectionGlobaleContext context)
        {
            var col = this.CreerColonneSiInexistante(null, "DeductionMensuelleSurprimeTotaleVU");
            // There is one element per month of the illustration. For example, 20 years gives 240
            // months.
            var iNbType = context.Durees.FinProjectionIllustrationVU * 12;

            // Obtention des colonnes vertical
            var cols =
                couvertures
                    .Select(x => x.DonneesCouvCourante.TableauColonne)
                    .SelectMany(x => x.ColonneElements)
                    .Where(x => x.Id == "DeductionMensuelleSurprimeVU")
                    .ToArray();
            for (var iDuree = 1; iDuree <= iNbType; iDuree++)
            {
                // The surcharge is summed across every coverage for the same month; with no
                // matching column the value is 0.
                var fVal = cols.Sum(x => x.ObtenirElement(iDuree));
                col.Elements.Add(fVal);
            }
            context.Tableau.ColonneElements.Add(col);
            return col;
        }

        public IColonne DeductionMensuelleSurprimeTotaleVUCumulAnnuel(
            IColonne colDeductionMensuelleSurprimeTotaleVU,
            IProjectionGlobaleContext context)
        {
            var col = this.CreerColonneSiInexistante(null, "DeductionMensuelleSurprimeTotaleVUCumulAnnuel");
            // The yearly total stops at the earlier of the lapse year and the end of the
            // illustration. The monthly column has FinProjectionIllustrationVU * 12 entries, so
            // every month read here exists.
            var dureeFinSim = Math.Min(context.Durees.DureeLapse[(int)TypesDuree.An], context.Durees.FinProjectionIllustrationVU);
            for (var iAn = 1; iAn <= dureeFinSim; iAn++)
            {
                // Year iAn covers months 12 * (iAn - 1) + 1 to 12 * iAn. For example, year 3 is
                // months 25 to 36.
                var iMoisDebAn = (12 * (iAn - 1)) + 1;
                var iMoisFinAn = 12 * (iAn);
                var fVal = 0M;
                for (var j = iMoisDebAn; j <= iMoisFinAn; j++)
                {
                    fVal += colDeductionMensuelleSurprimeTotaleVU.ObtenirElement(j);
                }
                col.Elements.Add(fVal);
            }
            context.Tableau.ColonneElements.Add(col);
            return col;
        }

        #endregion

        #region Prestations

        public IColonne DispositionRetraitVU(
         IColonne colDispositionRetraitVU,
         int iDuree,
         IColonne colRetraitVU,
         IColonne colRetraitBrutVU,
         IColonne colFraisRachatRetraitVU,
         IColonne colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU,
         IProjectionGlobaleContext context)
        {
            // Création de la colonne
            colDispositionRetraitVU = this.CreerColonneSiInexistante(colDispositionRetraitVU, "DispositionRetraitVU", context.ScenarioEnCours);

            var fVal = 0M;
            // Only on a year-end month (12, 24, ...), and only when the withdrawal is set on the
            // first month of that year. For example, iDuree 24 reads month (23 / 12) * 12 + 1 =
            // 13. It also needs a positive surrender value before the withdrawal; in every other
            // month a 0 is appended.
            if (iDuree % 12 == 0
                && colRetraitVU.ObtenirElement((iDuree - 1) / 12 * 12 + 1) != 0
                && colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU.ObtenirElement(iDuree) > 0)
            {
                fVal = _formulesGlobale.DispositionRetraitVU(colRetraitBrutVU.ObtenirElement(iDuree),
                    colFraisRachatRetraitVU.ObtenirElement(iDuree));
            }
            // Exactly one value is appended per call, zero included, so the element index stays
            // aligned with the month number iDuree. The caller must therefore call this once per
            // month, in order, starting at 1.
            colDispositionRetraitVU.Elements.Add(fVal);
            return colDispositionRetraitVU;
        }

        #endregion

        #region Autres

        public IColonne DureeDotationPTEVU(
            List<List<decimal>> ageAtteintReservePTEVU,
            IProjectionGlobaleContext context)
        {
            // This column is created per scenario and per layer, and the age is read for that same
            // pair.
            var col = this.CreerColonneSiInexistante(null, "DureeDotationPTEVU", context.ScenarioEnCours, context.CoucheEnCours);
            var fAgeAtteintReservePTEVU = ObtenirElement(ageAtteintReservePTEVU, context.ScenarioEnCours, context.CoucheEnCours);
            decimal fVal;
            // The age of 90 is the boundary between the two formulas, and an age of exactly 90
            // uses the "less than or equal" formula.
            if (fAgeAtteintReservePTEVU <= 90)
            {
                fVal = _formulesGlobale.DureeDotationPTEVUPlusPetitOuEgaleQue90(fAgeAtteintReservePTEVU);
            }
            else
            {
                fVal = _formulesGlobale.DureeDotationPTEVUPlusGrandQue90(fAgeAtteintReservePTEVU);
            }
            col.Elements.Add(fVal);
            context.Tableau.ColonneElements.Add(col);
            return col;
        }

        public IColonne DureeIllustrationVU(
            IProjectionGlobaleContext context)
        {
            var col = this.CreerColonneSiInexistante(null, "DureeIllustrationVU");
            var FinProjectionIllustrationVU = context.Durees.FinProjectionIllustrationVU;
            for (var duree1 = 1; duree1 <= FinProjectionIllustrationVU; duree1++)
            {
                // Each element is its own year number, 1 to FinProjectionIllustrationVU, which
                // gives the year axis of the illustration.
                var fVal = (decimal)duree1;
                col.Elements.Add(fVal);
            }
            context.Tableau.ColonneElements.Add(col);
            return col;
        }

        public IColonne DureePaiementDotationPTEVU(
            List<List<decimal>> ageAtteintReservePTEVU,
            IProjectionGlobaleContext context)
        {
            var col = this.CreerColonneSiInexistante(null, "DureePaiementDotationPTEVU", context.ScenarioEnCours, context.CoucheEnCours);
            var fAgeAtteintReservePTEVU = ObtenirElement(ageAtteintReservePTEVU, context.ScenarioEnCours, context.CoucheEnCours);
            var fVal = _formulesGlobale.DureePaiementDotationPTEVU(fAgeAtteintReservePTEVU);
            col.Elements.Add(fVal);
            context.Tableau.ColonneElements.Add(col);
            return col;
        }

        public IColonne Espace8PctDebutVU(
            IColonne colEspace8PctDebutVU,
            int iDuree,
            IColonne colMontantAssuranceVieTotalVU,
            IColonne colBeneficePayableAuDecesVU,
            IProjectionGlobaleContext context)
        {
            // Création de la colonne
            colEspace8PctDebutVU = this.CreerColonneSiInexistante(colEspace8PctDebutVU, "Espace8PctDebutVU", context.ScenarioEnCours);

            // Calcul de l'Espace8PctDebutVU
            var fEspace8PCtVU = 0M;
            // The opening value is set only in the first month of each year (1, 13, 25, ...);
            // other months store 0. Month 1 is based on the total life insurance amount. Later
            // years use the death benefit of the previous month, that is the last month of the
            // previous year.
            if (iDuree % 12 == 1)
            {
                if (iDuree == 1)
                {
                    fEspace8PCtVU = _formulesGlobale.Espace8PctDebutVUMontantAssuranceVieTotalVU
                        (colMontantAssuranceVieTotalVU.ObtenirElement(iDuree));
                }
                else
                {
                    fEspace8PCtVU = _formulesGlobale.Espace8PctDebutVUBeneficePayableAuDecesVU
                        (colBeneficePayableAuDecesVU.ObtenirElement(iDuree - 1));
                }
            }
            colEspace8PctDebutVU.Elements.Add(fEspace8PCtVU);

            return colEspace8PctDebutVU;
        }

        #endregion

        #region Universelle

        public IColonne EpargneVU(
            IColonne colEpargneVU,
            int iDuree,
            IColonne colVersementDeBaseDansPoliceVU,
            IColonne colMontantTaxeSurVersementDeBasePoliceVU,
            IColonne colDeductionMensuelleCOICouvertureTotalVU,
            IColonne colVersementForfaitaireDansPoliceVU,
            IColonne colMontantTaxeSurVersementForfaitairePoliceVU,
            IColonne colRetraitBrutVU,
            IColonne colVersementCTVersPoliceVU,
            IColonne colMontantTaxeSurVersementCTVersPoliceVU,
            IColonne colTransfertPoliceVersCTVU,
            IProjectionGlobaleContext context)
        {
            // Savings are built only for scenario 1; for other scenarios the column passed in is
            // returned untouched, which can be null.
            if (context.ScenarioEnCours == 1)
            {
                colEpargneVU = this.CreerColonneSiInexistante(colEpargneVU, "EpargneVU", context.ScenarioEnCours);

                decimal fEpargneVU;
                if (iDuree == 1)
                {
                    fEpargneVU = _formulesGlobale.EpargneVUDureeUn
                        (
                         colVersementDeBaseDansPoliceVU.ObtenirElement(iDuree),
                         colMontantTaxeSurVersementDeBasePoliceVU.ObtenirElement(iDuree),
                         colDeductionMensuelleCOICouvertureTotalVU.ObtenirElement(iDuree),
                         colVersementForfaitaireDansPoliceVU.ObtenirElement(iDuree),
                         colMontantTaxeSurVersementForfaitairePoliceVU.ObtenirElement(iDuree),
                         colRetraitBrutVU.ObtenirElement(iDuree),
                         colVersementCTVersPoliceVU.ObtenirElement(iDuree),
                         colMontantTaxeSurVersementCTVersPoliceVU.ObtenirElement(iDuree),
                         colTransfertPoliceVersCTVU.ObtenirElement(iDuree));
                }
                else
                {
                    // This is a running balance that reads the previous month's savings from this
                    // same column. The months must therefore be computed in order with no gap, or
                    // index iDuree - 1 would point to the wrong value.
                    fEpargneVU = _formulesGlobale.EpargneVUDureeAutre
                        (
                         colEpargneVU.ObtenirElement(iDuree - 1),
                         colVersementDeBaseDansPoliceVU.ObtenirElement(iDuree),
                         colMontantTaxeSurVersementDeBasePoliceVU.ObtenirElement(iDuree),
                         colDeductionMensuelleCOICouvertureTotalVU.ObtenirElement(iDuree),
                         colVersementForfaitaireDansPoliceVU.ObtenirElement(iDuree),
                         colMontantTaxeSurVersementForfaitairePoliceVU.ObtenirElement(iDuree),
                         colRetraitBrutVU.ObtenirElement(iDuree),
                         colVersementCTVersPoliceVU.ObtenirElement(iDuree),
                         colMontantTaxeSurVersementCTVersPoliceVU.ObtenirElement(iDuree),
                         colTransfertPoliceVersCTVU.ObtenirElement(iDuree));
                }
                // The value is appended only for scenario 1, so the column has exactly one entry
                // per month processed.
                colEpargneVU.Elements.Add(fEpargneVU);
            }
            return colEpargneVU;
        }

        public IColonne EpargneVUCumulAnnuel(
            IColonne colEpargneVU,
            IProjectionGlobaleContext context)
        {
            IColonne col = null;
            if (context.ScenarioEnCours == 1)
            {
                col = this.CreerColonneSiInexistante(col, "EpargneVUCumulAnnuel", context.ScenarioEnCours);
                // This uses the same end as the other yearly totals, the lapse year capped at the
                // end of the illustration, so all yearly columns have the same length.
                var dureeFinSim = Math.Min(context.Durees.DureeLapse[(int)TypesDuree.An], context.Durees.FinProjectionIllustrationVU);
                for (var iDebAn = 1; iDebAn <= dureeFinSim; iDebAn++)
                {
                    // The yearly value is taken from the last month of each year (12, 24, ...), so
                    // EpargneVU must already cover every month up to 12 * dureeFinSim.
                    var fEpargneVUMoisActuel = _formulesGlobale.EpargneVUCumulAnnuel(colEpargneVU.ObtenirElement(iDebAn * 12));
                    col.Elements.Add(fEpargneVUMoisActuel);
                }
                context.Tableau.ColonneElements.Add(col);
            }
            return col;
        }

        public IColonne EspaceFiscalDisponibleVU(
            IColonne colEspaceFiscalDisponibleVU,
            int iDuree,
            IColonne colPTEMaxVU,
            IColonne colFondsAccumuleFinVU,
            IColonne colReserveTheoriqueTotaleVU,
            IProjectionGlobaleContext context)
        {
            // The tax room is computed only for scenario 1. It is nonzero only in year-end months,
            // and other months append 0 so the index keeps matching the month.
            if (context.ScenarioEnCours == 1)
            {
                // Création de la colonne
                colEspaceFiscalDisponibleVU = this.CreerColonneSiInexistante(colEspaceFiscalDisponibleVU, "EspaceFiscalDisponibleVU", context.ScenarioEnCours);

                var fVal = 0M;
                if (iDuree % 12 == 0)
                {
                    // This reads the total theoretical reserve at iDuree + 1, one month past the
                    // year end, so that column must already hold that month before this runs. For
                    // example, year-end month 12 reads the reserve at month 13.
                    fVal = _formulesGlobale.EspaceFiscalDisponibleVU(colPTEMaxVU.ObtenirElement(iDuree), colFondsAccumuleFinVU.ObtenirElement(iDuree), colReserveTheoriqueTotaleVU.ObtenirElement(iDuree + 1));
                }
                colEspaceFiscalDisponibleVU.Elements.Add(fVal);
            }
            return colEspaceFiscalDisponibleVU;
        }

        public IColonne EspaceFiscalDisponibleVUCumulAnnuel(
            IColonne colEspaceFiscalDisponibleVU,
            IProjectionGlobaleContext context)
        {
            IColonne col = null;
            if (context.ScenarioEnCours == 1)
            {
                col = this.CreerColonneSiInexistante(col, "EspaceFiscalDisponibleVUCumulAnnuel", context.ScenarioEnCours);
                var dureeFinSim = Math.Min(context.Durees.DureeLapse[(int)TypesDuree.An], context.Durees.FinProjectionIllustrationVU);
                for (var iDebAn = 1; iDebAn <= dureeFinSim; iDebAn++)
                {
                    // The yearly value is the month-end value of each year, read at index 12 *
                    // iDebAn.
                    var fCumulAnnuel = _formulesGlobale.EspaceFiscalDisponibleVUCumulAnnuel(colEspaceFiscalDisponibleVU.ObtenirElement(12 * iDebAn));
                    col.Elements.Add(fCumulAnnuel);
                }
                context.Tableau.ColonneElements.Add(col);
            }
            return col;
        }

        public IColonne FondsAccumuleApresRetraitAvantTransfertCTVU(
            IColonne colFondsAccumuleApresRetraitAvantTransfertCTVU,
            int iDuree,
            IColonne colFondsAccumuleAvantRetraitAvantTransfertCTVU,
            IColonne colRetraitBrutVU,
            IProjectionGlobaleContext context)
        {
            // Création de la colonne
            colFondsAccumuleApresRetraitAvantTransfertCTVU = this.CreerColonneSiInexistante(
                colFondsAccumuleApresRetraitAvantTransfertCTVU, "FondsAccumuleApresRetraitAvantTransfertCTVU", context.ScenarioEnCours);

            // The withdrawal is applied to the fund before the transfer to the short-term account,
            // for the same month iDuree.
            var fondsAccumuleApresRetraitAvantTransfertCTVU = _formulesGlobale.FondsAccumuleApresRetraitAvantTransfertCTVU
            (
             colFondsAccumuleAvantRetraitAvantTransfertCTVU.ObtenirElement(iDuree),
             colRetraitBrutVU.ObtenirElement(iDuree));
            // One element per call keeps this column aligned with the month index that later
            // months read.
            colFondsAccumuleApresRetraitAvantTransfertCTVU.Elements.Add(fondsAccumuleApresRetraitAvantTransfertCTVU);

            return colFondsAccumuleApresRetraitAvantTransfertCTVU;
        }

        #endregion
    }
}
