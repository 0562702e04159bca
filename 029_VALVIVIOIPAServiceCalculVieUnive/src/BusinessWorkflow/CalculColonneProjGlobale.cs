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
namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.Formules.BusinessWorkflow
{
    public class CalculColonneProjGlobale : ICalculColonneProjGlobale
    {
        private readonly IFormulesGlobale _formulesGlobale;
        private readonly IFormulesHelper _formuleHelperBase;
        private readonly ICoucheFondsVU _coucheFondsVU;
        private readonly IGestionOperationSimple _gestOpSimple;

        public CalculColonneProjGlobale(IFormulesGlobale formulesGlobale, IFormulesHelper formuleHelperBase, IGestionOperationSimple gestOpSimple, ICoucheFondsVU coucheFondsVU)
        {
            this._formulesGlobale = formulesGlobale;
            this._formuleHelperBase = formuleHelperBase;
            _coucheFondsVU = coucheFondsVU;
            this._gestOpSimple = gestOpSimple;
        }

        #region metodes prives

        /// <summary>
        /// Positions are 1-based: position 1 reads index 0. A null list, or a position past the
        /// end, yields valeurParDefault instead of throwing.
        /// </summary>
        private T ObtenirElement<T>(List<T> listeValeurs, int position, T valeurParDefault)
        {
            var defaut = valeurParDefault;
            var indexElem = position - 1;
            if (listeValeurs != null
                && listeValeurs.Count > indexElem)
            {
                defaut = listeValeurs[indexElem];
            }

            return defaut;
        }

        /// <summary>
        /// Returns 0 for a null list or a position beyond its end. It is used to read DureeLapse
        /// for a given scenario.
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
        /// Reads only the first element of the column. Returns zero when the column is null or
        /// empty.
        /// </summary>
        private decimal ObtenirElement(IColonne col)
        {
            decimal valeurDefaut = default(decimal);
            if (col != null)
            {
                valeurDefaut = ObtenirElement(col.Elements, 1, valeurDefaut);
            }
            return valeurDefaut;
        }


        /// <summary>
        /// Scenario and layer are both 1-based. Only the inner list's length is guarded, so
        /// scenarioEnCours must name an existing scenario list. A missing layer gives zero.
        /// </summary>
        private decimal ObtenirElement(List<List<decimal>> liste, int scenarioEnCours, int coucheEnCours)
        {
            var valeurDefaut = default(decimal);
            if (liste != null)
            {
                valeurDefaut = ObtenirElement(liste[scenarioEnCours - 1], coucheEnCours, valeurDefaut);
            }
            return valeurDefaut;
        }

        /// <summary>
        /// Overwrites the element at month iDuree if it already exists. Otherwise it falls through
        /// to AjouterElement, which accepts only the next position in sequence.
        /// </summary>
        private void MettreAJourElement(IColonne col, int iDuree, decimal valeur)
        {
            if (col == null)
            {
                throw new System.ArgumentException();
            }
            var indexElem = iDuree - 1;
            if (col.Elements != null && col.Elements.Count > indexElem)
            {
                col.Elements[indexElem] = valeur;
            }
            else
            {
                AjouterElement(col, iDuree, valeur);
            }
        }

        /// <summary>
        /// Appends only when iDuree is exactly Count + 1, so months must be filled in order. For
        /// example, with 5 elements only iDuree 6 is accepted; a gap or a null Elements list throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void AjouterElement(IColonne col, int iDuree, decimal valeur)
        {
            if (col == null)
            {
                throw new System.ArgumentException(message:"IColonne est nulle");
            }
            var indexElem = iDuree - 1;
            if (col.Elements != null && col.Elements.Count == indexElem)
            {
                col.Elements.Add(valeur);
            }
            else
            {
                throw new System.ArgumentOutOfRangeException();
            }
        }

        private IColonne CreerColonneSiInexistante(IColonne colonne, string idColonne)
        {
            return CreerColonneSiInexistante(colonne, idColonne, null);
        }

        /// <summary>
        /// An existing column is returned untouched, and its Id is not renamed. A new column gets
        /// the scenario as a suffix, for example "CBRVU" in scenario 2 becomes "CBRVU_2".
        /// </summary>
        private IColonne CreerColonneSiInexistante(IColonne colonne, string idColonne, int? scenarioEnCours)
        {
            if (colonne == null)
            {
                if (scenarioEnCours != null)
                {
                    idColonne = $"{idColonne}_{scenarioEnCours}";
                }
                colonne = Colonne.Creer(idColonne);
            }
            return colonne;
        }

        /// <summary>
        /// The coverage id is appended only together with the scenario. Without a scenario, the
        /// plain idColonne is used even if idcouverture is given.
        /// </summary>
        private IColonne CreerColonneSiInexistante(IColonne colonne, string idColonne, int? scenarioEnCours, string idcouverture)
        {
            if (colonne == null)
            {
                if (scenarioEnCours != null)
                {
                    idColonne = $"{idColonne}_{scenarioEnCours}_{idcouverture}";
                }
                colonne = Colonne.Creer(idColonne);
            }
            return colonne;
        }

        /// <summary>
        /// The "_scenario_layer" suffix is used only when both values are present. Otherwise it
        /// falls back to the scenario-only or plain id.
        /// </summary>
        private IColonne CreerColonneSiInexistante(IColonne colonne, string idColonne, int? scenarioEnCours, int? couche)
        {
            //cree la colonne si c'est un blanc
            if (colonne == null)
            {
                if (couche != null && scenarioEnCours != null)
                {
                    idColonne = $"{idColonne}_{scenarioEnCours}_{couche}";
                    colonne = Colonne.Creer(idColonne);
                }
                else
                {
                    colonne = CreerColonneSiInexistante(colonne, idColonne, scenarioEnCours);

                }
            }
            return colonne;
        }
        /// <summary>
        /// Keeps one message per NoMessage. A later call with the same number is ignored, including
        /// its parametres.
        /// </summary>
        private void AjouteMessage(IProjectionGlobaleContext context, string noMessage, string severite, List<object> parametres)
        {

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
        /// The age column starts at the youngest insured across all coverages and rises by one per
        /// year. For example, a youngest age of 35 gives 35, 36, 37. Min throws if no coverage has
        /// an insured.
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
                decimal valeurCourante = ageMin + indexDuree - 1;
                colAgeIllustrationVU.Elements.Add(valeurCourante);
            }

            context.Tableau.ColonneElements.Add(colAgeIllustrationVU);
            return colAgeIllustrationVU;
        }

        /// <summary>
        /// Each yearly value is the matching age-column value plus one, for example 35 becomes 36.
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
                ageIllusPlus1 = _gestOpSimple.Additionner(GestionListeValeur.ObtenirElement(colAgeIllustrationVu, indexDuree), decimal.One);
                colAgeIllustrationPlusUnVU.Elements.Add(ageIllusPlus1);
            }

            context.Tableau.ColonneElements.Add(colAgeIllustrationPlusUnVU);
            return colAgeIllustrationPlusUnVU;
        }


        /// <summary>
        /// Copies the projection date column year by year up to FinProjectionIllustrationVU.
        /// Positions missing in the source are read through GestionListeValeur.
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
                decimal valeurCourante = GestionListeValeur.ObtenirElement(colDateProjectionIllustrationVU, indexDuree);
                colAnneeIllustrationVU.Elements.Add(valeurCourante);
            }

            context.Tableau.ColonneElements.Add(colAnneeIllustrationVU);
            return colAnneeIllustrationVU;
        }

        /// <summary>
        /// Monthly column, one element appended per call, so callers must pass iDuree in increasing
        /// order from 1. The column is not registered in the tableau here.
        /// </summary>
        public IColonne BeneficePayableAuDecesVU(IColonne colBeneficePayableAuDecesVU, int iDuree, IColonne colFondsAccumuleFinVU, IColonne colMontantAssuranceVieTotalVU, IProjectionGlobaleContext context)
        {
            //Initialisation
            colBeneficePayableAuDecesVU = CreerColonneSiInexistante(colBeneficePayableAuDecesVU, "BeneficePayableAuDecesVU", context.ScenarioEnCours);

            #region Calcul

            var beneficePayable = this._formulesGlobale.BeneficePayableAuDecesVU(
               fonds: GestionListeValeur.ObtenirElement(colFondsAccumuleFinVU, iDuree),
               montantAssurance: GestionListeValeur.ObtenirElement(colMontantAssuranceVieTotalVU, iDuree));

            colBeneficePayableAuDecesVU.Elements.Add(beneficePayable);

            #endregion

            return colBeneficePayableAuDecesVU;

        }

        /// <summary>
        /// The number of years is capped by the lapse duration of scenario 1 and by the projection
        /// end. Years after the current scenario's own lapse duration are written as zero rather
        /// than omitted.
        /// </summary>
        public IColonne BeneficePayableAuDecesVUCumulAnnuel(IColonne colBeneficePayableAuDecesVU, IProjectionGlobaleContext context)
        {
            //Initialisation
            var BeneficePayableAuDecesVUCumulAnnuel =
                CreerColonneSiInexistante(null, "BeneficePayableAuDecesVUCumulAnnuel", context.ScenarioEnCours);

            //**Déclaration de variables

            var finProjectionIllustrationVU = context.Durees.FinProjectionIllustrationVU;
            var dureeLapee = ObtenirElement(context.Durees.DureeLapse, 1);
            int dureeLapseMinimum = Math.Min(dureeLapee, finProjectionIllustrationVU);

            //**Calcul
            for (int indexDuree = 1; indexDuree <= dureeLapseMinimum; indexDuree++)
            {
                var beneficePayableAuDecesVUMensuel = default(decimal);
                if (indexDuree <= ObtenirElement(context.Durees.DureeLapse, context.ScenarioEnCours))
                {
                    // Takes the year-end month of each year, for example year 3 reads month 36.
                    beneficePayableAuDecesVUMensuel =
                        _formulesGlobale.BeneficePayableAuDecesVUCumulAnnuel(GestionListeValeur.ObtenirElement(colBeneficePayableAuDecesVU, (12 * indexDuree)));

                }
                BeneficePayableAuDecesVUCumulAnnuel.Elements.Add(beneficePayableAuDecesVUMensuel);

            }

            context.Tableau.ColonneElements.Add(BeneficePayableAuDecesVUCumulAnnuel);
            return BeneficePayableAuDecesVUCumulAnnuel;
        }

        /// <summary>
        /// Only year-end months (multiples of 12) are computed. All other months receive zero, so
        /// yearly values must be read at month 12 × year.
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
                cbrApresRetraitAvantTransfertCTVU = _formulesGlobale.CBRApresRetraitAvantTransfertCTVU(
                cbrAvantRetraitAvantTransfertCTVU: GestionListeValeur.ObtenirElement(colCBRAvantRetraitAvantTransfertCTVU, iDuree),
                dispositionRetraitVu: GestionListeValeur.ObtenirElement(colDispositionRetraitVU, iDuree),
                montantImposableSurRetraitVu: GestionListeValeur.ObtenirElement(colMontantImposableSurRetraitVU, iDuree));
            }

            colCBRApresRetraitAvantTransfertCTVU.Elements.Add(cbrApresRetraitAvantTransfertCTVU);
            return colCBRApresRetraitAvantTransfertCTVU;
        }

        /// <summary>
        /// The first year-end (month 12) has no prior year to carry. Later year-ends start from the
        /// CBR of the same month one year earlier, for example month 24 uses month 12.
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
                // CNAP is read at the first month of the policy year: iDuree - 11, so month 12
                // reads month 1.
                cbrAvantRetraitAvantTransfertCTVU = _formulesGlobale.CBRAvantRetraitAvantTransfertCTVUDuree12(
                versementDeBasePourCBRDansAnneeVu: GestionListeValeur.ObtenirElement(colVersementDeBasePourCBRDansAnneeVU, iDuree),
                cnapTotalVu: GestionListeValeur.ObtenirElement(colCNAPTotalVU, (iDuree - 11)));
            }
            else if (iDuree % 12 == 0)
            {
                cbrAvantRetraitAvantTransfertCTVU = _formulesGlobale.CBRAvantRetraitAvantTransfertCTVUMod12(
                cbrVuAnneePrecedente: GestionListeValeur.ObtenirElement(colCBRVU, iDuree - 12),
                versementDeBasePourCBRDansAnneeVu: GestionListeValeur.ObtenirElement(colVersementDeBasePourCBRDansAnneeVU, iDuree),
                cnapTotalVu: GestionListeValeur.ObtenirElement(colCNAPTotalVU, (iDuree - 11)));
            }

            colCBRAvantRetraitAvantTransfertCTVU.Elements.Add(cbrAvantRetraitAvantTransfertCTVU);
            return colCBRAvantRetraitAvantTransfertCTVU;
        }

        /// <summary>
        /// Computed only at a year-end, and only when the year's withdrawal is non-zero and the
        /// surrender value before withdrawal is positive. Otherwise zero, which also avoids
        /// dividing by a zero or negative surrender value if the formula uses it.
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
                cbrDispositionRetraitVU = _formulesGlobale.CBRDispositionRetraitVU(
                dispositionRetraitVu: GestionListeValeur.ObtenirElement(colDispositionRetraitVU, iDuree),
                cbrAvantRetraitAvantTransfertCTVU: GestionListeValeur.ObtenirElement(colCBRAvantRetraitAvantTransfertCTVU, iDuree ),
                valeurDeRachatDuFondsAvantRetraitAvantTransfertCtvu: GestionListeValeur.ObtenirElement(colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU, iDuree));
            }

            colCBRDispositionRetraitVU.Elements.Add(cbrDispositionRetraitVU);
            return colCBRDispositionRetraitVU;
        }

        /// <summary>
        /// A transfer disposition is computed only at a year-end, and only when the fund after
        /// withdrawal exceeds the maximum fund read at the year's first month (iDuree - 11).
        /// Otherwise zero.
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
                cbrDispositionTransfertCTVU = _formulesGlobale.CBRDispositionTransfertCTVU(
                transfertPoliceVersCTVU: GestionListeValeur.ObtenirElement(colTransfertPoliceVersCTVU, iDuree),
                cbrApresRetraitAvantTransfertCTVU: GestionListeValeur.ObtenirElement(colCBRApresRetraitAvantTransfertCTVU, iDuree),
                valeurDeRachatDuFondsApresRetraitAvantTransfertCTVU: GestionListeValeur.ObtenirElement(colValeurDeRachatDuFondsApresRetraitAvantTransfertCTVU, iDuree));
            }

            colCBRDispositionTransfertCTVU.Elements.Add(cbrDispositionTransfertCTVU);
            return colCBRDispositionTransfertCTVU;
        }


        /// <summary>
        /// Computed for scenario 1 only. For other scenarios the column passed in is returned
        /// unchanged, possibly null, and nothing is appended.
        /// </summary>
        public IColonne CBRRachatTotalVU(IColonne colCBRRachatTotalVU, int iDuree, IColonne colValeurDeRachatDuFondsVU, IColonne colCBRVU, IProjectionGlobaleContext context)
        {
            if (context.ScenarioEnCours == 1)
            {

                //Initialisation
                colCBRRachatTotalVU = CreerColonneSiInexistante(colCBRRachatTotalVU, "CBRRachatTotalVU", context.ScenarioEnCours);

                //**Déclaration de variables
                var cbrRachatTotalVU = decimal.Zero;

                //**Calcul

                var valeurDeRachatDuFondsVU =
                    GestionListeValeur.ObtenirElement(colValeurDeRachatDuFondsVU, iDuree);

                // A zero surrender value leaves the result at zero without calling the formula.
                if (valeurDeRachatDuFondsVU != decimal.Zero)
                {
                    cbrRachatTotalVU = _formulesGlobale.CBRRachatTotalVU(
                        valeurDeRachatDuFondsVU: valeurDeRachatDuFondsVU,
                        cbrVu: GestionListeValeur.ObtenirElement(colCBRVU, iDuree));
                }

                colCBRRachatTotalVU.Elements.Add(cbrRachatTotalVU);
            }
            return colCBRRachatTotalVU;
        }

        /// <summary>
        /// Only year-end months are computed; other months are zero.
        /// CBRAvantRetraitAvantTransfertCTVU reads this column 12 months back, so each year-end
        /// must be written before the next year is processed.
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
                cbrVU = _formulesGlobale.CBRVU(
                cbrApresRetraitAvantTransfertCTVU: GestionListeValeur.ObtenirElement(colCBRApresRetraitAvantTransfertCTVU, iDuree),
                transfertPoliceVersCTVU: GestionListeValeur.ObtenirElement(colTransfertPoliceVersCTVU, iDuree),
                montantImposableSurTransfertCTVU: GestionListeValeur.ObtenirElement(colMontantImposableSurTransfertCTVU, iDuree));
            }
            colCBRVU.Elements.Add(cbrVU);
            return colCBRVU;
        }

        public IColonne CBRVUCumulAnnuel(IColonne colCBRVU, IProjectionGlobaleContext context)
        {
            //Initialisation
            var cbrVUCumulAnnuel =
                CreerColonneSiInexistante(null, "CBRVUCumulAnnuel", context.ScenarioEnCours);

            //**Déclaration de variables 
            var finProjectionIllustrationVU = context.Durees.FinProjectionIllustrationVU;
            // Indexes DureeLapse directly, so it throws if the list is null or empty. Unlike the
            // death-benefit yearly column, there is no per-scenario cutoff inside the loop.
            var dureeLapeeReel = context.Durees.DureeLapse[0];

            int dureeLapseMinimum = Math.Min(dureeLapeeReel, finProjectionIllustrationVU);

            //**Calcul
            for (int indexDuree = 1; indexDuree <= dureeLapseMinimum; indexDuree++)
            {
                // Reads the year-end month, for example year 2 reads month 24.
                decimal cbrVUCourant =
                    _formulesGlobale.CBRVUCumulAnnuel(GestionListeValeur.ObtenirElement(colCBRVU, (12 * indexDuree)));
                cbrVUCumulAnnuel.Elements.Add(cbrVUCourant);
            }

            context.Tableau.ColonneElements.Add(cbrVUCumulAnnuel);
            return cbrVUCumulAnnuel;
        }

        /// <summary>
        /// Monthly column covering FinProjectionIllustrationVU × 12 months. For example, 20 years
        /// gives 240 elements. It carries no scenario suffix.
        /// </summary>
        public IColonne CNAPCumulatifTotalVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            //Initialisation
            IColonne colCNAPCumulatifTotalVU = this.CreerColonneSiInexistante(null, "CNAPCumulatifTotalVU");
            //**Déclaration de variables
            var finProjectionIllustrationVU = context.Durees.FinProjectionIllustrationVU * 12;

            // Collects every column whose Id is exactly "CNAPCumulatifVU" in each coverage. If
            // none match, every month sums to zero.
            var colCNAPCumulatifVUPourTouteCouvertures = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne)
                .SelectMany(x => x.ColonneElements).Where(x => x.Id == "CNAPCumulatifVU")
                .ToArray();

            for (var indexDuree = 1; indexDuree <= finProjectionIllustrationVU; indexDuree++)
            {
                // Coverages whose column is shorter than the current month contribute the value
                // returned by GestionListeValeur for that position.
                colCNAPCumulatifTotalVU.Elements.Add(colCNAPCumulatifVUPourTouteCouvertures.Sum(x => GestionListeValeur.ObtenirElement(x, indexDuree)));
            }

            context.Tableau.ColonneElements.Add(colCNAPCumulatifTotalVU);
            return colCNAPCumulatifTotalVU;
        }

        #endregion CalculColonneProjGlobale interface

    }
}
