namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.BusinessWorkflow
{
    using System.Linq;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
    using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
    using VALVIVIO.IPA.Service.Calcul.Interfaces;
    using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
    using VALVIVIO.IPA.Service.Calcul.Interfaces.Formules.BusinessComponent;
    using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
    using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
    using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessComponent;
    using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;

    /// <summary>
    /// Cette classe permet de calculer les formules des colonnes des tableaux de bord.
    /// </summary>
    public partial class CalculColonneProjGlobale : ICalculColonneProjGlobale
    {
        #region Méthodes
        /// <summary>
        /// Méthode permettant de créer ou récupérer une colonne 'ParticipationsAnnuelles' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="colParticipationsAnnuelles">la nouvelle colonne</param>
        /// <param name="iDuree">la durée</param>
        /// <param name="tauxDividende">la colonne taux de dividende</param>
        /// <param name="valeurUniteTaux">la valeur pour 1% 0.01M</param>
        /// <param name="colMontantAssuranceCouv1">colonne montant des assurances temporaires à prime nivelée des couvertures</param>
        /// <param name="tauxDividendeBAL">colonne taux de dividende de la base d'assurance libérée</param>
        /// <param name="colBAL">colonne de la base d'assurance libérée</param>
        /// <param name="tauxDeValeurRachatBAL">colonne du taux de valeur de rachat de la base d'assurance libérée</param>
        /// <returns>La colonne créée ou alimentée</returns>
        public IColonne ParticipationsAnnuelles(IColonne colParticipationsAnnuelles, int iDuree, List<List<decimal>> tauxDividende, decimal valeurUniteTaux, IColonne colMontantAssuranceCouv1, List<List<decimal>> tauxDividendeBAL, IColonne colBAL, List<decimal> tauxDeValeurRachatBAL, IProjectionGlobaleContext context)
        {
            // Scenarios are numbered from 1, while the per-scenario rate lists are indexed from 0,
            // hence the "- 1" on ScenarioEnCours. This method appends exactly one value per call,
            // so callers must call it once per year in increasing order. That keeps element k of
            // the column matching year k.
            colParticipationsAnnuelles = colParticipationsAnnuelles ?? Colonne.Creer("ParticipationsAnnuelles", context.ScenarioEnCours);
            // The inputs are taken at three different offsets. The paid-up base (BAL) is read at
            // the previous year (iDuree - 1), the BAL surrender-value rate at the following year
            // (iDuree + 1), and everything else at the current year. Changing an offset shifts the
            // whole projection by one year. The result is rounded before it is stored, so later
            // columns that read it see the rounded amount.
            decimal valeur = CalculHelper.Round(_formulesGlobale.ParticipationsAnnuelles(GestionListeValeur.ObtenirElement(tauxDividende[context.ScenarioEnCours - 1], iDuree), valeurUniteTaux, GestionListeValeur.ObtenirElement(colMontantAssuranceCouv1, iDuree), GestionListeValeur.ObtenirElement(tauxDividendeBAL[context.ScenarioEnCours - 1], iDuree), GestionListeValeur.ObtenirElement(colBAL, iDuree - 1), GestionListeValeur.ObtenirElement(tauxDeValeurRachatBAL, iDuree + 1)));
            colParticipationsAnnuelles.Elements.Add(valeur);
            return colParticipationsAnnuelles;
        }

        /// <summary>
        /// Méthode permettant de créer ou récupérer une colonne 'DispositionSurParticipations' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="colDispositionSurParticipations">La nouvelle colonne</param>
        /// <param name="iDuree">La durée de calcul</param>
        /// <param name="colNouveauDepot">La colonne du nouveau dépot</param>
        /// <param name="colParticipationsVerseesEnEspece">La colonne des participations versées en espèce</param>
        public IColonne DispositionSurParticipations(IColonne colDispositionSurParticipations, int iDuree, IColonne colNouveauDepot, IColonne colParticipationsVerseesEnEspece, IProjectionGlobaleContext context)
        {
            // The column is created on the first call and then extended by one element per call.
            // Years must be supplied in order so that the element position matches the year.
            colDispositionSurParticipations = Colonne.CreerSiNull(colDispositionSurParticipations, "DispositionSurParticipations", context.ScenarioEnCours);
            // A negative new deposit is floored at 0 before the cash dividends are added. A year
            // where the premium paid by dividends exceeds the dividends therefore adds nothing
            // from the deposit side. For example, a deposit of -150 and cash of 80 gives 80, while
            // a deposit of 120 and cash of 80 gives 200.
            var valeur = _gestOpSimple.Additionner(_gestOpSimple.Maximum(0, GestionListeValeur.ObtenirElement(colNouveauDepot, iDuree)), GestionListeValeur.ObtenirElement(colParticipationsVerseesEnEspece, iDuree));
            colDispositionSurParticipations.Elements.Add(valeur);
            return colDispositionSurParticipations;
        }        

        /// <summary>
        /// Méthode permettant de créer ou récupérer une colonne 'ValeurRachatTotale' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="colValeurRachatGarantieTotale">colonne montant de la valeur de rachat de garantie totale</param>
        /// <param name="colValeurRachatParticipationsCapitalisees">colonne des valeurs de rachat des participations capitalisées</param>
        /// <param name="colValeurRachatBAL">colonne des valeurs de rachat du BAL</param>
        /// <returns>La colonne créée ou alimentée</returns>
        public IColonne ValeurRachatTotale(IColonne colValeurRachatGarantieTotale, IColonne colValeurRachatParticipationsCapitalisees, IColonne colValeurRachatBAL, IProjectionGlobaleContext context)
        {
            // The whole column is computed in one pass over years 1 to FinProjectionIllustration.
            // All three input columns must therefore already cover every year of the illustration
            // before this runs.
            var tableau = Colonne.Creer("ValeurRachatTotale", context.ScenarioEnCours);
            int FinProjectionIllustration = context.Durees.FinProjectionIllustration;
            for (int j = 1; j <= FinProjectionIllustration; ++j)
            {
                // This combines the guaranteed surrender value, the surrender value of the
                // capitalised dividends, and the surrender value of the paid-up base, all for the
                // same year.
                var valeur = _formulesGlobale.ValeurRachatTotale(GestionListeValeur.ObtenirElement(colValeurRachatGarantieTotale, j), GestionListeValeur.ObtenirElement(colValeurRachatParticipationsCapitalisees, j),GestionListeValeur.ObtenirElement(colValeurRachatBAL, j));
                tableau.Elements.Add(valeur);
            }
            // Each call adds a new column to the table, so this should be called once per
            // scenario.
            context.Tableau.ColonneElements.Add(tableau);
            return tableau;

        }

        /// <summary>
        /// Méthode permettant de créer ou récupérer une colonne 'ValeurRachatTotaleApresImpot' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="colValeurRachatTotaleApresImpot">La nouvelle colonne</param>
        /// <param name="iDuree">La durée de calcul</param>
        /// <param name="colValeurRachatTotale">La colonne de la valeur de rachat totale</param>
        /// <param name="colImpotPayableAuRachat">La colonne de l'impôt payable au rachat</param>
        public IColonne ValeurRachatTotaleApresImpot(IColonne colValeurRachatTotaleApresImpot, int iDuree, IColonne colValeurRachatTotale, IColonne colImpotPayableAuRachat, IProjectionGlobaleContext context)
        {
            // This variant of CreerSiNull also receives the illustration end as the expected
            // length. Values are still appended one per call, in year order.
            colValeurRachatTotaleApresImpot = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colValeurRachatTotaleApresImpot, "ValeurRachatTotaleApresImpot", context.ScenarioEnCours);
            // The tax payable is subtracted from the total surrender value for the same year, and
            // the result is rounded. For example, 10 000 minus 1 250 of tax gives 8 750.
            decimal valeur = CalculHelper.Round(_gestOpSimple.Soustraire(GestionListeValeur.ObtenirElement(colValeurRachatTotale, iDuree), GestionListeValeur.ObtenirElement(colImpotPayableAuRachat, iDuree)));
            colValeurRachatTotaleApresImpot.Elements.Add(valeur);
            return colValeurRachatTotaleApresImpot;
        }

        /// <summary>
        /// Méthode permettant de calculer et sauvegarder la colonne 'ValeurRachatTotaleEnPctPrimeCumulative' dans le tableau passé en paramètre.
        /// </summary>
        /// <param name="colValeurRachatTotale">colonne de la valeur de rachat totale</param>
        /// <param name="colPrimePayableClientCumulative">colonne de la prime payable cumulative</param>
        /// <returns>La colonne en question</returns>
        public IColonne ValeurRachatTotaleEnPctPrimeCumulative(IColonne colValeurRachatTotale, IColonne colPrimePayableClientCumulative, IProjectionGlobaleContext context)
        {

            // This is built in a single pass once both the total surrender value and the
            // cumulative premium columns exist for every illustration year.
            var tableau = Colonne.Creer("ValeurRachatTotaleEnPctPrimeCumulative", context.ScenarioEnCours);
            int FinProjectionIllustration = context.Durees.FinProjectionIllustration;
            for (int j = 1; j <= FinProjectionIllustration; ++j)
            {
                // This expresses the year's total surrender value relative to the cumulative
                // premium paid by the client up to that year. The ratio itself is computed by the
                // formula component.
                var valeur = _formulesGlobale.ValeurRachatTotaleEnPctPrimeCumulative(GestionListeValeur.ObtenirElement(colValeurRachatTotale, j), GestionListeValeur.ObtenirElement(colPrimePayableClientCumulative, j));
                tableau.Elements.Add(valeur);
            }
            context.Tableau.ColonneElements.Add(tableau);
            return tableau;
        }

        /// <summary>
        /// Méthode permettant de créer ou récupérer une colonne 'VecteurTauxT1BAL' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="tauxCoutBAL">La colonne du taux de coût BAL passé en paramètre</param>
        /// <param name="valeurUniteTaux">La valeur pour 1%</param>
        /// <returns>La colonne en question</returns>
        public IColonne VecteurTauxT1BAL(List<decimal> tauxCoutBAL, decimal valeurUniteTaux, IProjectionGlobaleContext context)
        {
            int dureeMaximale = context.Durees.FinProjectionIllustration + 1;
            // The column holds FinProjectionIllustration + 1 elements, one past the end of the
            // illustration. A lookup at year + 1 during the final illustration year then still
            // finds a value.
            var colVecteurTauxT1BAL = Colonne.Creer(dureeMaximale, "VecteurTauxT1BAL", context.ScenarioEnCours);
            for (int i = 1; i <= dureeMaximale; ++i)
            {
                // Each rate is divided by the value of one percent. With valeurUniteTaux at 0.01,
                // a stored 0.025 becomes 2.5.
                colVecteurTauxT1BAL.Elements.Add(_gestOpSimple.Diviser(GestionListeValeur.ObtenirElement(tauxCoutBAL, i), valeurUniteTaux));
            }
            // The column is added to the projection table every time this method runs. Calling it
            // twice for the same scenario adds two columns with the same Id.
            context.Tableau.ColonneElements.Add(colVecteurTauxT1BAL);
            return colVecteurTauxT1BAL;
        }
        /// <summary>
        /// Méthode permettant de créer ou récupérer une colonne 'NouveauDepot' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="colNouveauDepot">La nouvelle colonne</param>
        /// <param name="iDuree">La durée de calcul</param>
        /// <param name="colParticipationsAnnuelles">La colonne des participations annuelles</param>
        /// <param name="colPrimePayeeParParticipationsTotale">La colonne de la prime payée par les participations totale</param>
        public IColonne NouveauDepot(IColonne colNouveauDepot, int iDuree, IColonne colParticipationsAnnuelles, IColonne colPrimePayeeParParticipationsTotale, IProjectionGlobaleContext context)
        {
            colNouveauDepot = Colonne.CreerSiNull(colNouveauDepot, "NouveauDepot", context.ScenarioEnCours);
            // Dividends are read for year iDuree, but the premium paid by dividends is read at
            // iDuree + 1. The deposit for a year is therefore what remains after funding the next
            // year's premium. This offset must stay aligned with ParticipationsVerseesEnEspece,
            // which uses the same pairing.
            decimal valeur = _formulesGlobale.NouveauDepot(GestionListeValeur.ObtenirElement(colParticipationsAnnuelles, iDuree), GestionListeValeur.ObtenirElement(colPrimePayeeParParticipationsTotale, iDuree + 1));
            colNouveauDepot.Elements.Add(valeur);
            return colNouveauDepot;
        }

        /// <summary>
        /// Méthode permettant de créer ou récupérer une colonne 'ParticipationsCapitalisees' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="colParticipationsCapitalisees">La nouvelle colonne</param>
        /// <param name="iDuree">La durée de calcul</param>
        /// <param name="colNouveauDepot">La colonne du nouveau dépot</param>
        /// <param name="colInteretSurParticipationsCapitalisees">colonne des intérêt sur participation capitalisées</param>
        public IColonne ParticipationsCapitalisees(IColonne colParticipationsCapitalisees, int iDuree, IColonne colNouveauDepot, IColonne colInteretSurParticipationsCapitalisees, IProjectionGlobaleContext context)
        {
            // If the column is null, a new one is created and the year-1 lookup at iDuree - 1
            // reads from an empty column. The starting balance is then whatever
            // GestionListeValeur.ObtenirElement returns for that position.
            colParticipationsCapitalisees = colParticipationsCapitalisees ?? Colonne.Creer("ParticipationsCapitalisees", context.ScenarioEnCours);
            // This reads the column's own element at iDuree - 1. The accumulated balance therefore
            // depends on the previous year having been appended already. The column passed in must
            // be the one being built, and years must be processed in order. For example, a prior
            // balance of 1000, a new deposit of 200 and interest of 40 feed the formula for this
            // year.
            decimal valeur = _formulesGlobale.ParticipationsCapitalisees(GestionListeValeur.ObtenirElement(colParticipationsCapitalisees, iDuree - 1), GestionListeValeur.ObtenirElement(colNouveauDepot, iDuree), GestionListeValeur.ObtenirElement(colInteretSurParticipationsCapitalisees, iDuree));
            colParticipationsCapitalisees.Elements.Add(valeur);
            return colParticipationsCapitalisees;
        }

        /// <summary>
        /// Méthode permettant de créer ou récupérer une colonne 'ParticipationsVerseesEnEspece' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="colParticipationsVerseesEnEspece">la nouvelle colonne</param>
        /// <param name="duree">la durée</param>
        /// <param name="colParticipationsAnnuelles">colonne participations annuelles</param>
        /// <param name="colPrimePayeeParParticipationsTotale">colonne de la prime payée par les participations totale</param>
        /// <returns>La colonne créée ou alimentée</returns>
        public IColonne ParticipationsVerseesEnEspece(IColonne colParticipationsVerseesEnEspece, int duree, IColonne colParticipationsAnnuelles, IColonne colPrimePayeeParParticipationsTotale, IProjectionGlobaleContext context)
        {
            colParticipationsVerseesEnEspece = Colonne.CreerSiNull(colParticipationsVerseesEnEspece, "ParticipationsVerseesEnEspece", context.ScenarioEnCours);
            // This uses the same year / year + 1 pairing as NouveauDepot. For example, 500 of
            // dividends for this year minus 300 of premium paid by dividends next year gives 200.
            // The result is rounded before it is stored, unlike NouveauDepot, whose value is
            // stored as the formula returns it.
            decimal valeur = CalculHelper.Round(_gestOpSimple.Soustraire(GestionListeValeur.ObtenirElement(colParticipationsAnnuelles, duree), GestionListeValeur.ObtenirElement(colPrimePayeeParParticipationsTotale, duree + 1)));
            colParticipationsVerseesEnEspece.Elements.Add(valeur);
            return colParticipationsVerseesEnEspece;
        }

        /// <summary>
        /// Méthode permettant de créer ou récupérer la colonne 'PrimeACTotale' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="couvertures">liste des couvertures</param>
        /// <returns>La colonne créée ou alimentée</returns>
        public IColonne PrimeACTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int dureeMaximale = context.Durees.FinProjectionIllustration;
            IColonne tableau = null;
            // This collects every column with Id "PrimeModaleAC" from the current data of every
            // coverage. A coverage holding several such columns contributes all of them to the
            // sum.
            IColonne[] colPrimeACCouv = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne)
                                                   .SelectMany(x => x.ColonneElements)
                                                   .Where(x => x.Id == "PrimeModaleAC")
                                                   .ToArray();
            // When no coverage has a PrimeModaleAC column, nothing is added to the table and the
            // method returns null. Callers must handle a null column.
            if (colPrimeACCouv.Any())
            {
                // Unlike the scenario-specific columns, this column is created without a scenario
                // number.
                tableau = Colonne.Creer(dureeMaximale, "PrimeACTotale");
                for (int iDuree = 1; iDuree <= dureeMaximale; iDuree++)
                {
                    // This is a per-year sum across coverages. For example, 100 from one coverage
                    // and 40 from another give 140 for that year.
                    tableau.Elements.Add(colPrimeACCouv.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
                }
                context.Tableau.ColonneElements.Add(tableau);
            }
            return tableau;

        }
        /// <summary>
        /// Méthode permettant de créer ou récupérer la colonne 'PrimeModaleACCumulAnnuel' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="colPrimeACTotale">colonne prime modale AC totale</param>
        /// <param name="facteurFrequence">facteur de fréquence</param>
        /// <returns>La colonne en question</returns>
        public IColonne PrimeModaleACCumulAnnuel(IColonne colPrimeACTotale, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            // The annual column is created without a scenario number and without an expected
            // length, unlike most of the columns that follow.
            var tableau = Colonne.Creer("PrimeModaleACCumulAnnuel");
            int FinProjectionIllustration = context.Durees.FinProjectionIllustration;
            {
                for (int j = 1; j <= FinProjectionIllustration; ++j)
                {
                    // Each modal premium is scaled by the frequency factor to give an annual
                    // amount. For example, a premium of 50 with a factor of 12 gives 600. The
                    // other PrimeModale...CumulAnnuel methods apply the same rule to their own
                    // coverage type.
                    tableau.Elements.Add(_gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeACTotale, j), facteurFrequence));
                }

            }
            context.Tableau.ColonneElements.Add(tableau);
            return tableau;
        }

        /// <summary>
        /// Méthode permettant de créer ou récupérer la colonne 'PrimeModaleAECumulAnnuel' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="colPrimeAETotale">colonne prime modale AE totale</param>
        /// <param name="facteurFrequence">facteur de fréquence</param>
        /// <returns>La colonne en question</returns>
        public IColonne PrimeModaleAECumulAnnuel(IColonne colPrimeAETotale, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            var dureeMaximale = context.Durees.FinProjectionIllustration;
            // This one is created with the illustration end as its expected length. The loop then
            // appends exactly that many values, years 1 to FinProjectionIllustration.
            var tableau = Colonne.Creer(dureeMaximale, "PrimeModaleAECumulAnnuel");
            {
                for (int j = 1; j <= dureeMaximale; ++j)
                {
                    // The annual amount is the modal AE premium multiplied by facteurFrequence. It
                    // is not rounded here.
                    decimal valeur=_gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeAETotale, j), facteurFrequence);
                    tableau.Elements.Add(valeur);
                }

            }
            context.Tableau.ColonneElements.Add(tableau);
            return tableau;
        }
        /// <summary>
        /// Méthode permettant de créer ou récupérer la colonne 'PrimeModaleAssuranceVieCumulAnnuel' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="colPrimeAssuranceVieTotale">colonne prime modale assurance vie totale</param>
        /// <param name="facteurFrequence">facteur de fréquence</param>
        /// <returns>La colonne en question</returns>
        public IColonne PrimeModaleAssuranceVieCumulAnnuel(IColonne colPrimeAssuranceVieTotale, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            var dureeMaximale = context.Durees.FinProjectionIllustration;
            // The illustration end is used both as the column's expected length and as the number
            // of years appended.
            var tableau = Colonne.Creer(dureeMaximale, "PrimeModaleAssuranceVieCumulAnnuel");
            {
                for (int j = 1; j <= dureeMaximale; ++j)
                {
                    // The annual amount is the modal life insurance premium times
                    // facteurFrequence, with no rounding.
                    decimal valeur=_gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeAssuranceVieTotale, j), facteurFrequence);
                    tableau.Elements.Add(valeur);
                }

            }
            context.Tableau.ColonneElements.Add(tableau);
            return tableau;
        }
        /// <summary>
        /// Méthode permettant de créer ou récupérer la colonne 'PrimeModaleBaseMGCumulAnnuel' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="colPrimeBaseMGTotale">colonne prime modale base MG totale</param>
        /// <param name="facteurFrequence">facteur de fréquence</param>
        /// <returns>La colonne en question</returns>
        public IColonne PrimeModaleBaseMGCumulAnnuel(IColonne colPrimeBaseMGTotale, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            var dureeMaximale = context.Durees.FinProjectionIllustration;
            var tableau = Colonne.Creer(dureeMaximale, "PrimeModaleBaseMGCumulAnnuel");
            {
                for (int j = 1; j <= dureeMaximale; ++j)
                {
                    // The annual amount is the modal base MG premium times facteurFrequence, with
                    // no rounding.
                    decimal valeur=_gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeBaseMGTotale, j), facteurFrequence);
                    tableau.Elements.Add(valeur);
                }

            }
            context.Tableau.ColonneElements.Add(tableau);
            return tableau;
        }
        /// <summary>
        /// Méthode permettant de créer ou récupérer la colonne 'PrimeModaleGAVCumulAnnuel' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="colPrimeGAVTotale">colonne prime modale GAV totale</param>
        /// <param name="facteurFrequence">facteur de fréquence</param>
        /// <returns>La colonne en question</returns>
        public IColonne PrimeModaleGAVCumulAnnuel(IColonne colPrimeGAVTotale, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            var dureeMaximale = context.Durees.FinProjectionIllustration;
            var tableau = Colonne.Creer(dureeMaximale, "PrimeModaleGAVCumulAnnuel");
            {
                for (int j = 1; j <= dureeMaximale; ++j)
                {
                    // The annual amount is the modal GAV premium times facteurFrequence, with no
                    // rounding.
                    decimal valeur=_gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeGAVTotale, j), facteurFrequence);
                    tableau.Elements.Add(valeur);
                }

            }
            context.Tableau.ColonneElements.Add(tableau);
            return tableau;
        }
        /// <summary>
        /// Méthode permettant de créer ou récupérer la colonne 'PrimeModaleGMGECumulAnnuel' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="colPrimeGMGETotale">colonne prime modale GMGE totale</param>
        /// <param name="facteurFrequence">facteur de fréquence</param>
        /// <returns>La colonne en question</returns>
        public IColonne PrimeModaleGMGECumulAnnuel(IColonne colPrimeGMGETotale, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            var dureeMaximale = context.Durees.FinProjectionIllustration;
            var tableau = Colonne.Creer(dureeMaximale, "PrimeModaleGMGECumulAnnuel");
            {
                for (int j = 1; j <= dureeMaximale; ++j)
                {
                    // The annual amount is the modal GMGE premium times facteurFrequence, with no
                    // rounding.
                    decimal valeur=_gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeGMGETotale, j), facteurFrequence);
                    tableau.Elements.Add(valeur);
                }

            }
            context.Tableau.ColonneElements.Add(tableau);
            return tableau;
        }
        /// <summary>
        /// Méthode permettant de créer ou récupérer la colonne 'PrimeModaleGRPCumulAnnuel' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="colPrimeGRPTotale">colonne prime modale GRP totale</param>
        /// <param name="facteurFrequence">facteur de fréquence</param>
        /// <returns>La colonne en question</returns>
        public IColonne PrimeModaleGRPCumulAnnuel(IColonne colPrimeGRPTotale, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            var dureeMaximale = context.Durees.FinProjectionIllustration;
            var tableau = Colonne.Creer(dureeMaximale, "PrimeModaleGRPCumulAnnuel");
            {
                for (int j = 1; j <= dureeMaximale; ++j)
                {
                    // The annual amount is the modal GRP premium times facteurFrequence, with no
                    // rounding.
                    decimal valeur=_gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeGRPTotale, j), facteurFrequence);
                    tableau.Elements.Add(valeur);
                }

            }
            context.Tableau.ColonneElements.Add(tableau);
            return tableau;
        }
        /// <summary>
        /// Méthode permettant de créer ou récupérer la colonne 'PrimeModaleGRPDCumulAnnuel' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="colPrimeGRPDTotale">colonne prime modale GRPD totale</param>
        /// <param name="facteurFrequence">facteur de fréquence</param>
        /// <returns>La colonne en question</returns>
        public IColonne PrimeModaleGRPDCumulAnnuel(IColonne colPrimeGRPDTotale, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            var dureeMaximale = context.Durees.FinProjectionIllustration;
            var tableau = Colonne.Creer(dureeMaximale, "PrimeModaleGRPDCumulAnnuel");
            {
                for (int j = 1; j <= dureeMaximale; ++j)
                {
                    // The annual amount is the modal GRPD premium times facteurFrequence, with no
                    // rounding.
                    decimal valeur=_gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeGRPDTotale, j), facteurFrequence);
                    tableau.Elements.Add(valeur);
                }

            }
            context.Tableau.ColonneElements.Add(tableau);
            return tableau;
        }
        /// <summary>
        /// Méthode permettant de créer ou récupérer la colonne 'PrimeModaleEPICumulAnnuel' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="colPrimeEPITotale">colonne prime modale EPI totale</param>
        /// <param name="facteurFrequence">facteur de fréquence</param>
        /// <returns>La colonne en question</returns>
        public IColonne PrimeModaleEPICumulAnnuel(IColonne colPrimeEPITotale, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            var dureeMaximale = context.Durees.FinProjectionIllustration;
            // This column is created without an expected length or scenario number, so it grows
            // only through the loop below.
            var tableau = Colonne.Creer("PrimeModaleEPICumulAnnuel");
            {
                for (int j = 1; j <= dureeMaximale; ++j)
                {
                    // The annual amount is the modal EPI premium times facteurFrequence, with no
                    // rounding.
                    tableau.Elements.Add(_gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeEPITotale, j), facteurFrequence));
                }

            }
            context.Tableau.ColonneElements.Add(tableau);
            return tableau;
        }
        /// <summary>
        /// Méthode permettant de créer ou récupérer la colonne 'PrimeModaleMMACumulAnnuel' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="colPrimeMMATotale">colonne prime modale MMA totale</param>
        /// <param name="facteurFrequence">facteur de fréquence</param>
        /// <returns>La colonne en question</returns>
        public IColonne PrimeModaleMMACumulAnnuel(IColonne colPrimeMMATotale, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            var dureeMaximale = context.Durees.FinProjectionIllustration;
            // This column is created without an expected length or scenario number.
            var tableau = Colonne.Creer("PrimeModaleMMACumulAnnuel");
            {
                for (int j = 1; j <= dureeMaximale; ++j)
                {
                    // The annual amount is the modal MMA premium times facteurFrequence, with no
                    // rounding.
                    tableau.Elements.Add(_gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeMMATotale, j), facteurFrequence));
                }
            }
            context.Tableau.ColonneElements.Add(tableau);
            return tableau;
        }
        /// <summary>
        /// Méthode permettant de créer ou récupérer la colonne 'PrimeModaleMUCumulAnnuel' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="colPrimeMUTotale">colonne prime modale MU totale</param>
        /// <param name="facteurFrequence">facteur de fréquence</param>
        /// <returns>La colonne en question</returns>
        public IColonne PrimeModaleMUCumulAnnuel(IColonne colPrimeMUTotale, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            var dureeMaximale = context.Durees.FinProjectionIllustration;
            // This column is created without an expected length or scenario number.
            var tableau = Colonne.Creer("PrimeModaleMUCumulAnnuel");
            {
                for (int j = 1; j <= dureeMaximale; ++j)
                {
                    // The annual amount is the modal MU premium times facteurFrequence, with no
                    // rounding.
                    tableau.Elements.Add(_gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeMUTotale, j), facteurFrequence));
                }

            }
            context.Tableau.ColonneElements.Add(tableau);
            return tableau;
        }
        /// <summary>
        /// Méthode permettant de créer ou récupérer la colonne 'PrimeModaleOACumulAnnuel' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="colPrimeOATotale">colonne prime modale OA totale</param>
        /// <param name="facteurFrequence">facteur de fréquence</param>
        /// <returns>La colonne en question</returns>
        public IColonne PrimeModaleOACumulAnnuel(IColonne colPrimeOATotale, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            var dureeMaximale = context.Durees.FinProjectionIllustration;
            var tableau = Colonne.Creer(dureeMaximale, "PrimeModaleOACumulAnnuel");
            {
                for (int j = 1; j <= dureeMaximale; ++j)
                {

                    // The annual amount is the modal OA premium times facteurFrequence, with no
                    // rounding.
                    decimal valeur=_gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeOATotale, j), facteurFrequence);
                    tableau.Elements.Add(valeur);
                }
            }
            // Like the other annual premium columns, this one is added to the table on every call.
            context.Tableau.ColonneElements.Add(tableau);
            return tableau;
        }
        #endregion
    }
}
