/*
 * Builds the columns of the global VU projection table, one named column of decimals per public
 * method, and passes the arithmetic to the injected formula services. Whole-column methods loop
 * over years or months, create a fresh column and register it in context.Tableau.ColonneElements.
 * Per-month methods take the column returned by their previous call (null the first time), create
 * it with a scenario-suffixed id and append one value for month iDuree. Because they append,
 * callers must run them for months 1, 2, 3 in turn, after the columns they read for that month.
 * Some methods also update DureeLapse, the table's messages and the temporary counter and flag
 * columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using Ninject;
using IColonne = VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.IColonne;
using Colonne = VALVIVIO.IPA.Service.Calcul.BusinessEntities.Colonne;
using VALVIVIO.IPA.Service.Calcul.VieUniverselle.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Exceptions;
using VALVIVIO;
using static VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent.GestionListeValeur;
using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Tableau;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessComponent;
using IFormulesHelper = VALVIVIO.IPA.Service.Calcul.Interfaces.Formules.BusinessWorkflow.IFormulesHelper;
using nameColonne = VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities.Tableau.IdColonne;
namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.Formules.BusinessWorkflow
{
    public class CalculColonneProjGlobale : ICalculColonneProjGlobale
    {
        /// <summary>
        /// Formula service behind almost every column: the methods below only decide which months,
        /// neighbouring elements and constants are passed to it, and which months get a plain 0
        /// instead.
        /// </summary>
        private readonly IFormulesGlobale _formulesGlobale;
        /// <summary>
        /// Used only by TriAuRachatVU and TriAuDecesVU, whose CalculIRR call returns the whole
        /// yearly series at once instead of one value per loop step.
        /// </summary>
        private readonly IFormulesHelper _formuleHelperBase;
        /// <summary>
        /// Receives the whole layer computation; CoucheFondsVU forwards its arguments to it and
        /// adds the scenario, the layer start durations and the projection end taken from the
        /// context.
        /// </summary>
        private readonly ICoucheFondsVU _coucheFondsVU;
        /// <summary>
        /// Used only by AgeIllustrationPlusUnVU, for its single addition per year.
        /// </summary>
        private readonly IGestionOperationSimple _gestOpSimple;

        /// <summary>
        /// Each dependency is stored exactly as injected, with no null test, so a missing service
        /// only shows up when a method that uses it runs.
        /// </summary>
        public CalculColonneProjGlobale(IFormulesGlobale formulesGlobale, IFormulesHelper formuleHelperBase, IGestionOperationSimple gestOpSimple, ICoucheFondsVU coucheFondsVU)
        {
            this._formulesGlobale = formulesGlobale;
            this._formuleHelperBase = formuleHelperBase;
            _coucheFondsVU = coucheFondsVU;
            this._gestOpSimple = gestOpSimple;
        }

        #region metodes prives

        /// <summary>
        /// Generic 1-based read with a caller-chosen fallback: position 3 reads index 2, and a null
        /// list or one with fewer items than the position returns valeurParDefault.
        /// </summary>
        private T ObtenirElement<T>(List<T> listeValeurs, int position, T valeurParDefault)
        {
            var defaut = valeurParDefault;
            // A position of 0 or less gives a negative index that still passes the Count test
            // below, so callers must pass a position of 1 or more.
            var indexElem = position - 1;
            if (listeValeurs != null
                && listeValeurs.Count > indexElem)
            {
                defaut = listeValeurs[indexElem];
            }

            return defaut;
        }

        /// <summary>
        /// Integer read used for per-scenario lists such as DureeLapse and nbrCoucheFondsVU, where
        /// the position is the 1-based scenario number; a null list or a missing slot gives 0. With
        /// DureeLapse [10, 4], position 2 returns 4.
        /// </summary>
        private int ObtenirElement(List<int> liste, int position)
        {
            var defaut = 0;
            if (liste != null)
            {
                defaut = ObtenirElement(liste, position, defaut);
            }

            return defaut;
        }

        /// <summary>
        /// Reads the element at a 1-based position of the column or list. Returns zero when it is
        /// null or the position is outside it.
        /// </summary>
        private decimal ObtenirElement(IColonne col, int position)
        {
            return GestionListeValeur.ObtenirElement(col, position);
        }

        private decimal ObtenirElement(List<decimal> liste, int position)
        {
            return GestionListeValeur.ObtenirElement(liste, position);
        }

        /// <summary>
        /// Reads the first element of a one-value column, 0 when the column or its element list is
        /// null or empty. The single element of DureeDotationPTEVU read this way sets the loop
        /// lengths of the PTE columns further down.
        /// </summary>
        private decimal ObtenirElement(IColonne col)
        {
            decimal valeurDefaut = default(decimal);
            // The null test sits here because col.Elements would be dereferenced next; the generic
            // read then handles a null or empty Elements list.
            if (col != null)
            {
                valeurDefaut = ObtenirElement(col.Elements, 1, valeurDefaut);
            }
            return valeurDefaut;
        }


        /// <summary>
        /// Two-level read: the outer index is the 1-based scenario and the inner position the
        /// 1-based layer, so scenario 2, layer 3 reads liste[1][2]. Only the inner level falls back
        /// to 0. The outer index is not checked, so scenarioEnCours must lie within the outer list
        /// whenever liste is not null.
        /// </summary>
        private decimal ObtenirElement(List<List<decimal>> liste, int scenarioEnCours, int coucheEnCours)
        {
            var valeurDefaut = default(decimal);
            if (liste != null)
            {
                // The outer list is indexed directly, while the inner read goes through the
                // generic helper and its default.
                valeurDefaut = ObtenirElement(liste[scenarioEnCours - 1], coucheEnCours, valeurDefaut);
            }
            return valeurDefaut;
        }

        /// <summary>
        /// Writes the value for month iDuree into a temporary column. It replaces the value when
        /// the month already exists and appends it otherwise, so a flag or counter can be reset
        /// early in a month and changed later in the same month. Month 5 on a column of 6 elements
        /// overwrites index 4; on a column of 4 elements it appends.
        /// </summary>
        private void MettreAJourElement(IColonne col, int iDuree, decimal valeur)
        {
            if (col == null)
            {
                // A null column is rejected: there is nothing to update and no id from which to
                // create one.
                throw new System.ArgumentException();
            }
            // The same 1-based to 0-based shift as the readers: month 1 is index 0.
            var indexElem = iDuree - 1;
            if (col.Elements != null && col.Elements.Count > indexElem)
            {
                col.Elements[indexElem] = valeur;
            }
            else
            {
                // Only reached when the month does not exist yet; AjouterElement accepts it only
                // if it is exactly the next month.
                AjouterElement(col, iDuree, valeur);
            }
        }

        /// <summary>
        /// Appends only when the column holds exactly iDuree - 1 elements, which keeps element k
        /// aligned with month k. Month 5 is accepted on a column of 4 elements; on a column of 3
        /// elements, or when Elements is null, ArgumentOutOfRangeException is thrown.
        /// </summary>
        private void AjouterElement(IColonne col, int iDuree, decimal valeur)
        {
            if (col == null)
            {
                throw new System.ArgumentException(message:"IColonne est nulle");
            }
            var indexElem = iDuree - 1;
            // Count == indexElem means the new value would land at index iDuree - 1, the slot for
            // this month.
            if (col.Elements != null && col.Elements.Count == indexElem)
            {
                col.Elements.Add(valeur);
            }
            else
            {
                throw new System.ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Creates the column with the bare id when none is given, so every scenario shares one id
        /// such as AgeIllustrationVU.
        /// </summary>
        private IColonne CreerColonneSiInexistante(IColonne colonne, string idColonne)
        {
            return CreerColonneSiInexistante(colonne, idColonne, null);
        }

        /// <summary>
        /// Returns an existing column unchanged and only creates a new one when it is null. The id
        /// is then suffixed with the scenario, for example CBRVU_2. The suffix is therefore fixed
        /// on the first monthly call, and the id of a column passed back in is never changed.
        /// </summary>
        private IColonne CreerColonneSiInexistante(IColonne colonne, string idColonne, int? scenarioEnCours)
        {
            if (colonne == null)
            {
                if (scenarioEnCours != null)
                {
                    // Two scenarios produce separate ids such as FondsMaxVU_1 and FondsMaxVU_2, so
                    // both can sit in the same table.
                    idColonne = $"{idColonne}_{scenarioEnCours}";
                }
                colonne = Colonne.Creer(idColonne);
            }
            return colonne;
        }

        /// <summary>
        /// Coverage variant: scenario 1 and coverage id X give FondsMaxRespectantPTEParCouvVU_1_X.
        /// When the scenario is null the coverage id is left out as well and the bare id is used.
        /// </summary>
        private IColonne CreerColonneSiInexistante(IColonne colonne, string idColonne, int? scenarioEnCours, string idcouverture)
        {
            if (colonne == null)
            {
                if (scenarioEnCours != null)
                {
                    // The coverage id is placed after the scenario, giving one column per coverage
                    // within each scenario.
                    idColonne = $"{idColonne}_{scenarioEnCours}_{idcouverture}";
                }
                colonne = Colonne.Creer(idColonne);
            }
            return colonne;
        }

        /// <summary>
        /// Layer variant. With both scenario and layer set the id becomes name_scenario_couche, for
        /// example TauxReservePTEVU_1_2, the exact form SommeReservesCouchesFondsSupplementaireVU
        /// searches for. When either value is null it falls back to the scenario-only form.
        /// </summary>
        private IColonne CreerColonneSiInexistante(IColonne colonne, string idColonne, int? scenarioEnCours, int? couche)
        {
            //cree la colonne si c'est un blanc
            if (colonne == null)
            {
                // Both values are needed: a layer number without a scenario would give an id that
                // cannot be told apart between scenarios.
                if (couche != null && scenarioEnCours != null)
                {
                    idColonne = $"{idColonne}_{scenarioEnCours}_{couche}";
                    colonne = Colonne.Creer(idColonne);
                }
                else
                {
                    // Fallback through the scenario-only overload; a null scenario there leaves
                    // the bare id.
                    colonne = CreerColonneSiInexistante(colonne, idColonne, scenarioEnCours);

                }
            }
            return colonne;
        }
        /// <summary>
        /// Adds a calculation message to the table only when no message with the same NoMessage is
        /// present. A warning raised in many months is therefore listed once, with the severity and
        /// parameters of its first occurrence.
        /// </summary>
        private void AjouteMessage(IProjectionGlobaleContext context, string noMessage, string severite, List<object> parametres = null)
        {

            // All over an empty list is true, so the first message of each number is always added.
            if (context.Tableau.MessagesCalcul.All(x => x.NoMessage != noMessage))
            {
                context.Tableau.MessagesCalcul.Add(new MessageCalcul
                {
                    NoMessage = noMessage,
                    Severite = severite,
                    Parametres = parametres
                });
            }

        }
        #endregion metodes prives

        #region CalculColonneProjGlobale interface
        /// <summary>
        /// Yearly column where year k holds the youngest insured age across all coverages plus k -
        /// 1: insured aged 40 and 35 give 35, 36, 37 and so on for FinProjectionIllustrationVU
        /// years. Min throws when the coverages have no insured at all, so at least one insured is
        /// required.
        /// </summary>
        public IColonne AgeIllustrationVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            //Initialisation
            IColonne colAgeIllustrationVU = this.CreerColonneSiInexistante(null, "AgeIllustrationVU");

            //**Déclaration de variables

            var finProjectionIllustrationVU = context.Durees.FinProjectionIllustrationVU;

            // Valeurs d'entrée  assuré
            int ageMin = couvertures.SelectMany(x => x.DonneesCouvCourante.Assures).Min(x => x.Age);

            //**Calcul
            for (int indexDuree = 1; indexDuree <= finProjectionIllustrationVU; indexDuree++)
            {
                // The int age is widened to decimal because every column stores decimals.
                decimal valeurCourante = ageMin + indexDuree - 1;
                colAgeIllustrationVU.Elements.Add(valeurCourante);
            }

            // Whole-column builders register their result in the table themselves; the per-month
            // builders further down leave that to their caller.
            context.Tableau.ColonneElements.Add(colAgeIllustrationVU);
            return colAgeIllustrationVU;
        }

        /// <summary>
        /// Yearly column with each illustration age plus one, taken year by year from the age
        /// column over the same FinProjectionIllustrationVU years.
        /// </summary>
        public IColonne AgeIllustrationPlusUnVU(IColonne colAgeIllustrationVu, IProjectionGlobaleContext context)
        {
            //Initialisation
            var finProjectionIllustrationVU = context.Durees.FinProjectionIllustrationVU;
            var colAgeIllustrationPlusUnVU = Colonne.Creer(finProjectionIllustrationVU, "AgeIllustrationPlusUnVU");

            //**Déclaration de variables
            var ageIllusPlus1 = decimal.Zero;

            //**Calcul

            for (int indexDuree = 1; indexDuree <= finProjectionIllustrationVU; indexDuree++)
            {
                // The addition goes through the shared operation service instead of the + operator
                // used by AgeIllustrationVU.
                ageIllusPlus1 = _gestOpSimple.Additionner(GestionListeValeur.ObtenirElement(colAgeIllustrationVu, indexDuree), decimal.One);
                colAgeIllustrationPlusUnVU.Elements.Add(ageIllusPlus1);
            }

            // Registered under AgeIllustrationPlusUnVU with no scenario suffix, like the age
            // column it is built from.
            context.Tableau.ColonneElements.Add(colAgeIllustrationPlusUnVU);
            return colAgeIllustrationPlusUnVU;
        }


        /// <summary>
        /// Copies the yearly calendar years of DateProjectionIllustrationVU into a second column,
        /// one element per illustration year, with no computation of its own.
        /// </summary>
        public IColonne AnneeIllustrationVU(IColonne colDateProjectionIllustrationVU, IProjectionGlobaleContext context)
        {
            //Initialisation
            IColonne colAnneeIllustrationVU = this.CreerColonneSiInexistante(null, "AnneeIllustrationVU");

            //**Déclaration de variables
            int finIllustrationVU = context.Durees.FinProjectionIllustrationVU;

            //**Calcul
            for (int indexDuree = 1; indexDuree <= finIllustrationVU; indexDuree++)
            {
                // The source already holds the calendar year of each illustration year, so the
                // value is copied as read.
                decimal valeurCourante = GestionListeValeur.ObtenirElement(colDateProjectionIllustrationVU, indexDuree);
                colAnneeIllustrationVU.Elements.Add(valeurCourante);
            }

            context.Tableau.ColonneElements.Add(colAnneeIllustrationVU);
            return colAnneeIllustrationVU;
        }

        /// <summary>
        /// Per-month step: appends the death benefit for month iDuree, worked out from the
        /// end-of-month fund and the total life amount of the same month. Both inputs must already
        /// hold month iDuree when this runs.
        /// </summary>
        public IColonne BeneficePayableAuDecesVU(IColonne colBeneficePayableAuDecesVU, int iDuree, IColonne colFondsAccumuleFinVU, IColonne colMontantAssuranceVieTotalVU, IProjectionGlobaleContext context)
        {
            //Initialisation
            colBeneficePayableAuDecesVU = CreerColonneSiInexistante(colBeneficePayableAuDecesVU, "BeneficePayableAuDecesVU", context.ScenarioEnCours);

            #region Calcul

            // The two monthly inputs are read at the same position iDuree, so their columns must
            // be filled up to this month beforehand.
            var beneficePayable = this._formulesGlobale.BeneficePayableAuDecesVU(
               GestionListeValeur.ObtenirElement(colFondsAccumuleFinVU, iDuree),
               GestionListeValeur.ObtenirElement(colMontantAssuranceVieTotalVU, iDuree));

            // Appended rather than stored by index, so month k ends up at index k - 1 only when
            // months are processed in order.
            colBeneficePayableAuDecesVU.Elements.Add(beneficePayable);

            #endregion

            return colBeneficePayableAuDecesVU;

        }

        /// <summary>
        /// Yearly view of the monthly death benefit: year k takes month 12k, the last month of that
        /// year, so year 3 reads month 36.
        /// </summary>
        public IColonne BeneficePayableAuDecesVUCumulAnnuel(IColonne colBeneficePayableAuDecesVU, IProjectionGlobaleContext context)
        {
            //Initialisation
            var BeneficePayableAuDecesVUCumulAnnuel =
                CreerColonneSiInexistante(null, "BeneficePayableAuDecesVUCumulAnnuel", context.ScenarioEnCours);

            //**Déclaration de variables

            var finProjectionIllustrationVU = context.Durees.FinProjectionIllustrationVU;
            // Position 1 is scenario 1's lapse year; for every scenario the loop bound is that
            // year capped by the projection length.
            var dureeLapse = ObtenirElement(context.Durees.DureeLapse, 1);
            // With a scenario 1 lapse at year 8 and 20 projected years the column gets 8 yearly
            // values.
            int dureeLapseMinimum = Math.Min(dureeLapse, finProjectionIllustrationVU);

            //**Calcul
            for (int indexDuree = 1; indexDuree <= dureeLapseMinimum; indexDuree++)
            {
                var beneficePayableAuDecesVUMensuel = default(decimal);
                // Years past the current scenario's own lapse year stay 0. Scenario 2 lapsing in
                // year 4 while scenario 1 runs 10 years gives 4 benefits followed by six zeros.
                if (indexDuree <= ObtenirElement(context.Durees.DureeLapse, context.ScenarioEnCours))
                {
                    beneficePayableAuDecesVUMensuel =
                        _formulesGlobale.BeneficePayableAuDecesVUCumulAnnuel(GestionListeValeur.ObtenirElement(colBeneficePayableAuDecesVU, (12 * indexDuree)));

                }
                BeneficePayableAuDecesVUCumulAnnuel.Elements.Add(beneficePayableAuDecesVUMensuel);

            }

            context.Tableau.ColonneElements.Add(BeneficePayableAuDecesVUCumulAnnuel);
            return BeneficePayableAuDecesVUCumulAnnuel;
        }

        /// <summary>
        /// Per-month step whose value is only computed in the last month of each year (12, 24, 36
        /// and so on); every other month appends 0 so that month k stays at index k - 1.
        /// </summary>
        public IColonne CBRApresRetraitAvantTransfertCTVU(IColonne colCBRApresRetraitAvantTransfertCTVU, int iDuree, IColonne colCBRAvantRetraitAvantTransfertCTVU, IColonne colDispositionRetraitVU, IColonne colMontantImposableSurRetraitVU, IProjectionGlobaleContext context)
        {
            //Initialisation
            colCBRApresRetraitAvantTransfertCTVU = CreerColonneSiInexistante(colCBRApresRetraitAvantTransfertCTVU, "CBRApresRetraitAvantTransfertCTVU", context.ScenarioEnCours);

            //**Déclaration de variables
            var cbrApresRetraitAvantTransfertCTVU = decimal.Zero;

            //**Calcul
            if (iDuree % 12 == 0)
            {
                // The CBR before withdrawal, the withdrawal disposition and the taxable withdrawal
                // amount are all read at the same year-end month and must already be filled for
                // it.
                cbrApresRetraitAvantTransfertCTVU = _formulesGlobale.CBRApresRetraitAvantTransfertCTVU(
                GestionListeValeur.ObtenirElement(colCBRAvantRetraitAvantTransfertCTVU, iDuree),
                GestionListeValeur.ObtenirElement(colDispositionRetraitVU, iDuree),
                GestionListeValeur.ObtenirElement(colMontantImposableSurRetraitVU, iDuree));
            }

            // Months that are not year ends still get an element, the 0 set above.
            colCBRApresRetraitAvantTransfertCTVU.Elements.Add(cbrApresRetraitAvantTransfertCTVU);
            return colCBRApresRetraitAvantTransfertCTVU;
        }

        /// <summary>
        /// Year-end CBR before withdrawal. Month 12 starts from the year's base deposits and the
        /// CNAP total of month 1. Each later year end, such as month 24, adds the CBRVU of the
        /// previous year end (month 12) to the deposits and the CNAP total of month 13, the first
        /// month of the same year.
        /// </summary>
        public IColonne CBRAvantRetraitAvantTransfertCTVU(IColonne colCBRAvantRetraitAvantTransfertCTVU, int iDuree, IColonne colCBRVU, IColonne colVersementDeBasePourCBRDansAnneeVU, IColonne colCNAPTotalVU, IProjectionGlobaleContext context)
        {
            //Initialisation
            colCBRAvantRetraitAvantTransfertCTVU = CreerColonneSiInexistante(colCBRAvantRetraitAvantTransfertCTVU, "CBRAvantRetraitAvantTransfertCTVU", context.ScenarioEnCours);

            //**Déclaration de variables
            var cbrAvantRetraitAvantTransfertCTVU = decimal.Zero;

            //**Calcul
            if (iDuree == 12)
            {
                // iDuree - 11 maps the year end back to the first month of its year: 12 gives 1.
                cbrAvantRetraitAvantTransfertCTVU = _formulesGlobale.CBRAvantRetraitAvantTransfertCTVUDuree12(
                GestionListeValeur.ObtenirElement(colVersementDeBasePourCBRDansAnneeVU, iDuree),
                GestionListeValeur.ObtenirElement(colCNAPTotalVU, (iDuree - 11)));
            }
            else if (iDuree % 12 == 0)
            {
                // iDuree - 12 reads CBRVU at the previous year end, the only month in which CBRVU
                // is nonzero. For month 36 that is month 24, while the CNAP total comes from month
                // 25.
                cbrAvantRetraitAvantTransfertCTVU = _formulesGlobale.CBRAvantRetraitAvantTransfertCTVUMod12(
                GestionListeValeur.ObtenirElement(colCBRVU, iDuree - 12),
                GestionListeValeur.ObtenirElement(colVersementDeBasePourCBRDansAnneeVU, iDuree),
                GestionListeValeur.ObtenirElement(colCNAPTotalVU, (iDuree - 11)));
            }

            colCBRAvantRetraitAvantTransfertCTVU.Elements.Add(cbrAvantRetraitAvantTransfertCTVU);
            return colCBRAvantRetraitAvantTransfertCTVU;
        }

        /// <summary>
        /// Per-month step for the CBR share used by a withdrawal. It is computed only in a year-end
        /// month whose year has a nonzero withdrawal and a positive surrender value before
        /// withdrawal; all other months append 0.
        /// </summary>
        public IColonne CBRDispositionRetraitVU(IColonne colCBRDispositionRetraitVU, int iDuree, IColonne colRetraitVU, IColonne colDispositionRetraitVU, IColonne colCBRAvantRetraitAvantTransfertCTVU, IColonne colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU, IProjectionGlobaleContext context)
        {
            //Initialisation
            colCBRDispositionRetraitVU = CreerColonneSiInexistante(colCBRDispositionRetraitVU, "CBRDispositionRetraitVU", context.ScenarioEnCours);
            //**Déclaration de variables
            var cbrDispositionRetraitVU = decimal.Zero;

            //**Calcul
            if (iDuree % 12 == 0 &&
                GestionListeValeur.ObtenirElement(colRetraitVU, (((iDuree - 1) / 12) * 12) + 1) != decimal.Zero
                && GestionListeValeur.ObtenirElement(colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU, iDuree) > decimal.Zero)
            {
                // The withdrawal test reads RetraitVU at (iDuree - 1) / 12 * 12 + 1, which maps
                // month 24 to 13. RetraitVU stores each year's amount only in the year's first
                // month.
                cbrDispositionRetraitVU = _formulesGlobale.CBRDispositionRetraitVU(
                GestionListeValeur.ObtenirElement(colDispositionRetraitVU, iDuree),
                GestionListeValeur.ObtenirElement(colCBRAvantRetraitAvantTransfertCTVU, iDuree ),
                GestionListeValeur.ObtenirElement(colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU, iDuree));
            }

            colCBRDispositionRetraitVU.Elements.Add(cbrDispositionRetraitVU);
            return colCBRDispositionRetraitVU;
        }

        /// <summary>
        /// Per-month step, nonzero only at a year end when the fund after withdrawal exceeds
        /// FondsMaxVU of the year's first month. TransfertPoliceVersCTVU, ImpotSurTransfertCTVU and
        /// MontantImposableSurTransfertCTVU use the same test, so these transfer columns are
        /// nonzero in the same months.
        /// </summary>
        public IColonne CBRDispositionTransfertCTVU(IColonne colCBRDispositionTransfertCTVU, int iDuree, IColonne colFondsAccumuleApresRetraitAvantTransfertCTVU, IColonne colFondsMaxVU, IColonne colTransfertPoliceVersCTVU, IColonne colCBRApresRetraitAvantTransfertCTVU, IColonne colValeurDeRachatDuFondsApresRetraitAvantTransfertCTVU, IProjectionGlobaleContext context)
        {
            //Initialisation
            colCBRDispositionTransfertCTVU = CreerColonneSiInexistante(colCBRDispositionTransfertCTVU, "CBRDispositionTransfertCTVU", context.ScenarioEnCours);
            //**Déclaration de variables
            var cbrDispositionTransfertCTVU = decimal.Zero;

            //**Calcul
            if (iDuree % 12 == 0 && GestionListeValeur.ObtenirElement(colFondsAccumuleApresRetraitAvantTransfertCTVU, iDuree) > GestionListeValeur.ObtenirElement(colFondsMaxVU, (iDuree - 11)))
            {
                // iDuree - 11 compares month 24 with FondsMaxVU of month 13; that column only
                // holds values in first months of years.
                cbrDispositionTransfertCTVU = _formulesGlobale.CBRDispositionTransfertCTVU(
                GestionListeValeur.ObtenirElement(colTransfertPoliceVersCTVU, iDuree),
                GestionListeValeur.ObtenirElement(colCBRApresRetraitAvantTransfertCTVU, iDuree),
                GestionListeValeur.ObtenirElement(colValeurDeRachatDuFondsApresRetraitAvantTransfertCTVU, iDuree));
            }

            colCBRDispositionTransfertCTVU.Elements.Add(cbrDispositionTransfertCTVU);
            return colCBRDispositionTransfertCTVU;
        }


        /// <summary>
        /// Only scenario 1 fills this column. For any other scenario the incoming column is
        /// returned as it came, null on the first call, and nothing is appended.
        /// </summary>
        public IColonne CBRRachatTotalVU(IColonne colCBRRachatTotalVU, int iDuree, IColonne colValeurDeRachatDuFondsVU, IColonne colCBRVU, IProjectionGlobaleContext context)
        {
            // Inside this branch the column id always ends in _1, since the scenario is 1.
            if (context.ScenarioEnCours == 1)
            {

                //Initialisation
                colCBRRachatTotalVU = CreerColonneSiInexistante(colCBRRachatTotalVU, "CBRRachatTotalVU", context.ScenarioEnCours);

                //**Déclaration de variables
                var cbrRachatTotalVU = decimal.Zero;

                //**Calcul

                var valeurDeRachatDuFondsVU =
                    GestionListeValeur.ObtenirElement(colValeurDeRachatDuFondsVU, iDuree);

                // A zero surrender value gives 0 without calling the formula, so a month with
                // nothing to surrender has no CBR on surrender.
                if (valeurDeRachatDuFondsVU != decimal.Zero)
                {
                    cbrRachatTotalVU = _formulesGlobale.CBRRachatTotalVU(
                        valeurDeRachatDuFondsVU,
                        GestionListeValeur.ObtenirElement(colCBRVU, iDuree));
                }

                colCBRRachatTotalVU.Elements.Add(cbrRachatTotalVU);
            }
            // Callers must be ready for null here when the scenario is not 1.
            return colCBRRachatTotalVU;
        }

        /// <summary>
        /// Year-end closing CBR built from the after-withdrawal CBR, the transfer to CT and the
        /// taxable amount of that transfer. All other months are 0, which is why
        /// CBRAvantRetraitAvantTransfertCTVU reads it only at iDuree - 12.
        /// </summary>
        public IColonne CBRVU(IColonne colCBRVU, int iDuree, IColonne colCBRApresRetraitAvantTransfertCTVU, IColonne colTransfertPoliceVersCTVU, IColonne colMontantImposableSurTransfertCTVU, IProjectionGlobaleContext context)
        {
            //Initialisation
            colCBRVU = CreerColonneSiInexistante(colCBRVU, "CBRVU", context.ScenarioEnCours);

            //**Déclaration de variables
            var cbrVU = decimal.Zero;

            //**Calcul
            if (iDuree % 12 == 0)
            {
                // The three inputs are all read at the same year-end month.
                cbrVU = _formulesGlobale.CBRVU(
                GestionListeValeur.ObtenirElement(colCBRApresRetraitAvantTransfertCTVU, iDuree),
                GestionListeValeur.ObtenirElement(colTransfertPoliceVersCTVU, iDuree),
                GestionListeValeur.ObtenirElement(colMontantImposableSurTransfertCTVU, iDuree));
            }
            colCBRVU.Elements.Add(cbrVU);
            return colCBRVU;
        }

        /// <summary>
        /// Yearly view of CBRVU taking month 12k, so year 2 reads month 24, the only month of that
        /// year where CBRVU is nonzero.
        /// </summary>
        public IColonne CBRVUCumulAnnuel(IColonne colCBRVU, IProjectionGlobaleContext context)
        {
            //Initialisation
            var cbrVUCumulAnnuel =
                CreerColonneSiInexistante(null, "CBRVUCumulAnnuel", context.ScenarioEnCours);

            //**Déclaration de variables 
            var finProjectionIllustrationVU = context.Durees.FinProjectionIllustrationVU;
            // Index 0 holds scenario 1's lapse year, so the length follows scenario 1 whatever the
            // current scenario; no per-scenario lapse cut is applied.
            var dureeLapeeReel = context.Durees.DureeLapse[0];

            // Example: lapse year 15 and 30 projected years give 15 yearly values.
            int dureeLapseMinimum = Math.Min(dureeLapeeReel, finProjectionIllustrationVU);

            //**Calcul
            for (int indexDuree = 1; indexDuree <= dureeLapseMinimum; indexDuree++)
            {
                // The formula service is applied to each year-end value before it is stored.
                decimal cbrVUCourant =
                    _formulesGlobale.CBRVUCumulAnnuel(GestionListeValeur.ObtenirElement(colCBRVU, (12 * indexDuree)));
                cbrVUCumulAnnuel.Elements.Add(cbrVUCourant);
            }

            context.Tableau.ColonneElements.Add(cbrVUCumulAnnuel);
            return cbrVUCumulAnnuel;
        }

        /// <summary>
        /// Monthly total over all coverages of their CNAPCumulatifVU columns. A coverage without
        /// that column adds nothing, and with no match at all every month is 0.
        /// </summary>
        public IColonne CNAPCumulatifTotalVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            //Initialisation
            IColonne colCNAPCumulatifTotalVU = this.CreerColonneSiInexistante(null, "CNAPCumulatifTotalVU");
            //**Déclaration de variables
            var finProjectionIllustrationVU = context.Durees.FinProjectionIllustrationVU * 12;

            // Coverage columns are matched on the exact id CNAPCumulatifVU, so they must carry
            // that unsuffixed id.
            var colCNAPCumulatifVUPourTouteCouvertures = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne)
                .SelectMany(x => x.ColonneElements).Where(x => x.Id == "CNAPCumulatifVU")
                .ToArray();

            for (var indexDuree = 1; indexDuree <= finProjectionIllustrationVU; indexDuree++)
            {
                // Summing over the array gathered once above avoids searching the coverage tables
                // again for every month.
                colCNAPCumulatifTotalVU.Elements.Add(colCNAPCumulatifVUPourTouteCouvertures.Sum(x => GestionListeValeur.ObtenirElement(x, indexDuree)));
            }

            // Registered under the bare id, shared by all scenarios.
            context.Tableau.ColonneElements.Add(colCNAPCumulatifTotalVU);
            return colCNAPCumulatifTotalVU;
        }

        #endregion CalculColonneProjGlobale interface

        /// <summary>
        /// Yearly view taking the first month of each year, 12k - 11: year 1 reads month 1 and year
        /// 3 reads month 25. The id comes from nameof, so renaming the method also renames the
        /// column.
        /// </summary>
        public IColonne CNAPCumulatifTotalVUCumulAnnuel(IColonne colCNAPCumulatifTotalVU, IProjectionGlobaleContext context)
        {
            // The id equals the method name through nameof.
            var colCNAPCumulatifTotalVUCumulAnnuel = this.CreerColonneSiInexistante(null, nameof(this.CNAPCumulatifTotalVUCumulAnnuel));

            // Scenario 1's lapse year capped by the projection length, the bound shared by the
            // yearly views.
            var dureeLapse = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);
            for (var iDuree = 1; iDuree <= dureeLapse; iDuree++)
            {
                // iDuree * 12 - 11 is the first month of year iDuree, where the yearly value is
                // taken.
                var valeur = GestionListeValeur.ObtenirElement(colCNAPCumulatifTotalVU, iDuree * 12 - 11);
                colCNAPCumulatifTotalVUCumulAnnuel.Elements.Add(valeur);
            }

            context.Tableau.ColonneElements.Add(colCNAPCumulatifTotalVUCumulAnnuel);

            return colCNAPCumulatifTotalVUCumulAnnuel;
        }

        /// <summary>
        /// Monthly total over all coverages of their CNAPVU columns.
        /// CBRAvantRetraitAvantTransfertCTVU later reads it at the first month of each year.
        /// </summary>
        public IColonne CNAPTotalVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var colCNAPTotalVU = this.CreerColonneSiInexistante(null, nameof(this.CNAPTotalVU));

            // Number of months: FinProjectionIllustrationVU years of 12 months.
            var nbrIteration = context.Durees.FinProjectionIllustrationVU * 12;

            // Only columns whose id is exactly CNAPVU are summed; with no match each month is 0.
            var colsCNAPVU = couvertures
                .Select(x => x.DonneesCouvCourante.TableauColonne)
                .SelectMany(x => x.ColonneElements)
                .Where(x => x.Id == "CNAPVU")
                .ToArray();

            for (var iDuree = 1; iDuree <= nbrIteration; iDuree++)
            {
                // Each coverage column is read at the same month position and the reads are added.
                decimal cnapTotalVU = colsCNAPVU.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree));

                colCNAPTotalVU.Elements.Add(cnapTotalVU);
            }

            context.Tableau.ColonneElements.Add(colCNAPTotalVU);
            return colCNAPTotalVU;
        }

        /// <summary>
        /// Yearly view of the CNAP total taking the first month of each year, 12k - 11, up to
        /// scenario 1's lapse year or the projection end.
        /// </summary>
        public IColonne CNAPTotalVUCumulAnnuel(IColonne colCNAPTotalVU, IProjectionGlobaleContext context)
        {
            var colCNAPTotalVUCumulAnnuel = this.CreerColonneSiInexistante(null, nameof(this.CNAPTotalVUCumulAnnuel));

            var dureeLapse = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);
            for (var iDuree = 1; iDuree <= dureeLapse; iDuree++)
            {
                // Year 2 reads month 13.
                var valeur = GestionListeValeur.ObtenirElement(colCNAPTotalVU, iDuree * 12 - 11);
                colCNAPTotalVUCumulAnnuel.Elements.Add(valeur);
            }

            context.Tableau.ColonneElements.Add(colCNAPTotalVUCumulAnnuel);
            return colCNAPTotalVUCumulAnnuel;
        }

        /// <summary>
        /// Single-element column: the loop runs once, applying the bonus percentage to the first
        /// element of the deposit commission column, which must be built first.
        /// </summary>
        public IColonne CommissionBoniDepotPoliceVU(decimal pourcentageBoni, IColonne colCommissionDepotPoliceVU, IProjectionGlobaleContext context)
        {
            var colCommissionBoniDepotPoliceVU = this.CreerColonneSiInexistante(null, nameof(this.CommissionBoniDepotPoliceVU));

            // One iteration only, so the column holds one value for the policy.
            var nbrIteration = 1;
            for (var iDuree = 1; iDuree <= nbrIteration; iDuree++)
            {

                // The local is named after the deposit commission but holds the bonus computed
                // from it.
                var commissionDepotPoliceVU = this._formulesGlobale.CommissionBoniDepotPoliceVU(pourcentageBoni, GestionListeValeur.ObtenirElement(colCommissionDepotPoliceVU, iDuree));

                colCommissionBoniDepotPoliceVU.Elements.Add(commissionDepotPoliceVU);
            }

            context.Tableau.ColonneElements.Add(colCommissionBoniDepotPoliceVU);


            return colCommissionBoniDepotPoliceVU;
        }

        /// <summary>
        /// Single-element column: the deposit commission from the first element of
        /// PrimeCommissionableVU and the commission rate. CommissionBoniDepotPoliceVU and
        /// CommissionTotaleDepotPoliceVU read this value next.
        /// </summary>
        public IColonne CommissionDepotPoliceVU(IColonne colPrimeCommissionableVU, decimal tauxDeCommissionDepotVU, IProjectionGlobaleContext context)
        {
            var colCommissionDepotPoliceVU = this.CreerColonneSiInexistante(null, nameof(this.CommissionDepotPoliceVU));

            var nbrIteration = 1;
            for (var iDuree = 1; iDuree <= nbrIteration; iDuree++)
            {

                // Position 1 is the only element the one-value PrimeCommissionableVU column holds.
                var commissionDepotPoliceVU = this._formulesGlobale.CommissionDepotPoliceVU(GestionListeValeur.ObtenirElement(colPrimeCommissionableVU, iDuree), tauxDeCommissionDepotVU);

                colCommissionDepotPoliceVU.Elements.Add(commissionDepotPoliceVU);
            }

            context.Tableau.ColonneElements.Add(colCommissionDepotPoliceVU);


            return colCommissionDepotPoliceVU;

        }

        /// <summary>
        /// Single-element column joining the total coverage commission with the total deposit
        /// commission; both one-value columns must exist first.
        /// </summary>
        public IColonne CommissionTotaleAvecDepotVU(IColonne colCommissionTotaleVU, IColonne colCommissionTotaleDepotPoliceVU, IProjectionGlobaleContext context)
        {
            var colCommissionTotaleAvecDepotVU = this.CreerColonneSiInexistante(null, nameof(this.CommissionTotaleAvecDepotVU));

            var nbrIteration = 1;
            for (var iDuree = 1; iDuree <= nbrIteration; iDuree++)
            {
                // Both inputs are read at position 1; the local name does not describe the value.
                var commissionSurCouchesDeFonds = this._formulesGlobale.CommissionTotaleAvecDepotVU(GestionListeValeur.ObtenirElement(colCommissionTotaleVU, iDuree), GestionListeValeur.ObtenirElement(colCommissionTotaleDepotPoliceVU, iDuree));

                colCommissionTotaleAvecDepotVU.Elements.Add(commissionSurCouchesDeFonds);
            }
            context.Tableau.ColonneElements.Add(colCommissionTotaleAvecDepotVU);

            return colCommissionTotaleAvecDepotVU;
        }

        /// <summary>
        /// Single-element column combining the deposit commission and its bonus, the input of
        /// CommissionTotaleAvecDepotVU.
        /// </summary>
        public IColonne CommissionTotaleDepotPoliceVU(IColonne colCommissionDepotPoliceVU, IColonne colCommissionBoniDepotPoliceVU, IProjectionGlobaleContext context)
        {
            var colCommissionTotaleDepotPoliceVU = this.CreerColonneSiInexistante(null, nameof(this.CommissionTotaleDepotPoliceVU));

            var nbrIteration = 1;
            for (var iDuree = 1; iDuree <= nbrIteration; iDuree++)
            {
                // Each input is read at position 1.
                var commisionTotaleDepotPoliceVU = this._formulesGlobale.CommissionTotaleDepotPoliceVU(GestionListeValeur.ObtenirElement(colCommissionDepotPoliceVU, iDuree), GestionListeValeur.ObtenirElement(colCommissionBoniDepotPoliceVU, iDuree));

                colCommissionTotaleDepotPoliceVU.Elements.Add(commisionTotaleDepotPoliceVU);
            }

            context.Tableau.ColonneElements.Add(colCommissionTotaleDepotPoliceVU);

            return colCommissionTotaleDepotPoliceVU;
        }

        /// <summary>
        /// Single-element column: the first element of every coverage's
        /// CommissionTotaleCouvertureVU column, added together.
        /// </summary>
        public IColonne CommissionTotaleVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var colCommissionTotaleVU = this.CreerColonneSiInexistante(null, nameof(this.CommissionTotaleVU));

            var nbrIteration = 1;

            var colsCommissionTotaleCouvertureVU = couvertures
                .Select(x => x.DonneesCouvCourante.TableauColonne)
                .SelectMany(x => x.ColonneElements)
                .Where(x => x.Id == "CommissionTotaleCouvertureVU")
                .ToArray();

            for (var iDuree = 1; iDuree <= nbrIteration; iDuree++)
            {
                // With no matching coverage column the total is 0.
                decimal commissionTotaleVU = colsCommissionTotaleCouvertureVU.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree));

                colCommissionTotaleVU.Elements.Add(commissionTotaleVU);
            }

            context.Tableau.ColonneElements.Add(colCommissionTotaleVU);
            return colCommissionTotaleVU;
        }

        /// <summary>
        /// Forwards the layer-of-fund computation to the injected service, passing the current
        /// scenario, the start durations of each layer and the projection end from the context. The
        /// returned list replaces the caller's list.
        /// </summary>
        public List<IColonne> CoucheFondsVU(List<IColonne> colsCoucheFondsVU, int iDuree, List<int> nbrCoucheFondsVU, IColonne colVariationFondsAccumuleFinVU, IColonne colEspace8PctDebutVU, List<List<decimal>> ageAtteintReservePTEVU, IProjectionGlobaleContext context)
        {
            // The context supplies the scenario and durations, so callers only pass the columns.
            return _coucheFondsVU.Calculer(colsCoucheFondsVU, iDuree, context.ScenarioEnCours, nbrCoucheFondsVU, context.Durees.DureeDepartIemeCoucheFondsVU, colVariationFondsAccumuleFinVU, colEspace8PctDebutVU, ageAtteintReservePTEVU, context.Durees.FinProjectionIllustrationVU);
        }

        /// <summary>
        /// Monthly total over all coverages of their CoutACVU columns, one element per month of the
        /// projection.
        /// </summary>
        public IColonne CoutACTotalVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var nbrIteration = context.Durees.FinProjectionIllustrationVU * 12;

            var colsCoutACVU = couvertures
                .Select(x => x.DonneesCouvCourante.TableauColonne)
                .SelectMany(x => x.ColonneElements)
                .Where(x => x.Id == "CoutACVU")
                .ToArray();

            // Created through the overload that takes the month count as well as the id.
            var colCoutACTotalVU = Colonne.Creer(nbrIteration, nameof(this.CoutACTotalVU));
            for (var iDuree = 1; iDuree <= nbrIteration; iDuree++)
            {
                // Month i of each coverage column is read and summed; a coverage without CoutACVU
                // adds nothing.
                decimal coutACVU = colsCoutACVU.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree));
                colCoutACTotalVU.Elements.Add(coutACVU);
            }

            context.Tableau.ColonneElements.Add(colCoutACTotalVU);
            return colCoutACTotalVU;
        }

        /// <summary>
        /// Yearly sum of the monthly AC cost over each year's 12 months, up to scenario 1's lapse
        /// year or the projection end.
        /// </summary>
        public IColonne CoutACTotalVUCumulAnnuel(IColonne colCoutACTotalVU, IProjectionGlobaleContext context)
        {
            // Years after scenario 1's lapse year are not produced at all.
            var dureeLapse = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);
            var colCoutACTotalVUCumulAnnuel = Colonne.Creer(dureeLapse, nameof(this.CoutACTotalVUCumulAnnuel));
            for (var iDuree = 1; iDuree <= dureeLapse; iDuree++)
            {
                // Year 2 covers months 13 to 24: debut = 12 * 1 + 1 and fin = 24.
                var debut = (12 * (iDuree - 1)) + 1;
                var fin = 12 * iDuree;

                decimal sum = 0;
                for (var j = debut; j <= fin; j++)
                {
                    // Twelve monthly reads added into one yearly value.
                    sum += GestionListeValeur.ObtenirElement(colCoutACTotalVU, j);
                }

                colCoutACTotalVUCumulAnnuel.Elements.Add(sum);
            }

            context.Tableau.ColonneElements.Add(colCoutACTotalVUCumulAnnuel);
            return colCoutACTotalVUCumulAnnuel;
        }

        /// <summary>
        /// Monthly total over all coverages of their CoutGAEVU columns, built like the AC total.
        /// </summary>
        public IColonne CoutGAETotalVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var nbrIteration = context.Durees.FinProjectionIllustrationVU * 12;

            var colsCoutGAEVU = couvertures
                .Select(x => x.DonneesCouvCourante.TableauColonne)
                .SelectMany(x => x.ColonneElements)
                .Where(x => x.Id == "CoutGAEVU")
                .ToArray();

            var colCoutGAETotalVU = Colonne.Creer(nbrIteration, nameof(this.CoutGAETotalVU));
            for (var iDuree = 1; iDuree <= nbrIteration; iDuree++)
            {
                decimal coutGAEVU = colsCoutGAEVU.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree));
                colCoutGAETotalVU.Elements.Add(coutGAEVU);
            }

            context.Tableau.ColonneElements.Add(colCoutGAETotalVU);
            return colCoutGAETotalVU;
        }

        /// <summary>
        /// Yearly sum of the monthly GAE cost: year k adds months 12k - 11 to 12k, up to scenario
        /// 1's lapse year or the projection end.
        /// </summary>
        public IColonne CoutGAETotalVUCumulAnnuel(IColonne colCoutGAETotalVU, IProjectionGlobaleContext context)
        {
            var dureeLapse = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);
            var colCoutGAETotalVUCumulAnnuel = Colonne.Creer(dureeLapse, nameof(this.CoutGAETotalVUCumulAnnuel));
            for (var iDuree = 1; iDuree <= dureeLapse; iDuree++)
            {
                var debut = (12 * (iDuree - 1)) + 1;
                var fin = 12 * iDuree;

                decimal sum = 0;
                for (var j = debut; j <= fin; j++)
                {
                    sum += GestionListeValeur.ObtenirElement(colCoutGAETotalVU, j);
                }

                colCoutGAETotalVUCumulAnnuel.Elements.Add(sum);
            }

            context.Tableau.ColonneElements.Add(colCoutGAETotalVUCumulAnnuel);
            return colCoutGAETotalVUCumulAnnuel;
        }

        /// <summary>
        /// Monthly total over all coverages of their CoutGAVU columns.
        /// </summary>
        public IColonne CoutGATotalVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var nbrIteration = context.Durees.FinProjectionIllustrationVU * 12;

            var colsCoutGAVU = couvertures
                .Select(x => x.DonneesCouvCourante.TableauColonne)
                .SelectMany(x => x.ColonneElements)
                .Where(x => x.Id == "CoutGAVU")
                .ToArray();

            var colCoutGATotalVU = Colonne.Creer(nbrIteration, nameof(this.CoutGATotalVU));
            for (var iDuree = 1; iDuree <= nbrIteration; iDuree++)
            {
                decimal coutGAVU = colsCoutGAVU.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree));
                colCoutGATotalVU.Elements.Add(coutGAVU);
            }

            context.Tableau.ColonneElements.Add(colCoutGATotalVU);
            return colCoutGATotalVU;
        }

        /// <summary>
        /// Yearly sum of the monthly GA cost over each year's 12 months, limited like the other
        /// yearly views.
        /// </summary>
        public IColonne CoutGATotalVUCumulAnnuel(IColonne colCoutGATotalVU, IProjectionGlobaleContext context)
        {
            var dureeLapse = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);
            var colCoutGATotalVUCumulAnnuel = Colonne.Creer(dureeLapse, nameof(this.CoutGATotalVUCumulAnnuel));
            for (var iDuree = 1; iDuree <= dureeLapse; iDuree++)
            {
                var debut = (12 * (iDuree - 1)) + 1;
                var fin = 12 * iDuree;

                decimal sum = 0;
                for (var j = debut; j <= fin; j++)
                {
                    sum += GestionListeValeur.ObtenirElement(colCoutGATotalVU, j);
                }

                colCoutGATotalVUCumulAnnuel.Elements.Add(sum);
            }

            context.Tableau.ColonneElements.Add(colCoutGATotalVUCumulAnnuel);
            return colCoutGATotalVUCumulAnnuel;
        }

        /// <summary>
        /// Monthly total of the five cost totals (MMA, AC, GA, GAE, VMI) through the formula
        /// service. The five monthly columns must be complete first; VersementDeBasePourCBRVU then
        /// reads this result month by month.
        /// </summary>
        public IColonne CoutGCTotalVU(IColonne colCoutMMATotalVU, IColonne colCoutACTotalVU, IColonne colCoutGATotalVU,
            IColonne colCoutGAETotalVU, IColonne colCoutVMITotalVU, IProjectionGlobaleContext context)
        {
            var colCoutGCTotalVU = CreerColonneSiInexistante(null, "CoutGCTotalVU");

            var nbMois = context.Durees.FinProjectionIllustrationVU * 12;

            for (int iMois = 1; iMois <= nbMois; iMois++)
            {
                // All five inputs are read at the same month.
                var CoutGCTotalVU = _formulesGlobale.CoutGCTotalVU(
                    GestionListeValeur.ObtenirElement(colCoutMMATotalVU, iMois),
                    GestionListeValeur.ObtenirElement(colCoutACTotalVU, iMois),
                    GestionListeValeur.ObtenirElement(colCoutGATotalVU, iMois),
                    GestionListeValeur.ObtenirElement(colCoutGAETotalVU, iMois),
                    GestionListeValeur.ObtenirElement(colCoutVMITotalVU, iMois)
                );

                colCoutGCTotalVU.Elements.Add(CoutGCTotalVU);
            }

            context.Tableau.ColonneElements.Add(colCoutGCTotalVU);
            return colCoutGCTotalVU;
        }

        /// <summary>
        /// Yearly sum of the monthly GC total cost, one element per year up to scenario 1's lapse
        /// year or the projection end.
        /// </summary>
        public IColonne CoutGCTotalVUCumulAnnuel(IColonne colCoutGCTotalVU, IProjectionGlobaleContext context)
        {
            var colResult = CreerColonneSiInexistante(null, "CoutGCTotalVUCumulAnnuel");

            // Index 0 holds scenario 1's lapse year, used for every scenario.
            var finAnnee = context.Durees.DureeLapse[0];

            var nombreAnnees = System.Math.Min(finAnnee, context.Durees.FinProjectionIllustrationVU);

            for (int iAnnee = 1; iAnnee <= nombreAnnees; iAnnee++)
            {
                // Year 3 sums months 25 to 36.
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
        /// Monthly total over all coverages of their CoutMMAVU columns.
        /// </summary>
        public IColonne CoutMMATotalVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var colResult = CreerColonneSiInexistante(null, "CoutMMATotalVU");
            var nbMois = context.Durees.FinProjectionIllustrationVU * 12;

            // Coverage columns are chosen by the exact id CoutMMAVU.
            var colsCoutMMACouvs = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "CoutMMAVU").ToArray();
            for (int iDuree = 1; iDuree <= nbMois; iDuree++)
            {
                var coutMMATotalVU = colsCoutMMACouvs.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree));
                colResult.Elements.Add(coutMMATotalVU);
            }

            context.Tableau.ColonneElements.Add(colResult);
            return colResult;
        }

        /// <summary>
        /// Yearly sum of the monthly MMA total, 12 months per year, up to scenario 1's lapse year
        /// or the projection end.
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
        /// Monthly total over all coverages of their CoutVMIVU columns, the filter being the only
        /// difference from the MMA total.
        /// </summary>
        public IColonne CoutVMITotalVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var colResult = CreerColonneSiInexistante(null, "CoutVMITotalVU");
            var nbMois = context.Durees.FinProjectionIllustrationVU * 12;

            // The filter id CoutVMIVU decides the content; the local names are the ones from the
            // MMA method.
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
        /// Yearly sum of the monthly VMI total over each year's 12 months, limited like the other
        /// yearly views.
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
        /// Yearly column of calendar years: with a start year Y it holds Y, Y + 1, Y + 2 and so on
        /// for FinProjectionIllustrationVU years.
        /// </summary>
        public IColonne DateProjectionIllustrationVU(IProjectionGlobaleContext context)
        {
            var colResult = CreerColonneSiInexistante(null, "DateProjectionIllustrationVU");

            var nombreAnnees = context.Durees.FinProjectionIllustrationVU;

            // Only the year part of the start date is used; the month and day have no effect.
            var anneeDepartIllustration = context.DateDepartIllustration.Year;

            for (int iAnnee = 1; iAnnee <= nombreAnnees; iAnnee++)
            {
                // Year 1 gives the start year itself.
                var date = anneeDepartIllustration + iAnnee - 1;

                colResult.Elements.Add(date);
            }

            context.Tableau.ColonneElements.Add(colResult);
            return colResult;
        }

        /// <summary>
        /// Monthly total over all coverages of their DeductionCOIAComblerVU columns.
        /// MontantTaxeSurVersementMinimumAnnuelVU, VersementDeBaseVU and VersementMinimumVU read it
        /// month by month.
        /// </summary>
        public IColonne DeductionCOIAComblerTotalVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var colResult = CreerColonneSiInexistante(null, "DeductionCOIAComblerTotalVU");
            var nbMois = context.Durees.FinProjectionIllustrationVU * 12;

            // Coverage columns are chosen by the exact id DeductionCOIAComblerVU.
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
        /// Monthly total over all coverages of their DeductionMensuelleCOICouvertureVU columns, the
        /// monthly deduction used by EpargneVU, RevenuInvestissementVU and the accumulated fund.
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
        /// Yearly sum of the monthly COI coverage deduction over each year's 12 months, up to
        /// scenario 1's lapse year or the projection end.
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
        /// Monthly total over all coverages of their DeductionMensuelleCOIAssVieVU columns.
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
        /// Yearly sum of the monthly life insurance COI deduction, 12 months per year, limited like
        /// the other yearly views.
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

        #region Dépenses

        /// <summary>
        /// Single-element column: the first element of each coverage's
        /// DeductionMensuelleCOICouverturePourCommissionVUCumulAnnuelParCouv column, added
        /// together. It feeds PrimeCommissionableVU.
        /// </summary>
        public IColonne DeductionMensuelleCOICouverturePourCommissionTotalVUCumulAnnuel(
            IEnumerable<ICouverture> couvertures,
            IProjectionGlobaleContext context)
        {
            // One iteration: only the first yearly value is needed by the commission columns.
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
                // Read through the IColonne extension method at position 1 and summed over the
                // coverages.
                col.Elements.Add(cols.Sum(x => x.ObtenirElement(iDuree)));
            }
            context.Tableau.ColonneElements.Add(col);
            return col;
        }

        /// <summary>
        /// Monthly total over all coverages of their DeductionMensuelleSurprimeVU columns, one
        /// element per projected month.
        /// </summary>
        public IColonne DeductionMensuelleSurprimeTotaleVU(
            IEnumerable<ICouverture> couvertures,
            IProjectionGlobaleContext context)
        {
            var col = this.CreerColonneSiInexistante(null, "DeductionMensuelleSurprimeTotaleVU");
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
                // With no matching coverage column the month is 0.
                var fVal = cols.Sum(x => x.ObtenirElement(iDuree));
                col.Elements.Add(fVal);
            }
            context.Tableau.ColonneElements.Add(col);
            return col;
        }

        /// <summary>
        /// Yearly sum of the monthly surcharge deduction, 12 months per year.
        /// </summary>
        public IColonne DeductionMensuelleSurprimeTotaleVUCumulAnnuel(
            IColonne colDeductionMensuelleSurprimeTotaleVU,
            IProjectionGlobaleContext context)
        {
            var col = this.CreerColonneSiInexistante(null, "DeductionMensuelleSurprimeTotaleVUCumulAnnuel");
            // The lapse year is read through the TypesDuree.An index instead of a literal index,
            // then capped by the projection length.
            var dureeFinSim = Math.Min(context.Durees.DureeLapse[(int)TypesDuree.An], context.Durees.FinProjectionIllustrationVU);
            for (var iAn = 1; iAn <= dureeFinSim; iAn++)
            {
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

        /// <summary>
        /// Per-month step for the proceeds of a withdrawal. It is computed only at a year end when
        /// that year's withdrawal is nonzero and the surrender value before withdrawal is positive,
        /// the same test as the withdrawal CBR, tax and taxable amount columns.
        /// </summary>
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

            // Months that fail the test get 0, so the series keeps one element per month.
            var fVal = 0M;
            if (iDuree % 12 == 0
                && colRetraitVU.ObtenirElement((iDuree - 1) / 12 * 12 + 1) != 0
                && colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU.ObtenirElement(iDuree) > 0)
            {
                // The gross withdrawal and its surrender charge are read at the same year-end
                // month, so RetraitBrutVU and FraisRachatRetraitVU must be done for it.
                fVal = _formulesGlobale.DispositionRetraitVU(colRetraitBrutVU.ObtenirElement(iDuree),
                    colFraisRachatRetraitVU.ObtenirElement(iDuree));
            }
            colDispositionRetraitVU.Elements.Add(fVal);
            return colDispositionRetraitVU;
        }

        #endregion

        #region Autres

        /// <summary>
        /// Single-element column for the current scenario and layer. The reserve age of that layer
        /// is turned into a duration by one of two formulas, chosen by whether the age is at most
        /// 90.
        /// </summary>
        public IColonne DureeDotationPTEVU(
            List<List<decimal>> ageAtteintReservePTEVU,
            IProjectionGlobaleContext context)
        {
            var col = this.CreerColonneSiInexistante(null, "DureeDotationPTEVU", context.ScenarioEnCours, context.CoucheEnCours);
            // Reads ageAtteintReservePTEVU[scenario - 1] at the layer position, 0 when that layer
            // is missing.
            var fAgeAtteintReservePTEVU = ObtenirElement(ageAtteintReservePTEVU, context.ScenarioEnCours, context.CoucheEnCours);
            decimal fVal;
            // An age of exactly 90 takes the first formula.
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

        /// <summary>
        /// Yearly column holding 1, 2, 3 and so on up to FinProjectionIllustrationVU, with no
        /// scenario suffix.
        /// </summary>
        public IColonne DureeIllustrationVU(
            IProjectionGlobaleContext context)
        {
            var col = this.CreerColonneSiInexistante(null, "DureeIllustrationVU");
            var FinProjectionIllustrationVU = context.Durees.FinProjectionIllustrationVU;
            for (var duree1 = 1; duree1 <= FinProjectionIllustrationVU; duree1++)
            {
                var fVal = (decimal)duree1;
                col.Elements.Add(fVal);
            }
            context.Tableau.ColonneElements.Add(col);
            return col;
        }

        /// <summary>
        /// Single-element column for the current scenario and layer, computed from that layer's
        /// reserve age. MomentInterpolationPTEVU and TauxReservePTEVU take their lengths from it.
        /// </summary>
        public IColonne DureePaiementDotationPTEVU(
            List<List<decimal>> ageAtteintReservePTEVU,
            IProjectionGlobaleContext context)
        {
            var col = this.CreerColonneSiInexistante(null, "DureePaiementDotationPTEVU", context.ScenarioEnCours, context.CoucheEnCours);
            var fAgeAtteintReservePTEVU = ObtenirElement(ageAtteintReservePTEVU, context.ScenarioEnCours, context.CoucheEnCours);
            // No age test here: the same formula applies to every age.
            var fVal = _formulesGlobale.DureePaiementDotationPTEVU(fAgeAtteintReservePTEVU);
            col.Elements.Add(fVal);
            context.Tableau.ColonneElements.Add(col);
            return col;
        }

        /// <summary>
        /// Per-month step, nonzero only in the first month of each year. Month 1 works from the
        /// total life amount of month 1; later first months, such as 13, work from the death
        /// benefit of the month before, the previous year end.
        /// </summary>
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
            // iDuree % 12 == 1 picks months 1, 13, 25 and so on.
            if (iDuree % 12 == 1)
            {
                // In month 1 there is no previous benefit, so the life amount is used instead.
                if (iDuree == 1)
                {
                    fEspace8PCtVU = _formulesGlobale.Espace8PctDebutVUMontantAssuranceVieTotalVU
                        (colMontantAssuranceVieTotalVU.ObtenirElement(iDuree));
                }
                else
                {
                    // iDuree - 1 reads month 12 for month 13, so BeneficePayableAuDecesVU must be
                    // filled through the previous month.
                    fEspace8PCtVU = _formulesGlobale.Espace8PctDebutVUBeneficePayableAuDecesVU
                        (colBeneficePayableAuDecesVU.ObtenirElement(iDuree - 1));
                }
            }
            colEspace8PctDebutVU.Elements.Add(fEspace8PCtVU);

            return colEspace8PctDebutVU;
        }

        #endregion

        #region Universelle

        /// <summary>
        /// Scenario 1 only: appends the monthly savings from the deposits, taxes, deduction,
        /// withdrawal and CT flows of the month. Month 1 starts without a previous balance; later
        /// months chain on the savings of the month before.
        /// </summary>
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
            // For other scenarios the input column comes back unchanged, null on the first call.
            if (context.ScenarioEnCours == 1)
            {
                colEpargneVU = this.CreerColonneSiInexistante(colEpargneVU, "EpargneVU", context.ScenarioEnCours);

                decimal fEpargneVU;
                // Month 1 calls a separate formula without the previous balance argument.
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
                    // colEpargneVU.ObtenirElement(iDuree - 1) reads this column's own previous
                    // month, so months must be processed in order.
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
                colEpargneVU.Elements.Add(fEpargneVU);
            }
            // Registration in the table is left to the caller, as with the other per-month steps.
            return colEpargneVU;
        }

        /// <summary>
        /// Yearly view of EpargneVU for scenario 1, taking month 12k of each year; other scenarios
        /// get null.
        /// </summary>
        public IColonne EpargneVUCumulAnnuel(
            IColonne colEpargneVU,
            IProjectionGlobaleContext context)
        {
            IColonne col = null;
            // The guard matches EpargneVU, which only has values for scenario 1.
            if (context.ScenarioEnCours == 1)
            {
                col = this.CreerColonneSiInexistante(col, "EpargneVUCumulAnnuel", context.ScenarioEnCours);
                var dureeFinSim = Math.Min(context.Durees.DureeLapse[(int)TypesDuree.An], context.Durees.FinProjectionIllustrationVU);
                for (var iDebAn = 1; iDebAn <= dureeFinSim; iDebAn++)
                {
                    // Year 2 reads month 24, the savings at the end of that year.
                    var fEpargneVUMoisActuel = _formulesGlobale.EpargneVUCumulAnnuel(colEpargneVU.ObtenirElement(iDebAn * 12));
                    col.Elements.Add(fEpargneVUMoisActuel);
                }
                context.Tableau.ColonneElements.Add(col);
            }
            return col;
        }

        /// <summary>
        /// Scenario 1 only: tax room available at each year end, from PTEMaxVU and the end-of-month
        /// fund of that month and the total reserve of the following month.
        /// </summary>
        public IColonne EspaceFiscalDisponibleVU(
            IColonne colEspaceFiscalDisponibleVU,
            int iDuree,
            IColonne colPTEMaxVU,
            IColonne colFondsAccumuleFinVU,
            IColonne colReserveTheoriqueTotaleVU,
            IProjectionGlobaleContext context)
        {
            // Other scenarios return the incoming column untouched.
            if (context.ScenarioEnCours == 1)
            {
                // Création de la colonne
                colEspaceFiscalDisponibleVU = this.CreerColonneSiInexistante(colEspaceFiscalDisponibleVU, "EspaceFiscalDisponibleVU", context.ScenarioEnCours);

                var fVal = 0M;
                // Only year ends are computed; other months append 0.
                if (iDuree % 12 == 0)
                {
                    // iDuree + 1 reads the reserve of the next year's first month, 13 for month
                    // 12, so the reserve column must extend one month past the last year end.
                    fVal = _formulesGlobale.EspaceFiscalDisponibleVU(colPTEMaxVU.ObtenirElement(iDuree), colFondsAccumuleFinVU.ObtenirElement(iDuree), colReserveTheoriqueTotaleVU.ObtenirElement(iDuree + 1));
                }
                colEspaceFiscalDisponibleVU.Elements.Add(fVal);
            }
            return colEspaceFiscalDisponibleVU;
        }

        /// <summary>
        /// Yearly view for scenario 1 taking month 12k of the tax room column; other scenarios get
        /// null.
        /// </summary>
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
                    var fCumulAnnuel = _formulesGlobale.EspaceFiscalDisponibleVUCumulAnnuel(colEspaceFiscalDisponibleVU.ObtenirElement(12 * iDebAn));
                    col.Elements.Add(fCumulAnnuel);
                }
                context.Tableau.ColonneElements.Add(col);
            }
            return col;
        }

        /// <summary>
        /// Per-month step: the fund after the withdrawal, from the fund before withdrawal and the
        /// gross withdrawal of the same month.
        /// </summary>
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

            // Both inputs are read at month iDuree, so RetraitBrutVU must already hold that month.
            var fondsAccumuleApresRetraitAvantTransfertCTVU = _formulesGlobale.FondsAccumuleApresRetraitAvantTransfertCTVU
            (
             colFondsAccumuleAvantRetraitAvantTransfertCTVU.ObtenirElement(iDuree),
             colRetraitBrutVU.ObtenirElement(iDuree));
            colFondsAccumuleApresRetraitAvantTransfertCTVU.Elements.Add(fondsAccumuleApresRetraitAvantTransfertCTVU);

            return colFondsAccumuleApresRetraitAvantTransfertCTVU;
        }

        #endregion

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
            // Per-month step of the accumulated fund before withdrawal and transfer. It also
            // records a lapse in the shared durations when a year ends with a negative fund.
            colFondsAccumuleAvantRetraitAvantTransfertCTVU = CreerColonneSiInexistante(colFondsAccumuleAvantRetraitAvantTransfertCTVU,
                "FondsAccumuleAvantRetraitAvantTransfertCTVU", context.ScenarioEnCours);
            decimal valeur;
            // Month 1 starts from a zero fund. Later months start from FondsAccumuleFinVU of the
            // previous month, so that column must be appended for iDuree - 1 first.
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
                // iDuree - 1 reads last month's closing fund from the separate FondsAccumuleFinVU
                // column, not from this column.
                valeur = _formulesGlobale.FondsAccumuleAvantRetraitAvantTransfertCTVU(GestionListeValeur.ObtenirElement(colFondsAccumuleFinVU, iDuree -1),
                    GestionListeValeur.ObtenirElement(colVersementDeBaseDansPoliceVU, iDuree),
                    GestionListeValeur.ObtenirElement(colVersementForfaitaireDansPoliceVU, iDuree),
                    GestionListeValeur.ObtenirElement(colVersementCTVersPoliceVU, iDuree),
                    GestionListeValeur.ObtenirElement(colDeductionMensuelleCOICouvertureTotalVU, iDuree),
                    GestionListeValeur.ObtenirElement(colMontantTaxeTotalVU, iDuree),
                    GestionListeValeur.ObtenirElement(colTauxRendementIllustVU, iDuree));
            }
            // The value is appended before the lapse test, so a negative year-end value stays in
            // the series.
            colFondsAccumuleAvantRetraitAvantTransfertCTVU.Elements.Add(valeur);

            // A negative fund at a year end marks a lapse. DureeLapse for the current scenario is
            // set to the last full year: a negative value at month 36 sets it to 2. The yearly
            // views then cut or zero the later years.
            if (iDuree % 12 == 0 && valeur < decimal.Zero)
			{

				// ScenarioEnCours - 1 turns the 1-based scenario into the list index; each later
				// negative year end writes this slot again.
				context.Durees.DureeLapse[context.ScenarioEnCours - 1] = (iDuree / 12) - 1;

                // Messages and the exception below apply only to scenario 1; other scenarios just
                // record their lapse year.
                if (context.ScenarioEnCours == 1)	//Projection au taux courant
                {
                    string noMessage = "IPA0145";

                    // The parameter is the lapse year plus one, the year in which the fund went
                    // negative: 3 in the month 36 example.
                    var parametres = new List<object> { ObtenirElement(context.Durees.DureeLapse, context.ScenarioEnCours) + 1 };
                    // A negative fund already at month 12 leaves a lapse of 0. The calculation
                    // then stops with a severity B exception instead of a warning.
                    if (ObtenirElement(context.Durees.DureeLapse, context.ScenarioEnCours) == 0)
                    {
                        // The exception carries the same message number and parameter as the
                        // warning would.
                        throw new CalculException(new MessageCalcul() { NoMessage = noMessage, Severite = "B", Parametres = parametres });
                    }

                    // Otherwise a severity A warning is added; AjouteMessage keeps only the first
                    // occurrence of this number and its parameter.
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
            // Per-month step of the CT fund balance, from deposits and lump sums into CT,
            // transfers from the policy, payments back to the policy and the CT rate.
            colFondsAccumuleCTVU = CreerColonneSiInexistante(colFondsAccumuleCTVU,
                "FondsAccumuleCTVU", context.ScenarioEnCours);
            decimal valeur;
            // Month 1 starts from a zero balance.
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
                // Later months chain on this column's own previous month, so months must come in
                // order.
                valeur = _formulesGlobale.FondsAccumuleCTVU(GestionListeValeur.ObtenirElement(colFondsAccumuleCTVU, iDuree - 1),
                        GestionListeValeur.ObtenirElement(colVersementDeBaseDansCTVU, iDuree),
                        GestionListeValeur.ObtenirElement(colVersementForfaitaireDansCTVU, iDuree),
                        GestionListeValeur.ObtenirElement(colTransfertPoliceVersCTVU, iDuree),
                        GestionListeValeur.ObtenirElement(colVersementCTVersPoliceVU, iDuree),
                        GestionListeValeur.ObtenirElement(colTauxRendementCTVU, iDuree));

                // From month 2 onward, any positive CT balance in scenario 1 adds the IPA0151
                // warning, which AjouteMessage records once.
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
            // Yearly view of the CT fund taking month 12k, with no scenario guard and no
            // per-scenario lapse cut.
            IColonne colFondsAccumuleCTVUCumulAnnuel = CreerColonneSiInexistante(null,
                "FondsAccumuleCTVUCumulAnnuel", context.ScenarioEnCours);
            // The bound is scenario 1's lapse year capped by the projection length, the same bound
            // as BeneficePayableAuDecesVUCumulAnnuel. TriAuDecesVU relies on both having the same
            // length when it adds them element by element.
            for (int i = 1; i <= Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU); i++)
            {

                // Year 3 reads month 36.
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
            // Per-month step for the closing fund: at a year end it applies the formula to the
            // fund after withdrawal and the transfer to CT; in other months it copies the fund
            // after withdrawal.
            colFondsAccumuleFinVU = CreerColonneSiInexistante(colFondsAccumuleFinVU,
                "FondsAccumuleFinVU", context.ScenarioEnCours);
            decimal valeur;
            // Transfers to CT only occur at year ends, so only those months need the formula.
            if (iDuree % 12 == 0)
            {
                valeur = _formulesGlobale.FondsAccumuleFinVU(GestionListeValeur.ObtenirElement(colFondsAccumuleApresRetraitAvantTransfertCTVU, iDuree),
                        GestionListeValeur.ObtenirElement(colTransfertPoliceVersCTVU, iDuree));
            }
            else
            {
                // In other months the closing fund equals the fund after withdrawal of the same
                // month.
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
            // Yearly view of the closing fund taking month 12k, with years past the current
            // scenario's own lapse year set to 0.
            IColonne colFondsAccumuleFinVUCumulAnnuel = CreerColonneSiInexistante(null,
                "FondsAccumuleFinVUCumulAnnuel", context.ScenarioEnCours);
            for (int i = 1; i <= Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU); i++)
            {
                decimal valeur = 0;
                // With scenario 2 lapsing in year 5 and scenario 1 running 12 years, years 6 to 12
                // hold 0.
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
            // Per-month step combining the fund after withdrawal with the total reserve of the
            // next month.
            colFondsAccumulePolicePreTestVU = CreerColonneSiInexistante(colFondsAccumulePolicePreTestVU, 
                "FondsAccumulePolicePreTestVU", context.ScenarioEnCours);
            // iDuree + 1 reads one month ahead in the reserve column, which
            // ReserveTheoriqueTotaleVU builds one year longer than the projection.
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
            // Yearly view for scenario 1 only, taking month 12k of the pre-test fund; null for
            // other scenarios.
            IColonne colFondsAccumulePolicePreTestVUCumulAnnuel = null;
            // Inside the guard the per-scenario lapse test below compares with scenario 1's own
            // lapse year.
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
            // Per-month step combining the total reserve of the next month with the closing fund
            // of this month. Portion1FMax250VU later reads it 25 months back.
            colFondsAccumulePoliceApresTestVU = CreerColonneSiInexistante(colFondsAccumulePoliceApresTestVU, 
                "FondsAccumulePoliceApresTestVU", context.ScenarioEnCours);
            // The reserve is read at iDuree + 1 and the fund at iDuree.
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
            // Per-month step, nonzero only in first months of years after month 97, which means
            // 109, 121 and so on, the start of year 10 onward. It combines the three portion
            // columns of the same month.
            colFondsMaxRespectant250PctVU = CreerColonneSiInexistante(colFondsMaxRespectant250PctVU, 
                "FondsMaxRespectant250PctVU", context.ScenarioEnCours);
            decimal valeur = 0;
            // Portion1FMax250VU, Portion2FMax250VU, Portion3FMax250VU and FondsMaxVU use the same
            // month test, so their nonzero months coincide.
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
            // Per-month step, nonzero only in first months of years. It uses layer 1's PTE reserve
            // rate and the total reserve, both read one year ahead at iDuree + 12.
            colFondsMaxRespectant8PctVU = CreerColonneSiInexistante(colFondsMaxRespectant8PctVU, "FondsMaxRespectant8PctVU", context.ScenarioEnCours);
            decimal valeur = 0;
            // Months 1, 13, 25 and so on; every other month appends 0.
            if (iDuree % 12 == 1)
            {
                // First throws when the list of reserve rate columns is empty, so at least one
                // layer is required.
                var colTauxReservePTEVUCouche1 = colsTauxReservePTEVU.First();
                if (iDuree == 1)
                {
                    // Month 1 reads the rate and the reserve at month 13 together with the life
                    // amount and Espace8PctDebutVU of month 1.
                    valeur = _formulesGlobale.FondsMaxRespectant8PctVUDuree1(GestionListeValeur.ObtenirElement(colTauxReservePTEVUCouche1, iDuree + 12),
                        GestionListeValeur.ObtenirElement(colMontantAssuranceVieTotalVU, iDuree),
                        GestionListeValeur.ObtenirElement(colEspace8PctDebutVU, iDuree),
                        GestionListeValeur.ObtenirElement(colReserveTheoriqueTotaleVU, iDuree + 12));
                }
                else
                {
                    // Later years also need layer 1 of the fund layers, so that list must have at
                    // least one column.
                    var colCoucheFondsVU1 = colsCoucheFondsVU.First();
                    // The layer 1 fund is read at iDuree - 12, the first month of the previous
                    // year: month 25 reads 13. The sum of the extra layer reserves is read at the
                    // current month.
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
            // Per-month step, nonzero in first months of years: the sum of the per-coverage
            // columns at that month.
            colFondsMaxRespectantPTEParCouvTotalVU = CreerColonneSiInexistante(colFondsMaxRespectantPTEParCouvTotalVU, 
                "FondsMaxRespectantPTEParCouvTotalVU", context.ScenarioEnCours);
            decimal valeur = 0;
            if (iDuree % 12 == 1)
            {
                // The per-coverage list is the one returned by FondsMaxRespectantPTEParCouvVU for
                // the same month, so that step must run first.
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
            // Per-month step over all coverages of the context, keeping one column per coverage in
            // a list whose order follows context.ListeCouvertures.
            IColonne colTauxReservePTEVUCouche1 = colsTauxReservePTEVU.First();
            // Layer 1's rate one year ahead decides, for every coverage, between the formula and
            // the fixed value.
            decimal tauxReservePTEVUCouche1 = GestionListeValeur.ObtenirElement(colTauxReservePTEVUCouche1, iDuree + 12);
            // Position of the coverage in ListeCouvertures, also the index of its column in the
            // list.
            int i = 0;
            foreach (ICouverture couverture in context.ListeCouvertures)
            {
                decimal valeur = 0;
                IColonne colFondsMaxRespectantPTEParCouvVU;
                // A column is created and added when the list has no slot i yet, so the first call
                // builds one column per coverage. With a null list the null-conditional operators
                // below skip every append and null is returned.
                if (colsFondsMaxRespectantPTEParCouvVU != null && colsFondsMaxRespectantPTEParCouvVU.Count <= i)
                {
                    colFondsMaxRespectantPTEParCouvVU = CreerColonneSiInexistante(null, 
                        "FondsMaxRespectantPTEParCouvVU", context.ScenarioEnCours, couverture.DonneesCouvCourante.IDCouverture);
                    colsFondsMaxRespectantPTEParCouvVU.Add(colFondsMaxRespectantPTEParCouvVU);
                }
                else
                {
                    // On later months the coverage reuses the column at the same position, which
                    // holds only while the coverage order and count stay the same.
                    colFondsMaxRespectantPTEParCouvVU = colsFondsMaxRespectantPTEParCouvVU?[i];
                }

                // The zero passed in is the starting value the helper adds to.
                valeur = FondsMaxRespectantPTEParCouvVUDureeMod12(iDuree, tauxReservePTEVUCouche1, couverture, valeur,
                    colTauxReservePTEVUCouche1);
                // Each coverage column gets exactly one element per call, 0 outside first months
                // of years.
                colFondsMaxRespectantPTEParCouvVU?.Elements.Add(valeur);
                i++;
            }
            // The same list instance is returned, now holding one more element in each coverage
            // column.
            return colsFondsMaxRespectantPTEParCouvVU;
        }

        /// <summary>
        /// Value for one coverage and one month. Outside first months of years it returns the
        /// incoming value unchanged, 0 from the only caller.
        /// </summary>
        private decimal FondsMaxRespectantPTEParCouvVUDureeMod12(int iDuree, decimal tauxReservePTEVUCouche1, ICouverture couverture,
            decimal valeur, IColonne colTauxReservePTEVUCouche1)
        {
            // Only months 1, 13, 25 and so on get a computed value.
            if (iDuree % 12 == 1)
            {
                // A layer 1 rate other than 1 uses the formula; a rate of exactly 1 stores the
                // fixed value below.
                if (tauxReservePTEVUCouche1 != 1)
                {
                    //Gere le cas ou les couves sont en dessous de l'age de DebutPTEVU
                    IColonne colMontantAssuranceVieVU = null;
                    IColonne colTauxReserveCouvertureVU = null;
                    // Missing coverage columns stay null and are passed on as null to the reads
                    // below.
                    if (couverture.DonneesCouvCourante.TableauColonne.ColonneElements.Any(x => x.Id == "MontantAssuranceVieVU"))
                    {
                        colMontantAssuranceVieVU = couverture.DonneesCouvCourante.TableauColonne.ColonneElements.First(x => x.Id == "MontantAssuranceVieVU");
                    }

                    if (couverture.DonneesCouvCourante.TableauColonne.ColonneElements.Any(x => x.Id == "TauxReserveCouvertureVU"))
                    {
                        colTauxReserveCouvertureVU = couverture.DonneesCouvCourante.TableauColonne.ColonneElements.First(x => x.Id == "TauxReserveCouvertureVU");
                    }
                    // The coverage's life amount is read at the current month, and both reserve
                    // rates one year ahead at iDuree + 12.
                    valeur += _formulesGlobale.FondsMaxRespectantPTEParCouvVU(
                        GestionListeValeur.ObtenirElement(colMontantAssuranceVieVU, iDuree),
                        GestionListeValeur.ObtenirElement(colTauxReservePTEVUCouche1, iDuree + 12),
                        GestionListeValeur.ObtenirElement(colTauxReserveCouvertureVU, iDuree + 12));
                }
                else
                {
                    // The fixed value 999999999 is stored instead of the formula result.
                    valeur = new decimal(999999999);
                }
            }
            return valeur;
        }

        /// <summary>
        /// Per-month step, nonzero in first months of years: the formula on the per-coverage total
        /// and the extra-layer reserve sum, or the fixed value 999999999 when layer 1's rate one
        /// year ahead equals 1.
        /// </summary>
        public IColonne FondsMaxRespectantPTEVU(IColonne colFondsMaxRespectantPTEVU, int iDuree, System.Collections.Generic.List<IColonne> colsTauxReservePTEVU, IColonne colFondsMaxRespectantPTEParCouvTotalVU, IColonne colSommeReservesCouchesFondsSupplementaireVU, IProjectionGlobaleContext context)
        {
            colFondsMaxRespectantPTEVU = CreerColonneSiInexistante(colFondsMaxRespectantPTEVU, "FondsMaxRespectantPTEVU", context.ScenarioEnCours);
            decimal fondMaxValeurCalculee = 0m;
            if (iDuree % 12 == 1)
            {
                // First throws on an empty rate list, so at least one layer column is required.
                if (GestionListeValeur.ObtenirElement(colsTauxReservePTEVU.First(), iDuree + 12) != 1)
                {
                    fondMaxValeurCalculee = _formulesGlobale.FondsMaxRespectantPTEVU(GestionListeValeur.ObtenirElement(colFondsMaxRespectantPTEParCouvTotalVU, iDuree), GestionListeValeur.ObtenirElement(colSommeReservesCouchesFondsSupplementaireVU, iDuree));
                }
                else
                {
                    // Same fixed value as the per-coverage columns, so both take the fixed branch
                    // under the same rate test.
                    fondMaxValeurCalculee = 999999999m;
                }
            }
            colFondsMaxRespectantPTEVU.Elements.Add(fondMaxValeurCalculee);
            return colFondsMaxRespectantPTEVU;
        }

        /// <summary>
        /// Per-month step, nonzero in first months of years, combining the fund limits into the
        /// maximum fund FondsMaxVU.
        /// </summary>
        public IColonne FondsMaxVU(IColonne colFondsMaxVU, int iDuree, IColonne colFondsMaxRespectantPTEVU, IColonne colFondsMaxRespectant8PctVU, IColonne colFondsMaxRespectant250PctVU, IProjectionGlobaleContext context)
        {
            colFondsMaxVU = CreerColonneSiInexistante(colFondsMaxVU, "FondsMaxVU", context.ScenarioEnCours);
            decimal fondVuAnnee = 0m;
            if (iDuree % 12 == 1)
            {
                // Up to month 97 only the PTE and 8 percent limits enter; from month 109 the 250
                // percent limit is added, matching the months where that column is nonzero.
                if (iDuree > 97)
                {
                    fondVuAnnee = _formulesGlobale.FondsMaxVUApres97(GestionListeValeur.ObtenirElement(colFondsMaxRespectantPTEVU, iDuree), GestionListeValeur.ObtenirElement(colFondsMaxRespectant8PctVU, iDuree), GestionListeValeur.ObtenirElement(colFondsMaxRespectant250PctVU, iDuree));
                }
                else
                {
                    fondVuAnnee = _formulesGlobale.FondsMaxVUAvant97(GestionListeValeur.ObtenirElement(colFondsMaxRespectantPTEVU, iDuree), GestionListeValeur.ObtenirElement(colFondsMaxRespectant8PctVU, iDuree));
                }
            }
            colFondsMaxVU.Elements.Add(fondVuAnnee);
            return colFondsMaxVU;
        }

        /// <summary>
        /// Per-month step: the surrender charge on the fund after withdrawal, using the percentage
        /// list at position iDuree and the rate unit value.
        /// </summary>
        public IColonne FraisRachatApresRetraitAvantTransfertCTVU(IColonne colFraisRachatApresRetraitAvantTransfertCTVU, int iDuree, IColonne colFondsAccumuleApresRetraitAvantTransfertCTVU, System.Collections.Generic.List<decimal> pourcentageFraisRachatFonds, decimal valeurUniteTaux, IProjectionGlobaleContext context)
        {
            colFraisRachatApresRetraitAvantTransfertCTVU = CreerColonneSiInexistante(colFraisRachatApresRetraitAvantTransfertCTVU, "FraisRachatApresRetraitAvantTransfertCTVU", context.ScenarioEnCours);
            // The percentage list is read at the month position iDuree, so it must be given per
            // month.
            decimal fraisRachatFonds = _formulesGlobale.FraisRachatApresRetraitAvantTransfertCTVU(GestionListeValeur.ObtenirElement(colFondsAccumuleApresRetraitAvantTransfertCTVU, iDuree), GestionListeValeur.ObtenirElement(pourcentageFraisRachatFonds, iDuree), valeurUniteTaux);
            colFraisRachatApresRetraitAvantTransfertCTVU.Elements.Add(fraisRachatFonds);
            return colFraisRachatApresRetraitAvantTransfertCTVU;
        }

        /// <summary>
        /// Per-month step: the surrender charge on the fund before withdrawal, read at the same
        /// month position as the after-withdrawal charge.
        /// </summary>
        public IColonne FraisRachatAvantRetraitAvantTransfertCTVU(IColonne colFraisRachatAvantRetraitAvantTransfertCTVU, int iDuree, IColonne colFondsAccumuleAvantRetraitAvantTransfertCTVU, System.Collections.Generic.List<decimal> pourcentageFraisRachatFonds, decimal valeurUniteTaux, IProjectionGlobaleContext context)
        {
            colFraisRachatAvantRetraitAvantTransfertCTVU = CreerColonneSiInexistante(colFraisRachatAvantRetraitAvantTransfertCTVU, "FraisRachatAvantRetraitAvantTransfertCTVU", context.ScenarioEnCours);
            decimal fraisRachatFonds = _formulesGlobale.FraisRachatAvantRetraitAvantTransfertCTVU(GestionListeValeur.ObtenirElement(colFondsAccumuleAvantRetraitAvantTransfertCTVU, iDuree), GestionListeValeur.ObtenirElement(pourcentageFraisRachatFonds, iDuree), valeurUniteTaux);
            colFraisRachatAvantRetraitAvantTransfertCTVU.Elements.Add(fraisRachatFonds);
            return colFraisRachatAvantRetraitAvantTransfertCTVU;
        }

        /// <summary>
        /// Per-month step for the surrender charge on a withdrawal, computed only at a year end
        /// with a nonzero withdrawal for that year and a positive surrender value before
        /// withdrawal.
        /// </summary>
        public IColonne FraisRachatRetraitVU(IColonne colFraisRachatRetraitVU, int iDuree, IColonne colRetraitVU, IColonne colRetraitBrutVU, System.Collections.Generic.List<decimal> pourcentageFraisRachatFonds, decimal valeurUniteTaux, IColonne colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU, IProjectionGlobaleContext context)
        {
            colFraisRachatRetraitVU = CreerColonneSiInexistante(colFraisRachatRetraitVU, "FraisRachatRetraitVU", context.ScenarioEnCours);
            decimal fraisRachatFinAnneeValeurCalculee = 0m;
            // The withdrawal is read at the year's first month, (iDuree - 1) / 12 * 12 + 1, so
            // month 36 reads 25.
            if (iDuree % 12 == 0 && GestionListeValeur.ObtenirElement(colRetraitVU, ((iDuree - 1) / 12 * 12 + 1)) != 0 && GestionListeValeur.ObtenirElement(colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU, iDuree) > 0)
            {
                fraisRachatFinAnneeValeurCalculee = _formulesGlobale.FraisRachatRetraitVU(GestionListeValeur.ObtenirElement(colRetraitBrutVU, iDuree), GestionListeValeur.ObtenirElement(pourcentageFraisRachatFonds, iDuree), valeurUniteTaux);
            }
            colFraisRachatRetraitVU.Elements.Add(fraisRachatFinAnneeValeurCalculee);
            return colFraisRachatRetraitVU;
        }

        /// <summary>
        /// Yearly view for scenario 1 taking month 12k of the withdrawal surrender charge; null for
        /// other scenarios.
        /// </summary>
        public IColonne FraisRachatRetraitVUCumulAnnuel(IColonne colFraisRachatRetraitVU, IProjectionGlobaleContext context)
        {
            IColonne fraisRachatFinAnneeCumulatifAnnuel = null;
            if (context.ScenarioEnCours == 1)
            {
                fraisRachatFinAnneeCumulatifAnnuel = CreerColonneSiInexistante(fraisRachatFinAnneeCumulatifAnnuel, "FraisRachatRetraitVUCumulAnnuel", context.ScenarioEnCours);

                // i is set once to the bound and annee runs from 1 up to it.
                for (int i = System.Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU), annee = 1; annee <= i; annee++)
                {
                    decimal fraisRachatFinAnneeCalculee = 0m;
                    // Years past the current scenario's lapse year stay 0.
                    if (annee <= ObtenirElement(context.Durees.DureeLapse, context.ScenarioEnCours))
                    {
                        fraisRachatFinAnneeCalculee = _formulesGlobale.FraisRachatRetraitVUCumulAnnuel(GestionListeValeur.ObtenirElement(colFraisRachatRetraitVU, 12 * annee));
                    }
                    fraisRachatFinAnneeCumulatifAnnuel.Elements.Add(fraisRachatFinAnneeCalculee);
                }
                context.Tableau.ColonneElements.Add(fraisRachatFinAnneeCumulatifAnnuel);
            }
            return fraisRachatFinAnneeCumulatifAnnuel;
        }

        /// <summary>
        /// Per-month step: the surrender charge on the closing fund of the month, used by
        /// ValeurDeRachatDuFondsVU.
        /// </summary>
        public IColonne FraisRachatVU(IColonne colFraisRachatVU, int iDuree, IColonne colFondsAccumuleFinVU, System.Collections.Generic.List<decimal> pourcentageFraisRachatFonds, decimal valeurUniteTaux, IProjectionGlobaleContext context)
        {
            colFraisRachatVU = CreerColonneSiInexistante(colFraisRachatVU, "FraisRachatVU", context.ScenarioEnCours);
            decimal fraisRachatFonds = _formulesGlobale.FraisRachatVU(GestionListeValeur.ObtenirElement(colFondsAccumuleFinVU, iDuree), GestionListeValeur.ObtenirElement(pourcentageFraisRachatFonds, iDuree), valeurUniteTaux);
            colFraisRachatVU.Elements.Add(fraisRachatFonds);
            return colFraisRachatVU;
        }

        /// <summary>
        /// Yearly view for scenario 1 taking month 12k of the surrender charge, zeroed past the
        /// scenario's lapse year; null for other scenarios.
        /// </summary>
        public IColonne FraisRachatVUCumulAnnuel(IColonne colFraisRachatVU, IProjectionGlobaleContext context)
        {
            IColonne fraisRachatCumulatifAnnuel = null;
            if (context.ScenarioEnCours == 1)
            {
                fraisRachatCumulatifAnnuel = CreerColonneSiInexistante(fraisRachatCumulatifAnnuel, "FraisRachatVUCumulAnnuel", context.ScenarioEnCours);

                for (int i = System.Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU), annee = 1; annee <= i; annee++)
                {
                    decimal fraisRachatCalculee = 0m;
                    if (annee <= ObtenirElement(context.Durees.DureeLapse, context.ScenarioEnCours))
                    {
                        fraisRachatCalculee = _formulesGlobale.FraisRachatVUCumulAnnuel(GestionListeValeur.ObtenirElement(colFraisRachatVU, 12 * annee));
                    }
                    fraisRachatCumulatifAnnuel.Elements.Add(fraisRachatCalculee);
                }
                context.Tableau.ColonneElements.Add(fraisRachatCumulatifAnnuel);
            }
            return fraisRachatCumulatifAnnuel;
        }

        /// <summary>
        /// Scenario 1 only: the tax on the withdrawal and on the transfer to CT of the same month,
        /// combined by the formula service.
        /// </summary>
        public IColonne ImpotSurRetraitEtOuTransfertVersCTVU(IColonne colImpotSurRetraitEtOuTransfertVersCTVU, int iDuree, IColonne colImpotSurRetraitVU, IColonne colImpotSurTransfertCTVU, IProjectionGlobaleContext context)
        {
            // Other scenarios return the incoming column as it came.
            if (context.ScenarioEnCours == 1)
            {
                colImpotSurRetraitEtOuTransfertVersCTVU = CreerColonneSiInexistante(colImpotSurRetraitEtOuTransfertVersCTVU, "ImpotSurRetraitEtOuTransfertVersCTVU", context.ScenarioEnCours);
                decimal impotSurRetraitEtOuTransfertVersCTVU = _formulesGlobale.ImpotSurRetraitEtOuTransfertVersCTVU(GestionListeValeur.ObtenirElement(colImpotSurRetraitVU, iDuree), GestionListeValeur.ObtenirElement(colImpotSurTransfertCTVU, iDuree));
                colImpotSurRetraitEtOuTransfertVersCTVU.Elements.Add(impotSurRetraitEtOuTransfertVersCTVU);
            }
            return colImpotSurRetraitEtOuTransfertVersCTVU;
        }

        /// <summary>
        /// Yearly sum for scenario 1 of the monthly withdrawal and transfer tax, 12 months per
        /// year; null for other scenarios.
        /// </summary>
        public IColonne ImpotSurRetraitEtOuTransfertVersCTVUCumulAnnuel(IColonne colImpotSurRetraitEtOuTransfertVersCTVU, IProjectionGlobaleContext context)
        {
            IColonne impotSurRetraitEtOuTransfertVersCTVUCumulAnnuel = null;
            if (context.ScenarioEnCours == 1)
            {
                impotSurRetraitEtOuTransfertVersCTVUCumulAnnuel = CreerColonneSiInexistante(impotSurRetraitEtOuTransfertVersCTVUCumulAnnuel, "ImpotSurRetraitEtOuTransfertVersCTVUCumulAnnuel", context.ScenarioEnCours);

                // The bound is fixed once, before the first year.
                for (int i = System.Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU), annee = 1; annee <= i; annee++)
                {
                    // Year 2 adds months 13 to 24.
                    var premierePeriode = 12 * (annee - 1) + 1;
                    var dernierePeriode = 12 * annee;
                    decimal valeur = 0m;
                    for (int iDuree = premierePeriode; iDuree <= dernierePeriode; iDuree++)
                    {
                        valeur += GestionListeValeur.ObtenirElement(colImpotSurRetraitEtOuTransfertVersCTVU, iDuree);
                    }
                    impotSurRetraitEtOuTransfertVersCTVUCumulAnnuel.Elements.Add(valeur);
                }
                context.Tableau.ColonneElements.Add(impotSurRetraitEtOuTransfertVersCTVUCumulAnnuel);
            }
            return impotSurRetraitEtOuTransfertVersCTVUCumulAnnuel;
        }

        /// <summary>
        /// Scenario 1 only: the tax on a withdrawal, computed at a year end with a nonzero
        /// withdrawal for that year and a positive surrender value before withdrawal.
        /// </summary>
        public IColonne ImpotSurRetraitVU(IColonne colImpotSurRetraitVU, int iDuree, IColonne colRetraitVU, IColonne colMontantImposableSurRetraitVU, IColonne colTauxImpositionVU, IColonne colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU, IProjectionGlobaleContext context)
        {
            if (context.ScenarioEnCours == 1)
            {
                colImpotSurRetraitVU = CreerColonneSiInexistante(colImpotSurRetraitVU, "ImpotSurRetraitVU", context.ScenarioEnCours);
                decimal impotSurRetraitValeur = 0m;
                if (iDuree % 12 == 0 && GestionListeValeur.ObtenirElement(colRetraitVU, ((iDuree - 1) / 12 * 12 + 1)) != 0 && GestionListeValeur.ObtenirElement(colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU, iDuree) > 0)
                {
                    // The yearly tax rate is read at iDuree / 12, the number of the year ending
                    // this month: month 24 reads year 2.
                    impotSurRetraitValeur = _formulesGlobale.ImpotSurRetraitVU(GestionListeValeur.ObtenirElement(colMontantImposableSurRetraitVU, iDuree), GestionListeValeur.ObtenirElement(colTauxImpositionVU, iDuree / 12));
                }
                colImpotSurRetraitVU.Elements.Add(impotSurRetraitValeur);
            }
            return colImpotSurRetraitVU;
        }

        /// <summary>
        /// Scenario 1 only: monthly tax on CT interest, with the yearly tax rate of the year
        /// containing the month.
        /// </summary>
        public IColonne ImpotSurRevenuInteretCTVU(IColonne colImpotSurRevenuInteretCTVU, int iDuree, IColonne colTauxImpositionVU, IColonne colMontantImposableSurRevenuInteretCTVU, IProjectionGlobaleContext context)
        {
            if (context.ScenarioEnCours == 1)
            {
                colImpotSurRevenuInteretCTVU = CreerColonneSiInexistante(colImpotSurRevenuInteretCTVU, "ImpotSurRevenuInteretCTVU", context.ScenarioEnCours);
                // (iDuree - 1) / 12 + 1 maps month 13 to year 2 and month 12 to year 1.
                decimal impotSurRevenuInteret = _formulesGlobale.ImpotSurRevenuInteretCTVU(GestionListeValeur.ObtenirElement(colTauxImpositionVU, ((iDuree - 1) / 12 + 1)), GestionListeValeur.ObtenirElement(colMontantImposableSurRevenuInteretCTVU, iDuree));
                colImpotSurRevenuInteretCTVU.Elements.Add(impotSurRevenuInteret);
            }
            return colImpotSurRevenuInteretCTVU;
        }

        /// <summary>
        /// Yearly sum for scenario 1 of the monthly CT interest tax, 12 months per year; null for
        /// other scenarios.
        /// </summary>
        public IColonne ImpotSurRevenuInteretCTVUCumulAnnuel(IColonne colImpotSurRevenuInteretCTVU, IProjectionGlobaleContext context)
        {
            IColonne impotSurRevenuInteretCTVUCumulAnnuel = null;
            if (context.ScenarioEnCours == 1)
            {
                impotSurRevenuInteretCTVUCumulAnnuel = CreerColonneSiInexistante(impotSurRevenuInteretCTVUCumulAnnuel, "ImpotSurRevenuInteretCTVUCumulAnnuel", context.ScenarioEnCours);

                for (int i = System.Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU), annee = 1; annee <= i; annee++)
                {
                    var premierePeriode = 12 * (annee - 1) + 1;
                    var dernierePeriode = 12 * annee;
                    decimal valeur = 0m;
                    for (int iDuree = premierePeriode; iDuree <= dernierePeriode; iDuree++)
                    {
                        valeur += GestionListeValeur.ObtenirElement(colImpotSurRevenuInteretCTVU, iDuree);
                    }
                    impotSurRevenuInteretCTVUCumulAnnuel.Elements.Add(valeur);
                }
                context.Tableau.ColonneElements.Add(impotSurRevenuInteretCTVUCumulAnnuel);
            }
            return impotSurRevenuInteretCTVUCumulAnnuel;
        }

        /// <summary>
        /// Scenario 1 only: the tax on a transfer to CT, computed at year ends where the fund after
        /// withdrawal exceeds FondsMaxVU of the year's first month.
        /// </summary>
        public IColonne ImpotSurTransfertCTVU(IColonne colImpotSurTransfertCTVU, int iDuree, IColonne colFondsAccumuleApresRetraitAvantTransfertCTVU, IColonne colFondsMaxVU, IColonne colMontantImposableSurTransfertCTVU, IColonne colTauxImpositionVU, IProjectionGlobaleContext context)
        {
            if (context.ScenarioEnCours == 1)
            {
                colImpotSurTransfertCTVU = CreerColonneSiInexistante(colImpotSurTransfertCTVU, "ImpotSurTransfertCTVU", context.ScenarioEnCours);
                decimal impotSurTransfertValeurCalculee = 0m;
                // iDuree - 11 maps the year end back to the first month of the year, where
                // FondsMaxVU holds its value.
                if (iDuree % 12 == 0 && GestionListeValeur.ObtenirElement(colFondsAccumuleApresRetraitAvantTransfertCTVU, iDuree) > GestionListeValeur.ObtenirElement(colFondsMaxVU, iDuree - 11))
                {
                    // The tax rate is read at iDuree / 12, the year that ends this month.
                    impotSurTransfertValeurCalculee = _formulesGlobale.ImpotSurTransfertCTVU(GestionListeValeur.ObtenirElement(colMontantImposableSurTransfertCTVU, iDuree), GestionListeValeur.ObtenirElement(colTauxImpositionVU, iDuree / 12));
                }
                colImpotSurTransfertCTVU.Elements.Add(impotSurTransfertValeurCalculee);
            }
            return colImpotSurTransfertCTVU;
        }

        /// <summary>
        /// Scenario 1 only: total monthly tax from the withdrawal and transfer tax and the CT
        /// interest tax.
        /// </summary>
        public IColonne ImpotTotalVU(IColonne colImpotTotalVU, int iDuree, IColonne colImpotSurRetraitEtOuTransfertVersCTVU, IColonne colImpotSurRevenuInteretCTVU, IProjectionGlobaleContext context)
        {
            if (context.ScenarioEnCours == 1)
            {
                colImpotTotalVU = CreerColonneSiInexistante(colImpotTotalVU, "ImpotTotalVU", context.ScenarioEnCours);
                decimal impotTotal = _formulesGlobale.ImpotTotalVU(GestionListeValeur.ObtenirElement(colImpotSurRetraitEtOuTransfertVersCTVU, iDuree), GestionListeValeur.ObtenirElement(colImpotSurRevenuInteretCTVU, iDuree));
                colImpotTotalVU.Elements.Add(impotTotal);
            }
            return colImpotTotalVU;
        }

        /// <summary>
        /// Yearly sum for scenario 1 of the monthly total tax, 12 months per year; null for other
        /// scenarios.
        /// </summary>
        public IColonne ImpotTotalVUCumulAnnuel(IColonne colImpotTotalVU, IProjectionGlobaleContext context)
        {
            IColonne impotTotalVUCumulAnnuel = null;
            if (context.ScenarioEnCours == 1)
            {
                impotTotalVUCumulAnnuel = CreerColonneSiInexistante(impotTotalVUCumulAnnuel, "ImpotTotalVUCumulAnnuel", context.ScenarioEnCours);
               
                for (int i = System.Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU), annee = 1; annee <= i; annee++)
                {
                    var premierePeriode = 12 * (annee - 1) + 1;
                    var dernierePeriode = 12 * annee;
                    decimal valeur = 0m;
                    for (int iDuree = premierePeriode; iDuree <= dernierePeriode; iDuree++)
                    {
                        valeur += GestionListeValeur.ObtenirElement(colImpotTotalVU, iDuree);
                    }
                    impotTotalVUCumulAnnuel.Elements.Add(valeur);
                }
                context.Tableau.ColonneElements.Add(impotTotalVUCumulAnnuel);
            }
            return impotTotalVUCumulAnnuel;
        }

        /// <summary>
        /// Monthly total over all coverages of their MNARVU columns.
        /// </summary>
        public IColonne MNARTotalVU(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            IColonne mnarTotalVU = CreerColonneSiInexistante(null, "MNARTotalVU");
            var finProjectionEnMois = context.Durees.FinProjectionIllustrationVU * 12;
            var colonnesMNAR = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "MNARVU").ToArray();
            for (int iDuree = 1; iDuree <= finProjectionEnMois; iDuree++)
            {
                // The cast to decimal does not change the value, which is already decimal.
                var valeur = colonnesMNAR.Sum(x => (decimal)GestionListeValeur.ObtenirElement(x, iDuree));
                mnarTotalVU.Elements.Add(valeur);

            }
            context.Tableau.ColonneElements.Add(mnarTotalVU);
            return mnarTotalVU;
        }

        /// <summary>
        /// Yearly view of the MNAR total taking the first month of each year, up to scenario 1's
        /// lapse year or the projection end.
        /// </summary>
        public IColonne MNARTotalVUCumulAnnuel(IColonne colMNARTotalVU, IProjectionGlobaleContext context)
        {
            IColonne mnarTotalVUCumulAnnuel = CreerColonneSiInexistante(null, "MNARTotalVUCumulAnnuel");
            for (int i = System.Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU), annee = 1; annee <= i; annee++)
            {
                // 12 * (annee - 1) + 1 gives month 1 for year 1 and month 25 for year 3.
                decimal valeur = GestionListeValeur.ObtenirElement(colMNARTotalVU, 12 * (annee - 1) + 1);
                mnarTotalVUCumulAnnuel.Elements.Add(valeur);
            }
            context.Tableau.ColonneElements.Add(mnarTotalVUCumulAnnuel);
            return mnarTotalVUCumulAnnuel;
        }

        /// <summary>
        /// Layer column of the interpolation moments. Its length is the payment duration in years
        /// times 12 plus one, and only first months of years get a value.
        /// </summary>
        public IColonne MomentInterpolationPTEVU(IColonne colDureePaiementDotationPTEVU, IProjectionGlobaleContext context)
        {
            var colMomentInterpolationPTEVU = CreerColonneSiInexistante(null, nameColonne.MomentInterpolationPTEVU.ToString(), context.ScenarioEnCours, context.CoucheEnCours);
            // The cast to int applies to the read value before the product: a payment duration of
            // 5 gives 61 months.
            var nbPeriode = (int)colDureePaiementDotationPTEVU.ObtenirElement(1) * 12 + 1;

            for (int iPeriode = 1; iPeriode <= nbPeriode; iPeriode++)
            {
                var valeurCalculee = 0m;
                // With duration 5 the nonzero months are 1, 13, 25, 37, 49 and 61.
                if (iPeriode % 12 == 1) valeurCalculee = _formulesGlobale.MomentInterpolationPTEVU(iPeriode, colDureePaiementDotationPTEVU.ObtenirElement(1));
               colMomentInterpolationPTEVU.Elements.Add(valeurCalculee);
            }
            context.Tableau.ColonneElements.Add(colMomentInterpolationPTEVU);
            return colMomentInterpolationPTEVU;
        }

        /// <summary>
        /// Monthly total over all coverages of their MontantAssuranceVieVU columns. The ids come
        /// from the nameColonne enum names.
        /// </summary>
        public IColonne MontantAssuranceVieTotalVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var colMontantAssuranceVieTotalVU = CreerColonneSiInexistante(null, nameColonne.MontantAssuranceVieTotalVU.ToString());
            var nbPeriode = context.Durees.FinProjectionIllustrationVU * 12;
            // Coverage columns are matched on the enum member name, so they must be created with
            // that same name.
            var colEnfantsMontantAssuranceVieVUParCouverture = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == nameColonne.MontantAssuranceVieVU.ToString()).ToArray();
            for (int iDuree = 1; iDuree <= nbPeriode; iDuree++)
            {
                var valeurCalculee = colEnfantsMontantAssuranceVieVUParCouverture.Sum(x => x.ObtenirElement(iDuree)); 
                colMontantAssuranceVieTotalVU.Elements.Add(valeurCalculee);
            }
            context.Tableau.ColonneElements.Add(colMontantAssuranceVieTotalVU);
            return colMontantAssuranceVieTotalVU;
        }

        #region Section taxe projection globale

        /// <summary>
        /// Scenario 1 only: the taxable amount if the fund were fully surrendered, from the
        /// surrender value and the CBR on surrender of the same month.
        /// </summary>
        public IColonne MontantImposableFondsSiRachatTotalVU(IColonne colMontantImposableFondsSiRachatTotalVU, int iDuree,
            IColonne colValeurDeRachatDuFondsVU, IColonne colCBRRachatTotalVU, IProjectionGlobaleContext context)
        {
            // The comparison goes through the EnumScenario value instead of a literal scenario
            // number.
            if (context.ScenarioEnCours == (int)EnumScenario.Scenario1)
            {
                colMontantImposableFondsSiRachatTotalVU = CreerColonneSiInexistante(colMontantImposableFondsSiRachatTotalVU, nameColonne.MontantImposableFondsSiRachatTotalVU.ToString(), context.ScenarioEnCours);
                // Both CBRRachatTotalVU and ValeurDeRachatDuFondsVU must be filled for the month,
                // and both are only built in scenario 1 as well.
                var valeurCalculee = _formulesGlobale.MontantImposableFondsSiRachatTotalVU(colValeurDeRachatDuFondsVU.ObtenirElement(iDuree), colCBRRachatTotalVU.ObtenirElement(iDuree));
                colMontantImposableFondsSiRachatTotalVU.Elements.Add(valeurCalculee);
            }

            return colMontantImposableFondsSiRachatTotalVU;
        }

        /// <summary>
        /// Yearly view for scenario 1 taking month 12k of the taxable amount on full surrender;
        /// null for other scenarios.
        /// </summary>
        public IColonne MontantImposableFondsSiRachatTotalVUCumulAnnuel(IColonne colMontantImposableFondsSiRachatTotalVU, IProjectionGlobaleContext context)
        {
            IColonne colMontantImposableFondsSiRachatTotalVUCumulAnnuel = null;
            if (context.ScenarioEnCours == (int)EnumScenario.Scenario1)
            {
                colMontantImposableFondsSiRachatTotalVUCumulAnnuel =
                    CreerColonneSiInexistante(colMontantImposableFondsSiRachatTotalVUCumulAnnuel, nameColonne.MontantImposableFondsSiRachatTotalVUCumulAnnuel.ToString(), context.ScenarioEnCours);
                var iDureeMax = System.Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);
                for (int iDuree = 1; iDuree <= iDureeMax; iDuree++)
                {
                    // Year 4 reads month 48.
                    var valeurCalculee = _formulesGlobale.MontantImposableFondsSiRachatTotalVUCumulAnnuel(colMontantImposableFondsSiRachatTotalVU.ObtenirElement((iDuree) * 12));
                    colMontantImposableFondsSiRachatTotalVUCumulAnnuel.Elements.Add(valeurCalculee);
                }
                context.Tableau.ColonneElements.Add(colMontantImposableFondsSiRachatTotalVUCumulAnnuel);
            }

            return colMontantImposableFondsSiRachatTotalVUCumulAnnuel;
        }

        /// <summary>
        /// Yearly view of the total life amount taking the first month of each year, for every
        /// scenario, up to scenario 1's lapse year or the projection end.
        /// </summary>
        public IColonne MontantAssuranceVieTotalVUCumulAnnuel(IColonne colMontantAssuranceVieTotalVU, IProjectionGlobaleContext context)
        {
            var colMontantAssuranceVieTotalVUCumulAnnuel = CreerColonneSiInexistante(null, nameColonne.MontantAssuranceVieTotalVUCumulAnnuel.ToString());
            var iDureeMax = System.Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);
            for (int iDuree = 1; iDuree <= iDureeMax; iDuree++)
            {
                // (iDuree - 1) * 12 + 1 maps year 2 to month 13.
                var valeurCalculee = _formulesGlobale.MontantAssuranceVieTotalVUCumulAnnuel(colMontantAssuranceVieTotalVU.ObtenirElement((iDuree - 1) * 12 + 1));
                colMontantAssuranceVieTotalVUCumulAnnuel.Elements.Add(valeurCalculee);
            }
            context.Tableau.ColonneElements.Add(colMontantAssuranceVieTotalVUCumulAnnuel);
            return colMontantAssuranceVieTotalVUCumulAnnuel;
        }

        /// <summary>
        /// Scenario 1 only: taxable amount on the withdrawal and on the transfer to CT of the same
        /// month, combined by the formula service.
        /// </summary>
        public IColonne MontantImposableSurRetraitEtOuTransfertVersCTVU(IColonne colMontantImposableSurRetraitEtOuTransfertVersCTVU, int iDuree, IColonne colMontantImposableSurRetraitVU, IColonne colMontantImposableSurTransfertCTVU, IProjectionGlobaleContext context)
        {
            if (context.ScenarioEnCours == (int)EnumScenario.Scenario1)
            {
                colMontantImposableSurRetraitEtOuTransfertVersCTVU = CreerColonneSiInexistante(colMontantImposableSurRetraitEtOuTransfertVersCTVU, nameColonne.MontantImposableSurRetraitEtOuTransfertVersCTVU.ToString(), context.ScenarioEnCours);
                var valeurCalculee = _formulesGlobale.MontantImposableSurRetraitEtOuTransfertVersCTVU(colMontantImposableSurRetraitVU.ObtenirElement(iDuree), colMontantImposableSurTransfertCTVU.ObtenirElement(iDuree));
                colMontantImposableSurRetraitEtOuTransfertVersCTVU.Elements.Add(valeurCalculee);
            }

            return colMontantImposableSurRetraitEtOuTransfertVersCTVU;
        }

        /// <summary>
        /// Yearly sum for scenario 1 of the monthly taxable amounts, 12 months per year, passed
        /// through the formula service; null for other scenarios.
        /// </summary>
        public IColonne MontantImposableSurRetraitEtOuTransfertVersCTVUCumulAnnuel(IColonne colMontantImposableSurRetraitEtOuTransfertVersCTVU, IProjectionGlobaleContext context)
        {
            IColonne colMontantImposableSurRetraitEtOuTransfertVersCTVUCumulAnnuel = null;
            if (context.ScenarioEnCours == (int)EnumScenario.Scenario1)
            {
                colMontantImposableSurRetraitEtOuTransfertVersCTVUCumulAnnuel =
                    CreerColonneSiInexistante(colMontantImposableSurRetraitEtOuTransfertVersCTVUCumulAnnuel, nameColonne.MontantImposableSurRetraitEtOuTransfertVersCTVUCumulAnnuel.ToString(), context.ScenarioEnCours);
                var iDureeMax = System.Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);
                for (int iDuree = 1; iDuree <= iDureeMax; iDuree++)
                {
                    var firstMonth = (iDuree - 1) * 12 + 1;
                    var lastMonth = iDuree * 12;
                    var cumulTotal = 0m;
                    for (int month = firstMonth; month <= lastMonth; month++)
                    {
                        cumulTotal += colMontantImposableSurRetraitEtOuTransfertVersCTVU.ObtenirElement(month);
                    }
                    // The formula receives the finished 12-month sum, not each month.
                    var valeurCalculee = _formulesGlobale.MontantImposableSurRetraitEtOuTransfertVersCTVUCumulAnnuel(cumulTotal);
                    colMontantImposableSurRetraitEtOuTransfertVersCTVUCumulAnnuel.Elements.Add(valeurCalculee);
                }

                context.Tableau.ColonneElements.Add(colMontantImposableSurRetraitEtOuTransfertVersCTVUCumulAnnuel);
            }

            return colMontantImposableSurRetraitEtOuTransfertVersCTVUCumulAnnuel;
        }

        /// <summary>
        /// Per-month step for the taxable part of a withdrawal, computed only at a year end with a
        /// nonzero withdrawal for that year and a positive surrender value before withdrawal.
        /// </summary>
        public IColonne MontantImposableSurRetraitVU(IColonne colMontantImposableSurRetraitVU, int iDuree, IColonne colRetraitVU, IColonne colDispositionRetraitVU, IColonne colCBRDispositionRetraitVU, IColonne colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU, IProjectionGlobaleContext context)
        {
            colMontantImposableSurRetraitVU = CreerColonneSiInexistante(colMontantImposableSurRetraitVU, nameColonne.MontantImposableSurRetraitVU.ToString(), context.ScenarioEnCours);
            var valeurCalculee = 0m;
            // The same test as the withdrawal disposition and CBR, so the taxable amount is
            // nonzero only in the months where those two are computed.
            if (iDuree % 12 == 0 && colRetraitVU.ObtenirElement((iDuree - 1) / 12 * 12 + 1) != 0 && colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU.ObtenirElement(iDuree) > 0)
            {
                valeurCalculee = _formulesGlobale.MontantImposableSurRetraitVU(colDispositionRetraitVU.ObtenirElement(iDuree), colCBRDispositionRetraitVU.ObtenirElement(iDuree));
            }

            colMontantImposableSurRetraitVU.Elements.Add(valeurCalculee);

            return colMontantImposableSurRetraitVU;
        }

        /// <summary>
        /// Scenario 1 only: monthly taxable CT interest. It is taken from the change in the CT fund
        /// after the flows of the month.
        /// </summary>
        public IColonne MontantImposableSurRevenuInteretCTVU(IColonne colMontantImposableSurRevenuInteretCTVU, int iDuree, IColonne colFondsAccumuleCTVU, IColonne colVersementDeBaseDansCTVU, IColonne colVersementForfaitaireDansCTVU, IColonne colTransfertPoliceVersCTVU, IColonne colVersementCTVersPoliceVU, IProjectionGlobaleContext context)
        {
            if (context.ScenarioEnCours == (int)EnumScenario.Scenario1)
            {
                colMontantImposableSurRevenuInteretCTVU = CreerColonneSiInexistante(colMontantImposableSurRevenuInteretCTVU, nameColonne.MontantImposableSurRevenuInteretCTVU.ToString(), context.ScenarioEnCours);
                decimal valeurCalculee;
                // Month 1 has no previous balance and uses its own formula.
                if (iDuree == 1)
                {
                    valeurCalculee = _formulesGlobale.MontantImposableSurRevenuInteretCTVUDuree1(colFondsAccumuleCTVU.ObtenirElement(iDuree), colVersementDeBaseDansCTVU.ObtenirElement(iDuree), colVersementForfaitaireDansCTVU.ObtenirElement(iDuree), colTransfertPoliceVersCTVU.ObtenirElement(iDuree), colVersementCTVersPoliceVU.ObtenirElement(iDuree));
                }
                else
                {
                    // Later months also pass the CT fund of the previous month, so
                    // FondsAccumuleCTVU must be filled through iDuree.
                    valeurCalculee = _formulesGlobale.MontantImposableSurRevenuInteretCTVU(colFondsAccumuleCTVU.ObtenirElement(iDuree), colFondsAccumuleCTVU.ObtenirElement(iDuree - 1), colVersementDeBaseDansCTVU.ObtenirElement(iDuree), colVersementForfaitaireDansCTVU.ObtenirElement(iDuree), colTransfertPoliceVersCTVU.ObtenirElement(iDuree), colVersementCTVersPoliceVU.ObtenirElement(iDuree));
                }
                colMontantImposableSurRevenuInteretCTVU.Elements.Add(valeurCalculee);
            }

            return colMontantImposableSurRevenuInteretCTVU;
        }

        /// <summary>
        /// Yearly sum for scenario 1 of the monthly taxable CT interest, passed through the formula
        /// service; null for other scenarios.
        /// </summary>
        public IColonne MontantImposableSurRevenuInteretCTVUCumulAnnuel(IColonne colMontantImposableSurRevenuInteretCTVU, IProjectionGlobaleContext context)
        {
            IColonne colMontantImposableSurRevenuInteretCTVUCumulAnnuel = null;
            if (context.ScenarioEnCours == (int)EnumScenario.Scenario1)
            {
                colMontantImposableSurRevenuInteretCTVUCumulAnnuel =
                    CreerColonneSiInexistante(colMontantImposableSurRevenuInteretCTVUCumulAnnuel, nameColonne.MontantImposableSurRevenuInteretCTVUCumulAnnuel.ToString(), context.ScenarioEnCours);
                var iDureeMax = System.Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);
                for (int iDuree = 1; iDuree <= iDureeMax; iDuree++)
                {
                    var firstMonth = (iDuree - 1) * 12 + 1;
                    var lastMonth = iDuree * 12;
                    var cumulTotal = 0m;
                    for (int month = firstMonth; month <= lastMonth; month++)
                    {
                        cumulTotal += colMontantImposableSurRevenuInteretCTVU.ObtenirElement(month);
                    }
                    var valeurCalculee = _formulesGlobale.MontantImposableSurRevenuInteretCTVUCumulAnnuel(cumulTotal);
                    colMontantImposableSurRevenuInteretCTVUCumulAnnuel.Elements.Add(valeurCalculee);
                }

                context.Tableau.ColonneElements.Add(colMontantImposableSurRevenuInteretCTVUCumulAnnuel);
            }

            return colMontantImposableSurRevenuInteretCTVUCumulAnnuel;
        }

        /// <summary>
        /// Per-month step for the taxable part of a transfer to CT, under the same year-end and
        /// fund limit test as the transfer itself.
        /// </summary>
        public IColonne MontantImposableSurTransfertCTVU(IColonne colMontantImposableSurTransfertCTVU, int iDuree, IColonne colFondsAccumuleApresRetraitAvantTransfertCTVU, IColonne colFondsMaxVU, IColonne colTransfertPoliceVersCTVU, IColonne colCBRDispositionTransfertCTVU, IProjectionGlobaleContext context)
        {
            colMontantImposableSurTransfertCTVU = CreerColonneSiInexistante(colMontantImposableSurTransfertCTVU, nameColonne.MontantImposableSurTransfertCTVU.ToString(), context.ScenarioEnCours);
            var valeurCalculee = 0m;
            if (iDuree % 12 == 0 && colFondsAccumuleApresRetraitAvantTransfertCTVU.ObtenirElement(iDuree) > colFondsMaxVU.ObtenirElement(iDuree - 11))
            {
                valeurCalculee = _formulesGlobale.MontantImposableSurTransfertCTVU(colTransfertPoliceVersCTVU.ObtenirElement(iDuree), colCBRDispositionTransfertCTVU.ObtenirElement(iDuree));
            }

            colMontantImposableSurTransfertCTVU.Elements.Add(valeurCalculee);

            return colMontantImposableSurTransfertCTVU;
        }

        /// <summary>
        /// Per-month step: the tax on the CT-to-policy payment of the month, from the tax rate and
        /// the rate unit value.
        /// </summary>
        public IColonne MontantTaxeSurVersementCTVersPoliceVU(IColonne colMontantTaxeSurVersementCTVersPoliceVU, int iDuree, decimal tauxTaxe, decimal valeurUniteTaux, IColonne colVersementCTVersPoliceVU, IProjectionGlobaleContext context)
        {
            colMontantTaxeSurVersementCTVersPoliceVU = CreerColonneSiInexistante(colMontantTaxeSurVersementCTVersPoliceVU, nameColonne.MontantTaxeSurVersementCTVersPoliceVU.ToString(), context.ScenarioEnCours);
            var valeurCalculee =
                _formulesGlobale.MontantTaxeSurVersementCTVersPoliceVU(tauxTaxe, valeurUniteTaux, colVersementCTVersPoliceVU.ObtenirElement(iDuree));

            colMontantTaxeSurVersementCTVersPoliceVU.Elements.Add(valeurCalculee);

            return colMontantTaxeSurVersementCTVersPoliceVU;
        }

        /// <summary>
        /// Per-month step: tax on the base deposit into the policy. The deposit mode picks the
        /// base: the COI deduction to cover, or the base deposit into the policy. Any other mode
        /// appends 0.
        /// </summary>
        public IColonne MontantTaxeSurVersementDeBasePoliceVU(IColonne colMontantTaxeSurVersementDeBasePoliceVU, int iDuree, decimal tauxTaxe, decimal valeurUniteTaux, int modeDepot, int dureeFinDepot, IColonne colDeductionCOIAComblerTotalVU, IColonne colVersementDeBaseDansPoliceVU, IProjectionGlobaleContext context)
        {
            colMontantTaxeSurVersementDeBasePoliceVU = CreerColonneSiInexistante(colMontantTaxeSurVersementDeBasePoliceVU, nameColonne.MontantTaxeSurVersementDeBasePoliceVU.ToString(), context.ScenarioEnCours);
            var valeurCalculee = 0m;
            // The mode is compared with the ProfilVersementPariodique codes.
            if (modeDepot == (int)ProfilVersementPariodique.Selon_montant_COIA)
            {
                valeurCalculee =
                    _formulesGlobale.MontantTaxeSurVersementDeBasePoliceVUMinimumAnnuel(tauxTaxe, valeurUniteTaux, colDeductionCOIAComblerTotalVU.ObtenirElement(iDuree));
            }
            else if (modeDepot == (int)ProfilVersementPariodique.Specifie)
            {
                // In the specified mode the tax follows the base deposit actually placed in the
                // policy for the month.
                valeurCalculee = _formulesGlobale.MontantTaxeSurVersementDeBasePoliceVUSpecifie(tauxTaxe, valeurUniteTaux, colVersementDeBaseDansPoliceVU.ObtenirElement(iDuree));
            }

            colMontantTaxeSurVersementDeBasePoliceVU.Elements.Add(valeurCalculee);

            return colMontantTaxeSurVersementDeBasePoliceVU;
        }

        /// <summary>
        /// Per-month step: the tax on the lump sum paid into the policy that month.
        /// </summary>
        public IColonne MontantTaxeSurVersementForfaitairePoliceVU(IColonne colMontantTaxeSurVersementForfaitairePoliceVU, int iDuree, decimal tauxTaxe, decimal valeurUniteTaux, IColonne colVersementForfaitaireDansPoliceVU, IProjectionGlobaleContext context)
        {
            colMontantTaxeSurVersementForfaitairePoliceVU = CreerColonneSiInexistante(colMontantTaxeSurVersementForfaitairePoliceVU, nameColonne.MontantTaxeSurVersementForfaitairePoliceVU.ToString(), context.ScenarioEnCours);
            var valeurCalculee =
                _formulesGlobale.MontantTaxeSurVersementForfaitairePoliceVU(tauxTaxe, valeurUniteTaux, colVersementForfaitaireDansPoliceVU.ObtenirElement(iDuree));

            colMontantTaxeSurVersementForfaitairePoliceVU.Elements.Add(valeurCalculee);

            return colMontantTaxeSurVersementForfaitairePoliceVU;
        }

        /// <summary>
        /// Monthly column of the tax on the minimum annual deposit, computed from the COI deduction
        /// to cover, with no scenario suffix.
        /// </summary>
        public IColonne MontantTaxeSurVersementMinimumAnnuelVU(decimal tauxTaxe, decimal valeurUniteTaux, IColonne colDeductionCOIAComblerTotalVU, IProjectionGlobaleContext context)
        {
            var colMontantTaxeSurVersementMinimumAnnuelVU = CreerColonneSiInexistante(null, nameColonne.MontantTaxeSurVersementMinimumAnnuelVU.ToString());
            var nbPeriode = context.Durees.FinProjectionIllustrationVU * 12;
            for (int iPeriode = 1; iPeriode <= nbPeriode; iPeriode++)
            {
                var valeurCalculee =
                    _formulesGlobale.MontantTaxeSurVersementMinimumAnnuelVU(tauxTaxe, valeurUniteTaux, colDeductionCOIAComblerTotalVU.ObtenirElement(iPeriode));
                colMontantTaxeSurVersementMinimumAnnuelVU.Elements.Add(valeurCalculee);
            }

            context.Tableau.ColonneElements.Add(colMontantTaxeSurVersementMinimumAnnuelVU);

            return colMontantTaxeSurVersementMinimumAnnuelVU;
        }

        /// <summary>
        /// Per-month step adding the three deposit taxes of the month (base deposit, lump sum, CT
        /// payment) through the formula service; the accumulated fund reads the result.
        /// </summary>
        public IColonne MontantTaxeTotalVU(IColonne colMontantTaxeTotalVU, int iDuree, IColonne colMontantTaxeSurVersementDeBasePoliceVU, IColonne colMontantTaxeSurVersementForfaitairePoliceVU, IColonne colMontantTaxeSurVersementCTVersPoliceVU, IProjectionGlobaleContext context)
        {
            colMontantTaxeTotalVU = CreerColonneSiInexistante(colMontantTaxeTotalVU, nameColonne.MontantTaxeTotalVU.ToString(), context.ScenarioEnCours);
            var valeurCalculee = _formulesGlobale.MontantTaxeTotalVU(colMontantTaxeSurVersementDeBasePoliceVU.ObtenirElement(iDuree), colMontantTaxeSurVersementForfaitairePoliceVU.ObtenirElement(iDuree), colMontantTaxeSurVersementCTVersPoliceVU.ObtenirElement(iDuree));

            colMontantTaxeTotalVU.Elements.Add(valeurCalculee);

            return colMontantTaxeTotalVU;
        }

        /// <summary>
        /// Yearly sum for scenario 1 of the monthly total tax; null for other scenarios.
        /// </summary>
        public IColonne MontantTaxeTotalVUCumulAnnuel(IColonne colMontantTaxeTotalVU, IProjectionGlobaleContext context)
        {
            IColonne colMontantTaxeTotalVUCumulAnnuel = null;
            if (context.ScenarioEnCours == (int)EnumScenario.Scenario1)
            {
                colMontantTaxeTotalVUCumulAnnuel = CreerColonneSiInexistante(colMontantTaxeTotalVUCumulAnnuel, nameColonne.MontantTaxeTotalVUCumulAnnuel.ToString(), context.ScenarioEnCours);
                var iDureeMax = System.Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);
                for (int iDuree = 1; iDuree <= iDureeMax; iDuree++)
                {
                    var firstMonth = (iDuree - 1) * 12 + 1;
                    var lastMonth = iDuree * 12;
                    var cumulTotal = 0m;
                    for (int month = firstMonth; month <= lastMonth; month++)
                    {
                        cumulTotal += colMontantTaxeTotalVU.ObtenirElement(month);
                    }
                    // The plain 12-month sum is stored with no formula applied.
                    var valeurCalculee = cumulTotal;
                    colMontantTaxeTotalVUCumulAnnuel.Elements.Add(valeurCalculee);
                }
                context.Tableau.ColonneElements.Add(colMontantTaxeTotalVUCumulAnnuel);
            }

            return colMontantTaxeTotalVUCumulAnnuel;
        }
       
        #endregion

    // <summary>
    // Classe contenant les méthodes de calcul des colonnes de la projection globale
    // </summary>
        #region Méthodes publiques

        /// <summary>
        /// Calcul de la colonne Portion1FMax250VU
        /// </summary>
        /// <returns></returns>
        public IColonne Portion1FMax250VU(IColonne colPortion1FMax250VU,
            int iDuree,
            IColonne colFondsAccumulePoliceApresTestVU,
            IColonne colReserveTheoriqueTotaleVU,
            IProjectionGlobaleContext context)
        {
            // Per-month step, nonzero only in first months of years from month 109. It combines
            // the after-test fund of 25 months earlier with the total reserve one year ahead.
            colPortion1FMax250VU = CreerColonneSiInexistante(colPortion1FMax250VU, "Portion1FMax250VU", context.ScenarioEnCours);

            decimal be = 0;

            // iDuree > 97 with iDuree % 12 == 1 first holds at month 109.
            if (iDuree % 12 == 1 && iDuree > 97)
            {
                // At month 109 the fund is read at month 84 and the reserve at month 121.
                be = _formulesGlobale.Portion1FMax250VU(ObtenirElement(colFondsAccumulePoliceApresTestVU, iDuree - 25),
                    ObtenirElement(colReserveTheoriqueTotaleVU, iDuree + 12));
            }
            colPortion1FMax250VU.Elements.Add(be);

            return colPortion1FMax250VU;
        }

        /// <summary>
        /// Calcul de la colonne Portion2FMax250VU
        /// </summary>
        /// <returns></returns>
        public IColonne Portion2FMax250VU(IColonne colPortion2FMax250VU,
            int iDuree,
            IColonne colFondsMaxRespectantPTEVU,
            IColonne colFondsMaxRespectant8PctVU,
            IColonne colReserveTheoriqueTotaleVU,
            IProjectionGlobaleContext context)
        {
            // Per-month step, nonzero only in first months from month 109. It combines the PTE and
            // 8 percent limits of the month with the total reserve one year ahead.
            colPortion2FMax250VU = CreerColonneSiInexistante(colPortion2FMax250VU, "Portion2FMax250VU", context.ScenarioEnCours);

            decimal be = 0m;

            if (iDuree % 12 == 1 && iDuree > 97)
            {
                // Both limits are read at the same first month, so their steps must run before
                // this one.
                be = _formulesGlobale.Portion2FMax250VU(ObtenirElement(colFondsMaxRespectantPTEVU, iDuree),
                    ObtenirElement(colFondsMaxRespectant8PctVU, iDuree),
                    ObtenirElement(colReserveTheoriqueTotaleVU, iDuree + 12));
            }
            colPortion2FMax250VU.Elements.Add(be);

            return colPortion2FMax250VU;
        }

        /// <summary>
        /// Calcul de la colonne Portion3FMax250VU
        /// </summary>
        /// <returns></returns>
        public IColonne Portion3FMax250VU(IColonne colPortion3FMax250VU,
            int iDuree,
            IColonne colMontantAssuranceVieTotalVU,
            List<IColonne> colsTauxReservePTEVU,
            IColonne colReserveTheoriqueTotaleVU,
            IProjectionGlobaleContext context)
        {
            // Per-month step, nonzero only in first months from month 109. It combines the total
            // life amount of the month with layer 1's reserve rate and the total reserve, both one
            // year ahead.
            colPortion3FMax250VU = CreerColonneSiInexistante(colPortion3FMax250VU, "Portion3FMax250VU", context.ScenarioEnCours);

            decimal be = 0m;

            if (iDuree % 12 == 1 && iDuree > 97)
            {
                // Only the first layer's rate column is used; First throws if the list is empty.
                IColonne colTauxReservePTEVU = colsTauxReservePTEVU.First();
                be = _formulesGlobale.Portion3FMax250VU(ObtenirElement(colMontantAssuranceVieTotalVU, iDuree),
                    ObtenirElement(colTauxReservePTEVU, iDuree + 12),
                    ObtenirElement(colReserveTheoriqueTotaleVU, iDuree + 12));
            }
            colPortion3FMax250VU.Elements.Add(be);

            return colPortion3FMax250VU;
        }

        /// <summary>
        /// Calcul de la colonne Prime commissionable de la projection globale
        /// </summary>
        public IColonne PrimeCommissionableVU(IColonne colVersementDeBaseDansPoliceVUCumulAnnuel,
            IColonne colVersementForfaitaireDansPoliceVUCumulAnnuel,
            IColonne colDeductionMensuelleCOICouverturePourCommissionTotalVUCumulAnnuel,
            IProjectionGlobaleContext context)
        {
            // Single-element column built from the first yearly values of base deposits, lump sums
            // and the COI deduction for commission. CommissionDepotPoliceVU reads it.
            var colonne = CreerColonneSiInexistante(null, "PrimeCommissionableVU");

            // A loop with max = 1 runs once.
            for (int iDuree1 = 1, max = 1; iDuree1 <= max; iDuree1++)
            {
                decimal valeur = _formulesGlobale.PrimeCommissionableVU(
                    ObtenirElement(colVersementDeBaseDansPoliceVUCumulAnnuel, iDuree1),
                    ObtenirElement(colVersementForfaitaireDansPoliceVUCumulAnnuel, iDuree1),
                    ObtenirElement(colDeductionMensuelleCOICouverturePourCommissionTotalVUCumulAnnuel, iDuree1));

                colonne.Elements.Add(valeur);
            }
            context.Tableau.ColonneElements.Add(colonne);

            return colonne;
        }

        /// <summary>
        /// Calcule la colonne de la prime maximale annuelle VU
        /// </summary>
        /// <returns></returns>
        public IColonne PrimeMaximaleAnnuelleVU(IColonne colPrimeMaximaleAnnuelleVU,
            int iDuree,
            IColonne colTempCompteurEspaceDisponiblePourDepotPoliceAnnuelVU,
            IColonne colFondsMaxVU,
            IColonne colValeurCumuleeAnnuelleDeductionCOICouvertureTotaleVUCumulAnnuel,
            IColonne colFondsAccumuleFinVU,
            List<decimal> tauxRendementAnnuelPrimeMaxVU,
            decimal tauxTaxe,
            decimal valeurUniteTaux,
            IProjectionGlobaleContext context)
        {
            // Per-month step for the maximum annual premium. It is computed in month 1 and in each
            // first month of a year. It also writes its value into the temporary counter column
            // for the month, whose value the deposit split steps read for that month.
            colPrimeMaximaleAnnuelleVU = CreerColonneSiInexistante(colPrimeMaximaleAnnuelleVU, "PrimeMaximaleAnnuelleVU", context.ScenarioEnCours);
            decimal primeMax = 0;
            // Month 1 reads the yearly COI accumulation and the yearly return both at year 1.
            if (iDuree == 1)
            {
                primeMax = _formulesGlobale.PrimeMaximaleAnnuelleVUDuree1(
                    ObtenirElement(colFondsMaxVU, iDuree),
                    ObtenirElement(colValeurCumuleeAnnuelleDeductionCOICouvertureTotaleVUCumulAnnuel, ((iDuree - 1) / 12) + 1),
                    ObtenirElement(tauxRendementAnnuelPrimeMaxVU, iDuree),
                    tauxTaxe,
                    valeurUniteTaux);
            }
            else if (iDuree % 12 == 1)
            {
                // Later first months also use the closing fund of the month before: month 13 reads
                // month 12. The COI accumulation and the return rate are taken for the year
                // (iDuree - 1) / 12 + 1, so year 2 for month 13.
                primeMax = _formulesGlobale.PrimeMaximaleAnnuelleVUMod12(
                    ObtenirElement(colFondsMaxVU, iDuree),
                    ObtenirElement(colValeurCumuleeAnnuelleDeductionCOICouvertureTotaleVUCumulAnnuel, ((iDuree - 1) / 12) + 1),
                    ObtenirElement(colFondsAccumuleFinVU, iDuree - 1),
                    ObtenirElement(tauxRendementAnnuelPrimeMaxVU, ((iDuree - 1) / 12) + 1),
                    tauxTaxe,
                    valeurUniteTaux);
            }
            // Months that are not first months append 0.
            colPrimeMaximaleAnnuelleVU.Elements.Add(primeMax);
            // The counter gets the same value as the column, 0 outside first months. The temporary
            // column must be non-null, otherwise MettreAJourElement throws ArgumentException.
            MettreAJourElement(colTempCompteurEspaceDisponiblePourDepotPoliceAnnuelVU, iDuree, primeMax);

            return colPrimeMaximaleAnnuelleVU;
        }

        /// <summary>
        /// Calcul la colonne PrimeMaximaleAnnuelleVU Cumul Annuel
        /// </summary>
        /// <returns></returns>
        public IColonne PrimeMaximaleAnnuelleVUCumulAnnuel(IColonne colPrimeMaximaleAnnuelleVU, IProjectionGlobaleContext context)
        {
            // Yearly sum for scenario 1 of the monthly maximum premium; since only first months
            // are nonzero, each year's sum equals its first-month value. Null for other scenarios.
            IColonne colonne = null;
            if (context.ScenarioEnCours == 1)
            {
                colonne = CreerColonneSiInexistante(colonne, "PrimeMaximaleAnnuelleVUCumulAnnuel", context.ScenarioEnCours);

                // The bound is computed once in the loop initializer, alongside iDuree.
                for (int iDuree = 1, max = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU); iDuree <= max; iDuree++)
                {
                    int iDureeDebutAnnee = 12 * (iDuree - 1) + 1;
                    int iDureeFinAnnee = 12 * iDuree;

                    decimal somme = 0;
                    for (int iDureeMois = iDureeDebutAnnee; iDureeMois <= iDureeFinAnnee; iDureeMois++)
                    {
                        somme += ObtenirElement(colPrimeMaximaleAnnuelleVU, iDureeMois);
                    }

                    colonne.Elements.Add(somme);
                }

                context.Tableau.ColonneElements.Add(colonne);
            }

            return colonne;
        }

        /// <summary>
        /// Calcul la colonne PrimeMaximaleMensuelleVUCumulAnnuel
        /// </summary>
        /// <returns></returns>
        public IColonne PrimeMaximaleMensuelleVUCumulAnnuel(IColonne colPrimeMaximaleAnnuelleVUCumulAnnuel, IProjectionGlobaleContext context)
        {
            // Single-element column for scenario 1, derived from the first yearly maximum premium;
            // null for other scenarios.
            IColonne colonne = null;
            if (context.ScenarioEnCours == 1)
            {
                colonne = CreerColonneSiInexistante(colonne, "PrimeMaximaleMensuelleVUCumulAnnuel", context.ScenarioEnCours);

                // One iteration only: just year 1 is converted.
                for (int iDuree = 1, max = 1; iDuree <= max; iDuree++)
                {
                    decimal somme = _formulesGlobale.PrimeMaximaleMensuelleVUCumulAnnuel(
                        ObtenirElement(colPrimeMaximaleAnnuelleVUCumulAnnuel, iDuree));

                    colonne.Elements.Add(somme);
                }

                context.Tableau.ColonneElements.Add(colonne);
            }

            return colonne;
        }

        /// <summary>
        /// Calcule la colonne de PTEMaxVU
        /// </summary>
        /// <returns></returns>
        public IColonne PTEMaxVU(IColonne colPTEMaxVU,
            int iDuree,
            IColonne colFondsMaxVU,
            IColonne colReserveTheoriqueTotaleVU,
            IProjectionGlobaleContext context)
        {
            // Per-month step, nonzero only at year ends, combining FondsMaxVU of the year's first
            // month with the total reserve of the next month.
            colPTEMaxVU = CreerColonneSiInexistante(colPTEMaxVU, "PTEMaxVU", context.ScenarioEnCours);
            decimal ptemaxVU = 0;
            // Year ends only; other months append 0.
            if (iDuree % 12 == 0)
            {
                // Month 24 reads FondsMaxVU at 13 and the reserve at 25.
                ptemaxVU = _formulesGlobale.PTEMaxVU(
                    ObtenirElement(colFondsMaxVU, ((iDuree - 1) / 12) * 12 + 1),
                    ObtenirElement(colReserveTheoriqueTotaleVU, iDuree + 1));
            }
            colPTEMaxVU.Elements.Add(ptemaxVU);

            return colPTEMaxVU;
        }

        /// <summary>
        /// Calcule la colonne PTEMaxVUCumulAnnuel
        /// </summary>
        /// <param name="colPTEMaxVU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne PTEMaxVUCumulAnnuel(IColonne colPTEMaxVU, IProjectionGlobaleContext context)
        {
            // Yearly view for scenario 1 of PTEMaxVU, each year's 12 months summed by the helper
            // below; null for other scenarios.
            IColonne colonne = null;

            if (context.ScenarioEnCours == 1)
            {
                colonne = CreerColonneSiInexistante(colonne, "PTEMaxVUCumulAnnuel", context.ScenarioEnCours);

                for (int iDuree = 1, max = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU); iDuree <= max; iDuree++)
                {
                    decimal somme = PTEMaxVUCumulAnnuel_ObtenirSommePTEMaxVU(colPTEMaxVU, iDuree);

                    colonne.Elements.Add(somme);
                }

                context.Tableau.ColonneElements.Add(colonne);
            }

            return colonne;
        }

        /// <summary>
        /// Obtient la somme de la colonne PTEMaxVU.
        /// </summary>
        /// <param name="colPTEMaxVU"></param>
        /// <param name="iDuree"></param>
        /// <returns></returns>
        private decimal PTEMaxVUCumulAnnuel_ObtenirSommePTEMaxVU(IColonne colPTEMaxVU, int iDuree)
        {
            // Year 2 covers months 13 to 24.
            int iDureeDebutAnnee = 12 * (iDuree - 1) + 1;
            int iDureeFinAnnee = 12 * iDuree;

            decimal somme = 0;
            for (int iDureeMois = iDureeDebutAnnee; iDureeMois <= iDureeFinAnnee; iDureeMois++)
            {
                somme += ObtenirElement(colPTEMaxVU, iDureeMois);
            }

            // The formula service receives the 12-month sum.
            return _formulesGlobale.PTEMaxVUCumulAnnuel(somme);
        }

        /// <summary>
        /// Calcule la colonne PxPTEVU du bloc Couverture
        /// </summary>
        /// <param name="colQxPTEVU"></param>
        /// <param name="colDureeDotationPTEVU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne PxPTEVU(IColonne colQxPTEVU, IColonne colDureeDotationPTEVU, IProjectionGlobaleContext context)
        {
            // Layer column of the yearly survival factor. Its length is one year past the dotation
            // duration, in months. Month 1 holds 1 and each later first month the formula on
            // QxPTEVU of the same month.
            IColonne colonne = CreerColonneSiInexistante(null, "PxPTEVU", context.ScenarioEnCours, context.CoucheEnCours);
            // The cast truncates the duration plus one before multiplying: a duration of 5 gives
            // 72 months.
            var rang = (int)(ObtenirElement(colDureeDotationPTEVU) + 1) * 12;
            for (int iDuree = 1; iDuree <= rang; iDuree++)
            {
                decimal px = 0;
                // Month 1 is fixed at 1 and does not call the formula.
                if (iDuree == 1)
                {
                    px = Decimal.One;
                }
                else if (iDuree % 12 == 1)
                {
                    // Months 13, 25 and so on apply the formula to QxPTEVU of the same month;
                    // other months stay 0.
                    px = _formulesGlobale.PxPTEVU(ObtenirElement(colQxPTEVU, iDuree));
                }
                colonne.Elements.Add(px);
            }
            context.Tableau.ColonneElements.Add(colonne);

            return colonne;
        }

        /// <summary>
        /// Calcule la colonne QxICA8692PTEVU du bloc Couverture
        /// </summary>
        /// <param name="matriceQxVU"></param>
        /// <param name="ageAtteintReservePTEVU"></param>
        /// <param name="valeurUniteTaux"></param>
        /// <param name="valeurUnitaire"></param>
        /// <param name="colDureeDotationPTEVU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne QxICA8692PTEVU(List<List<decimal>> matriceQxVU, List<List<decimal>> ageAtteintReservePTEVU, decimal valeurUniteTaux, decimal valeurUnitaire, IColonne colDureeDotationPTEVU, IProjectionGlobaleContext context)
        {
            // Layer column of yearly mortality rates for the PTE reserve, taken from a mortality
            // matrix. Its length is one year past the dotation duration, in months.
            IColonne colonne = CreerColonneSiInexistante(null, "QxICA8692PTEVU", context.ScenarioEnCours, context.CoucheEnCours);
            // The same length as PxPTEVU, so both columns line up month for month.
            var rang = (int)(ObtenirElement(colDureeDotationPTEVU) + 1) * 12;
            for (int iDuree = 1; iDuree <= rang; iDuree++)
            {
                decimal tauxMortalite = 0;
                // Month 1 is left at 0; only months 13, 25 and so on are filled.
                if (iDuree != 1 && iDuree%12 == 1)
                {
                    // rangX is the current layer's reserve age minus layer 1's age plus one: ages
                    // 45 and 42 give 4, so layer 1 itself gives 1. The ages are truncated to int
                    // before the subtraction.
                    int rangX = (int)ObtenirElement(ageAtteintReservePTEVU, context.ScenarioEnCours, context.CoucheEnCours) - (int)ObtenirElement(ageAtteintReservePTEVU, context.ScenarioEnCours, 1) + 1;
                    // The two-level reader is used here with rangX as the outer position and
                    // iDuree / 12 as the inner one: month 25 reads matriceQxVU[rangX - 1] at inner
                    // position 2.
                    decimal elem = ObtenirElement(matriceQxVU, rangX, iDuree/12);
                    tauxMortalite = _formulesGlobale.QxICA8692PTEVU(elem, valeurUniteTaux, valeurUnitaire);
                }
                colonne.Elements.Add(tauxMortalite);
            }

            context.Tableau.ColonneElements.Add(colonne);

            return colonne;
        }


        /// <summary>
        /// Calcule la colonne QxPTEVU du bloc Couverture
        /// </summary>
        /// <param name="colQxICA8692PTEVU"></param>
        /// <param name="colDureeDotationPTEVU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne QxPTEVU(IColonne colQxICA8692PTEVU, IColonne colDureeDotationPTEVU, IProjectionGlobaleContext context)
        {
            // Layer column of the adjusted yearly mortality for the PTE reserve. It uses the first
            // coverage's first insured and its temporary surcharge rate column.
            IColonne colonne = CreerColonneSiInexistante(null, "QxPTEVU", context.ScenarioEnCours, context.CoucheEnCours);

            // First throws when the context has no coverage, and the next line when that coverage
            // has no insured.
            ICouverture couverture = context.ListeCouvertures.First();

            IAssure assure = couverture.DonneesCouvCourante.Assures.First();

            // Find returns null when the coverage has no TauxSurprimeTemporaireVU column; that
            // null is then read like any other column.
            IColonne tauxSurprime = couverture.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "TauxSurprimeTemporaireVU");

            // The bound is recomputed on each pass from the dotation duration, one year past it in
            // months.
            for (int iDuree = 1; iDuree <= (ObtenirElement(colDureeDotationPTEVU) + 1) * 12; iDuree++)
            {
                decimal qx = 0;
                if (iDuree != 1 && iDuree % 12 == 1)
                {
                    // The surcharge rate is read a year back, at iDuree - 12: month 25 reads month
                    // 13.
                    qx = _formulesGlobale.QxPTEVU(ObtenirElement(colQxICA8692PTEVU, iDuree), assure.PourcentageSurprime, ObtenirElement(tauxSurprime, iDuree - 12));
                }
                colonne.Elements.Add(qx);
            }
            context.Tableau.ColonneElements.Add(colonne);

            return colonne;
        }

        /// <summary>
        /// Réserve théorique totale de la projection globale
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne ReserveTheoriqueTotaleVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            // Monthly total over all coverages of their ReserveTheoriqueVU columns. It runs one
            // year longer than the projection and returns null when no coverage has the column.
            IColonne colTrouvee = null;
            // With the extra year, reads at iDuree + 1 and iDuree + 12 elsewhere in this class
            // still fall inside the column at the last projected months: 10 years give 132 months.
            int nbMois = (context.Durees.FinProjectionIllustrationVU + 1) * 12;

            var colReserve = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements)
                .Where(x => x.Id == "ReserveTheoriqueVU").ToArray();

            // With no reserve column nothing is created or registered, and callers receive null.
            if (colReserve.Any())
            {
                colTrouvee = CreerColonneSiInexistante(colTrouvee, "ReserveTheoriqueTotaleVU");

                for (int iDuree = 1; iDuree <= nbMois; iDuree++)
                {
                    // Summed through the private reader, which forwards to GestionListeValeur.
                    decimal valeur = colReserve.Sum(x => ObtenirElement(x, iDuree));

                    colTrouvee.Elements.Add(valeur);
                }

                context.Tableau.ColonneElements.Add(colTrouvee);
            }

            // Null when no coverage supplied a reserve column.
            return colTrouvee;
        }

        /// <summary>
        /// Réserve théorique totale de la projection globale CumulAnnuel
        /// </summary>
        /// <param name="colReserveTheoriqueTotaleVU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne ReserveTheoriqueTotaleVUCumulAnnuel(IColonne colReserveTheoriqueTotaleVU, IProjectionGlobaleContext context)
        {
            // Yearly view of the total reserve taking the first month of each year, up to scenario
            // 1's lapse year or the projection end.
            IColonne colTrouvee = CreerColonneSiInexistante(null, "ReserveTheoriqueTotaleVUCumulAnnuel");

            for (int iDuree = 1, nbAn = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU); iDuree <= nbAn; iDuree++)
            {
                // Year 3 reads month 25.
                decimal valeur = ObtenirElement(colReserveTheoriqueTotaleVU, 12 * (iDuree - 1) + 1);

                colTrouvee.Elements.Add(valeur);
            }

            context.Tableau.ColonneElements.Add(colTrouvee);

            return colTrouvee;
        }

        /// <summary>
        /// Calcul de la colonne RetraitBrutVU de la projection globale
        /// </summary>
        /// <param name="colRetraitVU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne RetraitBrutVU(IColonne colRetraitBrutVU, 
            int iDuree, 
            IColonne colTempBoolAjustementRetraitNetPourRetraitBrutVU,
            IColonne colRetraitVU,
            int typeRetrait,
            IColonne colFondsAccumuleAvantRetraitAvantTransfertCTVU,
            List<decimal> pourcentageFraisRachatFonds,
            decimal valeurUniteTaux,
            IColonne colCBRAvantRetraitAvantTransfertCTVU,
            IColonne colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU,
            IColonne colTauxImpositionVU,
            IProjectionGlobaleContext context)
        {
            // Per-month step for the gross withdrawal. It is nonzero only at a year end whose year
            // has a requested withdrawal. It also resets and may set the temporary adjustment flag
            // read later by RetraitNetVU.
            colRetraitBrutVU = CreerColonneSiInexistante(colRetraitBrutVU, "RetraitBrutVU", context.ScenarioEnCours);
            decimal retraitBrutVU = 0;
            // The flag is set to 0 for every month before any test, so a 1 only survives when the
            // net-to-gross conversion below was capped.
            MettreAJourElement(colTempBoolAjustementRetraitNetPourRetraitBrutVU, iDuree, 0);
            // Withdrawals are taken at year ends even though RetraitVU stores the request in the
            // year's first month.
            if (iDuree % 12 == 0)
            {
                // The request is read at the year's first month: month 24 reads 13.
                decimal retraitVUType1 = ObtenirElement(colRetraitVU, (iDuree - 1) / 12 * 12 + 1);
                decimal fondsAccumuleAvantRetraitAvantTransfertCT = ObtenirElement(colFondsAccumuleAvantRetraitAvantTransfertCTVU, iDuree);
                // No request leaves the gross withdrawal at 0 without calling the helpers.
                if (retraitVUType1 != 0)
                {
                    retraitBrutVU = RetraitBrutVU_RetraitVUDifferentZero(
                        iDuree,
                        colTempBoolAjustementRetraitNetPourRetraitBrutVU,
                        typeRetrait,
                        pourcentageFraisRachatFonds,
                        valeurUniteTaux,
                        colCBRAvantRetraitAvantTransfertCTVU,
                        colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU,
                        colTauxImpositionVU,
                        context,
                        retraitBrutVU,
                        retraitVUType1,
                        fondsAccumuleAvantRetraitAvantTransfertCT);
                }
            }
            // One element per month, 0 except in year ends with a withdrawal.
            colRetraitBrutVU.Elements.Add(retraitBrutVU);

            return colRetraitBrutVU;
        }

        #endregion

        /// <summary>
        /// Chooses the gross withdrawal for a month with a requested withdrawal. A positive
        /// surrender value before withdrawal is required; a type of 0 takes the request as gross,
        /// and any other type converts a net request to gross.
        /// </summary>
        private decimal RetraitBrutVU_RetraitVUDifferentZero(int iDuree,
            IColonne colTempBoolAjustementRetraitNetPourRetraitBrutVU,
            int typeRetrait, List<decimal> pourcentageFraisRachatFonds,
            decimal valeurUniteTaux, IColonne colCBRAvantRetraitAvantTransfertCTVU,
            IColonne colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU,
            IColonne colTauxImpositionVU, IProjectionGlobaleContext context,
            decimal valeur, decimal montantRetraitVU,
            decimal montantFondsAccumuleAvantRetraitAvantTransfertCTVU)
        {
            // With no positive surrender value the incoming value, 0 from the caller, is returned.
            if (GestionListeValeur.ObtenirElement(colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU, iDuree) > 0)
            {
                // Type 0 treats the request as a gross amount; any other value treats it as net.
                if (typeRetrait == 0)
                {
                    valeur = RetraitBrutVU_RetraitBrut(montantRetraitVU, montantFondsAccumuleAvantRetraitAvantTransfertCTVU, context);
                }
                else
                {
                    valeur = RetraitBrutVU_RetraitNet(iDuree, montantRetraitVU, montantFondsAccumuleAvantRetraitAvantTransfertCTVU,
                        colTempBoolAjustementRetraitNetPourRetraitBrutVU,
                        pourcentageFraisRachatFonds, valeurUniteTaux,
                        colCBRAvantRetraitAvantTransfertCTVU, colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU,
                        colTauxImpositionVU, context);
                }
            }
            else
            {
                // Nothing can be withdrawn; in the scenario with the ModeleTechnique code the
                // IPA0150 warning is recorded once.
                if (context.ScenarioEnCours == (int)Enums.CodesValeurVU.ModeleTechnique)
                {
                    AjouteMessage(context, "IPA0150", "A");
                }
            }

            return valeur;
        }

        /// <summary>
        /// Gross withdrawal for a gross request: the requested amount, capped at the fund before
        /// withdrawal.
        /// </summary>
        private decimal RetraitBrutVU_RetraitBrut(decimal montantRetraitVU,
            decimal montantFondsAccumuleAvantRetraitAvantTransfertCTVU,
            IProjectionGlobaleContext context)
        {
            decimal valeur;
            // A request of 5000 on a fund of 3000 gives 3000.
            if (montantRetraitVU > montantFondsAccumuleAvantRetraitAvantTransfertCTVU)
            {
                valeur = montantFondsAccumuleAvantRetraitAvantTransfertCTVU;
                // The warning is skipped when the capped value is 0.
                if (context.ScenarioEnCours == (int)Enums.CodesValeurVU.ModeleTechnique && valeur != 0)
                {
                    AjouteMessage(context, "IPA0150", "A");
                }
            }
            else
            {
                valeur = montantRetraitVU;
            }
            return valeur;
        }

        /// <summary>
        /// Gross withdrawal for a net request, grossed up by the formula service with the surrender
        /// charge, CBR, surrender value and tax rate, then capped at the fund before withdrawal.
        /// </summary>
        private decimal RetraitBrutVU_RetraitNet(int iDuree,
            decimal montantRetraitVU,
            decimal montantFondsAccumuleAvantRetraitAvantTransfertCTVU,
            IColonne colTempBoolAjustementRetraitNetPourRetraitBrutVU,
            List<decimal> pourcentageFraisRachatFonds,
            decimal valeurUniteTaux,
            IColonne colCBRAvantRetraitAvantTransfertCTVU,
            IColonne colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU,
            IColonne colTauxImpositionVU, IProjectionGlobaleContext context)
        {
            decimal valeur;
            // The charge percentage is read at the month position, and the tax rate for the year
            // (iDuree - 1) / 12 + 1, so year 2 for month 24.
            valeur = _formulesGlobale.RetraitBrutVU(montantRetraitVU,
                    GestionListeValeur.ObtenirElement(pourcentageFraisRachatFonds, iDuree),
                    valeurUniteTaux,
                    GestionListeValeur.ObtenirElement(colCBRAvantRetraitAvantTransfertCTVU, iDuree),
                    GestionListeValeur.ObtenirElement(colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU, iDuree),
                    GestionListeValeur.ObtenirElement(colTauxImpositionVU, ((iDuree - 1) / 12) + 1)
                    );
           
            // When the grossed-up amount exceeds the fund, the whole fund is taken instead.
            if (valeur > montantFondsAccumuleAvantRetraitAvantTransfertCTVU)
            {
                valeur = montantFondsAccumuleAvantRetraitAvantTransfertCTVU;
                if (context.ScenarioEnCours == (int)Enums.CodesValeurVU.ModeleTechnique)
                {
                    // The flag marks the month as capped, so RetraitNetVU recomputes the net
                    // amount from the gross one instead of using the request.
                    MettreAJourElement(colTempBoolAjustementRetraitNetPourRetraitBrutVU, iDuree, 1);
                    AjouteMessage(context, "IPA0150", "A");
                }
            }
            return valeur;
        }

        /// <summary>
        /// Yearly sum of the monthly gross withdrawal for the scenario with the ModeleTechnique
        /// code, passed through the formula service; null otherwise.
        /// </summary>
        public IColonne RetraitBrutVUCumulAnnuel(IColonne colRetraitBrutVU, IProjectionGlobaleContext context)
        {
            IColonne colonne = null;
            if (context.ScenarioEnCours == (int)Enums.CodesValeurVU.ModeleTechnique)
            {
                colonne = CreerColonneSiInexistante(colonne, "RetraitBrutVUCumulAnnuel", context.ScenarioEnCours);
                int derniereDureeCumul = System.Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);
                for (int iDuree = 1; iDuree <= derniereDureeCumul; iDuree++)
                {
                    int debutCumul = 12 * (iDuree - 1) + 1;
                    int finCumul = 12 * iDuree;
                    decimal retraitBrutVUCumul = 0;
                    for (int iDureeCumul = debutCumul; iDureeCumul <= finCumul; iDureeCumul++)
                    {
                        // Only the year-end month can be nonzero, so the sum equals that month's
                        // withdrawal.
                        retraitBrutVUCumul = retraitBrutVUCumul + GestionListeValeur.ObtenirElement(colRetraitBrutVU, iDureeCumul);
                    }
                    // The formula receives the 12-month total.
                    decimal valeur= _formulesGlobale.RetraitBrutVUCumulAnnuel(retraitBrutVUCumul);
                    colonne.Elements.Add(valeur);
                }
                context.Tableau.ColonneElements.Add(colonne);
            }
            return colonne;
        }

        /// <summary>
        /// Per-month step for the net withdrawal, for the scenario with the ModeleTechnique code
        /// only. It uses the same year-end test as the gross withdrawal and reads the adjustment
        /// flag that RetraitBrutVU set for the month.
        /// </summary>
        public IColonne RetraitNetVU(IColonne colRetraitNetVU,
            int iDuree,
            IColonne colTempBoolAjustementRetraitNetPourRetraitBrutVU,
            int typeRetrait,
            IColonne colRetraitVU,
            IColonne colRetraitBrutVU,
            IColonne colFraisRachatRetraitVU,
            IColonne colImpotSurRetraitVU,
            IColonne colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU,
            IProjectionGlobaleContext context)
        {
            // Other scenarios return the incoming column unchanged.
            if (context.ScenarioEnCours == (int)Enums.CodesValeurVU.ModeleTechnique)
            {
                colRetraitNetVU = CreerColonneSiInexistante(colRetraitNetVU, "RetraitNetVU", context.ScenarioEnCours);

                decimal valeur = 0;
                // The request is read at the year's first month before the test, so months other
                // than year ends still read it.
                decimal retraitVu = GestionListeValeur.ObtenirElement(colRetraitVU, ((iDuree - 1) / 12) * 12 + 1);
                if (iDuree % 12 == 0 && retraitVu != 0 && GestionListeValeur.ObtenirElement(colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU, iDuree) > 0)
                {
                        // A gross request, or a net request that was capped, gets its net amount
                        // from gross minus charge and tax; RetraitBrutVU must run first for the
                        // flag to be current.
                        if (typeRetrait == 0 || GestionListeValeur.ObtenirElement(colTempBoolAjustementRetraitNetPourRetraitBrutVU, iDuree) == 1)
                        {
                            valeur = _formulesGlobale.RetraitNetVU(
                                GestionListeValeur.ObtenirElement(colRetraitBrutVU, iDuree),
                                GestionListeValeur.ObtenirElement(colFraisRachatRetraitVU, iDuree),
                                GestionListeValeur.ObtenirElement(colImpotSurRetraitVU, iDuree)
                                );
                        }else
                        {
                            // An uncapped net request is paid as requested.
                            valeur = retraitVu;
                        }
                }
                colRetraitNetVU.Elements.Add(valeur);
            }
            return colRetraitNetVU;
        }

        /// <summary>
        /// Yearly sum of the monthly net withdrawal for the scenario with the ModeleTechnique code,
        /// passed through the formula service; null otherwise.
        /// </summary>
        public IColonne RetraitNetVUCumulAnnuel(IColonne colRetraitNetVU, IProjectionGlobaleContext context)
        {
            IColonne colonne = null;
            if (context.ScenarioEnCours == (int)Enums.CodesValeurVU.ModeleTechnique)
            {
                colonne = CreerColonneSiInexistante(colonne, "RetraitNetVUCumulAnnuel", context.ScenarioEnCours);
                int derniereDureeCumul = System.Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);
                for (int iDuree = 1; iDuree <= derniereDureeCumul; iDuree++)
                {
                    int debutCumul = 12 * (iDuree - 1) + 1;
                    int finCumul = 12 * iDuree;
                    decimal retraitNetVUCumul = 0;
                    for (int iDureeCumul = debutCumul; iDureeCumul <= finCumul; iDureeCumul++)
                    {
                        retraitNetVUCumul = retraitNetVUCumul + GestionListeValeur.ObtenirElement(colRetraitNetVU, iDureeCumul);
                    }
                    decimal valeur = _formulesGlobale.RetraitNetVUCumulAnnuel(retraitNetVUCumul);
                    colonne.Elements.Add(valeur);
                }
                context.Tableau.ColonneElements.Add(colonne);
            }
            return colonne;
        }

        /// <summary>
        /// Monthly column of the requested withdrawals. Each year's amount from the yearly list is
        /// placed in that year's first month, and every other month is 0.
        /// </summary>
        public IColonne RetraitVU(List<decimal> retrait, IProjectionGlobaleContext context)
        {
            IColonne colonne = CreerColonneSiInexistante(null, "RetraitVU");           

            for (int iDuree = 1; iDuree <= context.Durees.FinProjectionIllustrationVU * 12; iDuree++)
            {
                decimal valeur = 0;
                // The yearly list is read for year (iDuree - 1) / 12 + 1: list [0, 500] puts 500
                // in month 13.
                decimal retrVu = GestionListeValeur.ObtenirElement(retrait, ((iDuree - 1) / 12) + 1);

                // Zero requests and months other than first months both stay 0.
                if (retrVu != 0 && (iDuree % 12 == 1))
                {
                    valeur = retrVu;
                }

                colonne.Elements.Add(valeur);
            }
            context.Tableau.ColonneElements.Add(colonne);

            return colonne;
        }

        /// <summary>
        /// Scenario with the ModeleTechnique code only: monthly investment income, worked out from
        /// the change in the closing fund after removing the month's deposits, taxes, withdrawals,
        /// transfers and COI deduction.
        /// </summary>
        public IColonne RevenuInvestissementVU(IColonne colRevenuInvestissementVU,
            int iDuree, IColonne colFondsAccumuleFinVU,
            IColonne colVersementDeBaseDansPoliceVU,
            IColonne colMontantTaxeSurVersementDeBasePoliceVU,
            IColonne colVersementForfaitaireDansPoliceVU,
            IColonne colMontantTaxeSurVersementForfaitairePoliceVU,
            IColonne colRetraitBrutVU, IColonne colTransfertPoliceVersCTVU,
            IColonne colVersementCTVersPoliceVU,
            IColonne colMontantTaxeSurVersementCTVersPoliceVU,
            IColonne colDeductionMensuelleCOICouvertureTotalVU, IProjectionGlobaleContext context)
        {
            // Other scenarios return the incoming column unchanged.
            if (context.ScenarioEnCours == (int)Enums.CodesValeurVU.ModeleTechnique)
            {
                colRevenuInvestissementVU = CreerColonneSiInexistante(colRevenuInvestissementVU, "RevenuInvestissementVU", context.ScenarioEnCours);
                decimal valeur;
                // Month 1 has no previous closing fund and uses its own formula.
                if (iDuree == 1)
                {
                    valeur = _formulesGlobale.RevenuInvestissementVUDureeUn(
                        GestionListeValeur.ObtenirElement(colFondsAccumuleFinVU, iDuree),
                        GestionListeValeur.ObtenirElement(colVersementDeBaseDansPoliceVU, iDuree),
                        GestionListeValeur.ObtenirElement(colMontantTaxeSurVersementDeBasePoliceVU, iDuree),
                        GestionListeValeur.ObtenirElement(colVersementForfaitaireDansPoliceVU, iDuree),
                        GestionListeValeur.ObtenirElement(colMontantTaxeSurVersementForfaitairePoliceVU, iDuree),
                        GestionListeValeur.ObtenirElement(colRetraitBrutVU, iDuree),
                        GestionListeValeur.ObtenirElement(colTransfertPoliceVersCTVU, iDuree),
                        GestionListeValeur.ObtenirElement(colVersementCTVersPoliceVU, iDuree),
                        GestionListeValeur.ObtenirElement(colMontantTaxeSurVersementCTVersPoliceVU, iDuree),
                        GestionListeValeur.ObtenirElement(colDeductionMensuelleCOICouvertureTotalVU, iDuree)
                        );
                }
                else
                {
                    // Later months also pass the previous month's closing fund, so
                    // FondsAccumuleFinVU must be filled through iDuree.
                    valeur = _formulesGlobale.RevenuInvestissementVUAutreQueDureeUn(
                        GestionListeValeur.ObtenirElement(colFondsAccumuleFinVU, iDuree),
                        GestionListeValeur.ObtenirElement(colFondsAccumuleFinVU, iDuree - 1),
                        GestionListeValeur.ObtenirElement(colVersementDeBaseDansPoliceVU, iDuree),
                        GestionListeValeur.ObtenirElement(colMontantTaxeSurVersementDeBasePoliceVU, iDuree),
                        GestionListeValeur.ObtenirElement(colVersementForfaitaireDansPoliceVU, iDuree),
                        GestionListeValeur.ObtenirElement(colMontantTaxeSurVersementForfaitairePoliceVU, iDuree),
                        GestionListeValeur.ObtenirElement(colRetraitBrutVU, iDuree),
                        GestionListeValeur.ObtenirElement(colTransfertPoliceVersCTVU, iDuree),
                        GestionListeValeur.ObtenirElement(colVersementCTVersPoliceVU, iDuree),
                        GestionListeValeur.ObtenirElement(colMontantTaxeSurVersementCTVersPoliceVU, iDuree),
                        GestionListeValeur.ObtenirElement(colDeductionMensuelleCOICouvertureTotalVU, iDuree)
                        );
                }
                colRevenuInvestissementVU.Elements.Add(valeur);
            }
            return colRevenuInvestissementVU;
        }

        /// <summary>
        /// Yearly sum of the monthly investment income for the scenario with the ModeleTechnique
        /// code, passed through the formula service; null otherwise.
        /// </summary>
        public IColonne RevenuInvestissementVUCumulAnnuel(IColonne colRevenuInvestissementVU,
            IProjectionGlobaleContext context)
        {
            IColonne colonne = null;
            if (context.ScenarioEnCours == (int)Enums.CodesValeurVU.ModeleTechnique)
            {
                colonne = CreerColonneSiInexistante(colonne, "RevenuInvestissementVUCumulAnnuel", context.ScenarioEnCours);

                int derniereDureeCumul = System.Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);
                for (int iDuree = 1; iDuree <= derniereDureeCumul; iDuree++)
                {
                    int debutCumul = 12 * (iDuree - 1) + 1;
                    int finCumul = 12 * iDuree;
                    decimal revenuInvestissementVUCumul = 0;
                    for (int iDureeCumul = debutCumul; iDureeCumul <= finCumul; iDureeCumul++)
                    {
                        revenuInvestissementVUCumul = revenuInvestissementVUCumul + GestionListeValeur.ObtenirElement(colRevenuInvestissementVU, iDureeCumul);
                    }
                    decimal valeur = _formulesGlobale.RevenuInvestissementVUCumulAnnuel(revenuInvestissementVUCumul);
                    colonne.Elements.Add(valeur);
                }
                context.Tableau.ColonneElements.Add(colonne);
            }
            return colonne;
        }

        /// <summary>
        /// Per-month step summing the reserves of the extra fund layers (layer 2 onward). Each
        /// layer's fund at the month is combined with its reserve rate, read through the layer's
        /// own month count.
        /// </summary>
        public IColonne SommeReservesCouchesFondsSupplementaireVU(IColonne colSommeReservesCouchesFondsSupplementaireVU,
            int iDuree, List<int> nbrCoucheFondsVU,
            List<IColonne> colsTauxReservePTEVU, List<IColonne> colsCoucheFondsVU,
            IProjectionGlobaleContext context)
        {
            colSommeReservesCouchesFondsSupplementaireVU = CreerColonneSiInexistante(colSommeReservesCouchesFondsSupplementaireVU, "SommeReservesCouchesFondsSupplementaireVU", context.ScenarioEnCours);

            // The starting value reads this column at position iDuree. In a month-by-month run
            // only iDuree - 1 elements exist at that point, so the read is one past the last
            // element.
            decimal valeur = GestionListeValeur.ObtenirElement(colSommeReservesCouchesFondsSupplementaireVU, iDuree);
            // Number of layers for the current scenario, 0 when the list or slot is missing.
            var nombrecoucheVU = ObtenirElement(nbrCoucheFondsVU, context.ScenarioEnCours);
            // Month 1 and months other than first months are skipped, as are scenarios with one
            // layer.
            if (iDuree % 12 == 1 && iDuree > 1 && nombrecoucheVU > 1)
            {
                for (int couche = 2; couche <= nombrecoucheVU; couche++)
                {
                    // Columns are found by their name_scenario_layer ids, the form the layer
                    // overload of CreerColonneSiInexistante gives; a missing id gives null.
                    var colTauxReservePTEVU = colsTauxReservePTEVU.Find(x => x.Id == $"TauxReservePTEVU_{context.ScenarioEnCours}_{couche}");
                    var colCoucheFondsVU = colsCoucheFondsVU.Find(x => x.Id == $"CoucheFondsVU_{context.ScenarioEnCours}_{couche}");
                    // The rate is read at iDuree - start month of the layer + 13: a layer starting
                    // at month 25 gives, at month 37, position 25, which is one year ahead in the
                    // layer's own count.
                    valeur = _formulesGlobale.SommeReservesCouchesFondsSupplementaireVU(
                        valeur,
                        GestionListeValeur.ObtenirElement(colTauxReservePTEVU, iDuree - ObtenirElement(context.Durees.DureeDepartIemeCoucheFondsVU[context.ScenarioEnCours-1], couche) + 13),
                        GestionListeValeur.ObtenirElement(colCoucheFondsVU, iDuree)
                        );                        
                }
            }
            colSommeReservesCouchesFondsSupplementaireVU.Elements.Add(valeur);
            return colSommeReservesCouchesFondsSupplementaireVU;
        }

        /// <summary>
        /// Layer column for the PTE reserve, whose length comes from the first coverage's
        /// projection end. Month 1 and the first months before the dotation end combine the
        /// cumulative cash flow, the survival factor and vPTEVU.
        /// </summary>
        public IColonne SommeVPCashFlowBeneficeTotalPourReservePTEVU(IColonne colDureeDotationPTEVU,
            IColonne colVPCashFlowBeneficeTotalPourReservePTECumulVU,
            IColonne coltPxPTEVU, IColonne colvPTEVU,
            IProjectionGlobaleContext context)
        {
            IColonne colonne = CreerColonneSiInexistante(null, "SommeVPCashFlowBeneficeTotalPourReservePTEVU", context.ScenarioEnCours, context.CoucheEnCours);

            var couvertures = context.ListeCouvertures;
            var couverturePrincipale = couvertures.First();
            
            // One year past the first coverage's FinProjectionVU, in months: 20 years give 252.
            int derniereDuree = (couverturePrincipale.DonneesCouvCourante.FinProjectionVU + 1) * 12;
            // First month of the year after the dotation duration: duration 5 gives 12 * 6 - 11 =
            // 61.
            int dureeFinDotationPTE = 12 * ((int)ObtenirElement(colDureeDotationPTEVU) + 1) - 11;

            for (int iDuree = 1; iDuree <= derniereDuree; iDuree++)
            {
                decimal valeur = 0;
                // Month 1 uses the cumulative value at that fixed month and its own factors at
                // month 1.
                if (iDuree == 1)
                {
                    valeur = _formulesGlobale.SommeVPCashFlowBeneficeTotalPourReservePTEVUDuree1(
                        GestionListeValeur.ObtenirElement(colVPCashFlowBeneficeTotalPourReservePTECumulVU, dureeFinDotationPTE),
                        GestionListeValeur.ObtenirElement(coltPxPTEVU, iDuree),
                        GestionListeValeur.ObtenirElement(colvPTEVU, iDuree)
                        );
                }
                else if (iDuree % 12 == 1 && iDuree < (int)ObtenirElement(colDureeDotationPTEVU) * 12)
                {
                    // Only first months below duration * 12 get a value: with duration 5 that is
                    // 13 to 49, and month 61 is excluded. The cumulative value at month 61 and at
                    // the current month are both used.
                    valeur = _formulesGlobale.SommeVPCashFlowBeneficeTotalPourReservePTEVUMod12PlusGrandDuree1(
                        GestionListeValeur.ObtenirElement(colVPCashFlowBeneficeTotalPourReservePTECumulVU, dureeFinDotationPTE),
                        GestionListeValeur.ObtenirElement(colVPCashFlowBeneficeTotalPourReservePTECumulVU, iDuree),
                        GestionListeValeur.ObtenirElement(coltPxPTEVU, iDuree),
                        GestionListeValeur.ObtenirElement(colvPTEVU, iDuree)
                        );
                }
                colonne.Elements.Add(valeur);
            }

            context.Tableau.ColonneElements.Add(colonne);
            return colonne;
        }

        /// <summary>
        /// Yearly column of the tax rate, the same formula result for every projected year, with no
        /// scenario suffix.
        /// </summary>
        public IColonne TauxImpositionVU(decimal tauxImpot, IProjectionGlobaleContext context)
        {
            IColonne colonne = CreerColonneSiInexistante(null, "TauxImpositionVU");
            int derniereDuree = context.Durees.FinProjectionIllustrationVU;

            for (int iDuree = 1; iDuree <= derniereDuree; iDuree++)
            {            
                // The formula is called for each year with the same input, so every element gets
                // the same value.
                decimal valeur = _formulesGlobale.TauxImpositionVU(tauxImpot);

                colonne.Elements.Add(valeur);
            }

            context.Tableau.ColonneElements.Add(colonne);
            return colonne;
        }

        /// <summary>
        /// Scenario-suffixed yearly column of illustration return rates. The scenario with the
        /// ModeleTechnique code uses the initial rate in its window and the subsequent rate in its
        /// own window. The favourable and unfavourable scenarios use their own rate in every year.
        /// </summary>
        public IColonne TauxRendementAnnuelIllustVU(decimal txRendementInitial,
            int dureeDebutTxRendementInitial,
            int dureeFinTxRendementInitial,
            decimal txRendementSubsequent,
            int dureeDebutTxRendementSubsequent,
            int dureeFinTxRendementSubsequent,
            decimal txRendementScenario1,
            decimal txRendementScenario2,
            IProjectionGlobaleContext context)
        {
            IColonne colonne = CreerColonneSiInexistante(null, "TauxRendementAnnuelIllustVU", context.ScenarioEnCours);
            int derniereDuree = context.Durees.FinProjectionIllustrationVU;

            for (int iDuree = 1; iDuree <= derniereDuree; iDuree++)
            {
                decimal valeur = 0;
                // The switch compares the scenario number with the CodesValeurVU codes; a scenario
                // matching none of them gets 0 in every year.
                switch (context.ScenarioEnCours)
                {
                    case (int)Enums.CodesValeurVU.ModeleTechnique:

                        // A subsequent rate of -1 makes the initial rate apply to every year,
                        // inside its window or not.
                        if ((iDuree >= dureeDebutTxRendementInitial && iDuree <= dureeFinTxRendementInitial) || txRendementSubsequent == -1)
                        {
                            valeur = _formulesGlobale.TauxRendementAnnuelIllustVU(txRendementInitial);
                        }
                        else
                        {
                            // Years outside both windows stay 0.
                            if (iDuree >= dureeDebutTxRendementSubsequent && iDuree <= dureeFinTxRendementSubsequent)
                            {
                                valeur = _formulesGlobale.TauxRendementAnnuelIllustVU(txRendementSubsequent);
                            }
                        }
                        break;

                    case (int)Enums.CodesValeurVU.ScenarioFavorable:
                        valeur = _formulesGlobale.TauxRendementAnnuelIllustVU(txRendementScenario1);
                        break;
                    case (int)Enums.CodesValeurVU.ScenarioDefavorable:
                        valeur = _formulesGlobale.TauxRendementAnnuelIllustVU(txRendementScenario2);
                        break;
                    // An unknown scenario leaves the zero set above.
                    default:
                        break;
                }

                colonne.Elements.Add(valeur);
            }

            context.Tableau.ColonneElements.Add(colonne);
            return colonne;
        }

        /// <summary>
        /// Yearly column of the CT return rate, the same formula result for every projected year,
        /// with no scenario suffix.
        /// </summary>
        public IColonne TauxRendementCTAnnuelVU(decimal tauxRendementCT, IProjectionGlobaleContext context)
        {
            IColonne colonne = CreerColonneSiInexistante(null, "TauxRendementCTAnnuelVU");

            int derniereDuree = context.Durees.FinProjectionIllustrationVU;

            for (int iDuree = 1; iDuree <= derniereDuree; iDuree++)
            {
                decimal valeur = _formulesGlobale.TauxRendementCTAnnuelVU(tauxRendementCT);

                colonne.Elements.Add(valeur);
            }

            context.Tableau.ColonneElements.Add(colonne);
            return colonne;
        }

        /// <summary>
        /// Monthly CT rate derived from the yearly CT rate of the year containing the month.
        /// </summary>
        public IColonne TauxRendementCTVU(IColonne colTauxRendementCTAnnuelVU, IProjectionGlobaleContext context)
        {
            IColonne colonne = CreerColonneSiInexistante(null, "TauxRendementCTVU");

            int derniereDuree = context.Durees.FinProjectionIllustrationVU * 12;

            for (int iDuree = 1; iDuree <= derniereDuree; iDuree++)
            {
                // Month 13 reads year 2 and month 12 year 1.
                decimal valeur = _formulesGlobale.TauxRendementCTVU(
                        GestionListeValeur.ObtenirElement(colTauxRendementCTAnnuelVU,((iDuree - 1) / 12) + 1)
                    );

                colonne.Elements.Add(valeur);
            }

            context.Tableau.ColonneElements.Add(colonne);
            return colonne;
        }

        /// <summary>
        /// Monthly illustration rate derived from the yearly rate of the year containing the month,
        /// one column per scenario.
        /// </summary>
        public IColonne TauxRendementIllustVU(IColonne colTauxRendementAnnuelIllustVU,
            IProjectionGlobaleContext context)
        {
            IColonne colonne = CreerColonneSiInexistante(null, "TauxRendementIllustVU", context.ScenarioEnCours);
            int dureeCouvertureVu = context.Durees.FinProjectionIllustrationVU;

            for (int iDuree = 1; iDuree <= dureeCouvertureVu * 12; iDuree++)
            {
                decimal valeur = _formulesGlobale.TauxRendementIllustVU(
                        GestionListeValeur.ObtenirElement(colTauxRendementAnnuelIllustVU, ((iDuree - 1) / 12) + 1)
                    );

                colonne.Elements.Add(valeur);
            }

            context.Tableau.ColonneElements.Add(colonne);

            return colonne;
        }

        #region Méthodes

        /// <summary>
        /// [[Formule F_TAUXRESERVEPTEVU]]
        /// Calcul de la colonne TAUXRESERVEPTEVU selon la formule F_TAUXRESERVEPTEVU
        /// </summary>
        /// <returns></returns>
        public IColonne TauxReservePTEVU(IColonne colDureePaiementDotationPTEVU
            , IColonne colDureeDotationPTEVU
            , IColonne colMomentInterpolationPTEVU
            , IColonne colSommeVPCashFlowBeneficeTotalPourReservePTEVU
            , decimal valeurUnitaireFiscalite
            , IProjectionGlobaleContext context)
        {
            // Layer column of PTE reserve rates over the first coverage's projection plus one
            // year. Values are set in first months of years; past the dotation duration the rate
            // is 1, which switches the fund limit columns to their fixed value.
            var newCol = CreerColonneSiInexistante(null, "TauxReservePTEVU", context.ScenarioEnCours, context.CoucheEnCours);
            // One year past the first coverage's FinProjectionVU, in months.
            var dureeProjection = (context.ListeCouvertures.First().DonneesCouvCourante.FinProjectionVU + 1) * 12;
            // Payment duration 5 gives 61, the last first month of the payment period.
            int dureePaiementPTEDotation = (int)colDureePaiementDotationPTEVU.ObtenirElement(1) * 12 + 1;
            // Dotation duration 20 gives 240.
            int dureeDotationPTEVU = (int)colDureeDotationPTEVU.ObtenirElement(1) * 12;
            for (var iDuree = 1; iDuree <= dureeProjection; iDuree++)
            {
                var elementTemp = 0m;
                // With payment duration 5, months 1 to 61 take this branch.
                if (iDuree <= dureePaiementPTEDotation)
                {
                    if (iDuree % 12 == 1)
                    {
                        // Each first month in the payment period combines its own interpolation
                        // moment with the reserve sum taken at the end of the period, month 61 in
                        // the example.
                        elementTemp = _formulesGlobale.TauxReservePTEVUDebutDotationPTE(colMomentInterpolationPTEVU.ObtenirElement(iDuree), colSommeVPCashFlowBeneficeTotalPourReservePTEVU.ObtenirElement(dureePaiementPTEDotation), valeurUnitaireFiscalite);
                    }
                }
                else
                {
                    // After the payment period only first months get a value; the months between
                    // stay 0.
                    if (iDuree % 12 == 1)
                    {
                        // With dotation 20 the formula applies to months 73 to 229.
                        if (iDuree < dureeDotationPTEVU)
                        {
                            elementTemp = _formulesGlobale.TauxReservePTEVUFinDotationPTE(colSommeVPCashFlowBeneficeTotalPourReservePTEVU.ObtenirElement(iDuree), valeurUnitaireFiscalite);
                        }
                        else
                        {
                            // From month 241 the rate is 1, the value that FondsMaxRespectantPTEVU
                            // and the per-coverage limits test for.
                            elementTemp = 1;
                        }
                    }
                }
                newCol.Elements.Add(elementTemp);
            }
            context.Tableau.ColonneElements.Add(newCol);
            return newCol;
        }

        /// <summary>
        /// [[Formule F_PTEVU]]
        /// Calcul de la colonne PTEVU selon la formule F_PTEVU
        /// </summary>
        /// <returns></returns>
        public IColonne tPxPTEVU(IColonne colPxPTEVU,
            IColonne colDureeDotationPTEVU,
            IProjectionGlobaleContext context)
        {
            // Layer column of the cumulative survival: 1 in month 1, then each first month of a
            // year multiplies on from the value a year earlier.
            var newCol = CreerColonneSiInexistante(null, "tPxPTEVU", context.ScenarioEnCours, context.CoucheEnCours);

            // The cast truncates the dotation duration plus one; duration 5 gives 72 months.
            var dureeProjection = ((int)(ObtenirElement(colDureeDotationPTEVU) + 1)) * 12;
            for (var iDuree = 1; iDuree <= dureeProjection; iDuree++)
            {
                var elementTemp = 0m;

                // Month 1 is fixed at 1 as the starting point of the chain.
                if (iDuree == 1)
                {
                    elementTemp = 1;
                }
                else if (iDuree % 12 == 1)
                {
                    // The column reads its own value from 12 months before, already appended since
                    // months come in order: month 25 reads 13, month 13 reads 1.
                    elementTemp = _formulesGlobale.tPxPTEVU(newCol.Elements.ObtenirElement(iDuree - 12), colPxPTEVU.ObtenirElement(iDuree));
                }
                newCol.Elements.Add(elementTemp);
            }
            context.Tableau.ColonneElements.Add(newCol);
            return newCol;
        }

        /// <summary>
        /// [[Formule F_TRANSFERTPOLICEVERSCTVU]]
        /// Calcul de la colonne TRANSFERTPOLICEVERSCTVU selon la formule F_TRANSFERTPOLICEVERSCTVU
        /// </summary>
        /// <returns></returns>
        public IColonne TransfertPoliceVersCTVU(IColonne colTransfertPoliceVersCTVU, int iDuree
            , IColonne colFondsAccumuleApresRetraitAvantTransfertCTVU, IColonne colFondsMaxVU, IProjectionGlobaleContext context)
        {
            // Per-month step for the transfer from the policy to CT, made at year ends when the
            // fund after withdrawal exceeds FondsMaxVU of the year's first month. The formula
            // receives both values.
            colTransfertPoliceVersCTVU = CreerColonneSiInexistante(colTransfertPoliceVersCTVU, "TransfertPoliceVersCTVU", context.ScenarioEnCours);
            var elementTemp = 0m;
            var dureeCourante = iDuree;
            // Only year ends can transfer; other months append 0.
            if (dureeCourante % 12 == 0)
            {
                // iDuree - 11 maps month 24 to 13, where FondsMaxVU holds the yearly limit.
                if (colFondsAccumuleApresRetraitAvantTransfertCTVU.ObtenirElement(dureeCourante) > colFondsMaxVU.ObtenirElement(dureeCourante - 11))
                {
                    elementTemp = _formulesGlobale.TransfertPoliceVersCTVU(colFondsAccumuleApresRetraitAvantTransfertCTVU.ObtenirElement(dureeCourante), colFondsMaxVU.ObtenirElement(dureeCourante - 11));
                }
            }
            colTransfertPoliceVersCTVU.Elements.Add(elementTemp);
            return colTransfertPoliceVersCTVU;            
        }

        /// <summary>
        /// [[Formule F_TRANSFERTPOLICEVERSCTVUCUMULANNUEL]]
        /// Calcul de la colonne cumul annuel TRANSFERTPOLICEVERSCTVU selon la formule F_TRANSFERTPOLICEVERSCTVUCUMULANNUEL
        /// </summary>
        /// <returns></returns>
        public IColonne TransfertPoliceVersCTVUCumulAnnuel(IColonne colTransfertPoliceVersCTVU, IProjectionGlobaleContext context)
        {
            // Yearly view for scenario 1 taking month 12k of the transfer, zeroed past the
            // scenario's lapse year; null for other scenarios.
            IColonne newCol = null;
            if (context.ScenarioEnCours == 1) //Illustration seulement...
            {
                newCol = CreerColonneSiInexistante(newCol, "TransfertPoliceVersCTVUCumulAnnuel", context.ScenarioEnCours);
                var dureeProjection = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);
                for (var iDuree = 1; iDuree <= dureeProjection; iDuree++)
                {
                    var elementTemp = 0m;
                    // The lapse test uses the current scenario, scenario 1 inside this guard.
                    if (iDuree <= ObtenirElement(context.Durees.DureeLapse, context.ScenarioEnCours))
                    {
                        elementTemp = _formulesGlobale.TransfertPoliceVersCTVUCumulAnnuel(colTransfertPoliceVersCTVU.ObtenirElement(iDuree * 12));
                    }
                    newCol.Elements.Add(elementTemp);
                }
                context.Tableau.ColonneElements.Add(newCol);
            }
            return newCol;
        }

        /// <summary>
        /// [[Formule F_TRIAURACHATVU]]
        /// Calcul de la colonne "TriAuRachatVU" selon la formule F_TRIAURACHATVU
        /// </summary>
        /// <returns></returns>
        public IColonne TriAuRachatVU(bool calculerTriRachat, IColonne colVersementTotalVUCumulAnnuel, IColonne colVersementTotalVU
            , IColonne colValeurDeRachatDuFondsPlusCTVUCumulAnnuel, int frequencePrime, IProjectionGlobaleContext context)
        {
            // Scenario 1 only, and only when requested: the yearly IRR on surrender, from deposits
            // and the surrender value plus CT. Annual premiums use the yearly deposits and
            // quarterly premiums the monthly ones.
            IColonne newCol = null;
            if (context.ScenarioEnCours == 1) //Illustration seulement...
            {
                // When the flag is false null is returned and no column is registered.
                if (calculerTriRachat)
                {
                    newCol = CreerColonneSiInexistante(newCol, "TriAuRachatVU", context.ScenarioEnCours);
                    var dureeProjection = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);
                    var elementsTemp = new List<decimal>();

                    // Annual frequency passes yearly deposits, matching the yearly surrender
                    // values.
                    if (frequencePrime == (int)OptionsFormules.FrequenceVersement.Annuel)
                    {
                        elementsTemp = _formuleHelperBase.CalculIRR(colVersementTotalVUCumulAnnuel.Elements, colValeurDeRachatDuFondsPlusCTVUCumulAnnuel.Elements, frequencePrime, dureeProjection, (int)CodeSousTypeAffaireEnum.VieUniverselle, null);
                    }
                    else if (frequencePrime == (int)OptionsFormules.FrequenceVersement.Paye4Fois)
                    {
                        // The Paye4Fois frequency passes the monthly deposit column with the same
                        // yearly surrender values, plus the frequency so the helper can tell them
                        // apart.
                        elementsTemp = _formuleHelperBase.CalculIRR(colVersementTotalVU.Elements, colValeurDeRachatDuFondsPlusCTVUCumulAnnuel.Elements, frequencePrime, dureeProjection, (int)CodeSousTypeAffaireEnum.VieUniverselle, null);
                    }

                    // Any other frequency leaves the empty list, so the column is registered with
                    // no elements.
                    newCol.Elements.AddRange(elementsTemp);
                    context.Tableau.ColonneElements.Add(newCol);
                }
            }
            return newCol;
        }

        /// <summary>
        /// [[Formule F_TRIAUDECESVU]]
        /// Calcul de la colonne "TriAuDecesVU" selon la formule F_TRIAUDECESVU
        /// </summary>
        /// <returns></returns>
        public IColonne TriAuDecesVU(bool calculerTriDeces, IColonne colVersementTotalVUCumulAnnuel, IColonne colVersementTotalVU
            , IColonne colBeneficePayableAuDecesVUCumulAnnuel, IColonne colFondsAccumuleCTVUCumulAnnuel, int frequencePrime, IProjectionGlobaleContext context)
        {
            // Scenario 1 only, and only when requested: the yearly IRR on death, from deposits and
            // the death benefit plus the CT fund, year by year.
            IColonne newCol = null;
            if (context.ScenarioEnCours == 1) //Illustration seulement...
            {
                if (calculerTriDeces)
                {
                    newCol = CreerColonneSiInexistante(newCol, "TriAuDecesVU", context.ScenarioEnCours);
                    var dureeProjection = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);
                    var elementsTemp = new List<decimal>();
                    var elementsBeneficeEtCTV = new List<decimal>();

                    // The loop runs over the benefit's yearly count and reads the CT column at the
                    // same index, so the CT yearly column must be at least as long.
                    for (var i = 0; i < colBeneficePayableAuDecesVUCumulAnnuel.Elements.Count; i++)
                    {
                        // Each year adds the benefit and the CT fund of the same year into one
                        // amount received at death.
                        elementsBeneficeEtCTV.Add(colBeneficePayableAuDecesVUCumulAnnuel.Elements[i] + colFondsAccumuleCTVUCumulAnnuel.Elements[i]);
                    }

                    if (frequencePrime == (int)OptionsFormules.FrequenceVersement.Annuel)
                    {
                        // Same frequency split as TriAuRachatVU; other frequencies leave the
                        // column empty.
                        elementsTemp = _formuleHelperBase.CalculIRR(colVersementTotalVUCumulAnnuel.Elements, elementsBeneficeEtCTV, frequencePrime, dureeProjection, (int)CodeSousTypeAffaireEnum.VieUniverselle, null);
                    }
                    else if (frequencePrime == (int)OptionsFormules.FrequenceVersement.Paye4Fois)
                    {
                        elementsTemp = _formuleHelperBase.CalculIRR(colVersementTotalVU.Elements, elementsBeneficeEtCTV, frequencePrime, dureeProjection, (int)CodeSousTypeAffaireEnum.VieUniverselle, null);
                    }

                    newCol.Elements.AddRange(elementsTemp);
                    context.Tableau.ColonneElements.Add(newCol);
                }
            }
            return newCol;
        }

        /// <summary>
        /// [[Formule F_VALEURCUMULEEANNUELLEDEDUCTIONCOICOUVERTURETOTALEVU]]
        /// Calcul de la colonne "ValeurCumuleeAnnuelleDeductionCOICouvertureTotaleVUCumulAnnuel" selon la formule F_VALEURCUMULEEANNUELLEDEDUCTIONCOICOUVERTURETOTALEVU
        /// </summary>
        /// <returns></returns>
        public IColonne ValeurCumuleeAnnuelleDeductionCOICouvertureTotaleVUCumulAnnuel(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            // Creation de la colonne
            IColonne newCol = CreerColonneSiInexistante(null, "ValeurCumuleeAnnuelleDeductionCOICouvertureTotaleVUCumulAnnuel");
            // Yearly total over all coverages of their
            // ValeurCumuleeAnnuelleDeductionCOICouvertureVU columns, up to scenario 1's lapse year
            // or the projection end. PrimeMaximaleAnnuelleVU reads it by year number.
            var dureeProjection = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);

            // Coverage columns are matched on their exact id; with none the totals are 0.
            var colonnesCOI = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "ValeurCumuleeAnnuelleDeductionCOICouvertureVU").ToArray();

            // Boucle sur les éléments de la colonne (pour les projections demandées)
            for (var iDuree = 1; iDuree <= dureeProjection; iDuree++)
            {
                // The coverage columns are yearly, so iDuree is a year position here, not a month.
                var sommeCOI = colonnesCOI.Sum(x => x.ObtenirElement(iDuree));
                newCol.Elements.Add(sommeCOI);
            }

            // Affectation finale et mise au pot du résultat
            context.Tableau.ColonneElements.Add(newCol);
            return newCol;
        }

        /// <summary>
        /// [[Formule F_VALEURDERACHATDUFONDSVU]]
        /// Calcul de la colonne VALEURDERACHATDUFONDSVU selon la formule F_VALEURDERACHATDUFONDSVU
        /// </summary>
        /// <returns></returns>
        public IColonne ValeurDeRachatDuFondsVU(IColonne colValeurDeRachatDuFondsVU, int iDuree
            , IColonne colFondsAccumuleFinVU, IColonne colFraisRachatVU, IProjectionGlobaleContext context)
        {
            // Per-month step: the surrender value from the closing fund and the surrender charge
            // of the same month. CBRRachatTotalVU and ValeurDeRachatDuFondsPlusCTVU read it.
            colValeurDeRachatDuFondsVU = CreerColonneSiInexistante(colValeurDeRachatDuFondsVU, "ValeurDeRachatDuFondsVU", context.ScenarioEnCours);
            var elementTemp = _formulesGlobale.ValeurDeRachatDuFondsVU(colFondsAccumuleFinVU.ObtenirElement(iDuree), colFraisRachatVU.ObtenirElement(iDuree));
            colValeurDeRachatDuFondsVU.Elements.Add(elementTemp);
            return colValeurDeRachatDuFondsVU;
        }

        /// <summary>
        /// [[Formule F_VALEURDERACHATDUFONDSVUCUMULANNUEL]]
        /// Calcul de la colonne cumul annuel VALEURDERACHATDUFONDSVU selon la formule F_VALEURDERACHATDUFONDSVUCUMULANNUEL
        /// </summary>
        /// <returns></returns>
        public IColonne ValeurDeRachatDuFondsVUCumulAnnuel(IColonne colValeurDeRachatDuFondsVU, IProjectionGlobaleContext context)
        {
            // Yearly view for scenario 1 taking month 12k of the surrender value, zeroed past the
            // scenario's lapse year; null for other scenarios.
            IColonne newCol = null;
            if (context.ScenarioEnCours == 1) //Illustration seulement...
            {
                newCol = CreerColonneSiInexistante(newCol, "ValeurDeRachatDuFondsVUCumulAnnuel", context.ScenarioEnCours);
                var dureeProjection = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);
                for (var iDuree = 1; iDuree <= dureeProjection; iDuree++)
                {
                    var elementTemp = 0m;
                    // Years after the lapse keep the zero set above.
                    if (iDuree <= ObtenirElement(context.Durees.DureeLapse, context.ScenarioEnCours))
                    {
                        elementTemp = _formulesGlobale.ValeurDeRachatDuFondsVUCumulAnnuel(colValeurDeRachatDuFondsVU.ObtenirElement(iDuree * 12));
                    }
                    newCol.Elements.Add(elementTemp);
                }
                context.Tableau.ColonneElements.Add(newCol);
            }
            return newCol;
        }

        /// <summary>
        /// [[Formule F_VALEURDERACHATDUFONDSAPRESRETRAITAVANTTRANSFERTCTVU]]
        /// Calcul de la colonne VALEURDERACHATDUFONDSAPRESRETRAITAVANTTRANSFERTCTVU selon la formule F_VALEURDERACHATDUFONDSAPRESRETRAITAVANTTRANSFERTCTVU
        /// </summary>
        /// <returns></returns>
        public IColonne ValeurDeRachatDuFondsApresRetraitAvantTransfertCTVU(IColonne colValeurDeRachatDuFondsApresRetraitAvantTransfertCTVU, int iDuree
            , IColonne colFondsAccumuleApresRetraitAvantTransfertCTVU, IColonne colFraisRachatApresRetraitAvantTransfertCTVU, IProjectionGlobaleContext context)
        {
            // Per-month step: the surrender value after withdrawal from the fund after withdrawal
            // and its surrender charge.
            colValeurDeRachatDuFondsApresRetraitAvantTransfertCTVU = CreerColonneSiInexistante(colValeurDeRachatDuFondsApresRetraitAvantTransfertCTVU, "ValeurDeRachatDuFondsApresRetraitAvantTransfertCTVU", context.ScenarioEnCours);
            var elementTemp = _formulesGlobale.ValeurDeRachatDuFondsApresRetraitAvantTransfertCTVU(colFondsAccumuleApresRetraitAvantTransfertCTVU.ObtenirElement(iDuree), colFraisRachatApresRetraitAvantTransfertCTVU.ObtenirElement(iDuree));
            colValeurDeRachatDuFondsApresRetraitAvantTransfertCTVU.Elements.Add(elementTemp);
            return colValeurDeRachatDuFondsApresRetraitAvantTransfertCTVU;
        }

        /// <summary>
        /// [[Formule F_VALEURDERACHATDUFONDSAVANTRETRAITAVANTTRANSFERTCTVU]]
        /// Calcul de la colonne VALEURDERACHATDUFONDSAVANTRETRAITAVANTTRANSFERTCTVU selon la formule F_VALEURDERACHATDUFONDSAVANTRETRAITAVANTTRANSFERTCTVU
        /// </summary>
        /// <returns></returns>
        public IColonne ValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU(IColonne colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU, int iDuree
            , IColonne colFondsAccumuleAvantRetraitAvantTransfertCTVU, IColonne colFraisRachatAvantRetraitAvantTransfertCTVU, IProjectionGlobaleContext context)
        {
            // Per-month step: the surrender value before withdrawal, whose sign decides whether a
            // year's withdrawal is processed by the withdrawal steps.
            colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU = CreerColonneSiInexistante(colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU, "ValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU", context.ScenarioEnCours);
            var elementTemp = _formulesGlobale.ValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU(colFondsAccumuleAvantRetraitAvantTransfertCTVU.ObtenirElement(iDuree), colFraisRachatAvantRetraitAvantTransfertCTVU.ObtenirElement(iDuree));
            colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU.Elements.Add(elementTemp);
            return colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU;
        }

        /// <summary>
        /// [[Formule F_VALEURDERACHATDUFONDSPLUSCTVU]]
        /// Calcul de la colonne VALEURDERACHATDUFONDSPLUSCTVU selon la formule F_VALEURDERACHATDUFONDSPLUSCTVU
        /// </summary>
        /// <returns></returns>
        public IColonne ValeurDeRachatDuFondsPlusCTVU(IColonne colValeurDeRachatDuFondsPlusCTVU, int iDuree
            , IColonne colValeurDeRachatDuFondsVU, IColonne colFondsAccumuleCTVU, IProjectionGlobaleContext context)
        {
            // Per-month step adding the CT fund to the surrender value of the same month through
            // the formula service.
            colValeurDeRachatDuFondsPlusCTVU = CreerColonneSiInexistante(colValeurDeRachatDuFondsPlusCTVU, "ValeurDeRachatDuFondsPlusCTVU", context.ScenarioEnCours);
            var elementTemp = _formulesGlobale.ValeurDeRachatDuFondsPlusCTVU(colValeurDeRachatDuFondsVU.ObtenirElement(iDuree), colFondsAccumuleCTVU.ObtenirElement(iDuree));
            colValeurDeRachatDuFondsPlusCTVU.Elements.Add(elementTemp);
            return colValeurDeRachatDuFondsPlusCTVU;
        }

        /// <summary>
        /// [[Formule F_VALEURDERACHATDUFONDSPLUSCTVUCUMULANNUEL]]
        /// Calcul de la colonne cumul annuel VALEURDERACHATDUFONDSPLUSCTVU selon la formule F_VALEURDERACHATDUFONDSPLUSCTVUCUMULANNUEL
        /// </summary>
        /// <returns></returns>
        public IColonne ValeurDeRachatDuFondsPlusCTVUCumulAnnuel(IColonne colValeurDeRachatDuFondsPlusCTVU
         , IProjectionGlobaleContext context)
        {
            // Yearly view taking month 12k of the surrender value plus CT. Unlike the similar
            // views it has no scenario 1 guard, so every scenario gets its own column, zeroed past
            // its own lapse year.
            var newCol = CreerColonneSiInexistante(null, "ValeurDeRachatDuFondsPlusCTVUCumulAnnuel", context.ScenarioEnCours);
            var dureeProjection = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);

            for (var iDuree = 1; iDuree <= dureeProjection; iDuree++)
            {
                var elementTemp = 0m;
                // Scenario 2 lapsing in year 6 keeps values for years 1 to 6 only.
                if (iDuree <= ObtenirElement(context.Durees.DureeLapse, context.ScenarioEnCours))
                {
                    elementTemp = _formulesGlobale.ValeurDeRachatDuFondsPlusCTVUCumulAnnuel(colValeurDeRachatDuFondsPlusCTVU.ObtenirElement(iDuree * 12));
                }
                newCol.Elements.Add(elementTemp);
            }
            context.Tableau.ColonneElements.Add(newCol);
            return newCol;
        }

        /// <summary>
        /// [[Formule F_VARIATIONFONDSACCUMULEFINVU]]
        /// Calcul de la colonne VARIATIONFONDSACCUMULEFINVU selon la formule F_VARIATIONFONDSACCUMULEFINVU
        /// </summary>
        /// <returns></returns>
        public IColonne VariationFondsAccumuleFinVU(IColonne colVariationFondsAccumuleFinVU, int iDuree
            , IColonne colFondsAccumuleFinVU, IProjectionGlobaleContext context)
        {
            // Per-month step, nonzero only at year ends: the change in the closing fund over the
            // year.
            colVariationFondsAccumuleFinVU = CreerColonneSiInexistante(colVariationFondsAccumuleFinVU, "VariationFondsAccumuleFinVU", context.ScenarioEnCours);
            var elementTemp = 0m;
            if (iDuree % 12 == 0)
            {
                // At month 12 there is no earlier year end, so the fund itself is the change.
                if (iDuree == 12)
                {
                    elementTemp = colFondsAccumuleFinVU.ObtenirElement(iDuree);
                }
                else
                {
                    // Later year ends compare with the value 12 months earlier: month 36 with
                    // month 24.
                    elementTemp = _formulesGlobale.VariationFondsAccumuleFinVU(colFondsAccumuleFinVU.ObtenirElement(iDuree), colFondsAccumuleFinVU.ObtenirElement(iDuree - 12));
                }
            }
            colVariationFondsAccumuleFinVU.Elements.Add(elementTemp);
            return colVariationFondsAccumuleFinVU;
        }

        /// <summary>
        /// [[Formule F_VERSEMENTANNUELDANSCTVU]]
        /// Calcul de la colonne VERSEMENTANNUELDANSCTVU selon la formule F_VERSEMENTANNUELDANSCTVU
        /// </summary>
        /// <returns></returns>
        public IColonne VersementAnnuelDansCTVU(IColonne colVersementAnnuelDansCTVU, int iDuree
            , IColonne colTempCompteurEspaceDisponiblePourDepotPoliceAnnuelVU, IColonne colTempBoolAjustementDepotDansPoliceVU
            , IColonne colVersementDeBasePrevuVU, IProjectionGlobaleContext context)
        {
            // Per-month step splitting the planned yearly base deposit in first months of years.
            // When the deposit reaches the available room counter, the formula gives the CT amount
            // and the adjustment flag is set to 1; otherwise the flag is 0.
            colVersementAnnuelDansCTVU = CreerColonneSiInexistante(colVersementAnnuelDansCTVU, "VersementAnnuelDansCTVU", context.ScenarioEnCours);
            var elementTemp = 0m;
            // Only first months can move deposits to CT, since the planned yearly deposit sits
            // there.
            if (iDuree % 12 == 1)
            {
                var versementBasePrevu = colVersementDeBasePrevuVU.ObtenirElement(iDuree);
                var compteurEspaceDisponibleDepot = colTempCompteurEspaceDisponiblePourDepotPoliceAnnuelVU.ObtenirElement(iDuree);
                // The counter is read as it stands in the temporary column for this month;
                // PrimeMaximaleAnnuelleVU seeds it with the yearly maximum premium.
                if (versementBasePrevu >= compteurEspaceDisponibleDepot)
                {
                    elementTemp = _formulesGlobale.VersementAnnuelDansCTVU(versementBasePrevu, compteurEspaceDisponibleDepot);
                    // The flag tells VersementDeBaseDansCTVU, VersementDeBaseDansPoliceAjusteVU
                    // and VersementDeBaseDansPoliceVU to use the adjusted split for this year.
                    MettreAJourElement(colTempBoolAjustementDepotDansPoliceVU, iDuree, 1M);
                }
                else
                {
                    // A planned deposit below the counter fits in the policy, so no adjustment is
                    // flagged.
                    MettreAJourElement(colTempBoolAjustementDepotDansPoliceVU, iDuree, 0M);
                }
            }
            else
            {
                // Every month gets a flag value, keeping the temporary column aligned with the
                // months.
                MettreAJourElement(colTempBoolAjustementDepotDansPoliceVU, iDuree, 0M);
            }
            colVersementAnnuelDansCTVU.Elements.Add(elementTemp);
            return colVersementAnnuelDansCTVU;
        }

        /// <summary>
        /// [[Formule F_VERSEMENTCTVERSPOLICEVU]]
        /// Calcul de la colonne VERSEMENTCTVERSPOLICEVU selon la formule F_VERSEMENTCTVERSPOLICEVU
        /// </summary>
        /// <returns></returns>
        public IColonne VersementCTVersPoliceVU(IColonne colVersementCTVersPoliceVU, int iDuree
            , IColonne colPrimeMaximaleAnnuelleVU, IColonne colVersementDeBaseDansPoliceDansAnneeVU, IColonne colVersementForfaitaireDansPoliceVU, IColonne colFondsAccumuleCTVU, IProjectionGlobaleContext context)
        {
            // Per-month step for the payment from CT back into the policy. In first months of
            // years the formula turns the yearly maximum premium and the year's deposits into a
            // positive room, and the payment is the smaller of that room and the CT fund of the
            // month before.
            colVersementCTVersPoliceVU = CreerColonneSiInexistante(colVersementCTVersPoliceVU, "VersementCTVersPoliceVU", context.ScenarioEnCours);
            var elementTemp = 0m;
            // Only first months can pay from CT into the policy.
            if (iDuree % 12 == 1)
            {
                // The maximum premium, the base deposit for the year and the lump sum in the
                // policy are read at the same first month.
                var x = _formulesGlobale.VersementCTVersPoliceVU(colPrimeMaximaleAnnuelleVU.ObtenirElement(iDuree), colVersementDeBaseDansPoliceDansAnneeVU.ObtenirElement(iDuree), colVersementForfaitaireDansPoliceVU.ObtenirElement(iDuree));
                // Zero or negative room means no payment.
                if (x > 0)
                {
                    // The CT fund is read at the month before: month 13 reads month 12.
                    var valeurFondAccumuleCTV = colFondsAccumuleCTVU.ObtenirElement(iDuree - 1);
                    // With room 2000 and a CT fund of 1500, 1500 is paid; with a fund of 2500,
                    // 2000.
                    elementTemp = valeurFondAccumuleCTV > x ? x : valeurFondAccumuleCTV;
                }
            }
            colVersementCTVersPoliceVU.Elements.Add(elementTemp);
            return colVersementCTVersPoliceVU;
        }

        #endregion

        /// <summary>
        /// Yearly view for scenario 1 taking the first month of each year, where the CT payment is
        /// made, zeroed past the scenario's lapse year; null for other scenarios.
        /// </summary>
        public IColonne VersementCTVersPoliceVUCumulAnnuel(IColonne colVersementCTVersPoliceVU, IProjectionGlobaleContext context)
        {
            IColonne colVersementCTVersPoliceVUCumulAnnuel = null;

            if (context.ScenarioEnCours == 1)
            {
                colVersementCTVersPoliceVUCumulAnnuel =
                    CreerColonneSiInexistante(colVersementCTVersPoliceVUCumulAnnuel, "VersementCTVersPoliceVUCumulAnnuel", context.ScenarioEnCours);

                var finProjection = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);

                for (var annee = 1; annee <= finProjection; annee++)
                {
                    decimal result = 0;

                    if (annee <= ObtenirElement(context.Durees.DureeLapse, context.ScenarioEnCours))
                    {
                        // (annee - 1) * 12 + 1 maps year 2 to month 13.
                        result = _formulesGlobale.VersementCTVersPoliceVUCumulAnnuel(GestionListeValeur.ObtenirElement(colVersementCTVersPoliceVU, (annee - 1) * 12 + 1));
                    }

                    colVersementCTVersPoliceVUCumulAnnuel.Elements.Add(result);
                }
                context.Tableau.ColonneElements.Add(colVersementCTVersPoliceVUCumulAnnuel);
            }
            return colVersementCTVersPoliceVUCumulAnnuel;
        }

        /// <summary>
        /// Per-month step that appends all 12 months of a year at once in the year's first month
        /// and nothing in other months, which keeps one element per month. The CT share is filled
        /// only when the year's adjustment flag is 1.
        /// </summary>
        public IColonne VersementDeBaseDansCTVU(IColonne colVersementDeBaseDansCTVU, int iDuree, IColonne colTempBoolAjustementDepotDansPoliceVU, int frequencePrime,
            IColonne colVersementAnnuelDansCTVU, IProjectionGlobaleContext context)
        {
            colVersementDeBaseDansCTVU = CreerColonneSiInexistante(colVersementDeBaseDansCTVU, "VersementDeBaseDansCTVU", context.ScenarioEnCours);

            // Calls for months other than first months return the column unchanged.
            if (iDuree % 12 == 1)
            {
                // i runs over the 12 months of the year, 13 to 24 for a call at month 13.
                for (var i = iDuree; i <= iDuree + 11; i++)
                {
                    decimal result = 0;

                    // The flag is read at the year's first month for all 12 months.
                    if (GestionListeValeur.ObtenirElement(colTempBoolAjustementDepotDansPoliceVU, iDuree) == 1)
                    {
                        // With annual premiums only the first month gets the yearly CT amount.
                        if (frequencePrime == 1)
                        {
                            if (i % 12 == 1)
                            {
                                result = GestionListeValeur.ObtenirElement(colVersementAnnuelDansCTVU, i);
                            }
                        }
                        else if (frequencePrime == 4)
                        {
                            // With frequency 4 each of the 12 months gets the formula result on
                            // the year's CT amount.
                            result = _formulesGlobale.VersementDeBaseDansCTVU(GestionListeValeur.ObtenirElement(colVersementAnnuelDansCTVU, iDuree));
                        }
                    }
                    colVersementDeBaseDansCTVU.Elements.Add(result);
                }
            }
            return colVersementDeBaseDansCTVU;
        }

        /// <summary>
        /// Yearly sum for scenario 1 of the monthly base deposits into CT, 12 months per year; null
        /// for other scenarios.
        /// </summary>
        public IColonne VersementDeBaseDansCTVUCumulAnnuel(IColonne colVersementDeBaseDansCTVU, IProjectionGlobaleContext context)
        {
            IColonne colVersementDeBaseDansCTVUCumulAnnuel = null;

            if (context.ScenarioEnCours == 1)
            {
                colVersementDeBaseDansCTVUCumulAnnuel =
                    CreerColonneSiInexistante(colVersementDeBaseDansCTVUCumulAnnuel, "VersementDeBaseDansCTVUCumulAnnuel", context.ScenarioEnCours);

                var finProjection = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);

                for (var annee = 1; annee <= finProjection; annee++)
                {
                    decimal resultat = 0;

                    for (var mois = 12 * (annee - 1) + 1; mois <= 12 * annee; mois++)
                    {
                        resultat = resultat + GestionListeValeur.ObtenirElement(colVersementDeBaseDansCTVU, mois);
                    }

                    colVersementDeBaseDansCTVUCumulAnnuel.Elements.Add(resultat);
                }
                context.Tableau.ColonneElements.Add(colVersementDeBaseDansCTVUCumulAnnuel);
            }
            return colVersementDeBaseDansCTVUCumulAnnuel;
        }

        /// <summary>
        /// Per-month step that, in first months of years, appends the adjusted policy deposit for
        /// all 12 months: the base deposit less its CT share, computed only when the year's flag is
        /// 1.
        /// </summary>
        public IColonne VersementDeBaseDansPoliceAjusteVU(IColonne colVersementDeBaseDansPoliceAjusteVU, int iDuree, IColonne colTempBoolAjustementDepotDansPoliceVU, int frequencePrime,
            IColonne colVersementDeBasePrevuVU, IColonne colVersementDeBaseDansCTVU, IColonne colVersementDeBaseVU, IProjectionGlobaleContext context)
        {
            colVersementDeBaseDansPoliceAjusteVU =
                CreerColonneSiInexistante(colVersementDeBaseDansPoliceAjusteVU, "VersementDeBaseDansPoliceAjusteVU", context.ScenarioEnCours);

            // Appends 12 values at once, like VersementDeBaseDansCTVU, so the two columns stay
            // aligned.
            if (iDuree % 12 == 1)
            {
                for (var i = iDuree; i <= iDuree + 11; i++)
                {
                    decimal result = 0;

                    // Without the flag every month of the year gets 0; VersementDeBaseDansPoliceVU
                    // then uses the unadjusted deposit.
                    if (GestionListeValeur.ObtenirElement(colTempBoolAjustementDepotDansPoliceVU, iDuree) == 1)
                    {
                        if (frequencePrime == 1)
                        {
                            // Annual premiums subtract the CT share from the planned yearly
                            // deposit month by month.
                            result = _formulesGlobale.VersementDeBaseDansPoliceAjustePrevuVU(GestionListeValeur.ObtenirElement(colVersementDeBasePrevuVU, i),
                                GestionListeValeur.ObtenirElement(colVersementDeBaseDansCTVU, i));
                        }
                        else if (frequencePrime == 4)
                        {
                            // Frequency 4 subtracts the CT share from the base deposit of each
                            // month.
                            result = _formulesGlobale.VersementDeBaseDansPoliceAjusteVU(GestionListeValeur.ObtenirElement(colVersementDeBaseVU, i),
                                GestionListeValeur.ObtenirElement(colVersementDeBaseDansCTVU, i));
                        }
                    }
                    colVersementDeBaseDansPoliceAjusteVU.Elements.Add(result);
                }
            }
            return colVersementDeBaseDansPoliceAjusteVU;
        }

        /// <summary>
        /// Per-month step, nonzero in first months of years: the total base deposit into the policy
        /// over the 12 months appended at that month. It also updates the available room counter
        /// for the month through the formula service.
        /// </summary>
        public IColonne VersementDeBaseDansPoliceDansAnneeVU(IColonne colVersementDeBaseDansPoliceDansAnneeVU, int iDuree, IColonne colTempCompteurEspaceDisponiblePourDepotPoliceAnnuelVU,
            IColonne colVersementDeBaseDansPoliceVU, IProjectionGlobaleContext context)
        {
            colVersementDeBaseDansPoliceDansAnneeVU =
                CreerColonneSiInexistante(colVersementDeBaseDansPoliceDansAnneeVU, "VersementDeBaseDansPoliceDansAnneeVU", context.ScenarioEnCours);
            decimal result = 0;

            // The 12 months read below are appended by VersementDeBaseDansPoliceVU at the same
            // first month, so that step must run first.
            if (iDuree % 12 == 1)
            {
                var resultat = 0m;

                // Month 13 sums months 13 to 24.
                for (var i = iDuree; i <= iDuree + 11; i++)
                {
                    resultat = resultat + GestionListeValeur.ObtenirElement(colVersementDeBaseDansPoliceVU, i);
                }
                result = resultat;

                // "Compteur" d'espace disponible pour un dépot annuel dans la police
                // Si ce compteur arrive à 0, les dépots auront fait arriver la valeur atteinte avant ajustement de la police à sa cible
                var compteur = _formulesGlobale.VersementDeBaseDansPoliceDansAnneeVUCompteur(GestionListeValeur.ObtenirElement(colTempCompteurEspaceDisponiblePourDepotPoliceAnnuelVU, iDuree),
                    result);

                // The counter for the first month is replaced by the formula result;
                // VersementForfaitaireDansPoliceVU and VersementForfaitaireDansCTVU read it next.
                MettreAJourElement(colTempCompteurEspaceDisponiblePourDepotPoliceAnnuelVU, iDuree, compteur);
            }
            colVersementDeBaseDansPoliceDansAnneeVU.Elements.Add(result);

            return colVersementDeBaseDansPoliceDansAnneeVU;
        }

        /// <summary>
        /// Per-month step that, in first months of years, appends the base deposit into the policy
        /// for all 12 months: the adjusted amounts when the year's flag is 1, the planned base
        /// deposits otherwise.
        /// </summary>
        public IColonne VersementDeBaseDansPoliceVU(IColonne colVersementDeBaseDansPoliceVU, int iDuree, IColonne colTempBoolAjustementDepotDansPoliceVU, IColonne colVersementDeBaseDansPoliceAjusteVU,
            IColonne colVersementDeBaseVU, IProjectionGlobaleContext context)
        {
            colVersementDeBaseDansPoliceVU = CreerColonneSiInexistante(colVersementDeBaseDansPoliceVU, "VersementDeBaseDansPoliceVU", context.ScenarioEnCours);

            // Like the other 12-month steps, nothing is appended outside first months.
            if (iDuree % 12 == 1)
            {
                for (var i = iDuree; i <= iDuree + 11; i++)
                {
                    decimal result;

                    // The flag is read once at the year's first month and applies to all 12
                    // months.
                    if (GestionListeValeur.ObtenirElement(colTempBoolAjustementDepotDansPoliceVU, iDuree) == 1)
                    {
                        result = GestionListeValeur.ObtenirElement(colVersementDeBaseDansPoliceAjusteVU, i);
                    }
                    else
                    {
                        // Without an adjustment the deposit follows VersementDeBaseVU month by
                        // month.
                        result = GestionListeValeur.ObtenirElement(colVersementDeBaseVU, i);
                    }
                    colVersementDeBaseDansPoliceVU.Elements.Add(result);
                }
            }
            return colVersementDeBaseDansPoliceVU;
        }

        /// <summary>
        /// Yearly sum for scenario 1 of the monthly base deposits into the policy, passed through
        /// the formula service; null for other scenarios.
        /// </summary>
        public IColonne VersementDeBaseDansPoliceVUCumulAnnuel(IColonne colVersementDeBaseDansPoliceVU, IProjectionGlobaleContext context)
        {
            IColonne colVersementDeBaseDansPoliceVUCumulAnnuel = null;

            if (context.ScenarioEnCours == 1)
            {
                colVersementDeBaseDansPoliceVUCumulAnnuel = CreerColonneSiInexistante(colVersementDeBaseDansPoliceVUCumulAnnuel, "VersementDeBaseDansPoliceVUCumulAnnuel",
                    context.ScenarioEnCours);

                var finProjection = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);

                for (var annee = 1; annee <= finProjection; annee++)
                {
                    decimal resultat = 0;

                    for (var mois = 12 * (annee - 1) + 1; mois <= 12 * annee; mois++)
                    {
                        resultat = resultat + GestionListeValeur.ObtenirElement(colVersementDeBaseDansPoliceVU, mois);
                    }

                    // The formula receives the 12-month total.
                    resultat = _formulesGlobale.VersementDeBaseDansPoliceVUCumulAnnuel(resultat);

                    colVersementDeBaseDansPoliceVUCumulAnnuel.Elements.Add(resultat);
                }
                context.Tableau.ColonneElements.Add(colVersementDeBaseDansPoliceVUCumulAnnuel);
            }
            return colVersementDeBaseDansPoliceVUCumulAnnuel;
        }

        /// <summary>
        /// Per-month step for the deposit counted toward CBR: the formula on the month's base
        /// deposit, lump sum and CT payment into the policy and the month's GC total cost.
        /// </summary>
        public IColonne VersementDeBasePourCBRVU(IColonne colVersementDeBasePourCBRVU, int iDuree, IColonne colVersementDeBaseDansPoliceVU, IColonne colVersementForfaitaireDansPoliceVU,
            IColonne colVersementCTVersPoliceVU, IColonne colCoutGCTotalVU, IProjectionGlobaleContext context)
        {
            colVersementDeBasePourCBRVU = CreerColonneSiInexistante(colVersementDeBasePourCBRVU, "VersementDeBasePourCBRVU", context.ScenarioEnCours);
            var versementDeBasePourCbr = _formulesGlobale.VersementDeBasePourCBRVU(
                GestionListeValeur.ObtenirElement(colVersementDeBaseDansPoliceVU, iDuree),
                GestionListeValeur.ObtenirElement(colVersementForfaitaireDansPoliceVU, iDuree),
                GestionListeValeur.ObtenirElement(colVersementCTVersPoliceVU, iDuree),
                GestionListeValeur.ObtenirElement(colCoutGCTotalVU, iDuree));

            colVersementDeBasePourCBRVU.Elements.Add(versementDeBasePourCbr);

            return colVersementDeBasePourCBRVU;
        }

        /// <summary>
        /// Yearly view for scenario 1 taking month 12k of the in-year deposit column for CBR; null
        /// for other scenarios.
        /// </summary>
        public IColonne VersementDeBasePourCBRVUCumulAnnuel(IColonne colVersementDeBasePourCBRDansAnneeVU, IProjectionGlobaleContext context)
        {
            IColonne colVersementDeBasePourCBRVUCumulAnnuel = null;

            if (context.ScenarioEnCours == 1)
            {
                colVersementDeBasePourCBRVUCumulAnnuel =
                    CreerColonneSiInexistante(colVersementDeBasePourCBRVUCumulAnnuel, "VersementDeBasePourCBRVUCumulAnnuel", context.ScenarioEnCours);

                var finProjection = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);

                for (var annee = 1; annee <= finProjection; annee++)
                {
                    // The in-year column holds the year's total at its year end, so month 12k is
                    // the year's value.
                    var resultat = GestionListeValeur.ObtenirElement(colVersementDeBasePourCBRDansAnneeVU, annee * 12);
                    colVersementDeBasePourCBRVUCumulAnnuel.Elements.Add(resultat);
                }
                context.Tableau.ColonneElements.Add(colVersementDeBasePourCBRVUCumulAnnuel);
            }
            return colVersementDeBasePourCBRVUCumulAnnuel;
        }

        /// <summary>
        /// Scenario 1 only: running total of the deposits counted toward CBR.
        /// </summary>
        public IColonne VersementDeBasePourCBRCumulatifVU(IColonne colVersementDeBasePourCBRCumulatifVU, int iDuree, IColonne colVersementDeBasePourCBRVU,
            IProjectionGlobaleContext context)
        {
            if (context.ScenarioEnCours == 1)
            {
                colVersementDeBasePourCBRCumulatifVU =
                    CreerColonneSiInexistante(colVersementDeBasePourCBRCumulatifVU, "VersementDeBasePourCBRCumulatifVU", context.ScenarioEnCours);

                decimal resultat;

                // Month 1 starts the total with its own deposit.
                if (iDuree == 1)
                {
                    resultat = GestionListeValeur.ObtenirElement(colVersementDeBasePourCBRVU, iDuree);
                }
                else
                {
                    // Later months add to this column's own previous month, so months must come in
                    // order.
                    resultat = _formulesGlobale.VersementDeBasePourCBRCumulatifVU(GestionListeValeur.ObtenirElement(colVersementDeBasePourCBRCumulatifVU, iDuree - 1),
                        GestionListeValeur.ObtenirElement(colVersementDeBasePourCBRVU, iDuree));
                }
                colVersementDeBasePourCBRCumulatifVU.Elements.Add(resultat);
            }
            return colVersementDeBasePourCBRCumulatifVU;
        }

        /// <summary>
        /// Yearly view for scenario 1 taking month 12k of the running CBR deposit total; null for
        /// other scenarios.
        /// </summary>
        public IColonne VersementDeBasePourCBRCumulatifVUCumulAnnuel(IColonne colVersementDeBasePourCBRCumulatifVU, IProjectionGlobaleContext context)
        {
            IColonne colVersementDeBasePourCBRCumulatifVUCumulAnnuel = null;

            if (context.ScenarioEnCours == 1)
            {
                colVersementDeBasePourCBRCumulatifVUCumulAnnuel = CreerColonneSiInexistante(colVersementDeBasePourCBRCumulatifVUCumulAnnuel,
                    "VersementDeBasePourCBRCumulatifVUCumulAnnuel", context.ScenarioEnCours);

                var finProjection = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);

                for (var annee = 1; annee <= finProjection; annee++)
                {
                    var resultat = GestionListeValeur.ObtenirElement(colVersementDeBasePourCBRCumulatifVU, 12 * annee);
                    colVersementDeBasePourCBRCumulatifVUCumulAnnuel.Elements.Add(resultat);
                }
                context.Tableau.ColonneElements.Add(colVersementDeBasePourCBRCumulatifVUCumulAnnuel);
            }
            return colVersementDeBasePourCBRCumulatifVUCumulAnnuel;
        }

        /// <summary>
        /// Per-month step, nonzero only at year ends: the year's total of the monthly CBR deposits.
        /// CBRAvantRetraitAvantTransfertCTVU reads it at the same year end.
        /// </summary>
        public IColonne VersementDeBasePourCBRDansAnneeVU(IColonne colVersementDeBasePourCBRDansAnneeVU, int iDuree, IColonne colVersementDeBasePourCBRVU, IProjectionGlobaleContext context)
        {
            colVersementDeBasePourCBRDansAnneeVU = CreerColonneSiInexistante(colVersementDeBasePourCBRDansAnneeVU, "VersementDeBasePourCBRDansAnneeVU", context.ScenarioEnCours);

            decimal result = 0;

            // Year ends only; other months append 0.
            if (iDuree % 12 == 0)
            {
                var resultat = 0m;

                // Month 24 sums months 13 to 24.
                for (var i = iDuree - 11; i <= iDuree; i++)
                {
                    resultat = resultat + GestionListeValeur.ObtenirElement(colVersementDeBasePourCBRVU, i);
                }
                result = resultat;
            }
            colVersementDeBasePourCBRDansAnneeVU.Elements.Add(result);

            return colVersementDeBasePourCBRDansAnneeVU;
        }

        /// <summary>
        /// Monthly column of the planned yearly base deposit. Each first month of a year holds the
        /// sum of that year's 12 monthly base deposits, and the other months are 0.
        /// </summary>
        public IColonne VersementDeBasePrevuVU(IColonne colVersementDeBaseVU, IProjectionGlobaleContext context)
        {
            var colVersementDeBasEPrevuVU = CreerColonneSiInexistante((IColonne) null, "VersementDeBasePrevuVU");

            // The length is scenario 1's lapse year capped by the projection, times 12.
            var finProjection = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU) * 12;

            for (var i = 1; i <= finProjection; i++)
            {
                decimal result = 0;

                // In month 13 the sum covers months 13 to 24.
                if (i % 12 == 1)
                {
                    var resultat = 0m;

                    for (var j = i; j <= i + 11; j++)
                    {
                        resultat = resultat + GestionListeValeur.ObtenirElement(colVersementDeBaseVU, j);
                    }

                    result = resultat;
                }
                colVersementDeBasEPrevuVU.Elements.Add(result);
            }
            context.Tableau.ColonneElements.Add(colVersementDeBasEPrevuVU);

            return colVersementDeBasEPrevuVU;
        }

        /// <summary>
        /// Monthly base deposits by deposit mode. The Max mode applies the formula to the COI
        /// deduction to cover and its tax each month. The Specifie mode pays the initial or the
        /// yearly subsequent amounts. Other modes leave the column empty.
        /// </summary>
        public IColonne VersementDeBaseVU(IColonne colDeductionCOIAComblerTotalVU, IColonne colMontantTaxeSurVersementMinimumAnnuelVU, int modeDepot,
            int dureeFinDepot, decimal montantDepotSpecifieInitial, int frequencePrime, List<decimal> montantDepotSpecifieSubsequent, IProjectionGlobaleContext context)
        {
            var colVersementDeBaseVU = CreerColonneSiInexistante((IColonne) null, "VersementDeBaseVU");

            // The mode is compared with the EnumModeDepot codes.
            if (modeDepot == (int) EnumModeDepot.Max)
            {
                // The Max mode fills the whole projection, month by month.
                var finProjection = context.Durees.FinProjectionIllustrationVU * 12;

                for (var i = 1; i <= finProjection; i++)
                {
                    colVersementDeBaseVU.Elements.Add(_formulesGlobale.VersementDeBaseVU(GestionListeValeur.ObtenirElement(colDeductionCOIAComblerTotalVU, i),
                        GestionListeValeur.ObtenirElement(colMontantTaxeSurVersementMinimumAnnuelVU, i)));
                }
            }
            else if (modeDepot == (int) EnumModeDepot.Specifie)
            {
                // The Specifie mode stops at the deposit end: a deposit end of 5 years in a
                // 20-year projection gives 60 elements.
                var finProjection = Math.Min(dureeFinDepot, context.Durees.FinProjectionIllustrationVU) * 12;

                for (var i = 1; i <= finProjection; i++)
                {
                    decimal result = 0;

                    // An initial amount of -1 switches to the yearly subsequent amounts.
                    if (!montantDepotSpecifieInitial.Equals(-1))
                    {
                        // Annual premiums pay only in first months; frequency 4 pays in each month
                        // of the span.
                        if ((frequencePrime == 1 && i % 12 == 1) || frequencePrime == 4)
                        {
                            result = montantDepotSpecifieInitial;
                        }
                    }
                    else
                    {
                        if ((frequencePrime == 1 && i % 12 == 1) || frequencePrime == 4)
                        {
                            // The subsequent amount is read for year (i - 1) / 12 + 1: month 25
                            // reads year 3.
                            result = GestionListeValeur.ObtenirElement(montantDepotSpecifieSubsequent, (i - 1) / 12 + 1);
                        }
                    }
                    colVersementDeBaseVU.Elements.Add(result);
                }
            }
            // The column is registered even when the mode matches neither branch and it holds no
            // element.
            context.Tableau.ColonneElements.Add(colVersementDeBaseVU);

            return colVersementDeBaseVU;
        }

        /// <summary>
        /// Yearly sum of the monthly base deposits, 12 months per year, up to scenario 1's lapse
        /// year or the projection end.
        /// </summary>
        public IColonne VersementDeBaseVUCumulAnnuel(IColonne colVersementDeBaseVU, IProjectionGlobaleContext context)
        {
            IColonne colVersementDeBaseVUCumulAnnuel = CreerColonneSiInexistante((IColonne) null, "VersementDeBaseVUCumulAnnuel");

            var finProjection = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);

            for (var annee = 1; annee <= finProjection; annee++)
            {
                decimal resultat = 0;

                for (var mois = 12 * (annee - 1) + 1; mois <= 12 * annee; mois++)
                {
                    resultat = resultat + GestionListeValeur.ObtenirElement(colVersementDeBaseVU, mois);
                }

                colVersementDeBaseVUCumulAnnuel.Elements.Add(resultat);
            }
            context.Tableau.ColonneElements.Add(colVersementDeBaseVUCumulAnnuel);

            return colVersementDeBaseVUCumulAnnuel;
        }

        /// <summary>
        /// Per-month step for the lump sum sent to CT in first months of years. A flagged year
        /// sends all of it. Otherwise, with room left, a lump at least as large as the room has its
        /// excess worked out from the policy part. With no room left it all goes to CT.
        /// </summary>
        public IColonne VersementForfaitaireDansCTVU(IColonne colVersementForfaitaireDansCTVU, int iDuree, IColonne colTempCompteurEspaceDisponiblePourDepotPoliceAnnuelVU,
            IColonne colVersementForfaitaireVU, IColonne colVersementForfaitaireDansPoliceVU, IColonne colTempBoolAjustementDepotDansPoliceVU, IProjectionGlobaleContext context)
        {
            colVersementForfaitaireDansCTVU = CreerColonneSiInexistante(colVersementForfaitaireDansCTVU, "VersementForfaitaireDansCTVU", context.ScenarioEnCours);

            var result = 0m;

            // Lump sums only occur in first months; other months append 0.
            if (iDuree % 12 == 1)
            {
                var montantVersementForfaitaire = GestionListeValeur.ObtenirElement(colVersementForfaitaireVU, iDuree);
                var compteurVerseDansPoliceVU = GestionListeValeur.ObtenirElement(colTempCompteurEspaceDisponiblePourDepotPoliceAnnuelVU, iDuree);

                // A flagged year means the base deposit already exhausted the room, so the whole
                // lump sum goes to CT.
                if (GestionListeValeur.ObtenirElement(colTempBoolAjustementDepotDansPoliceVU, iDuree) == 1)
                {
                    result = montantVersementForfaitaire;
                }
                else if (compteurVerseDansPoliceVU > 0)
                {
                    // With room left, a lump below the room fits in the policy and CT gets 0;
                    // otherwise the formula uses the policy part of the same month, so
                    // VersementForfaitaireDansPoliceVU must run first.
                    if (montantVersementForfaitaire >= compteurVerseDansPoliceVU)
                    {
                        result = _formulesGlobale.VersementForfaitaireDansCTVU(montantVersementForfaitaire,
                            GestionListeValeur.ObtenirElement(colVersementForfaitaireDansPoliceVU, iDuree));
                    }
                }
                else
                {
                    // No room left sends the whole lump sum to CT.
                    result = montantVersementForfaitaire;
                }
            }
            colVersementForfaitaireDansCTVU.Elements.Add(result);

            return colVersementForfaitaireDansCTVU;
        }

        /// <summary>
        /// Yearly sum for scenario 1 of the monthly lump sums into CT; null for other scenarios.
        /// </summary>
        public IColonne VersementForfaitaireDansCTVUCumulAnnuel(IColonne colVersementForfaitaireDansCTVU, IProjectionGlobaleContext context)
        {
            IColonne colVersementForfaitaireDansCTVUCumulAnnuel = null;

            if (context.ScenarioEnCours == 1)
            {
                colVersementForfaitaireDansCTVUCumulAnnuel = CreerColonneSiInexistante(colVersementForfaitaireDansCTVUCumulAnnuel, "VersementForfaitaireDansCTVUCumulAnnuel",
                    context.ScenarioEnCours);

                var finProjection = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);

                for (var annee = 1; annee <= finProjection; annee++)
                {
                    decimal resultat = 0;

                    for (var mois = 12 * (annee - 1) + 1; mois <= 12 * annee; mois++)
                    {
                        resultat = resultat + GestionListeValeur.ObtenirElement(colVersementForfaitaireDansCTVU, mois);
                    }

                    colVersementForfaitaireDansCTVUCumulAnnuel.Elements.Add(resultat);
                }
                context.Tableau.ColonneElements.Add(colVersementForfaitaireDansCTVUCumulAnnuel);
            }
            return colVersementForfaitaireDansCTVUCumulAnnuel;
        }

        /// <summary>
        /// Per-month step for the lump sum kept in the policy in first months of unflagged years:
        /// the smaller of the lump sum and the available room. With room 3000 and a lump of 5000,
        /// 3000 stays in the policy.
        /// </summary>
        public IColonne VersementForfaitaireDansPoliceVU(IColonne colVersementForfaitaireDansPoliceVU, int iDuree, IColonne colTempBoolAjustementDepotDansPoliceVU,
            IColonne colTempCompteurEspaceDisponiblePourDepotPoliceAnnuelVU, IColonne colVersementForfaitaireVU, IProjectionGlobaleContext context)
        {
            colVersementForfaitaireDansPoliceVU = CreerColonneSiInexistante(colVersementForfaitaireDansPoliceVU, "VersementForfaitaireDansPoliceVU", context.ScenarioEnCours);

            decimal result = 0;

            // Flagged years and months other than first months keep 0 in the policy.
            if ((iDuree % 12 == 1) && (GestionListeValeur.ObtenirElement(colTempBoolAjustementDepotDansPoliceVU, iDuree) != 1))
            {
                var compteurVerseDansPoliceVU = GestionListeValeur.ObtenirElement(colTempCompteurEspaceDisponiblePourDepotPoliceAnnuelVU, iDuree);

                // No room left keeps 0 in the policy.
                if (compteurVerseDansPoliceVU > 0)
                {
                    var montantVersementForfaitaire = GestionListeValeur.ObtenirElement(colVersementForfaitaireVU, iDuree);

                    // A lump equal to the room also takes the room.
                    if (montantVersementForfaitaire >= compteurVerseDansPoliceVU)
                    {
                        result = compteurVerseDansPoliceVU;
                    }
                    else
                    {
                        result = montantVersementForfaitaire;
                    }
                }
            }
            colVersementForfaitaireDansPoliceVU.Elements.Add(result);

            return colVersementForfaitaireDansPoliceVU;
        }

    // <summary>
    // Classe Colonne projection globale Vie Universelle
    // </summary>
        #region Colonnes

        /// <summary>
        /// Colonne Versement forfaitaire dans Police VU Cumul annuel
        /// </summary>
        /// <param name="colVersementForfaitaireDansPoliceVU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne VersementForfaitaireDansPoliceVUCumulAnnuel(IColonne colVersementForfaitaireDansPoliceVU, IProjectionGlobaleContext context)
        {
            // Yearly sum for scenario 1 of the monthly lump sums into the policy, passed through
            // the formula service; null for other scenarios.
            IColonne outCol = null;
            if (context.ScenarioEnCours == 1)
            {
                outCol = CreerColonneSiInexistante(outCol, "VersementForfaitaireDansPoliceVUCumulAnnuel", context.ScenarioEnCours);
                // The bound is recomputed on each pass from scenario 1's lapse year and the
                // projection length.
                for (var i = 1; i <= Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU); i++)
                {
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

                context.Tableau.ColonneElements.Add(outCol);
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
            // Monthly column of the requested lump sums: each year's amount from the yearly list
            // goes into that year's first month, and other months are 0.
            var outCol = CreerColonneSiInexistante(null, "VersementForfaitaireVU");
            for (var i = 1; i <= context.Durees.FinProjectionIllustrationVU * 12; i++)
            {
                decimal value = 0;
                // Month 25 reads the amount for year 3.
                var val = GestionListeValeur.ObtenirElement(versementForfaitaire, (i - 1) / 12 + 1);
                // Zero amounts and months other than first months stay 0.
                if (val != 0 && i % 12 == 1)
                {
                    value = val;
                }
                outCol.Elements.Add(value);
            }

            context.Tableau.ColonneElements.Add(outCol);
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
            // Yearly sum of the requested lump sums over each year's 12 months, up to scenario 1's
            // lapse year or the projection end.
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

            context.Tableau.ColonneElements.Add(col);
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
            // Monthly minimum deposit by payment form. The Constant form copies the base deposit,
            // and the Target form applies the formula to the COI deduction to cover with its tax.
            // Any other form gives 0.
            var outCol = CreerColonneSiInexistante(null, "VersementMinimumVU");
            for (var i = 1; i <= context.Durees.FinProjectionIllustrationVU * 12; i++)
            {
                decimal value = 0;
                // The mode is compared with the CodesTableauReference.FormePaiement codes, a
                // different enum from the one VersementDeBaseVU uses.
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

            context.Tableau.ColonneElements.Add(outCol);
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
            // Yearly sum of the monthly minimum deposit, passed through the formula service, up to
            // scenario 1's lapse year or the projection end.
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

            context.Tableau.ColonneElements.Add(outCol);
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
                // The running total starts again only in the month equal to the Janvier constant;
                // every other month adds to this column's previous month, so months must come in
                // order.
                colVersementTotalCumulatifDansPoliceVU = CreerColonneSiInexistante(colVersementTotalCumulatifDansPoliceVU, "VersementTotalCumulatifDansPoliceVU", context.ScenarioEnCours);
                decimal value;
                // At the starting month the total is simply that month's payment.
                if (iDuree == (int)GlobalConstants.Mois.Janvier)
                {
                    value = GestionListeValeur.ObtenirElement(colVersementTotalDansPoliceVU, iDuree);
                }
                else
                {
                    // The previous total is read from this column itself at iDuree - 1.
                    value = _formulesGlobale.VersementTotalCumulatifDansPoliceVU(GestionListeValeur.ObtenirElement(colVersementTotalCumulatifDansPoliceVU, iDuree - 1),
                                                                                 GestionListeValeur.ObtenirElement(colVersementTotalDansPoliceVU, iDuree));
                }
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
                // Yearly view for scenario 1 taking month 12k of the running policy deposit total,
                // zeroed past the scenario's lapse year; null for other scenarios.
                outCol = CreerColonneSiInexistante(outCol, "VersementTotalCumulatifDansPoliceVUCumulAnnuel", context.ScenarioEnCours);
                // The first year comes from the GlobalConstants.Annees.Premiere constant instead
                // of a literal.
                for (var i = (int)GlobalConstants.Annees.Premiere;
                     i <= Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);
                     i++)
                {
                    decimal valeur = 0;
                    // Years after the lapse keep 0.
                    if (i <= ObtenirElement(context.Durees.DureeLapse, context.ScenarioEnCours))
                    {
                        valeur = _formulesGlobale.VersementTotalCumulatifDansPoliceVUCumulAnnuel(
                            GestionListeValeur.ObtenirElement(colVersementTotalCumulatifDansPoliceVU, i * 12));
                    }
                    outCol.Elements.Add(valeur);
                }

                context.Tableau.ColonneElements.Add(outCol);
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
            // Scenario 1 only: the month's total payment into CT, base plus lump sum, through the
            // formula service.
            if (context.ScenarioEnCours == 1)
            {
                colVersementTotalDansCTVU = CreerColonneSiInexistante(colVersementTotalDansCTVU, "VersementTotalDansCTVU", context.ScenarioEnCours);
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
                // Yearly sum for scenario 1 of the monthly CT payments, with no formula applied;
                // null for other scenarios.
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
                context.Tableau.ColonneElements.Add(outCol);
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
                // Scenario 1 only: the month's total payment into the policy from the base
                // deposit, lump sum and CT payment.
                colVersementTotalDansPoliceVU = CreerColonneSiInexistante(colVersementTotalDansPoliceVU, "VersementTotalDansPoliceVU", context.ScenarioEnCours);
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
                // Yearly sum for scenario 1 of the monthly policy payments, passed through the
                // formula service; null for other scenarios.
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

                context.Tableau.ColonneElements.Add(outCol);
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
            // Monthly total of base deposits and lump sums. It then checks that the first 12
            // months reach the minimum deposit and stops the calculation otherwise.
            var outCol = CreerColonneSiInexistante(null, "VersementTotalVU");
            for (var i = 1; i <= context.Durees.FinProjectionIllustrationVU * 12; i++)
            {
                // Only the base deposit and the lump sum enter the formula; the minimum deposit
                // column is used only in the check below.
                var valeur = _formulesGlobale.VersementTotalVU(
                    GestionListeValeur.ObtenirElement(colVersementDeBaseVU, i),
                    GestionListeValeur.ObtenirElement(colVersementForfaitaireVU, i));

                outCol.Elements.Add(valeur);
            }
            // Exigence F-VU COMM-19                     
            decimal soldeDeposer = 0;
            // Only year 1 is checked.
            decimal versementMinimum = 0;
            // Months 1 to 12 of both columns are summed.
            for (var i = 1; i <= 12; i++)
            {
                soldeDeposer += GestionListeValeur.ObtenirElement(outCol, i);
                versementMinimum += GestionListeValeur.ObtenirElement(colVersementMinimumVU, i);
            }

            // When year 1's deposits fall short, a severity B exception carries IPA0144 with the
            // minimum as parameter, and the column is not registered.
            if (soldeDeposer < versementMinimum)
                throw new Exceptions.CalculException(new MessageCalcul
                {
                    NoMessage = "IPA0144",
                    Severite = "B",
                    Parametres = new List<Object> { versementMinimum }
                });

            // Reached only when year 1 meets the minimum.
            context.Tableau.ColonneElements.Add(outCol);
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
            // Yearly sum of the monthly total deposits, with no formula applied, up to scenario
            // 1's lapse year or the projection end; TriAuRachatVU and TriAuDecesVU use it for
            // annual premiums.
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
            context.Tableau.ColonneElements.Add(outCol);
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
            // Layer column of the discounted profit cash flow for the PTE reserve. It is set in
            // months 13, 25 and so on through one year past the dotation duration, with the
            // survival factor of a year earlier.
            var outCol = CreerColonneSiInexistante(null, "VPCashFlowBeneficePourReservePTEVU", context.ScenarioEnCours, context.CoucheEnCours);
            for (var i = 1; i <= (ObtenirElement(colDureeDotationPTEVU) + 1) * 12; i++)
            {
                decimal valeur = 0;
                // Month 1 is excluded; a duration of 5 fills months 13 to 61 of 72.
                if ((i != 1) && (i % 12 == 1))
                {
                    // tPxPTEVU is read 12 months back and vPTEVU and QxPTEVU at the current month.
                    valeur = _formulesGlobale.VPCashFlowBeneficePourReservePTEVU(valeurUnitaireFiscalite, GestionListeValeur.ObtenirElement(colvPTEVU, i), GestionListeValeur.ObtenirElement(coltPxPTEVU, i - 12), GestionListeValeur.ObtenirElement(colQxPTEVU, i), tauxInteretVU);
                }
                outCol.Elements.Add(valeur);
            }

            context.Tableau.ColonneElements.Add(outCol);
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
            // Layer column accumulating the total discounted cash flow year by year: month 1
            // copies its own value, and each later first month adds the total of the month to the
            // accumulation of a year earlier.
            var outCol = CreerColonneSiInexistante(null, "VPCashFlowBeneficeTotalPourReservePTECumulVU", context.ScenarioEnCours, context.CoucheEnCours);
            for (var i = 1; i <= ((int)ObtenirElement(colDureeDotationPTEVU) + 1) * 12; i++)
            {
                decimal valeur = 0;
                // Month 1 has no earlier year to add to.
                if (i == 1)
                {
                    valeur = GestionListeValeur.ObtenirElement(colVPCashFlowBeneficeTotalPourReservePTEVU, i);
                }
                else if (i % 12 == 1)
                {
                    // The column reads its own value from 12 months before, already appended in
                    // order: month 25 adds to month 13.
                    valeur = _formulesGlobale.VPCashFlowBeneficeTotalPourReservePTECumulVU(GestionListeValeur.ObtenirElement(outCol, i - 12), GestionListeValeur.ObtenirElement(colVPCashFlowBeneficeTotalPourReservePTEVU, i));
                }
                outCol.Elements.Add(valeur);
            }

            context.Tableau.ColonneElements.Add(outCol);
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
            // Layer column adding, in every first month including month 1, the discounted profit
            // and the discounted dotation cash flows of the same month.
            var outCol = CreerColonneSiInexistante(null, "VPCashFlowBeneficeTotalPourReservePTEVU", context.ScenarioEnCours, context.CoucheEnCours);
            for (var i = 1; i <= ((int)ObtenirElement(colDureeDotationPTEVU) + 1) * 12; i++)
            {
                decimal valeur = 0;

                // Months 1, 13, 25 and so on; others stay 0.
                if (i % 12 == 1)
                {
                    valeur = _formulesGlobale.VPCashFlowBeneficeTotalPourReservePTEVU(
                        GestionListeValeur.ObtenirElement(colVPCashFlowBeneficePourReservePTEVU, i),
                        GestionListeValeur.ObtenirElement(colVPCashFlowDotationPourReservePTEVU, i));
                }
                outCol.Elements.Add(valeur);
            }

            context.Tableau.ColonneElements.Add(outCol);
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
            // Layer column of the discounted dotation cash flow. It is set only in the first
            // months from duration * 12 on within one year past the duration, so a duration of 5
            // fills only month 61.
            var outCol = CreerColonneSiInexistante(null, "VPCashFlowDotationPourReservePTEVU", context.ScenarioEnCours, context.CoucheEnCours);
            for (var i = 1; i <= (int)(ObtenirElement(colDureeDotationPTEVU) + 1) * 12; i++)
            {
                decimal valeur = 0;
                // The test compares with the undivided duration times 12: duration 5 gives 60, so
                // the first qualifying first month is 61.
                if (i >= (ObtenirElement(colDureeDotationPTEVU) * 12) && i % 12 == 1)
                {
                    valeur = _formulesGlobale.VPCashFlowDotationPourReservePTEVU(valeurUnitaireFiscalite, GestionListeValeur.ObtenirElement(colvPTEVU, i), GestionListeValeur.ObtenirElement(coltPxPTEVU, i - 12), GestionListeValeur.ObtenirElement(colPxPTEVU, i));
                }

                outCol.Elements.Add(valeur);
            }

            context.Tableau.ColonneElements.Add(outCol);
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
            // Layer column of discount factors, set in months 1, 13, 25 and so on from the
            // interest rate and the month number, through one year past the dotation duration.
            var outCol = CreerColonneSiInexistante(null, "vPTEVU", context.ScenarioEnCours, context.CoucheEnCours);
            for (var i = 1; i <= (ObtenirElement(colDureeDotationPTEVU) + 1) * 12; i++)
            {
                decimal valeur = 0;
                if (i % 12 == 1)
                {
                    // The month number itself, not the year, is passed to the formula.
                    valeur = _formulesGlobale.vPTEVU(tauxInteretVU, i);
                }
                outCol.Elements.Add(valeur);
            }

            context.Tableau.ColonneElements.Add(outCol);
            return outCol;
        }

        #endregion
    }
}
