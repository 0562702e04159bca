using System;
using System.Collections.Generic;
using System.Linq;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.VieUniverselle.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Exceptions;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.Formules.BusinessWorkflow
{
    public partial class CalculColonneProjGlobale : ICalculColonneProjGlobale
    {
        private readonly IFormulesGlobale _formulesGlobale;
        /// <summary>
        /// Ajout de la colonne FondsAccumuleAvantRetraitAvantTransfertCTVU
        /// </summary>
        /// <param name="colFondsAccumuleAvantRetraitAvantTransfertCTVU"></param>
        /// <param name="iDuree"></param>
        /// <param name="colFondsAccumuleFinVU"></param>
        /// <param name="colVersementDeBaseDansPoliceVU"></param>
        /// <param name="colVersementForfaitaireDansPoliceVU"></param>
        /// <param name="colVersementCTVersPoliceVU"></param>
        /// <param name="colDeductionMensuelleCOICouvertureTotalVU"></param>
        /// <param name="colMontantTaxeTotalVU"></param>
        /// <param name="colTauxRendementIllustVU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne FondsAccumuleAvantRetraitAvantTransfertCTVU(IColonne colFondsAccumuleAvantRetraitAvantTransfertCTVU,
            int iDuree, IColonne colFondsAccumuleFinVU, IColonne colVersementDeBaseDansPoliceVU,
            IColonne colVersementForfaitaireDansPoliceVU, IColonne colVersementCTVersPoliceVU,
            IColonne colDeductionMensuelleCOICouvertureTotalVU, IColonne colMontantTaxeTotalVU,
            IColonne colTauxRendementIllustVU, IProjectionGlobaleContext context)
        {
            colFondsAccumuleAvantRetraitAvantTransfertCTVU = CreerColonneSiInexistante(colFondsAccumuleAvantRetraitAvantTransfertCTVU,
                "FondsAccumuleAvantRetraitAvantTransfertCTVU", context.ScenarioEnCours);
            decimal valeur;
            // Month 1 has no prior end-of-month fund, so the opening balance is zero; later months
            // chain from FondsAccumuleFinVU of the previous month, so that column must already
            // hold month iDuree - 1.
            if (iDuree == 1)
            {
                valeur = _formulesGlobale.FondsAccumuleAvantRetraitAvantTransfertCTVU(decimal.Zero,
                        GestionListeValeur.ObtenirElement(colVersementDeBaseDansPoliceVU, iDuree),
                        GestionListeValeur.ObtenirElement(colVersementForfaitaireDansPoliceVU, iDuree),
                        GestionListeValeur.ObtenirElement(colVersementCTVersPoliceVU, iDuree),
                        GestionListeValeur.ObtenirElement(colDeductionMensuelleCOICouvertureTotalVU, iDuree),
                        GestionListeValeur.ObtenirElement(colMontantTaxeTotalVU, iDuree),
                        GestionListeValeur.ObtenirElement(colTauxRendementIllustVU, iDuree));
            }
            else
            {
                valeur = _formulesGlobale.FondsAccumuleAvantRetraitAvantTransfertCTVU(GestionListeValeur.ObtenirElement(colFondsAccumuleFinVU, iDuree -1),
                    GestionListeValeur.ObtenirElement(colVersementDeBaseDansPoliceVU, iDuree),
                    GestionListeValeur.ObtenirElement(colVersementForfaitaireDansPoliceVU, iDuree),
                    GestionListeValeur.ObtenirElement(colVersementCTVersPoliceVU, iDuree),
                    GestionListeValeur.ObtenirElement(colDeductionMensuelleCOICouvertureTotalVU, iDuree),
                    GestionListeValeur.ObtenirElement(colMontantTaxeTotalVU, iDuree),
                    GestionListeValeur.ObtenirElement(colTauxRendementIllustVU, iDuree));
            }
            // Elements are appended, so this method must be called once per month in increasing
            // order for position iDuree to line up with the month.
            colFondsAccumuleAvantRetraitAvantTransfertCTVU.Elements.Add(valeur);

            // The lapse test runs only on the last month of a policy year (iDuree 12, 24, ...); a
            // negative value in any other month is stored but neither records a lapse nor raises a
            // message.
            if (iDuree % 12 == 0 && valeur < decimal.Zero)
			{

				// A negative fund at a year end records the lapse year for the current scenario as
				// the preceding full year, e.g. iDuree 36 gives 36 / 12 - 1 = 2. Scenario numbers
				// are 1-based, hence the index ScenarioEnCours - 1.
				context.Durees.DureeLapse[context.ScenarioEnCours - 1] = (iDuree / 12) - 1;

                // Only the first scenario, the current-rate projection, reports messages; the
                // other scenarios only record their lapse year.
                if (context.ScenarioEnCours == 1)	//Projection au taux courant
                {
                    string noMessage = "IPA0145";

                    // The message parameter is the lapse year plus one, i.e. the first year in
                    // which the fund is negative.
                    var parametres = new List<object> { ObtenirElement(context.Durees.DureeLapse, context.ScenarioEnCours) + 1 };
                    // A lapse year of 0 means the fund is already negative at the end of the first
                    // year; the current-rate projection then stops with a severity B exception
                    // instead of adding a warning.
                    if (ObtenirElement(context.Durees.DureeLapse, context.ScenarioEnCours) == 0)
                    {
                        throw new CalculException(new MessageCalcul() { NoMessage = noMessage, Severite = "B", Parametres = parametres });
                    }

                    AjouteMessage(context, noMessage, "A", parametres);
                }
            }
            return colFondsAccumuleAvantRetraitAvantTransfertCTVU;
        }

        /// <summary>
        /// Ajout de la colonne FondsAccumuleCTVU.
        /// </summary>
        /// <param name="colFondsAccumuleCTVU"></param>
        /// <param name="iDuree"></param>
        /// <param name="colVersementDeBaseDansCTVU"></param>
        /// <param name="colVersementForfaitaireDansCTVU"></param>
        /// <param name="colTransfertPoliceVersCTVU"></param>
        /// <param name="colVersementCTVersPoliceVU"></param>
        /// <param name="colTauxRendementCTVU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne FondsAccumuleCTVU(IColonne colFondsAccumuleCTVU,
            int iDuree, IColonne colVersementDeBaseDansCTVU, IColonne colVersementForfaitaireDansCTVU,
			IColonne colTransfertPoliceVersCTVU, IColonne colVersementCTVersPoliceVU,
            IColonne colTauxRendementCTVU, IProjectionGlobaleContext context)
        {
            colFondsAccumuleCTVU = CreerColonneSiInexistante(colFondsAccumuleCTVU,
                "FondsAccumuleCTVU", context.ScenarioEnCours);
            decimal valeur;
            // Month 1 starts the side account at zero; later months read this same column at
            // iDuree - 1, so months must be filled in order.
            if (iDuree == 1)
            {
                valeur = _formulesGlobale.FondsAccumuleCTVU(decimal.Zero,
                        GestionListeValeur.ObtenirElement(colVersementDeBaseDansCTVU, iDuree),
                        GestionListeValeur.ObtenirElement(colVersementForfaitaireDansCTVU, iDuree),
                        GestionListeValeur.ObtenirElement(colTransfertPoliceVersCTVU, iDuree),
                        GestionListeValeur.ObtenirElement(colVersementCTVersPoliceVU, iDuree),
                        GestionListeValeur.ObtenirElement(colTauxRendementCTVU, iDuree));
            }
            else
            {
                valeur = _formulesGlobale.FondsAccumuleCTVU(GestionListeValeur.ObtenirElement(colFondsAccumuleCTVU, iDuree - 1),
                        GestionListeValeur.ObtenirElement(colVersementDeBaseDansCTVU, iDuree),
                        GestionListeValeur.ObtenirElement(colVersementForfaitaireDansCTVU, iDuree),
                        GestionListeValeur.ObtenirElement(colTransfertPoliceVersCTVU, iDuree),
                        GestionListeValeur.ObtenirElement(colVersementCTVersPoliceVU, iDuree),
                        GestionListeValeur.ObtenirElement(colTauxRendementCTVU, iDuree));

                // Any positive side-account balance after month 1 in the current-rate scenario
                // adds message IPA0151, once for every such month.
                if (context.ScenarioEnCours == 1 && valeur > decimal.Zero)	//Projection au taux courant
                {
                    AjouteMessage(context, "IPA0151", "A", null);
                }
            }
            colFondsAccumuleCTVU.Elements.Add(valeur);
            return colFondsAccumuleCTVU;
        }

        /// <summary>
        /// Ajout de la colonne FondsAccumuleCTVUCumulAnnuel.
        /// </summary>
        /// <param name="colFondsAccumuleCTVU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne FondsAccumuleCTVUCumulAnnuel(IColonne colFondsAccumuleCTVU, IProjectionGlobaleContext context)
        {
            // A new column is created on every call and added to the table, so calling this twice
            // adds a duplicate column.
            IColonne colFondsAccumuleCTVUCumulAnnuel = CreerColonneSiInexistante(null,
                "FondsAccumuleCTVUCumulAnnuel", context.ScenarioEnCours);
            // Yearly values are taken at each year-end month (12 * i), up to the first scenario's
            // lapse year or the end of the illustration, whichever is smaller. All scenarios use
            // the first scenario's lapse year as the row count, so their annual columns have the
            // same length.
            for (int i = 1; i <= Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU); i++)
            {

                decimal valeur = _formulesGlobale.FondsAccumuleCTVUCumulAnnuel(
                    GestionListeValeur.ObtenirElement(colFondsAccumuleCTVU, 12 * i));
                colFondsAccumuleCTVUCumulAnnuel.Elements.Add(valeur);
            }

            context.Tableau.ColonneElements.Add(colFondsAccumuleCTVUCumulAnnuel);

            return colFondsAccumuleCTVUCumulAnnuel;
        }

        /// <summary>
        /// Ajout de la colonne FondsAccumuleFinVU.
        /// </summary>
        /// <param name="colFondsAccumuleFinVU"></param>
        /// <param name="iDuree"></param>
        /// <param name="colFondsAccumuleApresRetraitAvantTransfertCTVU"></param>
        /// <param name="colTransfertPoliceVersCTVU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne FondsAccumuleFinVU(IColonne colFondsAccumuleFinVU,
            int iDuree, IColonne colFondsAccumuleApresRetraitAvantTransfertCTVU, IColonne colTransfertPoliceVersCTVU,
            IProjectionGlobaleContext context)
        {
            colFondsAccumuleFinVU = CreerColonneSiInexistante(colFondsAccumuleFinVU,
                "FondsAccumuleFinVU", context.ScenarioEnCours);
            decimal valeur;
            // The transfer to the side account applies only in the last month of each policy year;
            // in other months the end fund equals the after-withdrawal fund.
            if (iDuree % 12 == 0)
            {
                valeur = _formulesGlobale.FondsAccumuleFinVU(GestionListeValeur.ObtenirElement(colFondsAccumuleApresRetraitAvantTransfertCTVU, iDuree),
                        GestionListeValeur.ObtenirElement(colTransfertPoliceVersCTVU, iDuree));
            }
            else
            {
                valeur = GestionListeValeur.ObtenirElement(colFondsAccumuleApresRetraitAvantTransfertCTVU, iDuree);
            }
            colFondsAccumuleFinVU.Elements.Add(valeur);
            return colFondsAccumuleFinVU;
        }

        /// <summary>
        /// Ajout de la colonne FondsAccumuleFinVUCumulAnnuel.
        /// </summary>
        /// <param name="colFondsAccumuleFinVU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne FondsAccumuleFinVUCumulAnnuel(IColonne colFondsAccumuleFinVU, IProjectionGlobaleContext context)
        {
            IColonne colFondsAccumuleFinVUCumulAnnuel = CreerColonneSiInexistante(null,
                "FondsAccumuleFinVUCumulAnnuel", context.ScenarioEnCours);
            for (int i = 1; i <= Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU); i++)
            {
                decimal valeur = 0;
                // Years past this scenario's own lapse year are stored as zero, so the row count
                // still follows the first scenario but the values stop at this scenario's lapse.
                if (i <= ObtenirElement(context.Durees.DureeLapse, context.ScenarioEnCours))
                {
                    valeur = _formulesGlobale.FondsAccumuleFinVUCumulAnnuel(GestionListeValeur.ObtenirElement(colFondsAccumuleFinVU, i * 12));
                }
                colFondsAccumuleFinVUCumulAnnuel.Elements.Add(valeur);
            }

            context.Tableau.ColonneElements.Add(colFondsAccumuleFinVUCumulAnnuel);
            return colFondsAccumuleFinVUCumulAnnuel;
        }

        /// <summary>
        /// Ajout de la colonne FondsAccumulePolicePreTestVU.
        /// </summary>
        /// <param name="colFondsAccumulePolicePreTestVU"></param>
        /// <param name="iDuree"></param>
        /// <param name="colFondsAccumuleApresRetraitAvantTransfertCTVU"></param>
        /// <param name="colReserveTheoriqueTotaleVU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne FondsAccumulePolicePreTestVU(IColonne colFondsAccumulePolicePreTestVU, int iDuree,
            IColonne colFondsAccumuleApresRetraitAvantTransfertCTVU,
            IColonne colReserveTheoriqueTotaleVU,
            IProjectionGlobaleContext context)
        {
            colFondsAccumulePolicePreTestVU = CreerColonneSiInexistante(colFondsAccumulePolicePreTestVU, 
                "FondsAccumulePolicePreTestVU", context.ScenarioEnCours);
            // The theoretical reserve is read one month ahead (iDuree + 1), so that column must
            // already extend beyond the current month.
            decimal valeur = _formulesGlobale.FondsAccumulePolicePreTestVU(GestionListeValeur.ObtenirElement(colFondsAccumuleApresRetraitAvantTransfertCTVU, iDuree),
                        GestionListeValeur.ObtenirElement(colReserveTheoriqueTotaleVU, iDuree + 1));
            colFondsAccumulePolicePreTestVU.Elements.Add(valeur);
            return colFondsAccumulePolicePreTestVU;
        }

        /// <summary>
        /// Ajout de la colonne FondsAccumulePolicePreTestVUCumulAnnuel.
        /// </summary>
        /// <param name="colFondsAccumulePolicePreTestVU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne FondsAccumulePolicePreTestVUCumulAnnuel(IColonne colFondsAccumulePolicePreTestVU, IProjectionGlobaleContext context)
        {
            IColonne colFondsAccumulePolicePreTestVUCumulAnnuel = null;
            // This column exists only for the first scenario; other scenarios get null back and
            // nothing is added to the table.
            if (context.ScenarioEnCours == 1)
            {
                colFondsAccumulePolicePreTestVUCumulAnnuel = CreerColonneSiInexistante(colFondsAccumulePolicePreTestVUCumulAnnuel,
                    "FondsAccumulePolicePreTestVUCumulAnnuel", context.ScenarioEnCours);
                for (int i = 1; i <= Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU); i++)
                {
                    decimal valeur = 0;
                    if (i <= ObtenirElement(context.Durees.DureeLapse, context.ScenarioEnCours))
                    {
                        valeur = _formulesGlobale.FondsAccumulePolicePreTestVUCumulAnnuel(
                            GestionListeValeur.ObtenirElement(colFondsAccumulePolicePreTestVU, 12 * i));
                    }
                    colFondsAccumulePolicePreTestVUCumulAnnuel.Elements.Add(valeur);
                }

                context.Tableau.ColonneElements.Add(colFondsAccumulePolicePreTestVUCumulAnnuel);
            }
            return colFondsAccumulePolicePreTestVUCumulAnnuel;
        }

        /// <summary>
        /// Ajout de la colonne FondsAccumulePoliceApresTestVU.
        /// </summary>
        /// <param name="colFondsAccumulePoliceApresTestVU"></param>
        /// <param name="iDuree"></param>
        /// <param name="colReserveTheoriqueTotaleVU"></param>
        /// <param name="colFondsAccumuleFinVU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne FondsAccumulePoliceApresTestVU(IColonne colFondsAccumulePoliceApresTestVU, int iDuree,
            IColonne colReserveTheoriqueTotaleVU, IColonne colFondsAccumuleFinVU,
            IProjectionGlobaleContext context)
        {
            colFondsAccumulePoliceApresTestVU = CreerColonneSiInexistante(colFondsAccumulePoliceApresTestVU, 
                "FondsAccumulePoliceApresTestVU", context.ScenarioEnCours);
            // As in the pre-test column, the reserve is taken at the next month while the fund is
            // taken at the current month.
            decimal valeur = _formulesGlobale.FondsAccumulePoliceApresTestVU(
                GestionListeValeur.ObtenirElement(colReserveTheoriqueTotaleVU, iDuree + 1),
                GestionListeValeur.ObtenirElement(colFondsAccumuleFinVU, iDuree));
            colFondsAccumulePoliceApresTestVU.Elements.Add(valeur);
            return colFondsAccumulePoliceApresTestVU;
        }

        /// <summary>
        /// Ajout de la colonne FondsMaxRespectant250PctVU.
        /// </summary>
        /// <param name="colFondsMaxRespectant250PctVU"></param>
        /// <param name="iDuree"></param>
        /// <param name="colPortion1FMax250VU"></param>
        /// <param name="colPortion2FMax250VU"></param>
        /// <param name="colPortion3FMax250VU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne FondsMaxRespectant250PctVU(IColonne colFondsMaxRespectant250PctVU, int iDuree, IColonne colPortion1FMax250VU,
            IColonne colPortion2FMax250VU, IColonne colPortion3FMax250VU, IProjectionGlobaleContext context)
        {
            colFondsMaxRespectant250PctVU = CreerColonneSiInexistante(colFondsMaxRespectant250PctVU, 
                "FondsMaxRespectant250PctVU", context.ScenarioEnCours);
            decimal valeur = 0;
            // Only the first month of a policy year is computed, and only from month 109 on, the
            // first year-start after month 97 (year 10). Every other month stores zero.
            if ((iDuree % 12 == 1) && (iDuree > 97))
            {
                valeur = _formulesGlobale.FondsMaxRespectant250PctVU(GestionListeValeur.ObtenirElement(colPortion1FMax250VU, iDuree),
                    GestionListeValeur.ObtenirElement(colPortion2FMax250VU, iDuree),
                    GestionListeValeur.ObtenirElement(colPortion3FMax250VU, iDuree));
            }
            colFondsMaxRespectant250PctVU.Elements.Add(valeur);
            return colFondsMaxRespectant250PctVU;
        }

        /// <summary>
        /// Ajout de la colonne FondsMaxRespectant8PctVU
        /// </summary>
        /// <param name="colFondsMaxRespectant8PctVU"></param>
        /// <param name="iDuree"></param>
        /// <param name="colsTauxReservePTEVU"></param>
        /// <param name="colMontantAssuranceVieTotalVU"></param>
        /// <param name="colEspace8PctDebutVU"></param>
        /// <param name="colReserveTheoriqueTotaleVU"></param>
        /// <param name="colsCoucheFondsVU"></param>
        /// <param name="colSommeReservesCouchesFondsSupplementaireVU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne FondsMaxRespectant8PctVU(IColonne colFondsMaxRespectant8PctVU, int iDuree,
            List<IColonne> colsTauxReservePTEVU, IColonne colMontantAssuranceVieTotalVU,
            IColonne colEspace8PctDebutVU, IColonne colReserveTheoriqueTotaleVU,
            List<IColonne> colsCoucheFondsVU, IColonne colSommeReservesCouchesFondsSupplementaireVU
            , IProjectionGlobaleContext context)
        {
            colFondsMaxRespectant8PctVU = CreerColonneSiInexistante(colFondsMaxRespectant8PctVU, "FondsMaxRespectant8PctVU", context.ScenarioEnCours);
            decimal valeur = 0;
            // The 8 percent limit is computed only at the first month of each policy year; other
            // months store zero. Rates and reserves are read twelve months ahead, at the start of
            // the next year, so those columns must be filled that far.
            if (iDuree % 12 == 1)
            {
                var colTauxReservePTEVUCouche1 = colsTauxReservePTEVU.First();
                // The first year has no previous fund layer, so a separate formula is used without
                // the layer value and the supplementary-layer reserve sum.
                if (iDuree == 1)
                {
                    valeur = _formulesGlobale.FondsMaxRespectant8PctVUDuree1(GestionListeValeur.ObtenirElement(colTauxReservePTEVUCouche1, iDuree + 12),
                        GestionListeValeur.ObtenirElement(colMontantAssuranceVieTotalVU, iDuree),
                        GestionListeValeur.ObtenirElement(colEspace8PctDebutVU, iDuree),
                        GestionListeValeur.ObtenirElement(colReserveTheoriqueTotaleVU, iDuree + 12));
                }
                else
                {
                    // Later years read the first fund layer one year back (iDuree - 12); the first
                    // layer is taken as the first element of the list, which must not be empty.
                    var colCoucheFondsVU1 = colsCoucheFondsVU.First();
                    valeur = _formulesGlobale.FondsMaxRespectant8PctVUAutre(GestionListeValeur.ObtenirElement(colTauxReservePTEVUCouche1, iDuree + 12),
                        GestionListeValeur.ObtenirElement(colMontantAssuranceVieTotalVU, iDuree),
                        GestionListeValeur.ObtenirElement(colCoucheFondsVU1, iDuree - 12),
                        GestionListeValeur.ObtenirElement(colEspace8PctDebutVU, iDuree),
                        GestionListeValeur.ObtenirElement(colReserveTheoriqueTotaleVU, iDuree + 12),
                        GestionListeValeur.ObtenirElement(colSommeReservesCouchesFondsSupplementaireVU, iDuree));
                }
            }
            colFondsMaxRespectant8PctVU.Elements.Add(valeur);
            return colFondsMaxRespectant8PctVU;
        }

        /// <summary>
        /// Ajout de la colonne FondsMaxRespectantPTEParCouvTotalVU.
        /// </summary>
        /// <param name="colFondsMaxRespectantPTEParCouvTotalVU"></param>
        /// <param name="iDuree"></param>
        /// <param name="colsFondsMaxRespectantPTEParCouvVU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne FondsMaxRespectantPTEParCouvTotalVU(IColonne colFondsMaxRespectantPTEParCouvTotalVU,
            int iDuree, List<IColonne> colsFondsMaxRespectantPTEParCouvVU, IProjectionGlobaleContext context)
        {
            colFondsMaxRespectantPTEParCouvTotalVU = CreerColonneSiInexistante(colFondsMaxRespectantPTEParCouvTotalVU, 
                "FondsMaxRespectantPTEParCouvTotalVU", context.ScenarioEnCours);
            decimal valeur = 0;
            // Outside the first month of a year the total is zero, matching the per-coverage
            // columns, which also hold zero in those months.
            if (iDuree % 12 == 1)
            {
                valeur = colsFondsMaxRespectantPTEParCouvVU.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree));
            }
            colFondsMaxRespectantPTEParCouvTotalVU.Elements.Add(valeur);
            return colFondsMaxRespectantPTEParCouvTotalVU;
        }

        /// <summary>
        /// Ajout de la colonne FondsMaxRespectantPTEParCouvVU.
        /// </summary>
        /// <param name="colsFondsMaxRespectantPTEParCouvVU"></param>
        /// <param name="iDuree"></param>
        /// <param name="colsTauxReservePTEVU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public List<IColonne> FondsMaxRespectantPTEParCouvVU(List<IColonne> colsFondsMaxRespectantPTEParCouvVU, int iDuree, List<IColonne> colsTauxReservePTEVU,
            IProjectionGlobaleContext context)
        {
            // The first-layer rate at the start of next year drives every coverage's limit for
            // this month.
            IColonne colTauxReservePTEVUCouche1 = colsTauxReservePTEVU.First();
            decimal tauxReservePTEVUCouche1 = GestionListeValeur.ObtenirElement(colTauxReservePTEVUCouche1, iDuree + 12);
            int i = 0;
            foreach (ICouverture couverture in context.ListeCouvertures)
            {
                decimal valeur = 0;
                IColonne colFondsMaxRespectantPTEParCouvVU;
                // One column per coverage, matched by position: a missing column is created when
                // the list is shorter than the coverage index. The coverage list order must stay
                // the same from month to month for the positions to stay aligned.
                if (colsFondsMaxRespectantPTEParCouvVU != null && colsFondsMaxRespectantPTEParCouvVU.Count <= i)
                {
                    colFondsMaxRespectantPTEParCouvVU = CreerColonneSiInexistante(null, 
                        "FondsMaxRespectantPTEParCouvVU", context.ScenarioEnCours, couverture.DonneesCouvCourante.IDCouverture);
                    colsFondsMaxRespectantPTEParCouvVU.Add(colFondsMaxRespectantPTEParCouvVU);
                }
                else
                {
                    // With a null list no column is created or filled, and null is returned.
                    colFondsMaxRespectantPTEParCouvVU = colsFondsMaxRespectantPTEParCouvVU?[i];
                }

                valeur = FondsMaxRespectantPTEParCouvVUDureeMod12(iDuree, tauxReservePTEVUCouche1, couverture, valeur,
                    colTauxReservePTEVUCouche1);
                colFondsMaxRespectantPTEParCouvVU?.Elements.Add(valeur);
                i++;
            }
            return colsFondsMaxRespectantPTEParCouvVU;
        }

        private decimal FondsMaxRespectantPTEParCouvVUDureeMod12(int iDuree, decimal tauxReservePTEVUCouche1, ICouverture couverture,
            decimal valeur, IColonne colTauxReservePTEVUCouche1)
        {
            // Only the first month of each policy year gets a value; other months return the value
            // passed in, which callers set to zero.
            if (iDuree % 12 == 1)
            {
                // A first-layer rate of exactly 1 stores 999999999 instead of a computed limit.
                if (tauxReservePTEVUCouche1 != 1)
                {
                    //Gere le cas ou les couves sont en dessous de l'age de DebutPTEVU
                    IColonne colMontantAssuranceVieVU = null;
                    IColonne colTauxReserveCouvertureVU = null;
                    // A coverage without a MontantAssuranceVieVU or TauxReserveCouvertureVU column
                    // passes null to ObtenirElement, as for coverages below the DebutPTEVU age.
                    if (couverture.DonneesCouvCourante.TableauColonne.ColonneElements.Any(x => x.Id == "MontantAssuranceVieVU"))
                    {
                        colMontantAssuranceVieVU = couverture.DonneesCouvCourante.TableauColonne.ColonneElements.First(x => x.Id == "MontantAssuranceVieVU");
                    }

                    if (couverture.DonneesCouvCourante.TableauColonne.ColonneElements.Any(x => x.Id == "TauxReserveCouvertureVU"))
                    {
                        colTauxReserveCouvertureVU = couverture.DonneesCouvCourante.TableauColonne.ColonneElements.First(x => x.Id == "TauxReserveCouvertureVU");
                    }
                    valeur += _formulesGlobale.FondsMaxRespectantPTEParCouvVU(
                        GestionListeValeur.ObtenirElement(colMontantAssuranceVieVU, iDuree),
                        GestionListeValeur.ObtenirElement(colTauxReservePTEVUCouche1, iDuree + 12),
                        GestionListeValeur.ObtenirElement(colTauxReserveCouvertureVU, iDuree + 12));
                }
                else
                {
                    valeur = new decimal(999999999);
                }
            }
            return valeur;
        }
    }
}
