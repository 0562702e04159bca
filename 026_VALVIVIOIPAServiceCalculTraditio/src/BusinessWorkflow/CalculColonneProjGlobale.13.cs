using System.Collections.Generic;
using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.BusinessComponent;

using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessComponent;
using Common.Logging;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.BusinessWorkflow
{
    public partial class CalculColonneProjGlobale : ICalculColonneProjGlobale
    {
        #region Colonnes 2018 2022
        /// <summary>
        /// Colonne PrimeCumulativeCumulAnnuel
        /// </summary>
        /// <param name="colPrimeModaleCumulAnnuel"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne PrimeCumulativeCumulAnnuel(IColonne colPrimeModaleCumulAnnuel,
            IProjectionGlobaleContext context)
        {
            int iDureeMax = context.Durees.FinProjectionIllustration;
            IColonne colPrimeCumulativeCumulAnnuel;

            // Création de la colonne
            colPrimeCumulativeCumulAnnuel = Colonne.Creer("PrimeCumulativeCumulAnnuel");

            // Running sum: with modal premiums 100, 100 and 50 the column holds 100, 200, 250. An
            // empty or short source column contributes whatever ObtenirElement returns for a
            // missing index.
            decimal totalPrimePaye = 0.0M;
            for (int i = 1; i <= iDureeMax; i++)
            {

                totalPrimePaye = totalPrimePaye + GestionListeValeur.ObtenirElement(colPrimeModaleCumulAnnuel, i);
                colPrimeCumulativeCumulAnnuel.Elements.Add(totalPrimePaye);
            }

            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeCumulativeCumulAnnuel);

            return colPrimeCumulativeCumulAnnuel;


        }
        /// <summary>
        /// Colonne RabaisCumulatifCumulAnnuel
        /// </summary>
        /// <param name="colRabaisModaleCumulAnnuel"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne RabaisCumulatifCumulAnnuel(IColonne colRabaisModaleCumulAnnuel, IProjectionGlobaleContext context)
        {
            int iDureeMax = context.Durees.FinProjectionIllustration;
            IColonne colRabaisCumulatifCumulAnnuel;

            // Création de la colonne
            colRabaisCumulatifCumulAnnuel = Colonne.Creer("RabaisCumulatifCumulAnnuel");

            // Same running-sum pattern as the premium column, here over the modal rebates; year i
            // holds the total of years 1 to i.
            decimal totalPrimeModale = 0.0M;
            for (int i = 1; i <= iDureeMax; i++)
            {

                totalPrimeModale = totalPrimeModale + GestionListeValeur.ObtenirElement(colRabaisModaleCumulAnnuel, i);
                colRabaisCumulatifCumulAnnuel.Elements.Add(totalPrimeModale);
            }

            ((Tableau)context.Tableau).ColonneElements.Add(colRabaisCumulatifCumulAnnuel);

            return colRabaisCumulatifCumulAnnuel;
        }
        #endregion
        #region Colonnes Ristourne
        /// <summary>
        /// Colonne ReserveBAL
        /// </summary>
        /// <param name="colReserveBAL"></param>
        /// <param name="iDuree"></param>
        /// <param name="colBAL"></param>
        /// <param name="valeurUnitaireFiscalite"></param>
        /// <param name="colTXR"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne ReserveBAL(IColonne colReserveBAL,
          int iDuree,
          IColonne colBAL,
          decimal valeurUnitaireFiscalite,
          IColonne colTXR,
          IProjectionGlobaleContext context)
        {

            // Création de la colonne
            colReserveBAL = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colReserveBAL, "ReserveBAL", context.ScenarioEnCours);

            decimal reserveBAL;

            // The BAL balance is read at iDuree - 1 while the rate column colTXR is read at
            // iDuree, so colBAL has to be filled for the previous year before this runs.
            reserveBAL = _formulesGlobale.ReserveBAL(GestionListeValeur.ObtenirElement(colBAL, iDuree - 1)
             , valeurUnitaireFiscalite
             , GestionListeValeur.ObtenirElement(colTXR, iDuree)
             );

            // These per-year methods append one value per call, so they must be called once for
            // each year in increasing order; a skipped or repeated call shifts every later year by
            // one position.
            colReserveBAL.Elements.Add(reserveBAL);

            return colReserveBAL;
        }
        /// <summary>
        /// Colonne ReserveT1
        /// </summary>
        /// <param name="colReserveT1"></param>
        /// <param name="iDuree"></param>
        /// <param name="colT1"></param>
        /// <param name="valeurUnitaireFiscalite"></param>
        /// <param name="colReserveTheoriqueCouvertureT1"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne ReserveT1(IColonne colReserveT1,
            int iDuree,
            IColonne colT1,
            decimal valeurUnitaireFiscalite,
            IColonne colReserveTheoriqueCouvertureT1,
            IProjectionGlobaleContext context)
        {
            colReserveT1 = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colReserveT1, "ReserveT1", context.ScenarioEnCours);
            decimal reserveT1;

            // As with ReserveBAL, T1 is taken from the previous year and the coverage reserve from
            // the current year; colT1 for iDuree - 1 must already exist.
            reserveT1 = _formulesGlobale.ReserveT1(GestionListeValeur.ObtenirElement(colT1, iDuree - 1)
             , valeurUnitaireFiscalite
             , GestionListeValeur.ObtenirElement(colReserveTheoriqueCouvertureT1, iDuree)
             );

            colReserveT1.Elements.Add(reserveT1);

            return colReserveT1;
        }
        /// <summary>
        /// Colonne ReserveTheoriqueTotalePAR
        /// </summary>
        /// <param name="colReserveTheoriqueTotalePAR"></param>
        /// <param name="iDuree"></param>
        /// <param name="colReserveTheoriqueCouverture"></param>
        /// <param name="colReserveBAL"></param>
        /// <param name="colReserveT1"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne ReserveTheoriqueTotalePAR(IColonne colReserveTheoriqueTotalePAR,
            int iDuree,
            IColonne colReserveTheoriqueCouverture,
            IColonne colReserveBAL,
            IColonne colReserveT1,
            IProjectionGlobaleContext context)
        {
            colReserveTheoriqueTotalePAR = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colReserveTheoriqueTotalePAR, "ReserveTheoriqueTotalePAR",
                context.ScenarioEnCours);
            decimal reserveTheoriqueTotalePAR;

            // All three inputs are read at the same iDuree, so ReserveBAL and ReserveT1 must have
            // added their value for this year before this column is computed.
            reserveTheoriqueTotalePAR = _formulesGlobale.ReserveTheoriqueTotalePAR(
                GestionListeValeur.ObtenirElement(colReserveTheoriqueCouverture, iDuree)
                , GestionListeValeur.ObtenirElement(colReserveBAL, iDuree)
                , GestionListeValeur.ObtenirElement(colReserveT1, iDuree)
                );
            colReserveTheoriqueTotalePAR.Elements.Add(reserveTheoriqueTotalePAR);


            return colReserveTheoriqueTotalePAR;
        }
        /// <summary>
        /// Colonne TauxImposition
        /// </summary>
        /// <param name="colTauxImposition"></param>
        /// <param name="iDuree"></param>
        /// <param name="tauxImpot"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne TauxImposition(IColonne colTauxImposition,
            int iDuree,
            decimal tauxImpot,
            IProjectionGlobaleContext context)
        {
            colTauxImposition = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colTauxImposition, "TauxImposition", context.ScenarioEnCours);
            decimal tuax;
            // The tax rate is given as a percentage and stored as a fraction, so 26.5 becomes
            // 0.265.
            tuax = _gestOpSimple.Diviser(tauxImpot, 100);
            colTauxImposition.Elements.Add(tuax);

            return colTauxImposition;
        }
        #endregion
        #region Colonnes TRI
        /// <summary>
        /// Colonne TriAuRachat
        /// </summary>
        /// <param name="colPrimeModaleCumulAnnuel"></param>
        /// <param name="colValeurRachatGarantieTotale"></param>
        /// <param name="frequencePrime"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne TriAuRachat(bool calculerTriRachat, IColonne colPrimeModaleCumulAnnuel, IColonne colValeurRachatGarantieTotale, int frequencePrime, IProjectionGlobaleContext context)
        {
            IColonne colTriRachat = null;
            // When the flag is false nothing is computed or added to the table and null is
            // returned, so callers must handle a null column.
            if (calculerTriRachat)
            {


                int iDureeMax = context.Durees.FinProjectionIllustration;

                // Création de la colonne
                colTriRachat = Colonne.Creer(iDureeMax, "TriAuRachat");

                // Ajout des valeurs au tableau
                List<decimal> valeursCalcul = _formuleHelperBase.CalculIRR(
                    colPrimeModaleCumulAnnuel.Elements
                    , colValeurRachatGarantieTotale.Elements
                    , frequencePrime
                    , iDureeMax
                    , 1037400001
                    , null
                    , null
                    );
                // The table gets the column after it has been filled, so anything reading the
                // table afterwards sees the complete set of values.
                colTriRachat.Elements.AddRange(valeursCalcul);

                ((Tableau)context.Tableau).ColonneElements.Add(colTriRachat);

            }
            return colTriRachat;
        }
        /// <summary>
        /// Colonne TriAuRachatPAR
        /// </summary>
        /// <param name="colPrimePayableClient"></param>
        /// <param name="colValeurRachatTotale"></param>
        /// <param name="frequencePrime"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne TriAuRachatPAR(bool calculerTriRachat, IColonne colPrimePayableClient, IColonne colParticipationsVerseesEnEspece, IColonne colValeurRachatTotale, int frequencePrime, IProjectionGlobaleContext context)
        {
            IColonne colTriRachatPAR = null;
            // When the flag is false the method returns null and adds nothing to the table.
            if (calculerTriRachat)
            {


                int iDureeMax = context.Durees.FinProjectionIllustration;

                // Création de la colonne
                colTriRachatPAR = Colonne.Creer(iDureeMax, "TriAuRachatPAR", context.ScenarioEnCours);

                // Ajout des valeurs au tableau
                List<decimal> valeursCalcul = _formuleHelperBase.CalculIRR(
                    colPrimePayableClient.Elements
                    , colValeurRachatTotale.Elements
                    , frequencePrime
                    , iDureeMax
                    , 1037400003
                    , colParticipationsVerseesEnEspece != null ? colParticipationsVerseesEnEspece.Elements : null
                    , context.Durees.DureeEclipse
                    );

                colTriRachatPAR.Elements.AddRange(valeursCalcul);

                ((Tableau)context.Tableau).ColonneElements.Add(colTriRachatPAR);
            }
            return colTriRachatPAR;
        }
        /// <summary>
        /// Colonne TriAuDeces
        /// </summary>
        /// <param name="colPrimeModaleCumulAnnuel"></param>
        /// <param name="colMontantAssuranceVieTotal"></param>
        /// <param name="frequencePrime"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne TriAuDeces(bool calculerTriDeces, IColonne colPrimeModaleCumulAnnuel, IColonne colMontantAssuranceVieTotal, int frequencePrime, IProjectionGlobaleContext context)
        {
            IColonne colTriDeces = null;
            if (calculerTriDeces)
            {


                int iDureeMax = context.Durees.FinProjectionIllustration;

                // Création de la colonne
                colTriDeces = Colonne.Creer(iDureeMax, "TriAuDeces");

                // Ajout des valeurs au tableau
                List<decimal> valeursCalcul = _formuleHelperBase.CalculIRR(
                    colPrimeModaleCumulAnnuel.Elements
                    , colMontantAssuranceVieTotal.Elements
                    , frequencePrime
                    , iDureeMax
                    , 1037400001
                    , null
                    , null
                              );
                colTriDeces.Elements.AddRange(valeursCalcul);

                ((Tableau)context.Tableau).ColonneElements.Add(colTriDeces);


            }


            return colTriDeces;
        }
        /// <summary>
        /// Colonne TriAuDecesPAR
        /// </summary>
        /// <param name="colPrimePayableClient"></param>
        /// <param name="colBeneficePayableAuDeces"></param>
        /// <param name="frequencePrime"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne TriAuDecesPAR(bool calculerTriDeces, IColonne colPrimePayableClient, IColonne colParticipationsVerseesEnEspece, IColonne colBeneficePayableAuDeces, int frequencePrime, IProjectionGlobaleContext context)
        {
            IColonne colTriDecesPAR = null;
            if (calculerTriDeces)
            {


                int iDureeMax = context.Durees.FinProjectionIllustration;

                // Création de la colonne
                colTriDecesPAR = Colonne.Creer(iDureeMax, "TriAuDecesPAR", context.ScenarioEnCours);

                // Ajout des valeurs au tableau
                List<decimal> valeursCalcul = _formuleHelperBase.CalculIRR(
                    colPrimePayableClient.Elements
                    , colBeneficePayableAuDeces.Elements
                    , frequencePrime
                    , iDureeMax
                    , 1037400003
                    , colParticipationsVerseesEnEspece != null ? colParticipationsVerseesEnEspece.Elements : null
                    , context.Durees.DureeEclipse
                                              );

                colTriDecesPAR.Elements.AddRange(valeursCalcul);

                ((Tableau)context.Tableau).ColonneElements.Add(colTriDecesPAR);
            }

            return colTriDecesPAR;

        }
        #endregion
        #region Colonnes BAL 2018 2022
        /// <summary>
        /// Colonne T1
        /// </summary>
        /// <param name="colT1"></param>
        /// <param name="iDuree"></param>
        /// <param name="colSupplementAssuranceCouv1"></param>
        /// <param name="colMontantAssuranceVieGaranti"></param>
        /// <param name="colMontantAssurance"></param>
        /// <param name="colParticipationsAnnuelles"></param>
        /// <param name="colPrimePayeeParParticipationsTotale"></param>
        /// <param name="colBAL"></param>
        /// <param name="tauxDeValeurRachatBAL"></param>
        /// <param name="valeurUniteTaux"></param>
        /// <param name="tauxCoutT1"></param>
        /// <param name="colParticipationsCapitalisees"></param>
        /// <param name="colVecteurTauxT1BAL"></param>
        /// <param name="colIndicateurRachatBAL"></param>
        /// <param name="colVecteurTauxT1ValeurRachatBAL"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne T1(IColonne colT1,
         int iDuree,
         IColonne colSupplementAssuranceCouv1,
         IColonne colMontantAssuranceVieGaranti,
         IColonne colMontantAssurance,
         IColonne colParticipationsAnnuelles,
         IColonne colPrimePayeeParParticipationsTotale,
         IColonne colBAL,
         List<decimal> tauxDeValeurRachatBAL,
         decimal valeurUniteTaux,
         List<decimal> tauxCoutT1,
         IColonne colParticipationsCapitalisees,
         IColonne colVecteurTauxT1BAL,
         IColonne colIndicateurRachatBAL,
         IColonne colVecteurTauxT1ValeurRachatBAL,
         IProjectionGlobaleContext context)
        {
            // Calcul de la colonne
            colT1 = Colonne.CreerSiNull(colT1, "T1", context.ScenarioEnCours);
            // Intermediate parts A, B, C and D are logged at debug level so a single year and
            // scenario can be traced.
            _log.Debug(string.Format("Colonne T1 - iDuree : {0} - scenario : {1}", iDuree, context.ScenarioEnCours));
            decimal t1;

            // Calcul partie A
            decimal a = T1_ObtenirPartieA(iDuree, colMontantAssuranceVieGaranti, colMontantAssurance, colParticipationsAnnuelles,
                colPrimePayeeParParticipationsTotale, colBAL, tauxDeValeurRachatBAL, valeurUniteTaux, tauxCoutT1);
            _log.Debug(string.Format("A: {0}", a));
            // Calcul partie B
            decimal b = T1_ObtenirPartieB(iDuree, colSupplementAssuranceCouv1, colParticipationsAnnuelles, colPrimePayeeParParticipationsTotale,
                colBAL, valeurUniteTaux, tauxCoutT1, colParticipationsCapitalisees, colVecteurTauxT1BAL, colIndicateurRachatBAL,
                colVecteurTauxT1ValeurRachatBAL);
            _log.Debug(string.Format("B: {0}", b));

            // Calcul de la valeur
            t1 = _formulesGlobale.T1(a, b);

            colT1.Elements.Add(t1);

            return colT1;
        }

        /// <summary>
        /// Calcul T1 partie A
        /// </summary>
        /// <param name="iDuree"></param>
        /// <param name="colMontantAssuranceVieGaranti"></param>
        /// <param name="colMontantAssurance"></param>
        /// <param name="colParticipationsAnnuelles"></param>
        /// <param name="colPrimePayeeParParticipationsTotale"></param>
        /// <param name="colBAL"></param>
        /// <param name="tauxDeValeurRachatBAL"></param>
        /// <param name="valeurUniteTaux"></param>
        /// <param name="tauxCoutT1 "></param>
        /// <returns></returns>
        private decimal T1_ObtenirPartieA(int iDuree,
        IColonne colMontantAssuranceVieGaranti,
        IColonne colMontantAssurance,
        IColonne colParticipationsAnnuelles,
        IColonne colPrimePayeeParParticipationsTotale,
        IColonne colBAL,
        List<decimal> tauxDeValeurRachatBAL,
        decimal valeurUniteTaux,
        List<decimal> tauxCoutT1)
        {
            // Calcul partie A
            decimal c = _formulesGlobale.T1PartieC(
                GestionListeValeur.ObtenirElement(colMontantAssuranceVieGaranti, iDuree)
                , GestionListeValeur.ObtenirElement(colMontantAssurance, iDuree));
            _log.Debug(string.Format("C: {0}", c));

            // Part D mixes three time offsets: participations of year iDuree, BAL at the end of
            // the previous year (iDuree - 1), and premium paid by participations, surrender rate
            // and cost rate taken from the next year (iDuree + 1). These columns and lists must
            // therefore extend one position past the last year computed.
            decimal d = _formulesGlobale.T1PartieD(
                GestionListeValeur.ObtenirElement(colParticipationsAnnuelles, iDuree)
                , GestionListeValeur.ObtenirElement(colPrimePayeeParParticipationsTotale, iDuree + 1)
                , GestionListeValeur.ObtenirElement(colBAL, iDuree - 1)
                , GestionListeValeur.ObtenirElement(tauxDeValeurRachatBAL, iDuree + 1)
                , valeurUniteTaux
                , GestionListeValeur.ObtenirElement(tauxCoutT1, iDuree + 1));
            _log.Debug(string.Format("D: {0}", d));
            return _formulesGlobale.T1PartieA(c, d);
        }

        /// <summary>
        /// Calcul T1 partie B
        /// </summary>
        /// <param name="iDuree"></param>
        /// <param name="colSupplementAssuranceCouv1"></param>
        /// <param name="colParticipationsAnnuelles"></param>
        /// <param name="colPrimePayeeParParticipationsTotale"></param>
        /// <param name="colBAL"></param>
        /// <param name="valeurUniteTaux"></param>
        /// <param name="tauxCoutT1"></param>
        /// <param name="colParticipationsCapitalisees"></param>
        /// <param name="colVecteurTauxT1BAL"></param>
        /// <param name="colIndicateurRachatBAL"></param>
        /// <param name="colVecteurTauxT1ValeurRachatBAL"></param>
        /// <returns></returns>
        private decimal T1_ObtenirPartieB(int iDuree,
            IColonne colSupplementAssuranceCouv1,
            IColonne colParticipationsAnnuelles,
            IColonne colPrimePayeeParParticipationsTotale,
            IColonne colBAL,
            decimal valeurUniteTaux,
            List<decimal> tauxCoutT1,
            IColonne colParticipationsCapitalisees,
            IColonne colVecteurTauxT1BAL,
            IColonne colIndicateurRachatBAL,
            IColonne colVecteurTauxT1ValeurRachatBAL)
        {
            decimal b;
            // Only an indicator equal to exactly 1 selects the surrender-value rate vector; any
            // other value, zero included, falls back to colVecteurTauxT1BAL.
            if (GestionListeValeur.ObtenirElement(colIndicateurRachatBAL, iDuree) == 1)
            {
                // Both branches pass the same arguments in the same order except the fourth, the
                // rate vector read at iDuree + 1, so a change to one call has to be mirrored in
                // the other.
                b = _formulesGlobale.T1PartieB(
                    GestionListeValeur.ObtenirElement(colSupplementAssuranceCouv1, iDuree)
                    , GestionListeValeur.ObtenirElement(colParticipationsCapitalisees, iDuree - 1)
                    , GestionListeValeur.ObtenirElement(colBAL, iDuree - 1)
                    , GestionListeValeur.ObtenirElement(colVecteurTauxT1ValeurRachatBAL, iDuree + 1)
                    , GestionListeValeur.ObtenirElement(colParticipationsAnnuelles, iDuree)
                    , GestionListeValeur.ObtenirElement(colPrimePayeeParParticipationsTotale, iDuree + 1)
                    , GestionListeValeur.ObtenirElement(tauxCoutT1, iDuree + 1)
                    , valeurUniteTaux);
                _log.Debug(string.Format("B1: {0}", b));
            }
            else
            {
                b = _formulesGlobale.T1PartieB(
                    GestionListeValeur.ObtenirElement(colSupplementAssuranceCouv1, iDuree)
                    , GestionListeValeur.ObtenirElement(colParticipationsCapitalisees, iDuree - 1)
                    , GestionListeValeur.ObtenirElement(colBAL, iDuree - 1)
                    , GestionListeValeur.ObtenirElement(colVecteurTauxT1BAL, iDuree + 1)
                    , GestionListeValeur.ObtenirElement(colParticipationsAnnuelles, iDuree)
                    , GestionListeValeur.ObtenirElement(colPrimePayeeParParticipationsTotale, iDuree + 1)
                    , GestionListeValeur.ObtenirElement(tauxCoutT1, iDuree + 1)
                    , valeurUniteTaux);
                
                _log.Debug(string.Format("Be: {0}", b));
            }

            return b;
        }

        /// <summary>
        /// Colonne ValeurRachatBAL
        /// </summary>
        /// <param name="colValeurRachatBAL"></param>
        /// <param name="iDuree"></param>
        /// <param name="tauxDeValeurRachatBAL"></param>
        /// <param name="valeurUniteTaux"></param>
        /// <param name="colBAL"></param>
        /// <param name="colDividendeNetEclipseT1"></param>
        /// <param name="tauxCoutBal"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne ValeurRachatBAL(IColonne colValeurRachatBAL,
            int iDuree,
            List<decimal> tauxDeValeurRachatBAL,
            decimal valeurUniteTaux,
            IColonne colBAL,
            IColonne colDividendeNetEclipseT1,
            List<decimal> tauxCoutBal,
            IProjectionGlobaleContext context)
        {
            // Calcul de la colonne
            colValeurRachatBAL = Colonne.CreerSiNull(colValeurRachatBAL, "ValeurRachatBAL"
                , context.ScenarioEnCours);
            decimal valeurRachatBAL;

            // Part A takes the BAL balance at the end of the previous year (iDuree - 1) and the
            // surrender rate of the next position (iDuree + 1), so tauxDeValeurRachatBAL must have
            // at least iDuree + 1 entries.
            decimal a = _formulesGlobale.ValeurRachatBALPartieA(

                GestionListeValeur.ObtenirElement(tauxDeValeurRachatBAL, iDuree + 1)
                , valeurUniteTaux
                , GestionListeValeur.ObtenirElement(colBAL, iDuree - 1)
                );

            decimal dividendeNetEclipse = GestionListeValeur.ObtenirElement(colDividendeNetEclipseT1, iDuree);
            decimal b;
            // A strictly positive net dividend goes through ValeurRachatBALPartieB with next
            // year's surrender and cost rates; zero or a negative value is passed to
            // ValeurRachatBAL unchanged as part B.
            if (dividendeNetEclipse > 0)
            {
                b = _formulesGlobale.ValeurRachatBALPartieB(
                GestionListeValeur.ObtenirElement(colDividendeNetEclipseT1, iDuree)
                , GestionListeValeur.ObtenirElement(tauxDeValeurRachatBAL, iDuree + 1)
                , GestionListeValeur.ObtenirElement(tauxCoutBal, iDuree + 1));
            }
            else
            {
                b = dividendeNetEclipse;
            }

            valeurRachatBAL = _formulesGlobale.ValeurRachatBAL(a, b);

            colValeurRachatBAL.Elements.Add(valeurRachatBAL);
            return colValeurRachatBAL;
        }
        /// <summary>
        /// Colonne ValeurRachatParticipationsCapitalisees
        /// </summary>
        /// <param name="colValeurRachatParticipationsCapitalisees"></param>
        /// <param name="iDuree"></param>
        /// <param name="colParticipationsCapitalisees"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne ValeurRachatParticipationsCapitalisees(IColonne colValeurRachatParticipationsCapitalisees,
            int iDuree,
            IColonne colParticipationsCapitalisees,
            IProjectionGlobaleContext context)
        {

            // Calcul de la colonne
            colValeurRachatParticipationsCapitalisees = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colValeurRachatParticipationsCapitalisees,
                "ValeurRachatParticipationsCapitalisees", context.ScenarioEnCours);
            decimal valRachatPAC;
            // The surrender value of the capitalised participations is their amount for the same
            // year, copied as is.
            valRachatPAC = GestionListeValeur.ObtenirElement(colParticipationsCapitalisees, iDuree);
            colValeurRachatParticipationsCapitalisees.Elements.Add(valRachatPAC);


            return colValeurRachatParticipationsCapitalisees;
        }

        #endregion
        #region Colonnes BAL 2023
        /// <summary>
        /// Colonne VecteurTauxT1ValeurRachatBAL
        /// </summary>
        /// <param name="tauxDeValeurRachatBALCouv1"></param>
        /// <param name="valeurUniteTaux"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne VecteurTauxT1ValeurRachatBAL(List<decimal> tauxDeValeurRachatBALCouv1,
            decimal valeurUniteTaux,
            IProjectionGlobaleContext context)
        {
            // Calcul de la colonne
            int iDureeMax = context.Durees.FinProjectionIllustration + 1;
            IColonne colVecteurTauxT1ValeurRachatBAL;

            // Création de la colonne
            colVecteurTauxT1ValeurRachatBAL = Colonne.Creer(iDureeMax, "VecteurTauxT1ValeurRachatBAL", context.ScenarioEnCours);
            // The loop runs one step past the projection end (iDureeMax is
            // FinProjectionIllustration + 1) because T1 and T1_ObtenirPartieB read this vector at
            // iDuree + 1; for a 40-year projection it holds 41 rates, indexed 1 to 41.
            for (int iDuree = 1; iDuree <= iDureeMax; iDuree++)
            {
                // Each rate is the entry of tauxDeValeurRachatBALCouv1 at the same index divided
                // by valeurUniteTaux, so with a unit of 1000 an entry of 250 becomes 0.25.
                decimal vecteurTauxT1ValeurRachatBAL = _gestOpSimple.Diviser(GestionListeValeur.ObtenirElement(tauxDeValeurRachatBALCouv1, iDuree), valeurUniteTaux);
                colVecteurTauxT1ValeurRachatBAL.Elements.Add(vecteurTauxT1ValeurRachatBAL);
            }

            ((Tableau)context.Tableau).ColonneElements.Add(colVecteurTauxT1ValeurRachatBAL);

            return colVecteurTauxT1ValeurRachatBAL;
        }

        #endregion

    }
}
