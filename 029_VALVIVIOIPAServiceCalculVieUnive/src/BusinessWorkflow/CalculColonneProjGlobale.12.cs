#region

using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessWorkflow;
using Ninject;
using System;
using System.Collections.Generic;

#endregion

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.Formules.BusinessWorkflow
{
    /// <summary>
    /// Classe Colonne projection globale Vie Universelle
    /// </summary>
    public partial class CalculColonneProjGlobale : ICalculColonneProjGlobale
    {
        #region Colonnes

        /// <summary>
        /// Colonne Versement forfaitaire dans Police VU Cumul annuel
        /// </summary>
        /// <param name="colVersementForfaitaireDansPoliceVU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne VersementForfaitaireDansPoliceVUCumulAnnuel(IColonne colVersementForfaitaireDansPoliceVU, IProjectionGlobaleContext context)
        {
            IColonne outCol = null;
            // Only the first scenario builds and registers this column. In any other scenario the
            // method returns null.
            if (context.ScenarioEnCours == 1)
            {
                outCol = CreerColonneSiInexistante(outCol, "VersementForfaitaireDansPoliceVUCumulAnnuel", context.ScenarioEnCours);
                // The yearly totals stop at whichever comes first, the lapse year of the first
                // scenario or the end of the illustration. For example, a lapse at 8 with an end
                // at 20 gives 8 elements.
                for (var i = 1; i <= Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU); i++)
                {
                    // Year i covers months 12(i-1)+1 to 12i. For example, year 2 is months 13 to
                    // 24.
                    var indexDebut = 12 * (i - 1) + 1;
                    var indexFin = 12 * i;
                    decimal sumValue = 0;
                    for (int j = indexDebut; j <= indexFin; j++)
                    {
                        sumValue += GestionListeValeur.ObtenirElement(colVersementForfaitaireDansPoliceVU, j);
                    }
                    var valeur = _formulesGlobale.VersementForfaitaireDansPoliceVUCumulAnnuel(
                        sumValue);
                    outCol.Elements.Add(valeur);
                }

                ((Tableau)context.Tableau).ColonneElements.Add(outCol);
            }
            return outCol;
        }

        /// <summary>
        /// Colonne Versement forfaitaire dans Police VU
        /// </summary>
        /// <param name="versementForfaitaire"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne VersementForfaitaireVU(List<decimal> versementForfaitaire, IProjectionGlobaleContext context)
        {
            var outCol = CreerColonneSiInexistante(null, "VersementForfaitaireVU");
            for (var i = 1; i <= context.Durees.FinProjectionIllustrationVU * 12; i++)
            {
                decimal value = 0;
                // Input is yearly, so month i maps to year (i - 1) / 12 + 1. For example, months 1
                // to 12 map to year 1 and month 13 maps to year 2.
                var val = GestionListeValeur.ObtenirElement(versementForfaitaire, (i - 1) / 12 + 1);
                // The yearly lump sum is placed in the first month of each policy year only
                // (months 1, 13, 25 and so on). The other months are 0, so the yearly sum of this
                // column equals the input.
                if (val != 0 && i % 12 == 1)
                {
                    value = val;
                }
                outCol.Elements.Add(value);
            }

            ((Tableau)context.Tableau).ColonneElements.Add(outCol);
            return outCol;
        }

        /// <summary>
        /// Colonne Versement forfaitaire doit être dans Police VU Cumul annuel
        /// </summary>
        /// <param name="colVersementForfaitaireVU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne VersementForfaitaireVUCumulAnnuel(IColonne colVersementForfaitaireVU, IProjectionGlobaleContext context)
        {
            var col = CreerColonneSiInexistante(null, "VersementForfaitaireVUCumulAnnuel");
            for (var i = 1;
                i <= Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);
                i++)
            {
                var indexDebut = 12 * (i - 1) + 1;
                var indexFin = 12 * i;
                decimal sumValue = 0;
                for (var j = indexDebut; j <= indexFin; j++)
                {
                    sumValue += GestionListeValeur.ObtenirElement(colVersementForfaitaireVU, j);
                }
                col.Elements.Add(sumValue);
            }

            ((Tableau)context.Tableau).ColonneElements.Add(col);
            return col;
        }

        /// <summary>
        /// Colonne Versement minimum VU
        /// </summary>
        /// <param name="modeDepot"></param>
        /// <param name="dureeFinDepot"></param>
        /// <param name="colVersementDeBaseVU"></param>
        /// <param name="colDeductionCOIAComblerTotalVU"></param>
        /// <param name="tauxTaxe"></param>
        /// <param name="valeurUniteTaux"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne VersementMinimumVU(int modeDepot, int dureeFinDepot, IColonne colVersementDeBaseVU, IColonne colDeductionCOIAComblerTotalVU, decimal tauxTaxe, decimal valeurUniteTaux, IProjectionGlobaleContext context)
        {
            var outCol = CreerColonneSiInexistante(null, "VersementMinimumVU");
            for (var i = 1; i <= context.Durees.FinProjectionIllustrationVU * 12; i++)
            {
                decimal value = 0;
                // A payment mode that is neither Constant nor Target leaves every month at 0.
                // Those zeros also feed the first-year minimum check in VersementTotalVU.
                if (modeDepot == (int)CodesTableauReference.FormePaiement.Constant)
                {
                    value = GestionListeValeur.ObtenirElement(colVersementDeBaseVU, i);
                }
                else if (modeDepot == (int)CodesTableauReference.FormePaiement.Target)
                {
                    value = _formulesGlobale.VersementMinimumVU(GestionListeValeur.ObtenirElement(colDeductionCOIAComblerTotalVU, i),
                                                                tauxTaxe, valeurUniteTaux);
                }
                outCol.Elements.Add(value);
            }

            ((Tableau)context.Tableau).ColonneElements.Add(outCol);
            return outCol;
        }

        /// <summary>
        /// Colonne Versement minimum VU Cumul annuel
        /// </summary>
        /// <param name="colVersementMinimumVU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne VersementMinimumVUCumulAnnuel(IColonne colVersementMinimumVU, IProjectionGlobaleContext context)
        {
            var outCol = CreerColonneSiInexistante(null, "VersementMinimumVUCumulAnnuel");
            for (var i = 1; i <= Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU); i++)
            {
                var indexDebut = 12 * (i - 1) + 1;
                var indexFin = 12 * i;
                decimal sumValue = 0;
                for (var j = indexDebut; j <= indexFin; j++)
                {
                    sumValue += GestionListeValeur.ObtenirElement(colVersementMinimumVU, j);
                }
                var valeur = _formulesGlobale.VersementMinimumVUCumulAnnuel(sumValue);
                outCol.Elements.Add(valeur);
            }

            ((Tableau)context.Tableau).ColonneElements.Add(outCol);
            return outCol;
        }

        /// <summary>
        /// Colonne Versement total cumulatif dans Police VU
        /// </summary>
        /// <param name="colVersementTotalCumulatifDansPoliceVU"></param>
        /// <param name="iDuree"></param>
        /// <param name="colVersementTotalDansPoliceVU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne VersementTotalCumulatifDansPoliceVU(IColonne colVersementTotalCumulatifDansPoliceVU, int iDuree, IColonne colVersementTotalDansPoliceVU, IProjectionGlobaleContext context)
        {
            // Exigence F-VU COMM-13 : Versement total cumulatif dans police VU = Versement total dans police VU + Versement total cum.dans police VU.
            if (context.ScenarioEnCours == 1)
            {
                colVersementTotalCumulatifDansPoliceVU = CreerColonneSiInexistante(colVersementTotalCumulatifDansPoliceVU, "VersementTotalCumulatifDansPoliceVU", context.ScenarioEnCours);
                decimal value;
                // January starts a new running total from that month's deposit alone. Any other
                // month adds to the previous element. That requires this method to be called once
                // per month, in order, so that index iDuree - 1 is already filled.
                if (iDuree == (int)GlobalConstants.Mois.Janvier)
                {
                    value = GestionListeValeur.ObtenirElement(colVersementTotalDansPoliceVU, iDuree);
                }
                else
                {
                    value = _formulesGlobale.VersementTotalCumulatifDansPoliceVU(GestionListeValeur.ObtenirElement(colVersementTotalCumulatifDansPoliceVU, iDuree - 1),
                                                                                 GestionListeValeur.ObtenirElement(colVersementTotalDansPoliceVU, iDuree));
                }
                // One element is appended per call, so the element count must stay equal to
                // iDuree. A skipped or repeated call shifts every later month.
                colVersementTotalCumulatifDansPoliceVU.Elements.Add(value);
            }
            return colVersementTotalCumulatifDansPoliceVU;
        }

        /// <summary>
        /// Colonne Versement total cumulatif dans Police VU Cumul annuel
        /// </summary>
        /// <param name="colVersementTotalCumulatifDansPoliceVU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne VersementTotalCumulatifDansPoliceVUCumulAnnuel(IColonne colVersementTotalCumulatifDansPoliceVU, IProjectionGlobaleContext context)
        {
            IColonne outCol = null;
            if (context.ScenarioEnCours == 1)
            {
                outCol = CreerColonneSiInexistante(outCol, "VersementTotalCumulatifDansPoliceVUCumulAnnuel", context.ScenarioEnCours);
                for (var i = (int)GlobalConstants.Annees.Premiere;
                     i <= Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);
                     i++)
                {
                    decimal valeur = 0;
                    // Years past the lapse duration of the current scenario stay 0. Inside this
                    // block the scenario is always 1, so this compares against the same DureeLapse
                    // entry the loop bound already uses.
                    if (i <= ObtenirElement(context.Durees.DureeLapse, context.ScenarioEnCours))
                    {
                        // This reads the month-12 value of year i (index i * 12), which is the
                        // year-end running total, rather than summing the year. For example, year
                        // 3 reads index 36.
                        valeur = _formulesGlobale.VersementTotalCumulatifDansPoliceVUCumulAnnuel(
                            GestionListeValeur.ObtenirElement(colVersementTotalCumulatifDansPoliceVU, i * 12));
                    }
                    outCol.Elements.Add(valeur);
                }

                ((Tableau)context.Tableau).ColonneElements.Add(outCol);
            }
            return outCol;
        }

        /// <summary>
        /// Colonne Versement total dans CTVU
        /// </summary>
        /// <param name="colVersementTotalDansCTVU"></param>
        /// <param name="iDuree"></param>
        /// <param name="colVersementDeBaseDansCTVU"></param>
        /// <param name="colVersementForfaitaireDansCTVU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne VersementTotalDansCTVU(IColonne colVersementTotalDansCTVU, int iDuree, IColonne colVersementDeBaseDansCTVU, IColonne colVersementForfaitaireDansCTVU, IProjectionGlobaleContext context)
        {
            if (context.ScenarioEnCours == 1)
            {
                colVersementTotalDansCTVU = CreerColonneSiInexistante(colVersementTotalDansCTVU, "VersementTotalDansCTVU", context.ScenarioEnCours);
                // One element is appended per call for month iDuree. Calls must come in month
                // order because the yearly totals read this column by position.
                var value = _formulesGlobale.VersementTotalDansCTVU(GestionListeValeur.ObtenirElement(colVersementDeBaseDansCTVU, iDuree),
                                                                    GestionListeValeur.ObtenirElement(colVersementForfaitaireDansCTVU, iDuree));
                colVersementTotalDansCTVU.Elements.Add(value);
            }
            return colVersementTotalDansCTVU;
        }

        /// <summary>
        /// Colonne Versement total dans CTVU Cumul annuel
        /// </summary>
        /// <param name="colVersementTotalDansCTVU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne VersementTotalDansCTVUCumulAnnuel(IColonne colVersementTotalDansCTVU, IProjectionGlobaleContext context)
        {
            IColonne outCol = null;
            if (context.ScenarioEnCours == 1)
            {
                outCol = CreerColonneSiInexistante(outCol, "VersementTotalDansCTVUCumulAnnuel", context.ScenarioEnCours);
                for (var i = 1;
                     i <= Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);
                     i++)
                {
                    var indexDebut = 12 * (i - 1) + 1;
                    var indexFin = 12 * i;
                    decimal sumValue = 0;
                    for (var j = indexDebut; j <= indexFin; j++)
                    {
                        sumValue += GestionListeValeur.ObtenirElement(colVersementTotalDansCTVU, j);
                    }

                    var valeur = sumValue;
                    outCol.Elements.Add(valeur);
                }
                ((Tableau)context.Tableau).ColonneElements.Add(outCol);
            }

            return outCol;
        }

        /// <summary>
        /// Colonne Versement total dans Police VU
        /// </summary>
        /// <param name="colVersementTotalDansPoliceVU"></param>
        /// <param name="iDuree"></param>
        /// <param name="colVersementDeBaseDansPoliceVU"></param>
        /// <param name="colVersementForfaitaireDansPoliceVU"></param>
        /// <param name="colVersementCTVersPoliceVU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne VersementTotalDansPoliceVU(IColonne colVersementTotalDansPoliceVU, int iDuree, IColonne colVersementDeBaseDansPoliceVU, IColonne colVersementForfaitaireDansPoliceVU,
                                                   IColonne colVersementCTVersPoliceVU, IProjectionGlobaleContext context)
        {
            // Exigence F-VU COMM-12
            if (context.ScenarioEnCours == 1)
            {
                colVersementTotalDansPoliceVU = CreerColonneSiInexistante(colVersementTotalDansPoliceVU, "VersementTotalDansPoliceVU", context.ScenarioEnCours);
                // Like the other per-month totals, this appends exactly one element per call.
                // VersementTotalCumulatifDansPoliceVU reads it by the same month index.
                var value = _formulesGlobale.VersementTotalDansPoliceVU(GestionListeValeur.ObtenirElement(colVersementDeBaseDansPoliceVU, iDuree),
                                                                           GestionListeValeur.ObtenirElement(colVersementForfaitaireDansPoliceVU, iDuree),
                                                                           GestionListeValeur.ObtenirElement(colVersementCTVersPoliceVU, iDuree));

                colVersementTotalDansPoliceVU.Elements.Add(value);
            }
            return colVersementTotalDansPoliceVU;
        }

        /// <summary>
        /// Colonne Versement total dans Police VU Cumul annuel
        /// </summary>
        /// <param name="colVersementTotalDansPoliceVU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne VersementTotalDansPoliceVUCumulAnnuel(IColonne colVersementTotalDansPoliceVU, IProjectionGlobaleContext context)
        {
            IColonne outCol = null;
            if (context.ScenarioEnCours == 1)
            {
                outCol = CreerColonneSiInexistante(outCol, "VersementTotalDansPoliceVUCumulAnnuel", context.ScenarioEnCours);
                for (var i = 1;
                     i <= Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);
                     i++)
                {
                    var indexDebut = 12 * (i - 1) + 1;
                    var indexFin = 12 * i;
                    decimal sumValue = 0;
                    for (var j = indexDebut; j <= indexFin; j++)
                    {
                        sumValue += GestionListeValeur.ObtenirElement(colVersementTotalDansPoliceVU, j);
                    }
                    var valeur = _formulesGlobale.VersementTotalDansPoliceVUCumulAnnuel(sumValue);
                    outCol.Elements.Add(valeur);
                }

                ((Tableau)context.Tableau).ColonneElements.Add(outCol);
            }
            return outCol;
        }

        /// <summary>
        /// Colonne Versement total VU
        /// </summary>
        /// <param name="colVersementDeBaseVU"></param>
        /// <param name="colVersementMinimumVU"></param>
        /// <param name="colVersementForfaitaireVU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne VersementTotalVU(IColonne colVersementDeBaseVU, IColonne colVersementMinimumVU, IColonne colVersementForfaitaireVU, IProjectionGlobaleContext context)
        {
            var outCol = CreerColonneSiInexistante(null, "VersementTotalVU");
            for (var i = 1; i <= context.Durees.FinProjectionIllustrationVU * 12; i++)
            {
                // Only the base and lump-sum deposits make up the total. colVersementMinimumVU is
                // not added here; it is used only by the first-year check below.
                var valeur = _formulesGlobale.VersementTotalVU(
                    GestionListeValeur.ObtenirElement(colVersementDeBaseVU, i),
                    GestionListeValeur.ObtenirElement(colVersementForfaitaireVU, i));

                outCol.Elements.Add(valeur);
            }
            // Exigence F-VU COMM-19                     
            decimal soldeDeposer = 0;
            decimal versementMinimum = 0;
            for (var i = 1; i <= 12; i++)
            {
                soldeDeposer += GestionListeValeur.ObtenirElement(outCol, i);
                versementMinimum += GestionListeValeur.ObtenirElement(colVersementMinimumVU, i);
            }

            // Checked only over months 1 to 12, the first policy year. The run fails with message
            // IPA0144 when that year's total deposits fall short of the summed minimum deposits.
            // The minimum is passed as the message parameter. For example, 12 months of 100 with a
            // minimum of 1 500 in year one gives 1 200 < 1 500, so the calculation throws. The
            // check runs after the full column is filled, and the column is added to the table
            // only if the check passes.
            if (soldeDeposer < versementMinimum)
                throw new Exceptions.CalculException(new MessageCalcul
                {
                    NoMessage = "IPA0144",
                    Severite = "B",
                    Parametres = new List<Object> { versementMinimum }
                });

            ((Tableau)context.Tableau).ColonneElements.Add(outCol);
            return outCol;
        }

        /// <summary>
        /// Colonne Versement total VU Cumul annuel
        /// </summary>
        /// <param name="colVersementTotalVU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne VersementTotalVUCumulAnnuel(IColonne colVersementTotalVU, IProjectionGlobaleContext context)
        {
            var outCol = CreerColonneSiInexistante(null, "VersementTotalVUCumulAnnuel");
            for (var i = 1;
                 i <= Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);
                 i++)
            {
                var indexDebut = 12 * (i - 1) + 1;
                var indexFin = 12 * i;
                decimal sumValue = 0;
                for (var j = indexDebut; j <= indexFin; j++)
                {
                    sumValue += GestionListeValeur.ObtenirElement(colVersementTotalVU, j);
                }

                var valeur = sumValue;
                outCol.Elements.Add(valeur);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(outCol);
            return outCol;
        }

        /// <summary>
        /// Colonne VP cash-flow bénéfice pour réserve PTEVU
        /// </summary>
        /// <param name="valeurUnitaireFiscalite"></param>
        /// <param name="colvPTEVU"></param>
        /// <param name="coltPxPTEVU"></param>
        /// <param name="colQxPTEVU"></param>
        /// <param name="tauxInteretVU"></param>
        /// <param name="colDureeDotationPTEVU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne VPCashFlowBeneficePourReservePTEVU(decimal valeurUnitaireFiscalite, IColonne colvPTEVU, IColonne coltPxPTEVU, IColonne colQxPTEVU, decimal tauxInteretVU, IColonne colDureeDotationPTEVU, IProjectionGlobaleContext context)
        {
            var outCol = CreerColonneSiInexistante(null, "VPCashFlowBeneficePourReservePTEVU", context.ScenarioEnCours, context.CoucheEnCours);
            // The loop covers the dotation duration plus one year, counted in months. For example,
            // a duration of 5 gives (5 + 1) * 12 = 72 elements. All the PTEVU columns use this
            // same length so their indexes line up.
            for (var i = 1; i <= (ObtenirElement(colDureeDotationPTEVU) + 1) * 12; i++)
            {
                decimal valeur = 0;
                // Month 1 is skipped because the tPx factor is read at i - 12, which would be
                // month -11. Values therefore start at month 13, 25 and so on, and every other
                // month is 0.
                if ((i != 1) && (i % 12 == 1))
                {
                    valeur = _formulesGlobale.VPCashFlowBeneficePourReservePTEVU(valeurUnitaireFiscalite, GestionListeValeur.ObtenirElement(colvPTEVU, i), GestionListeValeur.ObtenirElement(coltPxPTEVU, i - 12), GestionListeValeur.ObtenirElement(colQxPTEVU, i), tauxInteretVU);
                }
                outCol.Elements.Add(valeur);
            }

            ((Tableau)context.Tableau).ColonneElements.Add(outCol);
            return outCol;
        }

        /// <summary>
        /// Colonne VP cash-flow bénéfice total pour réserve PTEVU cumul
        /// </summary>
        /// <param name="colDureeDotationPTEVU"></param>
        /// <param name="colVPCashFlowBeneficeTotalPourReservePTEVU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne VPCashFlowBeneficeTotalPourReservePTECumulVU(IColonne colDureeDotationPTEVU, IColonne colVPCashFlowBeneficeTotalPourReservePTEVU, IProjectionGlobaleContext context)
        {
            var outCol = CreerColonneSiInexistante(null, "VPCashFlowBeneficeTotalPourReservePTECumulVU", context.ScenarioEnCours, context.CoucheEnCours);
            for (var i = 1; i <= ((int)ObtenirElement(colDureeDotationPTEVU) + 1) * 12; i++)
            {
                decimal valeur = 0;
                // Month 1 seeds the running total directly with the first year's value, because
                // there is no prior year to add to.
                if (i == 1)
                {
                    valeur = GestionListeValeur.ObtenirElement(colVPCashFlowBeneficeTotalPourReservePTEVU, i);
                }
                else if (i % 12 == 1)
                {
                    // This is a yearly running total. Each annual point adds the current year's
                    // value to the cumulative value stored 12 months earlier. The column is built
                    // in order, so index i - 12 already exists when it is read.
                    valeur = _formulesGlobale.VPCashFlowBeneficeTotalPourReservePTECumulVU(GestionListeValeur.ObtenirElement(outCol, i - 12), GestionListeValeur.ObtenirElement(colVPCashFlowBeneficeTotalPourReservePTEVU, i));
                }
                outCol.Elements.Add(valeur);
            }

            ((Tableau)context.Tableau).ColonneElements.Add(outCol);
            return outCol;
        }

        /// <summary>
        /// Colonne VP cash-flow bénéfice total pour réserve PTEVU
        /// </summary>
        /// <param name="colDureeDotationPTEVU"></param>
        /// <param name="colVPCashFlowBeneficePourReservePTEVU"></param>
        /// <param name="colVPCashFlowDotationPourReservePTEVU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne VPCashFlowBeneficeTotalPourReservePTEVU(IColonne colDureeDotationPTEVU, IColonne colVPCashFlowBeneficePourReservePTEVU, IColonne colVPCashFlowDotationPourReservePTEVU, IProjectionGlobaleContext context)
        {
            var outCol = CreerColonneSiInexistante(null, "VPCashFlowBeneficeTotalPourReservePTEVU", context.ScenarioEnCours, context.CoucheEnCours);
            for (var i = 1; i <= ((int)ObtenirElement(colDureeDotationPTEVU) + 1) * 12; i++)
            {
                decimal valeur = 0;

                if (i % 12 == 1)
                {
                    valeur = _formulesGlobale.VPCashFlowBeneficeTotalPourReservePTEVU(
                        GestionListeValeur.ObtenirElement(colVPCashFlowBeneficePourReservePTEVU, i),
                        GestionListeValeur.ObtenirElement(colVPCashFlowDotationPourReservePTEVU, i));
                }
                outCol.Elements.Add(valeur);
            }

            ((Tableau)context.Tableau).ColonneElements.Add(outCol);
            return outCol;
        }

        /// <summary>
        /// Colonne VP cash-flow dotation pour réserve PTEVU
        /// </summary>
        /// <param name="valeurUnitaireFiscalite"></param>
        /// <param name="colvPTEVU"></param>
        /// <param name="coltPxPTEVU"></param>
        /// <param name="colPxPTEVU"></param>
        /// <param name="colDureeDotationPTEVU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne VPCashFlowDotationPourReservePTEVU(decimal valeurUnitaireFiscalite, IColonne colvPTEVU, IColonne coltPxPTEVU, IColonne colPxPTEVU, IColonne colDureeDotationPTEVU, IProjectionGlobaleContext context)
        {
            var outCol = CreerColonneSiInexistante(null, "VPCashFlowDotationPourReservePTEVU", context.ScenarioEnCours, context.CoucheEnCours);
            for (var i = 1; i <= (int)(ObtenirElement(colDureeDotationPTEVU) + 1) * 12; i++)
            {
                decimal valeur = 0;
                // Only annual points at or past the final year of the dotation period get a value.
                // For example, with a duration of 5, i must be at least 60 and satisfy i % 12 ==
                // 1, which leaves only month 61. Every earlier month stays 0.
                if (i >= (ObtenirElement(colDureeDotationPTEVU) * 12) && i % 12 == 1)
                {
                    // The tPx factor is read one year earlier (i - 12). Since i is at least 61
                    // here, that index is always 49 or more and never reaches 0.
                    valeur = _formulesGlobale.VPCashFlowDotationPourReservePTEVU(valeurUnitaireFiscalite, GestionListeValeur.ObtenirElement(colvPTEVU, i), GestionListeValeur.ObtenirElement(coltPxPTEVU, i - 12), GestionListeValeur.ObtenirElement(colPxPTEVU, i));
                }

                outCol.Elements.Add(valeur);
            }

            ((Tableau)context.Tableau).ColonneElements.Add(outCol);
            return outCol;
        }

        /// <summary>
        /// Colonne vPTEVU
        /// </summary>
        /// <param name="tauxInteretVU"></param>
        /// <param name="colDureeDotationPTEVU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne vPTEVU(decimal tauxInteretVU, IColonne colDureeDotationPTEVU, IProjectionGlobaleContext context)
        {
            var outCol = CreerColonneSiInexistante(null, "vPTEVU", context.ScenarioEnCours, context.CoucheEnCours);
            for (var i = 1; i <= (ObtenirElement(colDureeDotationPTEVU) + 1) * 12; i++)
            {
                decimal valeur = 0;
                if (i % 12 == 1)
                {
                    // The month index i is passed as is, not a year number. Only months 1, 13, 25
                    // and so on produce a value.
                    valeur = _formulesGlobale.vPTEVU(tauxInteretVU, i);
                }
                outCol.Elements.Add(valeur);
            }

            ((Tableau)context.Tableau).ColonneElements.Add(outCol);
            return outCol;
        }

        #endregion
    }
}
