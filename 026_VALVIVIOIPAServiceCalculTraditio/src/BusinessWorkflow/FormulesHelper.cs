/*
 * Builds the year-by-year columns of a traditional insurance projection and records every one of
 * them in the shared calculation table. Each public method sizes a new column from a duration in
 * context.Durees, or from a fixed count of 1 or 9. It fills one value per year from input columns,
 * through either the IFormules formulas or the IGestionOperationSimple operations, then appends
 * the column to context.Tableau.ColonneElements and returns it. Per-insured methods loop over
 * context.Assures and pick each input column whose IAss matches the insured's IDInsured, while
 * coverage methods sum those columns. Callers must chain calls in dependency order, for instance
 * TauxInteret, then v, Qx, Px and tPx, then the present-value cash flows, TXP and TXR, the
 * reserves, MNAR and finally CNAP.
 */
using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Formules.BusinessComponent;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Formules;
using Ninject;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent;
using ICalculContext = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.ICalculContext;
using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Tableau;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.BusinessWorkflow
{

    /// <summary>
    ///  Classe Helper contenant chacune des formules et amenant les paramètres métiers communs au calcul.
    /// </summary>
    public partial class FormulesHelper : IFormulesHelper
    {

        /// <summary>
        /// Supplies every named business formula. The helper only decides which elements of which
        /// columns are passed to it for each year, and how the results are gathered into a column.
        /// </summary>
        private readonly IFormules _formules;
        /// <summary>
        /// Supplies the plain arithmetic operations (Additionner, Soustraire, Multiplier, Diviser,
        /// Maximum). They are used where a column is a direct combination of other columns rather
        /// than a named formula.
        /// </summary>
        private readonly IGestionOperationSimple _gestOpSimple;

        /// <summary>
        /// Both dependencies are stored exactly as given and nothing here checks them, so a missing
        /// one only shows up when the first method that uses it runs.
        /// </summary>
        public FormulesHelper(IFormules formules, IGestionOperationSimple gestOpSimple)
        {
            _formules = formules;
            _gestOpSimple = gestOpSimple;
        }

        /// <summary>
        /// Builds one age per projection year: year i asks the age formula for offset i - 1 from
        /// context.AgeMinimum. For example, with FinProjection 3 the offsets are 0, 1 and 2.
        /// </summary>
        public IColonne Age(ICalculContext context)
        {
            // The column length is read once, when the method is called, so a later change to
            // context.Durees does not resize columns already built.
            int finProjection = context.Durees.FinProjection;
            // The id given to Colonne.Creer is how other code finds the column, for example the Id
            // filters in MontantAssuranceEPI, so renaming an id breaks those lookups.
            IColonne unCol = Colonne.Creer(finProjection, "Age");
            for (int i = 1; i <= finProjection; i++)
            {
                // The formula result is cast to decimal because every column stores decimal
                // elements.
                decimal d = (decimal)_formules.Age(context.AgeMinimum, i - 1);
                unCol.Elements.Add(d);
            }
            // Appending is unconditional, so calling the method twice leaves two columns with the
            // same id in the table.
            context.Tableau.ColonneElements.Add(unCol);
            return unCol;
        }
        /// <summary>
        /// Adds one to each year's age through Additionner. colAge must already hold at least
        /// FinProjection values, which the Age method provides.
        /// </summary>
        public IColonne AgePlusUn(IColonne colAge, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            IColonne unCol = Colonne.Creer(finProjection, "AgePlusUn");
            for (int i = 1; i <= finProjection; i++)
            {
                decimal d = _gestOpSimple.Additionner(GestionListeValeur.ObtenirElement(colAge, i), decimal.One);
                unCol.Elements.Add(d);
            }
            context.Tableau.ColonneElements.Add(unCol);
            return unCol;
        }
        /// <summary>
        /// Turns each projection date into its calendar year. The date column, normally built by
        /// DateProjection, stores each date as a decimal whose digits read year, month, day.
        /// </summary>
        public IColonne Annee(IColonne colDateProjection, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            IColonne unCol = Colonne.Creer(finProjection, "Annee");
            for (int i = 1; i <= finProjection; i++)
            {
                // ToString with the invariant culture writes the decimal's digits with no group
                // separator, and ParseExact then needs exactly eight digits in yyyyMMdd order. A
                // value that prints with a fractional part such as ".0", or with fewer digits,
                // does not match and makes ParseExact throw FormatException.
                DateTime date = DateTime.ParseExact(GestionListeValeur.ObtenirElement(colDateProjection, i).ToString(CultureInfo.InvariantCulture), "yyyyMMdd", CultureInfo.InvariantCulture);
                // DateTime.Year is an int that converts implicitly to the decimal element type.
                // For a value whose first four digits are the year, that year is what gets stored.
                unCol.Elements.Add(date.Year);
            }
            context.Tableau.ColonneElements.Add(unCol);
            return unCol;
        }
        /// <summary>
        /// Paid-up guaranteed insurance per year, built from the surrender value, the net single
        /// premium rate, two rate units and the insured amount of the same year.
        /// </summary>
        public IColonne AssuranceLibereeGarantie(IColonne colValeurRachatGarantie, IColonne colTauxDePrimeUniqueNetteAnnuel, decimal valeurUniteTaux, decimal valeurUniteTauxAL, IColonne colMontantAssurance, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            IColonne unCol = Colonne.Creer(finProjection, "AssuranceLibereeGarantie");
            for (int i = 1; i <= finProjection; i++)
            {
                // default(decimal) is 0, and it stays the stored value for any year that the guard
                // below skips.
                decimal d = default(decimal);
                // The formula is never called for a year whose net single premium rate is zero;
                // that year keeps 0 instead.
                if (GestionListeValeur.ObtenirElement(colTauxDePrimeUniqueNetteAnnuel, i) != decimal.Zero)
                {
                    d = _formules.AssuranceLibereeGarantie(GestionListeValeur.ObtenirElement(colValeurRachatGarantie, i), GestionListeValeur.ObtenirElement(colTauxDePrimeUniqueNetteAnnuel, i), valeurUniteTaux, valeurUniteTauxAL, GestionListeValeur.ObtenirElement(colMontantAssurance, i));
                }
                unCol.Elements.Add(d);
            }
            context.Tableau.ColonneElements.Add(unCol);
            return unCol;
        }
        /// <summary>
        /// Builds one column per insured by pairing that insured's Qx and MNAR columns, which are
        /// matched through IAss == IDInsured.
        /// </summary>
        public IEnumerable<IColonne> CNAP(IEnumerable<IColonne> colsQx, IEnumerable<IColonne> colsMNAR, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            List<IColonne> list = new List<IColonne>();
            foreach (IAssure iAss in context.Assures)
            {
                // The three-argument Creer overload tags the column with the insured's id, which
                // is how later per-insured lookups find it again.
                IColonne colAss = Colonne.Creer(finProjection, "CNAP", iAss.IDInsured);
                for (int i = 1; i <= finProjection; i++)
                {
                    // First throws InvalidOperationException when no column carries the insured's
                    // id, so colsQx and colsMNAR must hold one column for every insured. The
                    // lookups are repeated on every year of the loop.
                    IColonne unQx = colsQx.First((IColonne x) => x.IAss == iAss.IDInsured);
                    IColonne unMnar = colsMNAR.First((IColonne x) => x.IAss == iAss.IDInsured);
                    // Qx is read one year ahead of MNAR: year 1 pairs Qx element 2 with MNAR
                    // element 1. The Qx column puts a fixed 0 in element 1, and this offset steps
                    // over it.
                    decimal d = _formules.CNAP(GestionListeValeur.ObtenirElement(unQx, i + 1), GestionListeValeur.ObtenirElement(unMnar, i));
                    colAss.Elements.Add(d);
                }
                list.Add(colAss);
                // The column goes both into the returned list, which CNAPCouverture sums, and into
                // the shared table.
                context.Tableau.ColonneElements.Add(colAss);
            }
            return list;
        }
        /// <summary>
        /// The coverage CNAP for a year is the sum of that year's value over every insured column.
        /// </summary>
        public IColonne CNAPCouverture(IEnumerable<IColonne> colsCNAP, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            IColonne unCol = Colonne.Creer(finProjection, "CNAPCouverture");
            // iDuree is declared outside the loop and captured by the Sum lambda. Sum runs at once
            // inside each iteration, so it always sees the current year.
            int iDuree;
            for (iDuree = 1; iDuree <= finProjection; iDuree = iDuree + 1)
            {
                // An empty colsCNAP gives 0 for every year, because Enumerable.Sum of an empty
                // sequence is 0.
                decimal d = colsCNAP.Sum((IColonne col) => GestionListeValeur.ObtenirElement(col, iDuree));
                unCol.Elements.Add(d);
            }
            context.Tableau.ColonneElements.Add(unCol);
            return unCol;
        }
        /// <summary>
        /// Per-year formula on the modal cost of insurance and a frequency factor; it follows the
        /// same pattern as the other CumulAnnuelParCouv columns.
        /// </summary>
        public IColonne COIModalCumulAnnuelParCouv(IColonne colCoutAssuranceModal, decimal facteurFrequence, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            IColonne unCol = Colonne.Creer(finProjection, "COIModalCumulAnnuelParCouv");
            for (int i = 1; i <= finProjection; i++)
            {
                decimal d = _formules.COIModalCumulAnnuelParCouv(GestionListeValeur.ObtenirElement(colCoutAssuranceModal, i), facteurFrequence);
                unCol.Elements.Add(d);
            }
            context.Tableau.ColonneElements.Add(unCol);
            return unCol;
        }
        /// <summary>
        /// Commission is computed for the first year only, as a one-element column built from the
        /// first commission rate and the first commissionable premium.
        /// </summary>
        public IColonne Commission(List<decimal> tauxDeCommission, decimal valeurUniteTaux, decimal pourcentageAjustementCommission, IColonne colPrimeCommissionable, ICalculContext context)
        {
            // The fixed length 1 limits the loop to a single pass. Changing it also means that
            // colPrimeCommissionable, which PrimeCommissionable builds with one element, would
            // have to be longer.
            int finProjection = 1;
            IColonne unCol = Colonne.Creer(finProjection, "Commission");
            for (int i = 1; i <= finProjection; i++)
            {
                // tauxDeCommission is a plain List<decimal>, read through the list form of
                // ObtenirElement rather than a column.
                decimal d = _formules.Commission(GestionListeValeur.ObtenirElement(tauxDeCommission, i), valeurUniteTaux, pourcentageAjustementCommission, GestionListeValeur.ObtenirElement(colPrimeCommissionable, i));
                unCol.Elements.Add(d);
            }
            context.Tableau.ColonneElements.Add(unCol);
            return unCol;
        }
        /// <summary>
        /// One-element bonus column from a percentage and the first-year commission produced by
        /// Commission.
        /// </summary>
        public IColonne CommissionBoni(decimal pourcentageBoni, IColonne colCommission, ICalculContext context)
        {
            int finProjection = 1;
            IColonne unCol = Colonne.Creer(finProjection, "CommissionBoni");
            for (int i = 1; i <= finProjection; i++)
            {
                decimal d = _formules.CommissionBoni(pourcentageBoni, GestionListeValeur.ObtenirElement(colCommission, i));
                unCol.Elements.Add(d);
            }
            context.Tableau.ColonneElements.Add(unCol);
            return unCol;
        }
        /// <summary>
        /// One-element total that combines first-year commission and bonus. It needs Commission and
        /// CommissionBoni to have run first.
        /// </summary>
        public IColonne CommissionTotaleCouverture(IColonne colCommission, IColonne colCommisionBoni, ICalculContext context)
        {
            int finProjection = 1;
            IColonne unCol = Colonne.Creer(finProjection, "CommissionTotaleCouverture");
            for (int i = 1; i <= finProjection; i++)
            {
                decimal d = _formules.CommissionTotaleCouverture(GestionListeValeur.ObtenirElement(colCommission, i), GestionListeValeur.ObtenirElement(colCommisionBoni, i));
                unCol.Elements.Add(d);
            }
            context.Tableau.ColonneElements.Add(unCol);
            return unCol;
        }
        /// <summary>
        /// Cost of insurance per year for the coverage. Only the first insured's premium adjustment
        /// rates are applied, even when the policy covers several insureds.
        /// </summary>
        public IColonne CoutAssurance(IColonne colTauxDePrimeCouverture, decimal valeurUniteTaux, IColonne colNbrUnite, IColonne colPourcentageAjustementPrimeCouv, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            IColonne unCol = Colonne.Creer(finProjection, "CoutAssurance");
            // Assures.First() throws InvalidOperationException when there is no insured.
            IAssure unAss = context.Assures.First();
            for (int i = 1; i <= finProjection; i++)
            {
                // Five inputs per year: the insured's adjustment rate, the coverage premium rate,
                // the rate unit, the number of units and the premium adjustment percentage.
                decimal d = _formules.CoutAssurance(GestionListeValeur.ObtenirElement(unAss.TauxAjustementDePrimeAssure, i), GestionListeValeur.ObtenirElement(colTauxDePrimeCouverture, i), valeurUniteTaux, GestionListeValeur.ObtenirElement(colNbrUnite, i), GestionListeValeur.ObtenirElement(colPourcentageAjustementPrimeCouv, i));
                unCol.Elements.Add(d);
            }
            context.Tableau.ColonneElements.Add(unCol);
            return unCol;
        }
        /// <summary>
        /// Company version of the cost of insurance. It only supplies its own id and lets
        /// CoutAssuranceGenerique do the work.
        /// </summary>
        public IColonne CoutAssuranceCie(IColonne colTauxDePrimeCouvertureCie, decimal valeurUniteTaux, IColonne colNbrUniteCie, IColonne colPourcentageAjustementPrimeCouv, ICalculContext context)
        {
            return CoutAssuranceGenerique("CoutAssuranceCie", colTauxDePrimeCouvertureCie, valeurUniteTaux, colNbrUniteCie, colPourcentageAjustementPrimeCouv, context);
        }
        /// <summary>
        /// The Cie and the four Base cost columns all go through this virtual method, so an
        /// override changes every one of them. Unlike CoutAssurance, it applies no insured
        /// adjustment rate.
        /// </summary>
        public virtual IColonne CoutAssuranceGenerique(string idColonne, IColonne colTaux, decimal valeurUniteTaux, IColonne colNbrUnite, IColonne colPourcentageAjustementPrimeCouv, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            IColonne unCol = Colonne.Creer(finProjection, idColonne);
            for (int i = 1; i <= finProjection; i++)
            {
                // Four inputs per year (rate, rate unit, units and adjustment percentage), all
                // read at the same year index.
                decimal d = _formules.CoutAssuranceGenerique(GestionListeValeur.ObtenirElement(colTaux, i), valeurUniteTaux, GestionListeValeur.ObtenirElement(colNbrUnite, i), GestionListeValeur.ObtenirElement(colPourcentageAjustementPrimeCouv, i));
                unCol.Elements.Add(d);
            }
            context.Tableau.ColonneElements.Add(unCol);
            return unCol;
        }
        /// <summary>
        /// Same shape as CoutAssurance, but it takes the first insured's adjustment rates without
        /// discount and the RMC unit count.
        /// </summary>
        public IColonne CoutAssuranceSansRabais(IColonne colTauxDePrimeCouvertureSansRabais, decimal valeurUniteTaux, IColonne colNbrUniteRMC, IColonne colPourcentageAjustementPrimeCouv, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            IColonne unCol = Colonne.Creer(finProjection, "CoutAssuranceSansRabais");
            IAssure unAss = context.Assures.First();
            for (int i = 1; i <= finProjection; i++)
            {
                // Context.Assures.First() gives the insured whose
                // TauxAjustementDePrimeAssureSansRabais list is read, so an empty Assures throws
                // here as well.
                decimal d = _formules.CoutAssuranceSansRabais(GestionListeValeur.ObtenirElement(unAss.TauxAjustementDePrimeAssureSansRabais, i), GestionListeValeur.ObtenirElement(colTauxDePrimeCouvertureSansRabais, i), valeurUniteTaux, GestionListeValeur.ObtenirElement(colNbrUniteRMC, i), GestionListeValeur.ObtenirElement(colPourcentageAjustementPrimeCouv, i));
                unCol.Elements.Add(d);
            }
            context.Tableau.ColonneElements.Add(unCol);
            return unCol;
        }
        /// <summary>
        /// Modal cost of insurance for the main coverage. It only supplies the id
        /// "CoutAssuranceModal".
        /// </summary>
        public IColonne CoutAssuranceModal(IColonne colCoutAssurance, decimal valeurModale, ICalculContext context)
        {
            return CoutAssuranceModalGenerique("CoutAssuranceModal", colCoutAssurance, valeurModale, context);
        }
        /// <summary>
        /// Every CoutAssuranceModal* wrapper ends up here, so a subclass override changes every
        /// modal cost column at once.
        /// </summary>
        public virtual IColonne CoutAssuranceModalGenerique(string idColonne, IColonne colCoutAssurance, decimal valeurModale, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            IColonne unCol = Colonne.Creer(finProjection, idColonne);
            for (int i = 1; i <= finProjection; i++)
            {
                // Each year's annual cost is combined with one fixed modal value passed in by the
                // caller.
                decimal d = _formules.CoutAssuranceModalGenerique(GestionListeValeur.ObtenirElement(colCoutAssurance, i), valeurModale);
                unCol.Elements.Add(d);
            }
            context.Tableau.ColonneElements.Add(unCol);
            return unCol;
        }
        /// <summary>
        /// Modal version of the Base-with-GAV cost, kept under its own id so it can sit beside the
        /// main modal cost in the table.
        /// </summary>
        public IColonne CoutAssuranceModalBaseAvecGAV(IColonne colCoutAssuranceBaseAvecGAV, decimal valeurModale, ICalculContext context)
        {
            return CoutAssuranceModalGenerique("CoutAssuranceModalBaseAvecGAV", colCoutAssuranceBaseAvecGAV, valeurModale, context);
        }
        /// <summary>
        /// Modal version of the Base MG cost.
        /// </summary>
        public IColonne CoutAssuranceModalBaseMG(IColonne colCoutAssuranceBaseMG, decimal valeurModale, ICalculContext context)
        {
            return CoutAssuranceModalGenerique("CoutAssuranceModalBaseMG", colCoutAssuranceBaseMG, valeurModale, context);
        }
        /// <summary>
        /// Modal version of the Base-with-GMGE cost.
        /// </summary>
        public IColonne CoutAssuranceModalBaseAvecGMGE(IColonne colCoutAssuranceBaseAvecGMGE, decimal valeurModale, ICalculContext context)
        {
            return CoutAssuranceModalGenerique("CoutAssuranceModalBaseAvecGMGE", colCoutAssuranceBaseAvecGMGE, valeurModale, context);
        }
        /// <summary>
        /// Modal version of the Base-with-GRPD cost.
        /// </summary>
        public IColonne CoutAssuranceModalBaseAvecGRPD(IColonne colCoutAssuranceBaseAvecGRPD, decimal valeurModale, ICalculContext context)
        {
            return CoutAssuranceModalGenerique("CoutAssuranceModalBaseAvecGRPD", colCoutAssuranceBaseAvecGRPD, valeurModale, context);
        }
        /// <summary>
        /// Modal version of the company cost built by CoutAssuranceCie.
        /// </summary>
        public IColonne CoutAssuranceModalCie(IColonne colCoutAssuranceCie, decimal valeurModale, ICalculContext context)
        {
            return CoutAssuranceModalGenerique("CoutAssuranceModalCie", colCoutAssuranceCie, valeurModale, context);
        }
        /// <summary>
        /// Shareholder annual disbursement: Soustraire takes the premium first and the company
        /// disbursement second, so swapping the arguments changes the sign of the result.
        /// </summary>
        public IColonne DebourseAnnuelActionnaire(IColonne colPrimeAnnuelle, IColonne colDebourseAnnuelCie, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            IColonne unCol = Colonne.Creer(finProjection, "DebourseAnnuelActionnaire");
            for (int i = 1; i <= finProjection; i++)
            {
                decimal d = _gestOpSimple.Soustraire(GestionListeValeur.ObtenirElement(colPrimeAnnuelle, i), GestionListeValeur.ObtenirElement(colDebourseAnnuelCie, i));
                unCol.Elements.Add(d);
            }
            context.Tableau.ColonneElements.Add(unCol);
            return unCol;
        }
        /// <summary>
        /// Company annual disbursement per year, from the company cost, the company permanent
        /// surcharge and the company coverage fees.
        /// </summary>
        public IColonne DebourseAnnuelCie(IColonne colCoutAssuranceCie, IColonne colSurprimePermAnCouvCie, IColonne colFraisCouvertureCie, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            IColonne unCol = Colonne.Creer(finProjection, "DebourseAnnuelCie");
            for (int i = 1; i <= finProjection; i++)
            {
                decimal d = _formules.DebourseAnnuelCie(GestionListeValeur.ObtenirElement(colCoutAssuranceCie, i), GestionListeValeur.ObtenirElement(colSurprimePermAnCouvCie, i), GestionListeValeur.ObtenirElement(colFraisCouvertureCie, i));
                unCol.Elements.Add(d);
            }
            context.Tableau.ColonneElements.Add(unCol);
            return unCol;
        }
        /// <summary>
        /// Monthly counterpart of DebourseAnnuelActionnaire, with the monthly premium first and the
        /// monthly company disbursement second.
        /// </summary>
        public IColonne DebourseMensuelActionnaire(IColonne colPrimeMensuelle, IColonne colDebourseMensuelCie, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            IColonne unCol = Colonne.Creer(finProjection, "DebourseMensuelActionnaire");
            for (int i = 1; i <= finProjection; i++)
            {
                decimal d = _gestOpSimple.Soustraire(GestionListeValeur.ObtenirElement(colPrimeMensuelle, i), GestionListeValeur.ObtenirElement(colDebourseMensuelCie, i));
                unCol.Elements.Add(d);
            }
            context.Tableau.ColonneElements.Add(unCol);
            return unCol;
        }
        /// <summary>
        /// Monthly company disbursement. The same facteurModal applies to every year.
        /// </summary>
        public IColonne DebourseMensuelCie(IColonne colCoutAssuranceCie, IColonne colSurprimePermAnCouvCie, decimal facteurModal, IColonne colFraisCouvertureMensuelCie, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            IColonne unCol = Colonne.Creer(finProjection, "DebourseMensuelCie");
            for (int i = 1; i <= finProjection; i++)
            {
                decimal d = _formules.DebourseMensuelCie(GestionListeValeur.ObtenirElement(colCoutAssuranceCie, i), GestionListeValeur.ObtenirElement(colSurprimePermAnCouvCie, i), facteurModal, GestionListeValeur.ObtenirElement(colFraisCouvertureMensuelCie, i));
                unCol.Elements.Add(d);
            }
            context.Tableau.ColonneElements.Add(unCol);
            return unCol;
        }

        #region Params formules spécifiques (n'existent pas dans formules non traditionnelles)

        /// <summary>
        /// Shareholder modal disbursement: the modal premium minus the modal company disbursement,
        /// year by year.
        /// </summary>
        public IColonne DebourseModalActionnaire(IColonne colPrimeModale, IColonne colDebourseModalCie, ICalculContext context)
        {
			const string idCol = "DebourseModalActionnaire";
			int dernierePeriode = context.Durees.FinProjection;
			var col = Colonne.Creer(dernierePeriode, idCol);

			for (var i = 1; i <= dernierePeriode; i++)
			{
				// Elements are read through ObtenirElement called on the column itself, not
				// through the GestionListeValeur static form used elsewhere in this class.
				decimal valeur = _gestOpSimple.Soustraire(
					colPrimeModale.ObtenirElement(i),
					colDebourseModalCie.ObtenirElement(i)
				);

				col.Elements.Add(valeur);
			}

			context.Tableau.ColonneElements.Add(col);
			return col;
		}

		/// <summary>
		/// Scales each modal shareholder disbursement by one frequency factor, which is the same
		/// for every year.
		/// </summary>
		public IColonne DebourseModalActionnaireCumulAnnuelParCouv(IColonne colDebourseModalActionnaire, decimal facteurFrequence, ICalculContext context)
        {
			const string idCol = "DebourseModalActionnaireCumulAnnuelParCouv";
			int dernierePeriode = context.Durees.FinProjection;
			var col = Colonne.Creer(dernierePeriode, idCol);

			for (var i = 1; i <= dernierePeriode; i++)
			{
				decimal valeur = _gestOpSimple.Multiplier(colDebourseModalActionnaire.ObtenirElement(i), facteurFrequence);
				col.Elements.Add(valeur);
			}
			context.Tableau.ColonneElements.Add(col);
			return col;
		}

        /// <summary>
        /// Company modal disbursement, from the company cost, the company permanent surcharge, one
        /// modal value and the company modal fees of the same year.
        /// </summary>
        public IColonne DebourseModalCie(IColonne colCoutAssuranceCie, IColonne colSurprimePermAnCouvCie, decimal valeurModale, IColonne colFraisCouvertureModalCie, ICalculContext context)
		{
			const string idCol = "DebourseModalCie";
			int dernierePeriode = context.Durees.FinProjection;
			var col = Colonne.Creer(dernierePeriode, idCol);

			for (var i = 1; i <= dernierePeriode; i++)
			{
				decimal valeur = _formules.DebourseModalCie(
					colCoutAssuranceCie.ObtenirElement(i),
					colSurprimePermAnCouvCie.ObtenirElement(i),
					valeurModale,
					colFraisCouvertureModalCie.ObtenirElement(i)
				);
				col.Elements.Add(valeur);
			}

			context.Tableau.ColonneElements.Add(col);
			return col;
		}

		/// <summary>
		/// Scales each company modal disbursement by the frequency factor, like the shareholder
		/// version.
		/// </summary>
		public IColonne DebourseModalCieCumulAnnuelParCouv(IColonne colDebourseModalCie, decimal facteurFrequence, ICalculContext context)
        {
			const string idCol = "DebourseModalCieCumulAnnuelParCouv";
			int dernierePeriode = context.Durees.FinProjection;
			var col = Colonne.Creer(dernierePeriode, idCol);

			for (var i = 1; i <= dernierePeriode; i++)
			{
				decimal valeur = _gestOpSimple.Multiplier(colDebourseModalCie.ObtenirElement(i), facteurFrequence);
				col.Elements.Add(valeur);
			}
			context.Tableau.ColonneElements.Add(col);
			return col;
		}

        /// <summary>
        /// One-element column that holds the expiry date the formula derives from the coverage
        /// effective date and the projection length.
        /// </summary>
        public IColonne DateExpiration(DateTime dateEffectiveCouv, ICalculContext context)
        {
			const string idCol = "DateExpiration";
			int nombrePeriode = 1;
			var col = Colonne.Creer(nombrePeriode, idCol);
            
			for (var i = 1; i <= nombrePeriode; i++)
			{
				// FinProjection is passed as a length, not as a year index, and the single-pass
				// loop runs the formula once.
				decimal valeur = _formules.DateExpiration(dateEffectiveCouv, context.Durees.FinProjection);
				col.Elements.Add(valeur);
			}
			context.Tableau.ColonneElements.Add(col);
			return col;
		}

        /// <summary>
        /// One-element column with the end-of-premium date, derived from the effective date, the
        /// premium payment duration and a number of months.
        /// </summary>
        public IColonne DateFinPrimes(DateTime dateEffectiveCouv, int nombreMois, ICalculContext context)
        {
			const string idCol = "DateFinPrimes";
			int nombrePeriode = 1;
			var col = Colonne.Creer(nombrePeriode, idCol);

			for (var i = 1; i <= nombrePeriode; i++)
			{
				decimal valeur = _formules.DateFinPrimes(dateEffectiveCouv, context.Durees.FinPmtDesPrimes, nombreMois);
				col.Elements.Add(valeur);
			}
			context.Tableau.ColonneElements.Add(col);
			return col;
		}

        /// <summary>
        /// One date per projection year; year i passes offset i - 1, so year 1 uses offset 0. Annee
        /// later reads these values back as yyyyMMdd digits.
        /// </summary>
        public IColonne DateProjection(DateTime dateEffectiveCouv, ICalculContext context)
        {
			const string idCol = "DateProjection";
			int dernierePeriode = context.Durees.FinProjection;
			var col = Colonne.Creer(dernierePeriode, idCol);

			for (var i = 1; i <= dernierePeriode; i++)
			{
				decimal valeur = _formules.DateProjection(dateEffectiveCouv, i - 1);
				col.Elements.Add(valeur);
			}
			context.Tableau.ColonneElements.Add(col);
			return col;
		}

        /// <summary>
        /// Year numbers from 1 to FinProjection. For example, FinProjection 4 gives 1, 2, 3, 4.
        /// </summary>
        public IColonne Duree(ICalculContext context)
        {
			const string idCol = "Duree";
			int dernierePeriode = context.Durees.FinProjection;
			var col = Colonne.Creer(dernierePeriode, idCol);

			for (var i = 1; i <= dernierePeriode; i++)
			{
				// The int counter converts implicitly to the decimal element.
				col.Elements.Add(i);
			}
			context.Tableau.ColonneElements.Add(col);
			return col;
		}

        /// <summary>
        /// Finds the first year in which the linked coverage's annual premium refund reaches the
        /// parent's MG insured amount.
        /// </summary>
        public IColonne DureeGRPTropEleveeParCouvLiee(IColonne colRemboursementDesPrimesAnnuellesParCouvLiee, IColonne colMontantAssuranceMGCouvParent, ICalculContext context)
        {
			const string idCol = "DureeGRPTropEleveeParCouvLiee";
			int dernierePeriode = context.Durees.FinProjection;
			// The flag is part of the loop condition, so the search stops right after the first
			// match.
			bool flag = false;
			var col = Colonne.Creer(dernierePeriode, idCol);

			// The column ends with at most one element, the matching year number. If no year
			// matches, it stays empty even though it was created for FinProjection years.
			for (var i = 1; i <= dernierePeriode && !flag; i++)
			{
				// The test uses >=, so equality counts. For example, refunds of 50, 80 and 120
				// against an amount of 100 yield a single element, 3.
				if (colRemboursementDesPrimesAnnuellesParCouvLiee.ObtenirElement(i) >= 
					colMontantAssuranceMGCouvParent.ObtenirElement(i))
				{
					col.Elements.Add(i);
					flag = true;
				}
			}
			context.Tableau.ColonneElements.Add(col);
			return col;
		}

        /// <summary>
        /// Same as Duree but sized by FinProjectionIllustration, so its length can differ from the
        /// projection columns.
        /// </summary>
        public IColonne DureeIllustration(ICalculContext context)
        {
			const string idCol = "DureeIllustration";
			int dernierePeriode = context.Durees.FinProjectionIllustration;
			var col = Colonne.Creer(dernierePeriode, idCol);

			for (var i = 1; i <= dernierePeriode; i++)
			{
				col.Elements.Add(i);
			}
			context.Tableau.ColonneElements.Add(col);
			return col;
		}

        /// <summary>
        /// Coverage fees per year: the formula applies only during the premium payment period, and
        /// later years hold 0.
        /// </summary>
        public IColonne FraisCouverture(decimal fraisPoliceBase, decimal fraisPoliceSupplementaire, decimal valeurUniteTaux, bool premiereCouverture, bool indicateurFraisBase, ICalculContext context)
        {
			const string idCol = "FraisCouverture";
			int dernierePeriode = context.Durees.FinProjection;
			var col = Colonne.Creer(dernierePeriode, idCol);

			for (var i = 1; i <= dernierePeriode; i++)
			{
				// Example: with FinProjection 20 and FinPmtDesPrimes 15, years 1 to 15 get the
				// formula value and years 16 to 20 get 0.
				decimal valeur = 0M;

				if (i <= context.Durees.FinPmtDesPrimes)
				{
					// Every argument is the same in each year, so the value is constant over the
					// whole payment period.
					valeur = _formules.FraisCouverture(fraisPoliceBase, fraisPoliceSupplementaire, valeurUniteTaux, premiereCouverture, indicateurFraisBase);
				}

				col.Elements.Add(valeur);
			}

			context.Tableau.ColonneElements.Add(col);
			return col;
		}

        /// <summary>
        /// Company coverage fees. The value is one Diviser result, computed once and repeated while
        /// the year is within FinPmtDesPrimesCie.
        /// </summary>
        public IColonne FraisCouvertureCie(decimal fraisPoliceBase, decimal valeurUniteTaux, ICalculContext context)
        {
			const string idCol = "FraisCouvertureCie";
			int dernierePeriode = context.Durees.FinProjection;
			var col = Colonne.Creer(dernierePeriode, idCol);
			// The division runs before the loop, so Diviser is called once no matter how long the
			// projection is.
			decimal valeurChargee = _gestOpSimple.Diviser(fraisPoliceBase, valeurUniteTaux);

			for (var i = 1; i <= dernierePeriode; i++)
			{
				decimal valeur = 0M;

				// The cut-off here is FinPmtDesPrimesCie, not the FinPmtDesPrimes used by
				// FraisCouverture.
				if (i <= context.Durees.FinPmtDesPrimesCie)
				{
					valeur = valeurChargee;
				}

				col.Elements.Add(valeur);
			}

			context.Tableau.ColonneElements.Add(col);
			return col;
		}

        /// <summary>
        /// One-element monthly fee built from the first year's coverage fees and the modal factor.
        /// </summary>
        public IColonne FraisCouvertureMensuel(IColonne colFraisCouverture, decimal facteurModal, ICalculContext context)
        {
			const string idCol = "FraisCouvertureMensuel";
			int nombrePeriode = 1;
			var col = Colonne.Creer(nombrePeriode, idCol);

			for (var i = 1; i <= nombrePeriode; i++)
			{
				decimal valeur = _formules.FraisCouvertureMensuel(colFraisCouverture.ObtenirElement(i), facteurModal);
				col.Elements.Add(valeur);
			}

			context.Tableau.ColonneElements.Add(col);
			return col;
		}

        /// <summary>
        /// One-element monthly company fee built from the first year of FraisCouvertureCie.
        /// </summary>
        public IColonne FraisCouvertureMensuelCie(IColonne colFraisCouvertureCie, decimal facteurModal, ICalculContext context)
        {
			const string idCol = "FraisCouvertureMensuelCie";
			int nombrePeriode = 1;
			var col = Colonne.Creer(nombrePeriode, idCol);

			for (var i = 1; i <= nombrePeriode; i++)
			{
				decimal valeur = _formules.FraisCouvertureMensuelCie(colFraisCouvertureCie.ObtenirElement(i), facteurModal);
				col.Elements.Add(valeur);
			}

			context.Tableau.ColonneElements.Add(col);
			return col;
		}

        /// <summary>
        /// Modal coverage fees. They are zeroed after FinPmtDesPrimes even when the input column
        /// still holds a value for those years.
        /// </summary>
        public IColonne FraisCouvertureModal(IColonne colFraisCouverture, decimal valeurModale, ICalculContext context)
        {
			const string idCol = "FraisCouvertureModal";
			int dernierePeriode = context.Durees.FinProjection;
			var col = Colonne.Creer(dernierePeriode, idCol);

			for (var i = 1; i <= dernierePeriode; i++)
			{
				decimal valeur = 0M;

				if (i <= context.Durees.FinPmtDesPrimes)
				{
					valeur = _formules.FraisCouvertureModal(colFraisCouverture.ObtenirElement(i), valeurModale);
				}

				col.Elements.Add(valeur);
			}
			context.Tableau.ColonneElements.Add(col);
			return col;
		}
        /// <summary>
        /// Company modal fees; the cut-off here is FinPmtDesPrimes, whereas FraisCouvertureCie
        /// stops at FinPmtDesPrimesCie, so the two columns can stop in different years.
        /// </summary>
        public IColonne FraisCouvertureModalCie(IColonne colFraisCouvertureCie, decimal valeurModale, ICalculContext context)
        {
			const string idCol = "FraisCouvertureModalCie";
			int dernierePeriode = context.Durees.FinProjection;
			var col = Colonne.Creer(dernierePeriode, idCol);

			for (var i = 1; i <= dernierePeriode; i++)
			{
				decimal valeur = 0M;

				if (i <= context.Durees.FinPmtDesPrimes)
				{
					valeur = _formules.FraisCouvertureModalCie(colFraisCouvertureCie.ObtenirElement(i), valeurModale);
				}

				col.Elements.Add(valeur);
			}

			context.Tableau.ColonneElements.Add(col);
			return col;
		}

        /// <summary>
        /// Annualised modal coverage fees, kept only inside the premium payment period.
        /// </summary>
        public IColonne FraisCouvertureModalCumulAnnuelParCouv(IColonne colFraisCouvertureModal, decimal facteurFrequence, ICalculContext context)
        {
			const string idCol = "FraisCouvertureModalCumulAnnuelParCouv";
			int dernierePeriode = context.Durees.FinProjection;
			var col = Colonne.Creer(dernierePeriode, idCol);

			for (var i = 1; i <= dernierePeriode; i++)
			{
				decimal valeur = 0M;

				if (i <= context.Durees.FinPmtDesPrimes)
				{
					// The input is read through its Elements list rather than through the column.
					valeur = _formules.FraisCouvertureModalCumulAnnuelParCouv(colFraisCouvertureModal.Elements.ObtenirElement(i), facteurFrequence);
				}

				col.Elements.Add(valeur);
			}
			context.Tableau.ColonneElements.Add(col);
			return col;
		}

        /// <summary>
        /// Main coverage fees: the formula result, constant during the payment period and 0 after
        /// it.
        /// </summary>
        public IColonne FraisCouverturePrincipale(decimal fraisPolicePrincipal, decimal valeurUniteTaux, ICalculContext context)
        {
			const string idCol = "FraisCouverturePrincipale";
			int dernierePeriode = context.Durees.FinProjection;
			var col = Colonne.Creer(dernierePeriode, idCol);

			for (var i = 1; i <= dernierePeriode; i++)
			{
				decimal valeur = 0M;

				if (i <= context.Durees.FinPmtDesPrimes)
				{
					valeur = _formules.FraisCouverturePrincipale(fraisPolicePrincipal, valeurUniteTaux);
				}

				col.Elements.Add(valeur);
			}

			context.Tableau.ColonneElements.Add(col);
			return col;
		}
		
        /// <summary>
        /// Modal version of the main coverage fees, zeroed past FinPmtDesPrimes.
        /// </summary>
        public IColonne FraisCouverturePrincipaleModal(IColonne colFraisCouverturePrincipale, decimal valeurModale, ICalculContext context)
        {
			const string idCol = "FraisCouverturePrincipaleModal";
			int dernierePeriode = context.Durees.FinProjection;
			var col = Colonne.Creer(dernierePeriode, idCol);

			for (var i = 1; i <= dernierePeriode; i++)
			{
				decimal valeur = 0M;

				if (i <= context.Durees.FinPmtDesPrimes)
				{
					valeur = _formules.FraisCouverturePrincipaleModal(colFraisCouverturePrincipale.Elements.ObtenirElement(i), valeurModale);
				}

				col.Elements.Add(valeur);
			}

			context.Tableau.ColonneElements.Add(col);
			return col;
		}
       
        /// <summary>
        /// One-element indicator that always holds -1, whatever the context contents.
        /// </summary>
        public IColonne IndicateurGRPAvecGRPD(ICalculContext context)
        {
			const string idCol = "IndicateurGRPAvecGRPD";
			int nombrePeriode = 1;
			var col = Colonne.Creer(nombrePeriode, idCol);

			for (var i = 1; i <= nombrePeriode; i++)
			{
				col.Elements.Add(-1);
			}

			context.Tableau.ColonneElements.Add(col);
			return col;
		}

		/// <summary>
		/// The 120% rule applied to a linked coverage: its annual modal premium total is compared
		/// with the parent coverage's insured amount, and any message names the parent coverage.
		/// </summary>
		public IColonne IndicateurRegle120PctAvecGRP(IColonne colPrimeModaleCumulAnnuelParCouvLiee, IColonne colMontantAssuranceCouvParent, string idCouvertureParent, ICalculContext context)
		{
			return IndicateurRegle120PctGenerique("IndicateurRegle120PctAvecGRP", colPrimeModaleCumulAnnuelParCouvLiee, colMontantAssuranceCouvParent, idCouvertureParent, context);
		}

        /// <summary>
        /// The 120% rule applied to the coverage itself, using its own premium total, insured
        /// amount and id.
        /// </summary>
        public IColonne IndicateurRegle120PctSansGRP(IColonne colPrimeModaleCumulAnnuelParCouv, IColonne colMontantAssurance, string idCouverture, ICalculContext context)
		{
			return IndicateurRegle120PctGenerique("IndicateurRegle120PctSansGRP", colPrimeModaleCumulAnnuelParCouv, colMontantAssurance, idCouverture, context);
		}

		/// <summary>
		/// Virtual, so one override changes both rule variants. Only element 1 of each input column
		/// is used.
		/// </summary>
		public virtual IColonne IndicateurRegle120PctGenerique(string idColonne, IColonne colPrimeModaleCumulAnnuelParCouvOuCouvLie, IColonne colMontantAssurance, string idCouverture, ICalculContext context)
		{
			const int nombrePeriode = 1;
			var col = Colonne.Creer(nombrePeriode, idColonne);
			decimal valeur = _formules.IndicateurRegle120PctGenerique(colPrimeModaleCumulAnnuelParCouvOuCouvLie.ObtenirElement(nombrePeriode), colMontantAssurance.ObtenirElement(nombrePeriode));
			// The column is added to the table before any message, so it is recorded whatever the
			// outcome.
			col.Elements.Add(valeur);

			context.Tableau.ColonneElements.Add(col);

			// A message is added only when the formula returns exactly 1; any other value adds
			// none.
			if (valeur == 1M)
			{
				// The message carries code IPA0196, severity "B" and the coverage id received by
				// the method.
				context.Tableau.MessagesCalcul.Add(new MessageCalcul()
				{
					NoMessage = "IPA0196",
					Severite = "B",
					IdProtection = idCouverture,
				});
			}
			return col;
		}

		/// <summary>
		/// Per-insured MNAR for each projection year, from the insured's fiscal insured amount and
		/// theoretical reserve of that year.
		/// </summary>
		public IEnumerable<IColonne> MNAR(IEnumerable<IColonne> colsMontantAssuranceFiscalite, IEnumerable<IColonne> colsReserveTheorique, ICalculContext context)
        {
			const string idCol = "MNAR";
			int dernierePeriode = context.Durees.FinProjection;
			var res = new List<IColonne>();

			foreach (var iAss in context.Assures)
			{
				var col = Colonne.Creer(dernierePeriode, idCol, iAss.IDInsured);

				for (var i = 1; i <= dernierePeriode; i++)
				{
					// Both lookups use First and are repeated each year, so every insured must
					// have a column in both input sequences.
					var monAssFisc = colsMontantAssuranceFiscalite.First(x => x.IAss == iAss.IDInsured);
					var reserveTheorDebProj = colsReserveTheorique.First(x => x.IAss == iAss.IDInsured);
					// The loop runs to FinProjection while the fiscal amount column has
					// FinProjectionFiscalite + 1 elements; any gap is left to ObtenirElement.
					decimal valeur = _formules.MNAR(
						monAssFisc.ObtenirElement(i),
						reserveTheorDebProj.ObtenirElement(i)
					);
					col.Elements.Add(valeur);
				}

				res.Add(col);
				context.Tableau.ColonneElements.Add(col);
			}

			return res;
		}

		/// <summary>
		/// Coverage MNAR: each year's sum over the insured MNAR columns, and 0 when none are given.
		/// </summary>
		public IColonne MNARCouverture(IEnumerable<IColonne> colsMNAR, ICalculContext context)
        {
			const string idCol = "MNARCouverture";
			int dernierePeriode = context.Durees.FinProjection;
			var col = Colonne.Creer(dernierePeriode, idCol);

			for (var i = 1; i <= dernierePeriode; i++)
			{
				// The lambda captures the for variable, but Sum runs inside the iteration, so it
				// reads the current year.
				col.Elements.Add(
					colsMNAR.Sum(c => c.ObtenirElement(i))
				);
			}

			context.Tableau.ColonneElements.Add(col);
			return col;
		}

        /// <summary>
        /// Nine interpolation moments, formula arguments 0 to 8. ReserveTheorique and
        /// ReserveTheoriqueT1 read this column at years 1 to 9, so the count must match their &lt;=
        /// 9 branch.
        /// </summary>
        public IColonne MomentInterpolation(ICalculContext context)
        {
			const string idCol = "MomentInterpolation";
			int nombreMomentInterpolation = 9;
			var col = Colonne.Creer(nombreMomentInterpolation, idCol);
            
			for (var i = 1; i <= nombreMomentInterpolation; i++)
			{
				col.Elements.Add(_formules.MomentInterpolation(i - 1));
			}
			
			context.Tableau.ColonneElements.Add(col);
			return col;
		}

        /// <summary>
        /// The coverage insured amount; the input never changes, so every year gets the same
        /// formula output.
        /// </summary>
        public IColonne MontantAssurance(decimal montantCouverture, ICalculContext context)
        {
			const string idCol = "MontantAssurance";
			int dernierePeriode = context.Durees.FinProjection;
			var col = Colonne.Creer(dernierePeriode, idCol);

			for (var i = 1; i <= dernierePeriode; i++)
			{
				col.Elements.Add(
					_formules.MontantAssurance(montantCouverture)
				);
			}

			context.Tableau.ColonneElements.Add(col);
			return col;
		}
        #endregion

        #region IFormulesHelper Members

        /// <summary>
        /// Improved insured amount: each year's coverage amount plus that year's supplement, via
        /// Additionner.
        /// </summary>
        public IColonne MontantAssuranceAmeliore(IColonne colMontantCouverture, IColonne colSupplementAssurance, ICalculContext context)
        {
            var dureeMaxi = context.Durees.FinProjection;
            var colMontantAssuranceAmeliore = Colonne.Creer(dureeMaxi, "MontantAssuranceAmeliore");
            for (var iDuree = 1; iDuree <= dureeMaxi; iDuree++)
                colMontantAssuranceAmeliore.Elements.Add(_gestOpSimple.Additionner(GestionListeValeur.ObtenirElement(colMontantCouverture, iDuree), GestionListeValeur.ObtenirElement(colSupplementAssurance, iDuree)));

            context.Tableau.ColonneElements.Add(colMontantAssuranceAmeliore);

            return colMontantAssuranceAmeliore;
        }

        /// <summary>
        /// Coverage-wide EPI amount: for each year, the sum of the PrimeAnnuelle values of every
        /// coverage that is not excluded.
        /// </summary>
        public IColonne MontantAssuranceEPI(ICalculContext context)
        {
            var dureeMaxi = context.Durees.FinProjection;
            var colMontantAssuranceEPI = Colonne.Creer(dureeMaxi, "MontantAssuranceEPI");
            // Keeps coverages whose ExclusionExoInv is false, flattens the columns of each one's
            // table and keeps those with Id "PrimeAnnuelle". PrimeAnnuelle must therefore already
            // exist for those coverages, and every column with that id counts. ToArray runs the
            // query once instead of once per year.
            var listColPrimeAnnuelle = context.Listescouvertures.Where(x => x.DonneesCouvCourante.ExclusionExoInv == false).Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "PrimeAnnuelle").ToArray();

            // Example: two coverages with year 1 annual premiums of 100 and 40 give 140 for year
            // 1.
            for (var iDuree = 1; iDuree <= dureeMaxi; iDuree++)
                colMontantAssuranceEPI.Elements.Add(listColPrimeAnnuelle.Sum(x => GestionListeValeur.ObtenirElement(x.Elements, iDuree)));

            context.Tableau.ColonneElements.Add(colMontantAssuranceEPI);

            return colMontantAssuranceEPI;
        }

        /// <summary>
        /// Company EPI amount, built the same way but from the columns whose Id is
        /// "DebourseAnnuelCie".
        /// </summary>
        public IColonne MontantAssuranceEPICie(ICalculContext context)
        {
            var dureeMaxi = context.Durees.FinProjection;
            var colMontantAssuranceEPICie = Colonne.Creer(dureeMaxi, "MontantAssuranceEPICie");
            // The filter keys on the exact id string, so the DebourseAnnuelCie columns of the
            // included coverages must be built before this runs.
            var listColPrimeAnnuelleCie = context.Listescouvertures.Where(x => x.DonneesCouvCourante.ExclusionExoInv == false).Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "DebourseAnnuelCie").ToArray();

            for (var iDuree = 1; iDuree <= dureeMaxi; iDuree++)
                colMontantAssuranceEPICie.Elements.Add(listColPrimeAnnuelleCie.Sum(x => GestionListeValeur.ObtenirElement(x.Elements, iDuree)));

            context.Tableau.ColonneElements.Add(colMontantAssuranceEPICie);

            return colMontantAssuranceEPICie;
        }

        /// <summary>
        /// EPI amount without discount, from the "PrimeAnnuelleSansRabais" columns. A coverage for
        /// which PrimeAnnuelleSansRabais returned null has no such column and adds nothing.
        /// </summary>
        public IColonne MontantAssuranceEPISansRabais(ICalculContext context)
        {
            var dureeMaxi = context.Durees.FinProjection;
            var colMontantAssuranceEPISansRabais = Colonne.Creer(dureeMaxi, "MontantAssuranceEPISansRabais");
            var listColPrimeAnnuelleSansRabais = context.Listescouvertures.Where(x => x.DonneesCouvCourante.ExclusionExoInv == false).Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "PrimeAnnuelleSansRabais").ToArray();

            for (var iDuree = 1; iDuree <= dureeMaxi; iDuree++)
            {
                // With no matching column, Sum gives 0 for the year.
                var montantEPISansRabais = listColPrimeAnnuelleSansRabais.Sum(x => GestionListeValeur.ObtenirElement(x.Elements, iDuree));
                colMontantAssuranceEPISansRabais.Elements.Add(montantEPISansRabais);
            }

            context.Tableau.ColonneElements.Add(colMontantAssuranceEPISansRabais);

            return colMontantAssuranceEPISansRabais;
        }

        /// <summary>
        /// One fiscal insured amount column per insured, each one element longer than that
        /// insured's fiscal projection end.
        /// </summary>
        public IEnumerable<IColonne> MontantAssuranceFiscalite(decimal montantCouverture, ICalculContext context)
        {
            var listColMontantAssuranceFiscalite = new List<IColonne>();
            //Montant associé aux assurés
            foreach (var assure in context.Assures)
            {
                // The extra element makes index FinProjectionFiscalite + 1 valid, which
                // SommeVPCashFlowBenefice reads. For example, a fiscal end of 30 gives 31
                // elements.
                var dureeFisc = assure.FinProjectionFiscalite + 1;
                var colMontantAssuranceFiscalite = Colonne.Creer(dureeFisc, "MontantAssuranceFiscalite", assure.IDInsured);
                for (var iDuree = 1; iDuree <= dureeFisc; iDuree++)
                {
                    // The argument never changes, so every year of the column holds the same
                    // formula output.
                    var montantAssuranceFiscalite = _formules.MontantAssuranceFiscalite(montantCouverture);
                    colMontantAssuranceFiscalite.Elements.Add(montantAssuranceFiscalite);
                }
                listColMontantAssuranceFiscalite.Add(colMontantAssuranceFiscalite);
                context.Tableau.ColonneElements.Add(colMontantAssuranceFiscalite);
            }

            return listColMontantAssuranceFiscalite;
        }

        /// <summary>
        /// MG insured amount: montantCouverture copied into every year, with no formula call.
        /// </summary>
        public IColonne MontantAssuranceMG(decimal montantCouverture, ICalculContext context)
        {
            var dureeMaxi = context.Durees.FinProjection;
            var colMontantAssuranceMG = Colonne.Creer(dureeMaxi, "MontantAssuranceMG");

            for (var iDuree = 1; iDuree <= dureeMaxi; iDuree++)
            {
                var montantAssuranceMG = montantCouverture;
                colMontantAssuranceMG.Elements.Add(montantAssuranceMG);
            }

            context.Tableau.ColonneElements.Add(colMontantAssuranceMG);

            return colMontantAssuranceMG;
        }

        /// <summary>
        /// Insured amount through the OS formula, the same result for each year.
        /// </summary>
        public IColonne MontantAssuranceOS(decimal montantCouverture, ICalculContext context)
        {
            var dureeMaxi = context.Durees.FinProjection;
            var colMontantAssuranceOS = Colonne.Creer(dureeMaxi, "MontantAssuranceOS");

            for (var iDuree = 1; iDuree <= dureeMaxi; iDuree++)
            {
                var montantAssuranceOS = _formules.MontantAssuranceOS(montantCouverture);
                colMontantAssuranceOS.Elements.Add(montantAssuranceOS);
            }

            context.Tableau.ColonneElements.Add(colMontantAssuranceOS);

            return colMontantAssuranceOS;
        }

        /// <summary>
        /// Insured amount through the linked OS formula, repeated for each year.
        /// </summary>
        public IColonne MontantAssuranceOSLiee(decimal montantCouverture, ICalculContext context)
        {
            var dureeMaxi = context.Durees.FinProjection;
            var colMontantAssuranceOSLiee = Colonne.Creer(dureeMaxi, "MontantAssuranceOSLiee");

            for (var iDuree = 1; iDuree <= dureeMaxi; iDuree++)
            {
                var montantMontantAssuranceOSLiee = _formules.MontantAssuranceOSLiee(montantCouverture);
                colMontantAssuranceOSLiee.Elements.Add(montantMontantAssuranceOSLiee);
            }

            context.Tableau.ColonneElements.Add(colMontantAssuranceOSLiee);

            return colMontantAssuranceOSLiee;
        }

        /// <summary>
        /// Payable MG amount for a linked coverage: each year's Maximum of the parent MG amount and
        /// the linked premium refund.
        /// </summary>
        public IColonne MontantAssurancePayableMGCouvLiee(IColonne colMontantAssuranceMGCouvParent, IColonne colRemboursementDesPrimesParCouvLiee, ICalculContext context)
        {
            var dureeMaxi = context.Durees.FinProjection;
            var colMontantAssurancePayableMGCouvLiee = Colonne.Creer(dureeMaxi, "MontantAssurancePayableMGCouvLiee");

            for (var iDuree = 1; iDuree <= dureeMaxi; iDuree++)
            {
                var montantAssurancePayableMGCouvLiee = _gestOpSimple.Maximum(GestionListeValeur.ObtenirElement(colMontantAssuranceMGCouvParent, iDuree), GestionListeValeur.ObtenirElement(colRemboursementDesPrimesParCouvLiee, iDuree));
                colMontantAssurancePayableMGCouvLiee.Elements.Add(montantAssurancePayableMGCouvLiee);
            }

            context.Tableau.ColonneElements.Add(colMontantAssurancePayableMGCouvLiee);

            return colMontantAssurancePayableMGCouvLiee;
        }

        /// <summary>
        /// Life insured amount through its formula, constant over the projection.
        /// </summary>
        public IColonne MontantAssuranceVie(decimal montantCouverture, ICalculContext context)
        {
            var dureeMaxi = context.Durees.FinProjection;
            var colMontantAssuranceVie = Colonne.Creer(dureeMaxi, "MontantAssuranceVie");

            for (var iDuree = 1; iDuree <= dureeMaxi; iDuree++)
            {
                var montantAssuranceVie = _formules.MontantAssuranceVie(montantCouverture);
                colMontantAssuranceVie.Elements.Add(montantAssuranceVie);
            }

            context.Tableau.ColonneElements.Add(colMontantAssuranceVie);

            return colMontantAssuranceVie;
        }

        /// <summary>
        /// Guaranteed life amount: the supplement is added only while the year is within
        /// dureeGarantieSupplement, and later years hold the base amount alone.
        /// </summary>
        public IColonne MontantAssuranceVieGaranti(decimal montantAssurance, decimal dureeGarantieSupplement, IColonne supplementAssurance, ICalculContext context)
        {
            var dureeMaxi = context.Durees.FinProjection;
            var colMontantAssuranceVieGaranti = Colonne.Creer(dureeMaxi, "MontantAssuranceVieGaranti");

            for (var iDuree = 1; iDuree <= dureeMaxi; iDuree++)
            {
                decimal montantAssuranceVieGaranti;
                // The int year is compared with a decimal duration. With a duration of 10, years 1
                // to 10 add the supplement; with 10.5, year 11 still fails the test.
                if (iDuree <= dureeGarantieSupplement)
                    montantAssuranceVieGaranti = _gestOpSimple.Additionner(montantAssurance, GestionListeValeur.ObtenirElement(supplementAssurance, iDuree));
                else
                    montantAssuranceVieGaranti = montantAssurance;
                
                colMontantAssuranceVieGaranti.Elements.Add(montantAssuranceVieGaranti);
            }
            context.Tableau.ColonneElements.Add(colMontantAssuranceVieGaranti);

            return colMontantAssuranceVieGaranti;
        }

        /// <summary>
        /// GAV amount: montantCouverture repeated for each year.
        /// </summary>
        public IColonne MontantGAV(decimal montantCouverture, ICalculContext context)
        {
            var dureeMaxi = context.Durees.FinProjection;
            var colMontantGAV = Colonne.Creer(dureeMaxi, "MontantGAV");

            for (var iDuree = 1; iDuree <= dureeMaxi; iDuree++)
                colMontantGAV.Elements.Add(montantCouverture);

            context.Tableau.ColonneElements.Add(colMontantGAV);

            return colMontantGAV;
        }

        /// <summary>
        /// Partial disability amount: half the insured amount, rounded by CalculHelper.Round, and
        /// the same for every year.
        /// </summary>
        public IColonne MontantInvaliditePartielle(decimal montantAssurance, ICalculContext context)
        {
            var dureeMaxi = context.Durees.FinProjection;
            var colMontantInvaliditePartielle = Colonne.Creer(dureeMaxi, "MontantInvaliditePartielle");

            for (var iDuree = 1; iDuree <= dureeMaxi; iDuree++)
            {
                //on divise par 2 pour obtenir le montant d'invalidité partielle associé à 50 % de CIPI, mais on garde des décimales, pour être aligné sur le ratio
                var montantInvaliditePartielle = CalculHelper.Round(_gestOpSimple.Diviser(montantAssurance, 2M));
                colMontantInvaliditePartielle.Elements.Add(montantInvaliditePartielle);
            }

            context.Tableau.ColonneElements.Add(colMontantInvaliditePartielle);

            return colMontantInvaliditePartielle;
        }

        /// <summary>
        /// Number of units per year, from the insured amount, the EPI amount and the unit value.
        /// </summary>
        public IColonne NbrUnite(IColonne colMontantAssurance, IColonne colMontantAssuranceEPI, decimal valeurUnitaire, ICalculContext context)
        {
            var dureeMaxi = context.Durees.FinProjection;
            var colNbrUnite = Colonne.Creer(dureeMaxi, "NbrUnite");

            for (var iDuree = 1; iDuree <= dureeMaxi; iDuree++)
            {
                var nbrUnite = _formules.NbrUnite(GestionListeValeur.ObtenirElement(colMontantAssurance, iDuree), GestionListeValeur.ObtenirElement(colMontantAssuranceEPI, iDuree), valeurUnitaire);
                colNbrUnite.Elements.Add(nbrUnite);
            }

            context.Tableau.ColonneElements.Add(colNbrUnite);

            return colNbrUnite;
        }

        /// <summary>
        /// Company number of units. It uses the NbrUniteCie formula but creates the column under id
        /// "NbrUnite", the same id as NbrUnite.
        /// </summary>
        public IColonne NbrUniteCie(IColonne colMontantAssurance, IColonne colMontantAssuranceEPICie, decimal valeurUnitaire, ICalculContext context)
        {
            var dureeMaxi = context.Durees.FinProjection;
            // Any lookup by id in the table finds whichever "NbrUnite" column it meets first when
            // both methods have run.
            var colNbrUnite = Colonne.Creer(dureeMaxi, "NbrUnite");

            for (var iDuree = 1; iDuree <= dureeMaxi; iDuree++)
            {
                var nbrUnite = _formules.NbrUniteCie(GestionListeValeur.ObtenirElement(colMontantAssurance, iDuree), GestionListeValeur.ObtenirElement(colMontantAssuranceEPICie, iDuree), valeurUnitaire);
                colNbrUnite.Elements.Add(nbrUnite);
            }

            context.Tableau.ColonneElements.Add(colNbrUnite);

            return colNbrUnite;
        }

        /// <summary>
        /// RMC number of units, built from the EPI amount without discount.
        /// </summary>
        public IColonne NbrUniteRMC(IColonne colMontantAssurance, IColonne colMontantAssuranceEPISansRabais, decimal valeurUnitaire, ICalculContext context)
        {
            var dureeMaxi = context.Durees.FinProjection;
            var colNbrUniteRMC = Colonne.Creer(dureeMaxi, "NbrUniteRMC");

            for (var iDuree = 1; iDuree <= dureeMaxi; iDuree++)
            {
                var nbrUnite = _formules.NbrUniteRMC(GestionListeValeur.ObtenirElement(colMontantAssurance, iDuree), GestionListeValeur.ObtenirElement(colMontantAssuranceEPISansRabais, iDuree), valeurUnitaire);
                colNbrUniteRMC.Elements.Add(nbrUnite);
            }

            context.Tableau.ColonneElements.Add(colNbrUniteRMC);

            return colNbrUniteRMC;
        }

        /// <summary>
        /// Premium adjustment percentage per year: the given percentage while the year is within
        /// DureeAjustementPrime, and 100 after.
        /// </summary>
        public IColonne PourcentageAjustementPrimeCouv(decimal pourcentageAjustementPrime, ICalculContext context)
        {
            var dureeMaxi = context.Durees.FinProjection;
            var colPourcentageAjustementPrimeCouv = Colonne.Creer(dureeMaxi, "PourcentageAjustementPrimeCouv");

            for (var iDuree = 1; iDuree <= dureeMaxi; iDuree++)
            {
                // Example: a percentage of 90 and DureeAjustementPrime of 5 give 90 for years 1 to
                // 5 and 100 from year 6 on.
                decimal pourcentageAjustementPrimeCouvDuree = 100;
                if (iDuree <= context.Durees.DureeAjustementPrime)
                    pourcentageAjustementPrimeCouvDuree = pourcentageAjustementPrime;
                colPourcentageAjustementPrimeCouv.Elements.Add(pourcentageAjustementPrimeCouvDuree);
            }

            context.Tableau.ColonneElements.Add(colPourcentageAjustementPrimeCouv);

            return colPourcentageAjustementPrimeCouv;
        }

        /// <summary>
        /// Health benefit percentage for a linked coverage. It calls the same
        /// PourcentageRemboursementPrimesParCouvLiee formula as the next method, so the two columns
        /// hold the same values under different ids.
        /// </summary>
        public IColonne PourcentagePrestationSanteParCouvLiee(List<decimal> tauxRemboursementDesPrimes, decimal valeurUniteTaux, ICalculContext context)
        {
            var dureeMaxi = context.Durees.FinProjection;
            var colPourcentagePrestationSanteParCouvLiee = Colonne.Creer(dureeMaxi, "PourcentagePrestationSanteParCouvLiee");

            for (var iDuree = 1; iDuree <= dureeMaxi; iDuree++)
            {
                var tauxDuree = _formules.PourcentageRemboursementPrimesParCouvLiee(GestionListeValeur.ObtenirElement(tauxRemboursementDesPrimes, iDuree), valeurUniteTaux);
                colPourcentagePrestationSanteParCouvLiee.Elements.Add(tauxDuree);
            }

            context.Tableau.ColonneElements.Add(colPourcentagePrestationSanteParCouvLiee);

            return colPourcentagePrestationSanteParCouvLiee;
        }

        /// <summary>
        /// Premium refund percentage for a linked coverage: each year's refund rate from the list
        /// combined with the rate unit.
        /// </summary>
        public IColonne PourcentageRemboursementPrimesParCouvLiee(List<decimal> tauxRemboursementDesPrimes, decimal valeurUniteTaux, ICalculContext context)
        {
            var dureeMaxi = context.Durees.FinProjection;
            var colPourcentageRemboursementPrimesParCouvLiee = Colonne.Creer(dureeMaxi, "PourcentageRemboursementPrimesParCouvLiee");

            for (var iDuree = 1; iDuree <= dureeMaxi; iDuree++)
            {
                var tauxDuree = _formules.PourcentageRemboursementPrimesParCouvLiee(GestionListeValeur.ObtenirElement(tauxRemboursementDesPrimes, iDuree), valeurUniteTaux);
                colPourcentageRemboursementPrimesParCouvLiee.Elements.Add(tauxDuree);
            }

            context.Tableau.ColonneElements.Add(colPourcentageRemboursementPrimesParCouvLiee);

            return colPourcentageRemboursementPrimesParCouvLiee;
        }

        /// <summary>
        /// Annual premium of the coverage, delegated to PrimeAnnuelleGenerique with id
        /// "PrimeAnnuelle". MontantAssuranceEPI relies on that exact id.
        /// </summary>
        public IColonne PrimeAnnuelle(IColonne colCoutAssurance, IColonne colSurprimePermAnCouv, IColonne colSurprimeTempAnCouv, IColonne colFraisCouverture, ICalculContext context)
        {
            return PrimeAnnuelleGenerique("PrimeAnnuelle", colCoutAssurance, colSurprimePermAnCouv, colSurprimeTempAnCouv, colFraisCouverture, context);
        }

        /// <summary>
        /// Annual Base-with-GAV premium, from the matching cost and the shared surcharge and fee
        /// columns.
        /// </summary>
        public IColonne PrimeAnnuelleBaseAvecGAV(IColonne colCoutAssuranceBaseAvecGAV, IColonne colSurprimePermAnCouv, IColonne colSurprimeTempAnCouv, IColonne colFraisCouverture, ICalculContext context)
        {
            return PrimeAnnuelleGenerique("PrimeAnnuelleBaseAvecGAV", colCoutAssuranceBaseAvecGAV, colSurprimePermAnCouv, colSurprimeTempAnCouv, colFraisCouverture, context);
        }

        #endregion

        /// <summary>
        /// Annual Base-with-GMGE premium.
        /// </summary>
        public IColonne PrimeAnnuelleBaseAvecGMGE(IColonne colCoutAssuranceBaseAvecGMGE, IColonne colSurprimePermAnCouv, IColonne colSurprimeTempAnCouv, IColonne colFraisCouverture, ICalculContext context)
        {
            return PrimeAnnuelleGenerique("PrimeAnnuelleBaseAvecGMGE", colCoutAssuranceBaseAvecGMGE, colSurprimePermAnCouv, colSurprimeTempAnCouv, colFraisCouverture, context);
        }

        /// <summary>
        /// Annual Base-with-GRPD premium.
        /// </summary>
        public IColonne PrimeAnnuelleBaseAvecGRPD(IColonne colCoutAssuranceBaseAvecGRPD, IColonne colSurprimePermAnCouv, IColonne colSurprimeTempAnCouv, IColonne colFraisCouverture, ICalculContext context)
        {
            return PrimeAnnuelleGenerique("PrimeAnnuelleBaseAvecGRPD", colCoutAssuranceBaseAvecGRPD, colSurprimePermAnCouv, colSurprimeTempAnCouv, colFraisCouverture, context);
        }

        /// <summary>
        /// Annual Base MG premium. It passes null as the temporary surcharge column, and what the
        /// lookup yields for a null column is left to GestionListeValeur.
        /// </summary>
        public IColonne PrimeAnnuelleBaseMG(IColonne colCoutAssuranceBaseMG, IColonne colSurprimePermAnCouvBaseMG, IColonne colFraisCouverture, ICalculContext context)
        {
            return PrimeAnnuelleGenerique("PrimeAnnuelleBaseMG", colCoutAssuranceBaseMG, colSurprimePermAnCouvBaseMG, null, colFraisCouverture, context);
        }

        /// <summary>
        /// Virtual; all annual premium variants go through here. Each year combines cost, permanent
        /// surcharge, temporary surcharge and fees.
        /// </summary>
        public virtual IColonne PrimeAnnuelleGenerique(string colId, IColonne colCoutAssurance, IColonne colSurprimePermAnCouv, IColonne colSurprimeTempAnCouv, IColonne colFraisCouverture, ICalculContext context)
        {
            int nbElements = context.Durees.FinProjection;
            var colResultat = Colonne.Creer(nbElements, colId);
            for (int iPeriode = 1; iPeriode <= nbElements; iPeriode++)
            {
                decimal valeur = _formules.PrimeAnnuelleGenerique(
                    GestionListeValeur.ObtenirElement(colCoutAssurance, iPeriode),
                    GestionListeValeur.ObtenirElement(colSurprimePermAnCouv, iPeriode),
                    GestionListeValeur.ObtenirElement(colSurprimeTempAnCouv, iPeriode),
                    GestionListeValeur.ObtenirElement(colFraisCouverture, iPeriode));
                colResultat.Elements.Add(valeur);
            }

            context.Tableau.ColonneElements.Add(colResultat);
            return colResultat;
        }

        /// <summary>
        /// Annual premium without discount; it may return null and add nothing to the table.
        /// </summary>
        public IColonne PrimeAnnuelleSansRabais(IColonne colCoutAssuranceSansRabais,
                                                IColonne colSurprimePermAnCouvSansRabais,
                                                IColonne colSurprimeTempAnCouv,
                                                IColonne colFraisCouverture,
                                                IColonne colPrimeAnnuelle,
                                                bool indicateurRMCPotentiel,
                                                bool rabaisPresentSurIllustration,
                                                bool exclusionExoInv,
                                                ICalculContext context)
        {
            // calcul de PrimeAnnuelle sans rabais
            int nbElements = context.Durees.FinProjection;
            // Set when either branch adds a value; it decides whether the column is kept at all.
            bool ajouterColonne = false;
            var primeAnnuelleSansRabaisCol = Colonne.Creer(nbElements, "PrimeAnnuelleSansRabais");
            for (int iPeriode = 1; iPeriode <= nbElements; iPeriode++)
            {
                // The conditions depend only on parameters, so every year takes the same branch.
                // The formula applies when RMC is potential, or when the coverage is excluded and
                // a discount shows on the illustration.
                if (indicateurRMCPotentiel || (exclusionExoInv && rabaisPresentSurIllustration))
                {
                    ajouterColonne = true;
                    primeAnnuelleSansRabaisCol.Elements.Add(_formules.PrimeAnnuelleSansRabais(GestionListeValeur.ObtenirElement(colCoutAssuranceSansRabais, iPeriode),
                        GestionListeValeur.ObtenirElement(colSurprimePermAnCouvSansRabais, iPeriode),
                        GestionListeValeur.ObtenirElement(colSurprimeTempAnCouv, iPeriode),
                        GestionListeValeur.ObtenirElement(colFraisCouverture, iPeriode)));
                }
                else if (indicateurRMCPotentiel == false && rabaisPresentSurIllustration)
                {
                    // When RMC is not potential and a discount shows but no exclusion applies, the
                    // discounted annual premium is copied unchanged.
                    ajouterColonne = true;
                    primeAnnuelleSansRabaisCol.Elements.Add(GestionListeValeur.ObtenirElement(colPrimeAnnuelle, iPeriode));
                }
            }

            // When rabaisPresentSurIllustration is false and RMC is not potential, no value was
            // added, so the column is dropped.
            if (ajouterColonne)
            {
                context.Tableau.ColonneElements.Add(primeAnnuelleSansRabaisCol);
            }
            else
            {
                // Callers must accept null here, and MontantAssuranceEPISansRabais then finds no
                // column for this coverage.
                primeAnnuelleSansRabaisCol = null;
            }

            return primeAnnuelleSansRabaisCol;
        }

        /// <summary>
        /// One-element commissionable premium built from the first year of each component. The
        /// temporary surcharge is the commission-weighted one.
        /// </summary>
        public IColonne PrimeCommissionable(IColonne colCoutAssurance, IColonne colSurprimePermAnCouv, IColonne colSurprimeTempAnCouvPourCommission, IColonne colFraisCouverture, ICalculContext context)
        {
            const int nbElements = 1;
            var colResultat = Colonne.Creer(nbElements, "PrimeCommissionable");
            for (int iPeriode = 1; iPeriode <= nbElements; iPeriode++)
            {
                decimal valeur = _formules.PrimeCommissionable(
                    GestionListeValeur.ObtenirElement(colCoutAssurance, iPeriode),
                    GestionListeValeur.ObtenirElement(colSurprimePermAnCouv, iPeriode),
                    GestionListeValeur.ObtenirElement(colSurprimeTempAnCouvPourCommission, iPeriode),
                    GestionListeValeur.ObtenirElement(colFraisCouverture, iPeriode));
                colResultat.Elements.Add(valeur);
            }

            context.Tableau.ColonneElements.Add(colResultat);

            return colResultat;
        }

        /// <summary>
        /// Running premium total: each year's formula receives the year's modal premium and the
        /// previous year's result.
        /// </summary>
        public IColonne PrimeCumulative(IColonne colPrimeModale, ICalculContext context)
        {
            int nbElements = context.Durees.FinProjection;
            var colResultat = Colonne.Creer(nbElements, "PrimeCumulative");
            // This constructor gives zero with one decimal place, so year 1 starts from an empty
            // total.
            decimal primeCumulativeIMoins1 = new decimal(0, 0, 0, false, 1);
            for (int iPeriode = 1; iPeriode <= nbElements; iPeriode++)
            {
                decimal valeur = _formules.PrimeCumulative(GestionListeValeur.ObtenirElement(colPrimeModale, iPeriode), primeCumulativeIMoins1);
                colResultat.Elements.Add(valeur);
                // The result is fed back as the previous value, which is why the order of years
                // matters.
                primeCumulativeIMoins1 = valeur;
            }

            context.Tableau.ColonneElements.Add(colResultat);

            return colResultat;
        }

        /// <summary>
        /// Running total of the parent coverage's annual premium via Additionner, starting from
        /// zero.
        /// </summary>
        public IColonne PrimeCumulativeAnnuelleParCouvLiee(IColonne colPrimeAnnuelleCouvParent, ICalculContext context)
        {
            int nbElements = context.Durees.FinProjection;
            var colResultat = Colonne.Creer(nbElements, "PrimeCumulativeAnnuelleParCouvLiee");
            decimal primeCumulativeAnnuelleParCouvLieeIMoins1 = new decimal(0, 0, 0, false, 1);
            for (int iPeriode = 1; iPeriode <= nbElements; iPeriode++)
            {
                decimal valeur = _gestOpSimple.Additionner(GestionListeValeur.ObtenirElement(colPrimeAnnuelleCouvParent, iPeriode), primeCumulativeAnnuelleParCouvLieeIMoins1);
                colResultat.Elements.Add(valeur);
                primeCumulativeAnnuelleParCouvLieeIMoins1 = valeur;
            }

            context.Tableau.ColonneElements.Add(colResultat);

            return colResultat;
        }

        /// <summary>
        /// Running total of the annualised modal premium: year n's formula receives the year-n
        /// value and the year n-1 result.
        /// </summary>
        public IColonne PrimeCumulativeCumulAnnuelParCouv(IColonne colPrimeModaleCumulAnnuelParCouv, ICalculContext context)
        {
            int nbElements = context.Durees.FinProjection;
            var colResultat = Colonne.Creer(nbElements, "PrimeCumulativeCumulAnnuelParCouv");
            decimal primeCumulativeCumulativeIMoins1 = new decimal(0, 0, 0, false, 1);
            for (int iPeriode = 1; iPeriode <= nbElements; iPeriode++)
            {
                decimal valeur = _formules.PrimeCumulativeCumulAnnuelParCouv(GestionListeValeur.ObtenirElement(colPrimeModaleCumulAnnuelParCouv, iPeriode), primeCumulativeCumulativeIMoins1);
                colResultat.Elements.Add(valeur);
                primeCumulativeCumulativeIMoins1 = valeur;
            }

            context.Tableau.ColonneElements.Add(colResultat);

            return colResultat;
        }

        /// <summary>
        /// Per-year formula on the parent and linked cumulative premiums, with no carry between
        /// years.
        /// </summary>
        public IColonne PrimeCumulativeCumulAnnuelParCouvLiee(IColonne colPrimeCumulativeCumulAnnuelParCouvParent, IColonne colPrimeCumulativeCumulAnnuelParCouvLiee, ICalculContext context)
        {
            int nbElements = context.Durees.FinProjection;
            var colResultat = Colonne.Creer(nbElements, "PrimeCumulativeCumulAnnuelParCouvLiee");
            for (int iPeriode = 1; iPeriode <= nbElements; iPeriode++)
            {
                decimal valeur = _formules.PrimeCumulativeCumulAnnuelParCouvLiee(
                    GestionListeValeur.ObtenirElement(colPrimeCumulativeCumulAnnuelParCouvParent, iPeriode),
                    GestionListeValeur.ObtenirElement(colPrimeCumulativeCumulAnnuelParCouvLiee, iPeriode));
                colResultat.Elements.Add(valeur);
            }

            context.Tableau.ColonneElements.Add(colResultat);

            return colResultat;
        }

        /// <summary>
        /// Copies the annualised modal premium unchanged into its own column, under id
        /// "PrimeDeBasePourCBR".
        /// </summary>
        public IColonne PrimeDeBasePourCBR(IColonne colPrimeModaleCumulAnnuelParCouv, ICalculContext context)
        {
            int nbElements = context.Durees.FinProjection;
            var colResultat = Colonne.Creer(nbElements, "PrimeDeBasePourCBR");
            for (int iPeriode = 1; iPeriode <= nbElements; iPeriode++)
            {
                decimal primeDeBasePourCBR = GestionListeValeur.ObtenirElement(colPrimeModaleCumulAnnuelParCouv, iPeriode);
                colResultat.Elements.Add(primeDeBasePourCBR);
            }

            context.Tableau.ColonneElements.Add(colResultat);

            return colResultat;
        }

        /// <summary>
        /// One-element monthly premium, from first-year cost, surcharges, monthly fees and the
        /// modal factor.
        /// </summary>
        public IColonne PrimeMensuelle(IColonne colCoutAssurance, IColonne colSurprimePermAnCouv, IColonne colSurprimeTempAnCouv, decimal facteurModal, IColonne colFraisCouvertureMensuel, ICalculContext context)
        {
            const int nbElements = 1;
            var colResultat = Colonne.Creer(nbElements, "PrimeMensuelle");
            for (int iPeriode = 1; iPeriode <= nbElements; iPeriode++)
            {
                decimal valeur = _formules.PrimeMensuelle(
                    GestionListeValeur.ObtenirElement(colCoutAssurance, iPeriode),
                    GestionListeValeur.ObtenirElement(colSurprimePermAnCouv, iPeriode),
                    GestionListeValeur.ObtenirElement(colSurprimeTempAnCouv, iPeriode),
                    facteurModal,
                    GestionListeValeur.ObtenirElement(colFraisCouvertureMensuel, iPeriode));
                colResultat.Elements.Add(valeur);
            }

            context.Tableau.ColonneElements.Add(colResultat);
            return colResultat;
        }

        /// <summary>
        /// One-element monthly Base-with-GAV premium. The generic formula takes no temporary
        /// surcharge.
        /// </summary>
        public IColonne PrimeMensuelleBaseAvecGAV(IColonne colCoutAssuranceBaseAvecGAV, IColonne colSurprimePermAnCouvBaseAvecGAV, decimal facteurModal, IColonne colFraisCouvertureMensuel, ICalculContext context)
        {
            const int nbElements = 1;
            var colResultat = Colonne.Creer(nbElements, "PrimeMensuelleBaseAvecGAV");
            for (int iPeriode = 1; iPeriode <= nbElements; iPeriode++)
            {
                decimal valeur = _formules.PrimeMensuelleBaseGenerique(
                    GestionListeValeur.ObtenirElement(colCoutAssuranceBaseAvecGAV, iPeriode),
                    GestionListeValeur.ObtenirElement(colSurprimePermAnCouvBaseAvecGAV, iPeriode),
                    facteurModal,
                    GestionListeValeur.ObtenirElement(colFraisCouvertureMensuel, iPeriode));
                colResultat.Elements.Add(valeur);
            }

            context.Tableau.ColonneElements.Add(colResultat);
            return colResultat;
        }

        /// <summary>
        /// One-element monthly Base-with-GRPD premium through the same generic formula.
        /// </summary>
        public IColonne PrimeMensuelleBaseAvecGRPD(IColonne colCoutAssuranceBaseAvecGRPD, IColonne colSurprimePermAnCouvBaseAvecGRPD, decimal facteurModal, IColonne colFraisCouvertureMensuel, ICalculContext context)
        {
            const int nbElements = 1;
            var colResultat = Colonne.Creer(nbElements, "PrimeMensuelleBaseAvecGRPD");
            for (int iPeriode = 1; iPeriode <= nbElements; iPeriode++)
            {
                decimal valeur = _formules.PrimeMensuelleBaseGenerique(
                    GestionListeValeur.ObtenirElement(colCoutAssuranceBaseAvecGRPD, iPeriode),
                    GestionListeValeur.ObtenirElement(colSurprimePermAnCouvBaseAvecGRPD, iPeriode),
                    facteurModal,
                    GestionListeValeur.ObtenirElement(colFraisCouvertureMensuel, iPeriode));
                colResultat.Elements.Add(valeur);
            }

            context.Tableau.ColonneElements.Add(colResultat);
            return colResultat;
        }

        /// <summary>
        /// One-element monthly Base-with-GMGE premium.
        /// </summary>
        public IColonne PrimeMensuelleBaseAvecGMGE(IColonne colCoutAssuranceBaseAvecGMGE, IColonne colSurprimePermAnCouvBaseAvecGMGE, decimal facteurModal, IColonne colFraisCouvertureMensuel, ICalculContext context)
        {
            const int nbElements = 1;
            var colResultat = Colonne.Creer(nbElements, "PrimeMensuelleBaseAvecGMGE");
            for (int iPeriode = 1; iPeriode <= nbElements; iPeriode++)
            {
                decimal valeur = _formules.PrimeMensuelleBaseGenerique(
                    GestionListeValeur.ObtenirElement(colCoutAssuranceBaseAvecGMGE, iPeriode),
                    GestionListeValeur.ObtenirElement(colSurprimePermAnCouvBaseAvecGMGE, iPeriode),
                    facteurModal,
                    GestionListeValeur.ObtenirElement(colFraisCouvertureMensuel, iPeriode));
                colResultat.Elements.Add(valeur);
            }

            context.Tableau.ColonneElements.Add(colResultat);
            return colResultat;
        }

        /// <summary>
        /// One-element monthly Base MG premium.
        /// </summary>
        public IColonne PrimeMensuelleBaseMG(IColonne colCoutAssuranceBaseMG, IColonne colSurprimePermAnCouvBaseMG, decimal facteurModal, IColonne colFraisCouvertureMensuel, ICalculContext context)
        {
            const int nbElements = 1;
            var colResultat = Colonne.Creer(nbElements, "PrimeMensuelleBaseMG");
            for (int iPeriode = 1; iPeriode <= nbElements; iPeriode++)
            {
                decimal valeur = _formules.PrimeMensuelleBaseGenerique(
                    GestionListeValeur.ObtenirElement(colCoutAssuranceBaseMG, iPeriode),
                    GestionListeValeur.ObtenirElement(colSurprimePermAnCouvBaseMG, iPeriode),
                    facteurModal,
                    GestionListeValeur.ObtenirElement(colFraisCouvertureMensuel, iPeriode));
                colResultat.Elements.Add(valeur);
            }

            context.Tableau.ColonneElements.Add(colResultat);
            return colResultat;
        }

        /// <summary>
        /// One-element monthly premium combining the main, GRPD, GMGE and GAV monthly premiums
        /// through one formula.
        /// </summary>
        public IColonne PrimeMensuelleBaseMGDeuxOptions(IColonne colPrimeMensuelle, IColonne colPrimeMensuelleGRPD, IColonne colPrimeMensuelleGMGE, IColonne colPrimeMensuelleGAV, ICalculContext context)
        {
            const int nbElements = 1;
            var colResultat = Colonne.Creer(nbElements, "PrimeMensuelleBaseMGDeuxOptions");
            for (int iPeriode = 1; iPeriode <= nbElements; iPeriode++)
            {
                decimal valeur = _formules.PrimeMensuelleBaseMGDeuxOptions(
                    GestionListeValeur.ObtenirElement(colPrimeMensuelle, iPeriode),
                    GestionListeValeur.ObtenirElement(colPrimeMensuelleGRPD, iPeriode),
                    GestionListeValeur.ObtenirElement(colPrimeMensuelleGMGE, iPeriode),
                    GestionListeValeur.ObtenirElement(colPrimeMensuelleGAV, iPeriode));
                colResultat.Elements.Add(valeur);
            }

            context.Tableau.ColonneElements.Add(colResultat);
            return colResultat;
        }

        /// <summary>
        /// One-element monthly GAV premium from the main, Base MG and Base-with-GMGE monthly
        /// premiums.
        /// </summary>
        public IColonne PrimeMensuelleGAV(IColonne colPrimeMensuelle, IColonne colPrimeMensuelleBaseMG, IColonne colPrimeMensuelleBaseAvecGMGE, ICalculContext context)
        {
            const int nbElements = 1;
            var colResultat = Colonne.Creer(nbElements, "PrimeMensuelleGAV");
            for (int iPeriode = 1; iPeriode <= nbElements; iPeriode++)
            {
                decimal valeur = _formules.PrimeMensuelleGAV(
                    GestionListeValeur.ObtenirElement(colPrimeMensuelle, iPeriode),
                    GestionListeValeur.ObtenirElement(colPrimeMensuelleBaseMG, iPeriode),
                    GestionListeValeur.ObtenirElement(colPrimeMensuelleBaseAvecGMGE, iPeriode));
                colResultat.Elements.Add(valeur);
            }

            context.Tableau.ColonneElements.Add(colResultat);
            return colResultat;
        }

        /// <summary>
        /// One-element monthly GMGE premium from four monthly premiums.
        /// </summary>
        public IColonne PrimeMensuelleGMGE(IColonne colPrimeMensuelle, IColonne colPrimeMensuelleBaseMG, IColonne colPrimeMensuelleBaseAvecGRPD, IColonne colPrimeMensuelleBaseAvecGAV, ICalculContext context)
        {
            const int nbElements = 1;
            var colResultat = Colonne.Creer(nbElements, "PrimeMensuelleGMGE");
            for (int iPeriode = 1; iPeriode <= nbElements; iPeriode++)
            {
                decimal valeur = _formules.PrimeMensuelleGMGE(
                    GestionListeValeur.ObtenirElement(colPrimeMensuelle, iPeriode),
                    GestionListeValeur.ObtenirElement(colPrimeMensuelleBaseMG, iPeriode),
                    GestionListeValeur.ObtenirElement(colPrimeMensuelleBaseAvecGRPD, iPeriode),
                    GestionListeValeur.ObtenirElement(colPrimeMensuelleBaseAvecGAV, iPeriode));
                colResultat.Elements.Add(valeur);
            }

            context.Tableau.ColonneElements.Add(colResultat);
            return colResultat;
        }

        /// <summary>
        /// One-element monthly GRPD premium, from the same three inputs as the GAV version.
        /// </summary>
        public IColonne PrimeMensuelleGRPD(IColonne colPrimeMensuelle, IColonne colPrimeMensuelleBaseMG, IColonne colPrimeMensuelleBaseAvecGMGE, ICalculContext context)
        {
            const int nbElements = 1;
            var colResultat = Colonne.Creer(nbElements, "PrimeMensuelleGRPD");
            for (int iPeriode = 1; iPeriode <= nbElements; iPeriode++)
            {
                decimal valeur = _formules.PrimeMensuelleGRPD(
                    GestionListeValeur.ObtenirElement(colPrimeMensuelle, iPeriode),
                    GestionListeValeur.ObtenirElement(colPrimeMensuelleBaseMG, iPeriode),
                    GestionListeValeur.ObtenirElement(colPrimeMensuelleBaseAvecGMGE, iPeriode));
                colResultat.Elements.Add(valeur);
            }

            context.Tableau.ColonneElements.Add(colResultat);
            return colResultat;
        }

        /// <summary>
        /// Modal premium for each projection year, from cost, both surcharges, one modal value and
        /// the modal fees.
        /// </summary>
        public IColonne PrimeModale(IColonne colCoutAssurance, IColonne colSurprimePermAnCouv, IColonne colSurprimeTempAnCouv, decimal valeurModale, IColonne colFraisCouvertureModal, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;

            var colPrimeModale = Colonne.Creer(finProjection,"PrimeModale");

            for (int anProjection = 1; anProjection <= finProjection; anProjection++)
            {
                decimal primeModale = _formules.PrimeModale(GestionListeValeur.ObtenirElement(colCoutAssurance, anProjection), GestionListeValeur.ObtenirElement(colSurprimePermAnCouv, anProjection),
                                                            GestionListeValeur.ObtenirElement(colSurprimeTempAnCouv, anProjection), valeurModale, GestionListeValeur.ObtenirElement(colFraisCouvertureModal, anProjection));

                colPrimeModale.Elements.Add(primeModale);
            }

            context.Tableau.ColonneElements.Add(colPrimeModale);

            return colPrimeModale;
        }


        /// <summary>
        /// Copies the modal premium unchanged under id "PrimeModaleAC".
        /// </summary>
        public IColonne PrimeModaleAC(IColonne colPrimeModale, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;

            var colPrimeModaleAC = Colonne.Creer(finProjection, "PrimeModaleAC");

            for (int anProjection = 1; anProjection <= finProjection; anProjection++)
            {
                decimal primeModaleAC = GestionListeValeur.ObtenirElement(colPrimeModale, anProjection);

                colPrimeModaleAC.Elements.Add(primeModaleAC);
            }

            context.Tableau.ColonneElements.Add(colPrimeModaleAC);

            return colPrimeModaleAC;
        }


        /// <summary>
        /// Scales the AC modal premium by the frequency factor with Multiplier.
        /// </summary>
        public IColonne PrimeModaleACCumulAnnuelParCouv(IColonne colPrimeModaleAC, decimal facteurFrequence, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;

            var colPrimeModaleACCumulAnnuelParCouv = Colonne.Creer(finProjection, "PrimeModaleACCumulAnnuelParCouv");

            for (int anProjection = 1; anProjection <= finProjection; anProjection++)
            {
                decimal primeModaleACCumulAnnuelParCouv = _gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeModaleAC, anProjection),
                                                                                  facteurFrequence);

                colPrimeModaleACCumulAnnuelParCouv.Elements.Add(primeModaleACCumulAnnuelParCouv);
            }

            context.Tableau.ColonneElements.Add(colPrimeModaleACCumulAnnuelParCouv);

            return colPrimeModaleACCumulAnnuelParCouv;
        }


        /// <summary>
        /// Copies the modal premium unchanged under id "PrimeModaleAssuranceVie".
        /// </summary>
        public IColonne PrimeModaleAssuranceVie(IColonne colPrimeModale, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;

            var colPrimeModaleAssuranceVie = Colonne.Creer(finProjection, "PrimeModaleAssuranceVie");

            for (int anProjection = 1; anProjection <= finProjection; anProjection++)
            {
                decimal primeModaleAssuranceVie = GestionListeValeur.ObtenirElement(colPrimeModale, anProjection);

                colPrimeModaleAssuranceVie.Elements.Add(primeModaleAssuranceVie);
            }

            context.Tableau.ColonneElements.Add(colPrimeModaleAssuranceVie);

            return colPrimeModaleAssuranceVie;
        }


        /// <summary>
        /// AE modal premium: one formula applied to each year's modal premium.
        /// </summary>
        public IColonne PrimeModaleAE(IColonne colPrimeModale, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;

            var colPrimeModaleAE = Colonne.Creer(finProjection, "PrimeModaleAE");

            for (int anProjection = 1; anProjection <= finProjection; anProjection++)
            {
                decimal primeModaleAE = _formules.PrimeModaleAE(GestionListeValeur.ObtenirElement(colPrimeModale, anProjection));

                colPrimeModaleAE.Elements.Add(primeModaleAE);
            }

            context.Tableau.ColonneElements.Add(colPrimeModaleAE);

            return colPrimeModaleAE;
        }


        /// <summary>
        /// Annualises the AE modal premium through its own formula rather than Multiplier.
        /// </summary>
        public IColonne PrimeModaleAECumulAnnuelParCouv(IColonne colPrimeModaleAE, decimal facteurFrequence, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;

            var colPrimeModaleAECumulAnnuelParCouv = Colonne.Creer(finProjection, "PrimeModaleAECumulAnnuelParCouv");

            for (int anProjection = 1; anProjection <= finProjection; anProjection++)
            {
                decimal primeModaleAECumulAnnuelParCouv = _formules.PrimeModaleAECumulAnnuelParCouv(GestionListeValeur.ObtenirElement(colPrimeModaleAE, anProjection),
                                                                                                    facteurFrequence);

                colPrimeModaleAECumulAnnuelParCouv.Elements.Add(primeModaleAECumulAnnuelParCouv);
            }

            context.Tableau.ColonneElements.Add(colPrimeModaleAECumulAnnuelParCouv);

            return colPrimeModaleAECumulAnnuelParCouv;
        }


        /// <summary>
        /// Modal Base-with-GAV premium, delegated to PrimeModaleBaseGenerique.
        /// </summary>
        public IColonne PrimeModaleBaseAvecGAV(IColonne colCoutAssuranceBaseAvecGAV, IColonne colSurprimePermAnCouvBaseAvecGAV, decimal valeurModale, 
                                               IColonne colFraisCouvertureModal, ICalculContext context)
        {
            return PrimeModaleBaseGenerique("PrimeModaleBaseAvecGAV", colCoutAssuranceBaseAvecGAV, colSurprimePermAnCouvBaseAvecGAV, valeurModale, colFraisCouvertureModal, context);
        }


        /// <summary>
        /// Modal Base-with-GMGE premium.
        /// </summary>
        public IColonne PrimeModaleBaseAvecGMGE(IColonne colCoutAssuranceBaseAvecGMGE, IColonne colSurprimePermAnCouvBaseAvecGMGE, decimal valeurModale, 
                                                IColonne colFraisCouvertureModal, ICalculContext context)
        {
            return PrimeModaleBaseGenerique("PrimeModaleBaseAvecGMGE", colCoutAssuranceBaseAvecGMGE, colSurprimePermAnCouvBaseAvecGMGE, valeurModale, colFraisCouvertureModal, context);
        }


        /// <summary>
        /// Modal Base-with-GRPD premium.
        /// </summary>
        public IColonne PrimeModaleBaseAvecGRPD(IColonne colCoutAssuranceBaseAvecGRPD, IColonne colSurprimePermAnCouvBaseAvecGRPD, decimal valeurModale,
                                                IColonne colFraisCouvertureModal, ICalculContext context)
        {
            return PrimeModaleBaseGenerique("PrimeModaleBaseAvecGRPD", colCoutAssuranceBaseAvecGRPD, colSurprimePermAnCouvBaseAvecGRPD, valeurModale, colFraisCouvertureModal, context);
        }


        /// <summary>
        /// Modal Base MG premium. The id passed starts with a space, so a lookup by exact id must
        /// include it.
        /// </summary>
        public IColonne PrimeModaleBaseMG(IColonne colCoutAssuranceBaseMG, IColonne colSurprimePermAnCouvBaseMG, decimal valeurModale,
                                          IColonne colFraisCouvertureModal, ICalculContext context)
        {
            return PrimeModaleBaseGenerique(" PrimeModaleBaseMG", colCoutAssuranceBaseMG, colSurprimePermAnCouvBaseMG, valeurModale, colFraisCouvertureModal, context);
        }


        /// <summary>
        /// Virtual; all modal Base premiums go through it. Each year combines cost, permanent
        /// surcharge, modal value and modal fees, with no temporary surcharge.
        /// </summary>
        public virtual IColonne PrimeModaleBaseGenerique(string colId, IColonne colCoutAssuranceBase, IColonne colSurprimePermAnCouvBase, decimal valeurModale,
                                                         IColonne colFraisCouvertureModal, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;

            var colPrimeModaleGenerique = Colonne.Creer(finProjection, colId);

            for (int anProjection = 1; anProjection <= finProjection; anProjection++)
            {
                decimal primeModaleBase = _formules.PrimeModaleBaseGenerique(GestionListeValeur.ObtenirElement(colCoutAssuranceBase, anProjection), GestionListeValeur.ObtenirElement(colSurprimePermAnCouvBase, anProjection),
                                                                             valeurModale, GestionListeValeur.ObtenirElement(colFraisCouvertureModal, anProjection));

                colPrimeModaleGenerique.Elements.Add(primeModaleBase);
            }

            context.Tableau.ColonneElements.Add(colPrimeModaleGenerique);

            return colPrimeModaleGenerique;
        }


        /// <summary>
        /// Scales the modal Base MG premium by the frequency factor.
        /// </summary>
        public IColonne PrimeModaleBaseMGCumulAnnuelParCouv(IColonne colPrimeModaleBaseMG, decimal facteurFrequence, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;

            var colPrimeModaleBaseMGCumulAnnuelParCouv = Colonne.Creer(finProjection, "PrimeModaleBaseMGCumulAnnuelParCouv");

            for (int anProjection = 1; anProjection <= finProjection; anProjection++)
            {
                decimal primeModaleBaseMGCumulAnnuelParCouv = _gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeModaleBaseMG, anProjection),
                                                                                      facteurFrequence);

                colPrimeModaleBaseMGCumulAnnuelParCouv.Elements.Add(primeModaleBaseMGCumulAnnuelParCouv);
            }

            context.Tableau.ColonneElements.Add(colPrimeModaleBaseMGCumulAnnuelParCouv);

            return colPrimeModaleBaseMGCumulAnnuelParCouv;
        }


        /// <summary>
        /// Modal premium combining main, GRPD, GMGE and GAV through one formula.
        /// </summary>
        public IColonne PrimeModaleBaseMGDeuxOptions(IColonne colPrimeModale, IColonne colPrimeModaleGRPD, IColonne colPrimeModaleGMGE, 
                                                     IColonne colPrimeModaleGAV, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;

            // The column id starts with a space.
            var colPrimeModaleBaseMGDeuxOptions = Colonne.Creer(finProjection, " PrimeModaleBaseMGDeuxOptions");

            for (int anProjection = 1; anProjection <= finProjection; anProjection++)
            {
                decimal primeModaleBaseMGDeuxOptions = _formules.PrimeModaleBaseMGDeuxOptions(GestionListeValeur.ObtenirElement(colPrimeModale, anProjection), GestionListeValeur.ObtenirElement(colPrimeModaleGRPD, anProjection),
                                                                                              GestionListeValeur.ObtenirElement(colPrimeModaleGMGE, anProjection), GestionListeValeur.ObtenirElement(colPrimeModaleGAV, anProjection));

                colPrimeModaleBaseMGDeuxOptions.Elements.Add(primeModaleBaseMGDeuxOptions);
            }

            context.Tableau.ColonneElements.Add(colPrimeModaleBaseMGDeuxOptions);

            return colPrimeModaleBaseMGDeuxOptions;
        }


        /// <summary>
        /// Scales the combined two-option premium by the frequency factor.
        /// </summary>
        public IColonne PrimeModaleBaseMGDeuxOptionsCumulAnnuelParCouv(IColonne colPrimeModaleBaseMGDeuxOptions, decimal facteurFrequence, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;

            var colPrimeModaleBaseMGDeuxOptionsCumulAnnuelParCouv = Colonne.Creer(finProjection, "PrimeModaleBaseMGDeuxOptionsCumulAnnuelParCouv");

            for (int anProjection = 1; anProjection <= finProjection; anProjection++)
            {
                decimal primeModaleBaseMGDeuxOptionsCumulAnnuel = _gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeModaleBaseMGDeuxOptions, anProjection),
                                                                                          facteurFrequence);

                colPrimeModaleBaseMGDeuxOptionsCumulAnnuelParCouv.Elements.Add(primeModaleBaseMGDeuxOptionsCumulAnnuel);
            }

            context.Tableau.ColonneElements.Add(colPrimeModaleBaseMGDeuxOptionsCumulAnnuelParCouv);

            return colPrimeModaleBaseMGDeuxOptionsCumulAnnuelParCouv;
        }


        /// <summary>
        /// GRP base for a linked coverage, from the parent's two Base MG annualised premiums and
        /// the linked coverage's own annualised premium.
        /// </summary>
        public IColonne PrimeModaleCumulAnnuelBaseGRPParCouvLiee(IColonne colPrimeModaleBaseMGCumulAnnuelParCouvParent, IColonne colPrimeModaleBaseMGDeuxOptionsCumulAnnuelParCouvParent,
                                                                IColonne colPrimeModaleCumulAnnuelParCouvLiee, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;

            var colPrimeModaleCumulAnnuelBaseGRPParCouvLiee = Colonne.Creer(finProjection, "PrimeModaleCumulAnnuelBaseGRPParCouvLiee");

            for (int anProjection = 1; anProjection <= finProjection; anProjection++)
            {
                decimal primeModaleCumulAnnuelBaseGRPParCouvLiee = _formules.PrimeModaleCumulAnnuelBaseGRPParCouvLiee(GestionListeValeur.ObtenirElement(colPrimeModaleBaseMGCumulAnnuelParCouvParent, anProjection), GestionListeValeur.ObtenirElement(colPrimeModaleBaseMGDeuxOptionsCumulAnnuelParCouvParent, anProjection),
                                                                                                                      GestionListeValeur.ObtenirElement(colPrimeModaleCumulAnnuelParCouvLiee, anProjection));

                colPrimeModaleCumulAnnuelBaseGRPParCouvLiee.Elements.Add(primeModaleCumulAnnuelBaseGRPParCouvLiee);
            }

            context.Tableau.ColonneElements.Add(colPrimeModaleCumulAnnuelBaseGRPParCouvLiee);

            return colPrimeModaleCumulAnnuelBaseGRPParCouvLiee;
        }


        /// <summary>
        /// Sum of the parent's two Base MG annualised premiums, via Additionner.
        /// </summary>
        public IColonne PrimeModaleCumulAnnuelBaseMGParCouvLiee(IColonne colPrimeModaleBaseMGCumulAnnuelParCouvParent, IColonne colPrimeModaleBaseMGDeuxOptionsCumulAnnuelParCouvParent,
                                                               ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;

            var colPrimeModaleCumulAnnuelBaseMGParCouvLiee = Colonne.Creer(finProjection, "PrimeModaleCumulAnnuelBaseMGParCouvLiee");

            for (int anProjection = 1; anProjection <= finProjection; anProjection++)
            {
                decimal primeModaleCumulAnnuelBaseMGParCouvLiee = _gestOpSimple.Additionner(GestionListeValeur.ObtenirElement(colPrimeModaleBaseMGCumulAnnuelParCouvParent, anProjection), GestionListeValeur.ObtenirElement(colPrimeModaleBaseMGDeuxOptionsCumulAnnuelParCouvParent, anProjection));

                colPrimeModaleCumulAnnuelBaseMGParCouvLiee.Elements.Add(primeModaleCumulAnnuelBaseMGParCouvLiee);
            }

            context.Tableau.ColonneElements.Add(colPrimeModaleCumulAnnuelBaseMGParCouvLiee);

            return colPrimeModaleCumulAnnuelBaseMGParCouvLiee;
        }


        /// <summary>
        /// Parent GRPD annualised premium plus the linked coverage's annualised premium.
        /// </summary>
        public IColonne PrimeModaleCumulAnnuelGRPGRPDParCouvLiee(IColonne colPrimeModaleGRPDCumulAnnuelParCouvParent, IColonne colPrimeModaleCumulAnnuelParCouvLiee, 
                                                                 ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;

            var colPrimeModaleCumulAnnuelGRPGRPDParCouvLiee = Colonne.Creer(finProjection, "PrimeModaleCumulAnnuelGRPGRPDParCouvLiee");

            for (int anProjection = 1; anProjection <= finProjection; anProjection++)
            {
                decimal primeModaleCumulAnnuelGRPGRPDParCouvLiee = _gestOpSimple.Additionner(GestionListeValeur.ObtenirElement(colPrimeModaleGRPDCumulAnnuelParCouvParent, anProjection),
                                                                                            GestionListeValeur.ObtenirElement(colPrimeModaleCumulAnnuelParCouvLiee, anProjection));

                colPrimeModaleCumulAnnuelGRPGRPDParCouvLiee.Elements.Add(primeModaleCumulAnnuelGRPGRPDParCouvLiee);
            }

            context.Tableau.ColonneElements.Add(colPrimeModaleCumulAnnuelGRPGRPDParCouvLiee);

            return colPrimeModaleCumulAnnuelGRPGRPDParCouvLiee;
        }


        /// <summary>
        /// Copies the linked annualised premium under an id that starts with a space.
        /// </summary>
        public IColonne PrimeModaleCumulAnnuelGRPParCouvLiee(IColonne colPrimeModaleCumulAnnuelParCouvLiee, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;

            var colPrimeModaleCumulAnnuelGRPParCouvLiee = Colonne.Creer(finProjection, " PrimeModaleCumulAnnuelGRPParCouvLiee");

            for (int anProjection = 1; anProjection <= finProjection; anProjection++)
            {
                decimal primeModaleCumulAnnuelGRPParCouvLiee = GestionListeValeur.ObtenirElement(colPrimeModaleCumulAnnuelParCouvLiee, anProjection);

                colPrimeModaleCumulAnnuelGRPParCouvLiee.Elements.Add(primeModaleCumulAnnuelGRPParCouvLiee);
            }

            context.Tableau.ColonneElements.Add(colPrimeModaleCumulAnnuelGRPParCouvLiee);

            return colPrimeModaleCumulAnnuelGRPParCouvLiee;
        }


        /// <summary>
        /// Annualised modal premium of the coverage through its formula. Its output feeds
        /// PrimeCumulativeCumulAnnuelParCouv and the 120% rule.
        /// </summary>
        public IColonne PrimeModaleCumulAnnuelParCouv(IColonne colPrimeModale, decimal facteurFrequence, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;

            var colPrimeModaleCumulAnnuelParCouv = Colonne.Creer(finProjection, "PrimeModaleCumulAnnuelParCouv");

            for (int anProjection = 1; anProjection <= finProjection; anProjection++)
            {
                decimal primeModaleCumulAnnuelParCouv = _formules.PrimeModaleCumulAnnuelParCouv(GestionListeValeur.ObtenirElement(colPrimeModale, anProjection), facteurFrequence);

                colPrimeModaleCumulAnnuelParCouv.Elements.Add(primeModaleCumulAnnuelParCouv);
            }

            context.Tableau.ColonneElements.Add(colPrimeModaleCumulAnnuelParCouv);

            return colPrimeModaleCumulAnnuelParCouv;
        }


        /// <summary>
        /// Per-year formula on the parent and linked annualised modal premiums.
        /// </summary>
        public IColonne PrimeModaleCumulAnnuelParCouvLiee(IColonne colPrimeModaleCumulAnnuelParCouvParent, IColonne colPrimeModaleCumulAnnuelParCouvLiee, 
                                                          ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;

            var colPrimeModaleCumulAnnuelLiee = Colonne.Creer(finProjection, "PrimeModaleCumulAnnuelParCouvLiee");

            for (int anProjection = 1; anProjection <= finProjection; anProjection++)
            {
                decimal primeModaleCumulAnnuelParCouvLiee = _formules.PrimeModaleCumulAnnuelParCouvLiee(GestionListeValeur.ObtenirElement(colPrimeModaleCumulAnnuelParCouvParent, anProjection),
                                                                                                        GestionListeValeur.ObtenirElement(colPrimeModaleCumulAnnuelParCouvLiee, anProjection));

                colPrimeModaleCumulAnnuelLiee.Elements.Add(primeModaleCumulAnnuelParCouvLiee);
            }

            context.Tableau.ColonneElements.Add(colPrimeModaleCumulAnnuelLiee);

            return colPrimeModaleCumulAnnuelLiee;
        }


        /// <summary>
        /// Annualised modal premium without discount. Its input can be null when
        /// PrimeModaleSansRabais dropped its column.
        /// </summary>
        public IColonne PrimeModaleCumulAnnuelSansRabaisParCouv(IColonne colPrimeModaleSansRabais, decimal facteurFrequence, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;

            var colPrimeModaleCumulAnnuelSansRabaisParCouv = Colonne.Creer(finProjection, "PrimeModaleCumulAnnuelSansRabaisParCouv");

            for (int anProjection = 1; anProjection <= finProjection; anProjection++)
            {
                decimal primeModaleCumulAnnuelSansRabaisParCouv = _formules.PrimeModaleCumulAnnuelSansRabaisParCouv(GestionListeValeur.ObtenirElement(colPrimeModaleSansRabais, anProjection),
                                                                                                                   facteurFrequence);

                colPrimeModaleCumulAnnuelSansRabaisParCouv.Elements.Add(primeModaleCumulAnnuelSansRabaisParCouv);
            }

            context.Tableau.ColonneElements.Add(colPrimeModaleCumulAnnuelSansRabaisParCouv);

            return colPrimeModaleCumulAnnuelSansRabaisParCouv;
        }


        /// <summary>
        /// EPI modal premium: a formula applied to each year's modal premium.
        /// </summary>
        public IColonne PrimeModaleEPI(IColonne colPrimeModale, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;

            var colPrimeModaleEPI = Colonne.Creer(finProjection, "PrimeModaleEPI");

            for (int anProjection = 1; anProjection <= finProjection; anProjection++)
            {
                decimal primeModaleEPI = _formules.PrimeModaleEPI(GestionListeValeur.ObtenirElement(colPrimeModale, anProjection));

                colPrimeModaleEPI.Elements.Add(primeModaleEPI);
            }

            context.Tableau.ColonneElements.Add(colPrimeModaleEPI);

            return colPrimeModaleEPI;
        }


        /// <summary>
        /// Annualises the EPI modal premium through its formula.
        /// </summary>
        public IColonne PrimeModaleEPICumulAnnuelParCouv(IColonne colPrimeModaleEPI, decimal facteurFrequence, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;

            var colPrimeModaleEPICumulAnnuelParCouv = Colonne.Creer(finProjection, "PrimeModaleEPICumulAnnuelParCouv");

            for (int anProjection = 1; anProjection <= finProjection; anProjection++)
            {
                decimal primeModaleEPICumulAnnuelParCouv = _formules.PrimeModaleEPICumulAnnuelParCouv(GestionListeValeur.ObtenirElement(colPrimeModaleEPI, anProjection),
                                                                                                      facteurFrequence);

                colPrimeModaleEPICumulAnnuelParCouv.Elements.Add(primeModaleEPICumulAnnuelParCouv);
            }

            context.Tableau.ColonneElements.Add(colPrimeModaleEPICumulAnnuelParCouv);

            return colPrimeModaleEPICumulAnnuelParCouv;
        }


        /// <summary>
        /// FR modal premium through its formula.
        /// </summary>
        public IColonne PrimeModaleFR(IColonne colPrimeModale, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;

            var colPrimeModaleFR = Colonne.Creer(finProjection, "PrimeModaleFR");

            for (int anProjection = 1; anProjection <= finProjection; anProjection++)
            {
                decimal primeModaleFR = _formules.PrimeModaleFR(GestionListeValeur.ObtenirElement(colPrimeModale, anProjection));

                colPrimeModaleFR.Elements.Add(primeModaleFR);
            }

            context.Tableau.ColonneElements.Add(colPrimeModaleFR);

            return colPrimeModaleFR;
        }


        /// <summary>
        /// Copies the modal premium unchanged under id "PrimeModaleFRE".
        /// </summary>
        public IColonne PrimeModaleFRE(IColonne colPrimeModale, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;

            var colPrimeModaleFRE = Colonne.Creer(finProjection, "PrimeModaleFRE");

            for (int anProjection = 1; anProjection <= finProjection; anProjection++)
            {
                decimal primeModaleFRE = GestionListeValeur.ObtenirElement(colPrimeModale, anProjection);

                colPrimeModaleFRE.Elements.Add(primeModaleFRE);
            }

            context.Tableau.ColonneElements.Add(colPrimeModaleFRE);

            return colPrimeModaleFRE;
        }


        /// <summary>
        /// Annualises the FR modal premium through its formula.
        /// </summary>
        public IColonne PrimeModaleFRCumulAnnuelParCouv(IColonne colPrimeModaleFR, decimal facteurFrequence, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;

            var colPrimeModaleFRCumulAnnuelParCouv = Colonne.Creer(finProjection, "PrimeModaleFRCumulAnnuelParCouv");

            for (int anProjection = 1; anProjection <= finProjection; anProjection++)
            {
                decimal primeModaleFRCumulAnnuelParCouv = _formules.PrimeModaleFRCumulAnnuelParCouv(GestionListeValeur.ObtenirElement(colPrimeModaleFR, anProjection), facteurFrequence);

                colPrimeModaleFRCumulAnnuelParCouv.Elements.Add(primeModaleFRCumulAnnuelParCouv);
            }

            context.Tableau.ColonneElements.Add(colPrimeModaleFRCumulAnnuelParCouv);

            return colPrimeModaleFRCumulAnnuelParCouv;
        }

        #region Prime modale

        /// <summary>
        /// Scales the FRE modal premium by the frequency factor with Multiplier.
        /// </summary>
        public IColonne PrimeModaleFRECumulAnnuelParCouv(IColonne colPrimeModaleFRE, decimal facteurFrequence, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleFRECumulAnnuelParCouv = Colonne.Creer(finProjection, "PrimeModaleFRECumulAnnuelParCouv");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleFRECouv = _gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeModaleFRE, annee), facteurFrequence);
                colPrimeModaleFRECumulAnnuelParCouv.Elements.Add(primeModaleFRECouv);

            }
            context.Tableau.ColonneElements.Add(colPrimeModaleFRECumulAnnuelParCouv);
            return colPrimeModaleFRECumulAnnuelParCouv;
        }

        /// <summary>
        /// GA modal premium through its formula.
        /// </summary>
        public IColonne PrimeModaleGA(IColonne colPrimeModale, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleGA = Colonne.Creer(finProjection, "PrimeModaleGA");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleGA = _formules.PrimeModaleGA(GestionListeValeur.ObtenirElement(colPrimeModale, annee));
                colPrimeModaleGA.Elements.Add(primeModaleGA);
            }
            context.Tableau.ColonneElements.Add(colPrimeModaleGA);
            return colPrimeModaleGA;
        }

        /// <summary>
        /// Copies the modal premium unchanged under id "PrimeModaleGAE".
        /// </summary>
        public IColonne PrimeModaleGAE(IColonne colPrimeModale, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleGAE = Colonne.Creer(finProjection, "PrimeModaleGAE");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleGAE = GestionListeValeur.ObtenirElement(colPrimeModale, annee);
                colPrimeModaleGAE.Elements.Add(primeModaleGAE);
            }
            context.Tableau.ColonneElements.Add(colPrimeModaleGAE);
            return colPrimeModaleGAE;
        }

        /// <summary>
        /// Annualises the GA modal premium through its formula.
        /// </summary>
        public IColonne PrimeModaleGACumulAnnuelParCouv(IColonne colPrimeModaleGA, decimal facteurFrequence, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleGACumulAnnuelParCouv = Colonne.Creer(finProjection, "PrimeModaleGACumulAnnuelParCouv");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleGACouv = _formules.PrimeModaleGACumulAnnuelParCouv(GestionListeValeur.ObtenirElement(colPrimeModaleGA, annee), facteurFrequence);
                colPrimeModaleGACumulAnnuelParCouv.Elements.Add(primeModaleGACouv);
            }
            context.Tableau.ColonneElements.Add(colPrimeModaleGACumulAnnuelParCouv);
            return colPrimeModaleGACumulAnnuelParCouv;
        }

        /// <summary>
        /// Scales the GAE modal premium by the frequency factor.
        /// </summary>
        public IColonne PrimeModaleGAECumulAnnuelParCouv(IColonne colPrimeModaleGAE, decimal facteurFrequence, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleGAECumulAnnuelParCouv = Colonne.Creer(finProjection, "PrimeModaleGAECumulAnnuelParCouv");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleGAECouv = _gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeModaleGAE, annee), facteurFrequence);
                colPrimeModaleGAECumulAnnuelParCouv.Elements.Add(primeModaleGAECouv);
            }
            context.Tableau.ColonneElements.Add(colPrimeModaleGAECumulAnnuelParCouv);
            return colPrimeModaleGAECumulAnnuelParCouv;
        }

        /// <summary>
        /// GAV modal premium from the main, Base MG and Base-with-GMGE modal premiums.
        /// </summary>
        public IColonne PrimeModaleGAV(IColonne colPrimeModale, IColonne colPrimeModaleBaseMG, IColonne colPrimeModaleBaseAvecGMGE, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleGAV = Colonne.Creer(finProjection, "PrimeModaleGAV");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleGAV = _formules.PrimeModaleGAV(GestionListeValeur.ObtenirElement(colPrimeModale, annee), GestionListeValeur.ObtenirElement(colPrimeModaleBaseMG, annee), GestionListeValeur.ObtenirElement(colPrimeModaleBaseAvecGMGE, annee));
                colPrimeModaleGAV.Elements.Add(primeModaleGAV);
            }
            context.Tableau.ColonneElements.Add(colPrimeModaleGAV);
            return colPrimeModaleGAV;
        }

        /// <summary>
        /// Scales the GAV modal premium by the frequency factor.
        /// </summary>
        public IColonne PrimeModaleGAVCumulAnnuelParCouv(IColonne colPrimeModaleGAV, decimal facteurFrequence, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleGAVCumulAnnuelParCouv = Colonne.Creer(finProjection, "PrimeModaleGAVCumulAnnuelParCouv");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleGAVCouv = _gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeModaleGAV, annee), facteurFrequence);
                colPrimeModaleGAVCumulAnnuelParCouv.Elements.Add(primeModaleGAVCouv);
            }
            context.Tableau.ColonneElements.Add(colPrimeModaleGAVCumulAnnuelParCouv);
            return colPrimeModaleGAVCumulAnnuelParCouv;
        }

        /// <summary>
        /// GAV plus GMGE modal premiums, year by year.
        /// </summary>
        public IColonne PrimeModaleGAVGMGE(IColonne colPrimeModaleGAV, IColonne colPrimeModaleGMGE, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleGAVGMGE = Colonne.Creer(finProjection, "PrimeModaleGAVGMGE");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleGAVGMGE = _gestOpSimple.Additionner(GestionListeValeur.ObtenirElement(colPrimeModaleGAV, annee), GestionListeValeur.ObtenirElement(colPrimeModaleGMGE, annee));
                colPrimeModaleGAVGMGE.Elements.Add(primeModaleGAVGMGE);
            }
            context.Tableau.ColonneElements.Add(colPrimeModaleGAVGMGE);
            return colPrimeModaleGAVGMGE;
        }

        /// <summary>
        /// Scales the combined GAV and GMGE premium by the frequency factor.
        /// </summary>
        public IColonne PrimeModaleGAVGMGECumulAnnuelParCouv(IColonne colPrimeModaleGAVGMGE, decimal facteurFrequence, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleGAVGMGECumulAnnuelParCouv = Colonne.Creer(finProjection, "PrimeModaleGAVGMGECumulAnnuelParCouv");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleGAVGMGECouv = _gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeModaleGAVGMGE, annee), facteurFrequence);
                colPrimeModaleGAVGMGECumulAnnuelParCouv.Elements.Add(primeModaleGAVGMGECouv);
            }
            context.Tableau.ColonneElements.Add(colPrimeModaleGAVGMGECumulAnnuelParCouv);
            return colPrimeModaleGAVGMGECumulAnnuelParCouv;
        }

        /// <summary>
        /// GMGE modal premium from four modal premiums of the same year.
        /// </summary>
        public IColonne PrimeModaleGMGE(IColonne colPrimeModale, IColonne colPrimeModaleBaseMG, IColonne colPrimeModaleBaseAvecGRPD, IColonne colPrimeModaleBaseAvecGAV, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleGMGE = Colonne.Creer(finProjection, "PrimeModaleGMGE");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleGMGE = _formules.PrimeModaleGMGE(GestionListeValeur.ObtenirElement(colPrimeModale, annee), GestionListeValeur.ObtenirElement(colPrimeModaleBaseMG, annee), GestionListeValeur.ObtenirElement(colPrimeModaleBaseAvecGRPD, annee), GestionListeValeur.ObtenirElement(colPrimeModaleBaseAvecGAV, annee));
                colPrimeModaleGMGE.Elements.Add(primeModaleGMGE);
            }
            context.Tableau.ColonneElements.Add(colPrimeModaleGMGE);
            return colPrimeModaleGMGE;
        }

        /// <summary>
        /// Scales the GMGE modal premium by the frequency factor.
        /// </summary>
        public IColonne PrimeModaleGMGECumulAnnuelParCouv(IColonne colPrimeModaleGMGE, decimal facteurFrequence, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleGMGECumulAnnuelParCouv = Colonne.Creer(finProjection, "PrimeModaleGMGECumulAnnuelParCouv");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleGMGECouv = _gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeModaleGMGE, annee), facteurFrequence);
                colPrimeModaleGMGECumulAnnuelParCouv.Elements.Add(primeModaleGMGECouv);
            }
            context.Tableau.ColonneElements.Add(colPrimeModaleGMGECumulAnnuelParCouv);
            return colPrimeModaleGMGECumulAnnuelParCouv;
        }

        /// <summary>
        /// Copies the modal premium unchanged under id "PrimeModaleGRP".
        /// </summary>
        public IColonne PrimeModaleGRP(IColonne colPrimeModale, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleGRP = Colonne.Creer(finProjection, "PrimeModaleGRP");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleGRP = GestionListeValeur.ObtenirElement(colPrimeModale, annee);
                colPrimeModaleGRP.Elements.Add(primeModaleGRP);
            }
            context.Tableau.ColonneElements.Add(colPrimeModaleGRP);
            return colPrimeModaleGRP;
        }

        /// <summary>
        /// GRPD modal premium from the main, Base MG and Base-with-GMGE modal premiums.
        /// </summary>
        public IColonne PrimeModaleGRPD(IColonne colPrimeModale, IColonne colPrimeModaleBaseMG, IColonne colPrimeModaleBaseAvecGMGE, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleGRPD = Colonne.Creer(finProjection, "PrimeModaleGRPD");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleGRPD = _formules.PrimeModaleGRPD(GestionListeValeur.ObtenirElement(colPrimeModale, annee), GestionListeValeur.ObtenirElement(colPrimeModaleBaseMG, annee), GestionListeValeur.ObtenirElement(colPrimeModaleBaseAvecGMGE, annee));
                colPrimeModaleGRPD.Elements.Add(primeModaleGRPD);
            }
            context.Tableau.ColonneElements.Add(colPrimeModaleGRPD);
            return colPrimeModaleGRPD;
        }

        /// <summary>
        /// Scales the GRPD modal premium by the frequency factor.
        /// </summary>
        public IColonne PrimeModaleGRPDCumulAnnuelParCouv(IColonne colPrimeModaleGRPD, decimal facteurFrequence, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleGRPDCumulAnnuelParCouv = Colonne.Creer(finProjection, "PrimeModaleGRPDCumulAnnuelParCouv");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleGRPDCouv = _gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeModaleGRPD, annee), facteurFrequence);
                colPrimeModaleGRPDCumulAnnuelParCouv.Elements.Add(primeModaleGRPDCouv);
            }
            context.Tableau.ColonneElements.Add(colPrimeModaleGRPDCumulAnnuelParCouv);
            return colPrimeModaleGRPDCumulAnnuelParCouv;
        }

        /// <summary>
        /// GRPD plus GMGE modal premiums, year by year.
        /// </summary>
        public IColonne PrimeModaleGRPDGMGE(IColonne colPrimeModaleGRPD, IColonne colPrimeModaleGMGE, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleGRPDGMGE = Colonne.Creer(finProjection, "PrimeModaleGRPDGMGE");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleGRPDGMGE = _gestOpSimple.Additionner(GestionListeValeur.ObtenirElement(colPrimeModaleGRPD, annee), GestionListeValeur.ObtenirElement(colPrimeModaleGMGE, annee));
                colPrimeModaleGRPDGMGE.Elements.Add(primeModaleGRPDGMGE);
            }
            context.Tableau.ColonneElements.Add(colPrimeModaleGRPDGMGE);
            return colPrimeModaleGRPDGMGE;
        }

        /// <summary>
        /// Scales the combined GRPD and GMGE premium by the frequency factor.
        /// </summary>
        public IColonne PrimeModaleGRPDGMGECumulAnnuelParCouv(IColonne colPrimeModaleGRPDGMGE, decimal facteurFrequence, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleGRPDGMGECumulAnnuelParCouv = Colonne.Creer(finProjection, "PrimeModaleGRPDGMGECumulAnnuelParCouv");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleGRPDGMGECouv = _gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeModaleGRPDGMGE, annee), facteurFrequence);
                colPrimeModaleGRPDGMGECumulAnnuelParCouv.Elements.Add(primeModaleGRPDGMGECouv);
            }
            context.Tableau.ColonneElements.Add(colPrimeModaleGRPDGMGECumulAnnuelParCouv);
            return colPrimeModaleGRPDGMGECumulAnnuelParCouv;
        }

        /// <summary>
        /// MMA modal premium through its formula.
        /// </summary>
        public IColonne PrimeModaleMMA(IColonne colPrimeModale, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleMMA = Colonne.Creer(finProjection, "PrimeModaleMMA");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleMMA = _formules.PrimeModaleMMA(GestionListeValeur.ObtenirElement(colPrimeModale, annee));
                colPrimeModaleMMA.Elements.Add(primeModaleMMA);
            }
            context.Tableau.ColonneElements.Add(colPrimeModaleMMA);
            return colPrimeModaleMMA;
        }

        /// <summary>
        /// Annualises the modal premium through the MMA formula. The parameter is the plain modal
        /// premium column, not a PrimeModaleMMA column.
        /// </summary>
        public IColonne PrimeModaleMMACumulAnnuelParCouv(IColonne colPrimeModale, decimal facteurFrequence, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleMMACumulAnnuelParCouv = Colonne.Creer(finProjection, "PrimeModaleMMACumulAnnuelParCouv");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleMMACouv = _formules.PrimeModaleMMACumulAnnuelParCouv(GestionListeValeur.ObtenirElement(colPrimeModale, annee), facteurFrequence);
                colPrimeModaleMMACumulAnnuelParCouv.Elements.Add(primeModaleMMACouv);
            }
            context.Tableau.ColonneElements.Add(colPrimeModaleMMACumulAnnuelParCouv);
            return colPrimeModaleMMACumulAnnuelParCouv;
        }

        /// <summary>
        /// MU modal premium through its formula.
        /// </summary>
        public IColonne PrimeModaleMU(IColonne colPrimeModale, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleMU = Colonne.Creer(finProjection, "PrimeModaleMU");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleMU = _formules.PrimeModaleMU(GestionListeValeur.ObtenirElement(colPrimeModale, annee));
                colPrimeModaleMU.Elements.Add(primeModaleMU);
            }
            context.Tableau.ColonneElements.Add(colPrimeModaleMU);
            return colPrimeModaleMU;
        }

        /// <summary>
        /// Annualises through the MU formula, again taking the plain modal premium column as input.
        /// </summary>
        public IColonne PrimeModaleMUCumulAnnuelParCouv(IColonne colPrimeModale, decimal facteurFrequence, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleMUCumulAnnuelParCouv = Colonne.Creer(finProjection, "PrimeModaleMUCumulAnnuelParCouv");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleMUCouv = _formules.PrimeModaleMUCumulAnnuelParCouv(GestionListeValeur.ObtenirElement(colPrimeModale, annee), facteurFrequence);
                colPrimeModaleMUCumulAnnuelParCouv.Elements.Add(primeModaleMUCouv);
            }
            context.Tableau.ColonneElements.Add(colPrimeModaleMUCumulAnnuelParCouv);
            return colPrimeModaleMUCumulAnnuelParCouv;
        }

        /// <summary>
        /// Copies the modal premium unchanged under id "PrimeModaleOA".
        /// </summary>
        public IColonne PrimeModaleOA(IColonne colPrimeModale, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleOA = Colonne.Creer(finProjection, "PrimeModaleOA");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleOA = GestionListeValeur.ObtenirElement(colPrimeModale, annee);
                colPrimeModaleOA.Elements.Add(primeModaleOA);
            }
            context.Tableau.ColonneElements.Add(colPrimeModaleOA);
            return colPrimeModaleOA;
        }

        /// <summary>
        /// Copies the modal premium unchanged under id "PrimeModaleOS".
        /// </summary>
        public IColonne PrimeModaleOS(IColonne colPrimeModale, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleOS = Colonne.Creer(finProjection, "PrimeModaleOS");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleOS = GestionListeValeur.ObtenirElement(colPrimeModale, annee);
                colPrimeModaleOS.Elements.Add(primeModaleOS);
            }
            context.Tableau.ColonneElements.Add(colPrimeModaleOS);
            return colPrimeModaleOS;
        }

        /// <summary>
        /// Modal premium without discount. It uses the same branch rules as
        /// PrimeAnnuelleSansRabais: formula, copy of the discounted modal premium, or null.
        /// </summary>
        public IColonne PrimeModaleSansRabais(IColonne colCoutAssuranceSansRabais, IColonne colSurprimePermAnCouvSansRabais, IColonne colSurprimeTempAnCouv, decimal valeurModale, IColonne colFraisCouvertureModal, IColonne colPrimeModale, bool indicateurRMCPotentiel, bool rabaisPresentSurIllustration, bool exclusionExoInv, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var present = false;
            var colPrimeModaleSansRabais = Colonne.Creer(finProjection, "PrimeModaleSansRabais");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                // Parameters alone choose the branch, so the column is either filled for every
                // year or left empty.
                if (indicateurRMCPotentiel || (exclusionExoInv && rabaisPresentSurIllustration))
                {
                    present = true;
                    var primeModaleSR = _formules.PrimeModaleSansRabais(GestionListeValeur.ObtenirElement(colCoutAssuranceSansRabais, annee), GestionListeValeur.ObtenirElement(colSurprimePermAnCouvSansRabais, annee), GestionListeValeur.ObtenirElement(colSurprimeTempAnCouv, annee), valeurModale, GestionListeValeur.ObtenirElement(colFraisCouvertureModal, annee));
                    colPrimeModaleSansRabais.Elements.Add(primeModaleSR);
                }
                else if (!indicateurRMCPotentiel && rabaisPresentSurIllustration)
                {
                    present = true;
                    colPrimeModaleSansRabais.Elements.Add(GestionListeValeur.ObtenirElement(colPrimeModale, annee));
                }
            }
            // The column is added to the table and returned only when a branch ran; otherwise the
            // method returns null and records nothing.
            if (present)
            {
                context.Tableau.ColonneElements.Add(colPrimeModaleSansRabais);
                return colPrimeModaleSansRabais;
            }

            return null;
        }

        /// <summary>
        /// Modal premium without any surcharge, from the modal cost and modal fees.
        /// </summary>
        public IColonne PrimeModSansSurprime(IColonne colCoutAssuranceModal, IColonne colFraisCouvertureModal, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModSansSurprime = Colonne.Creer(finProjection, "PrimeModSansSurprime");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModSansSurprime = _formules.PrimeModSansSurprime(GestionListeValeur.ObtenirElement(colCoutAssuranceModal, annee), GestionListeValeur.ObtenirElement(colFraisCouvertureModal, annee));
                colPrimeModSansSurprime.Elements.Add(primeModSansSurprime);
            }
            context.Tableau.ColonneElements.Add(colPrimeModSansSurprime);
            return colPrimeModSansSurprime;
        }
        /// <summary>
        /// Modal premium without the permanent surcharge. It keeps the temporary surcharge and
        /// applies the modal value.
        /// </summary>
        public IColonne PrimeModSansSurprimePerm(IColonne colCoutAssurance, IColonne colSurprimeTempAnCouv, decimal valeurModale, IColonne colFraisCouvertureModal, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModSansSurprimePerm = Colonne.Creer(finProjection, "PrimeModSansSurprimePerm");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModSansSurprimePerm = _formules.PrimeModSansSurprimePerm(GestionListeValeur.ObtenirElement(colCoutAssurance, annee), GestionListeValeur.ObtenirElement(colSurprimeTempAnCouv, annee), valeurModale, GestionListeValeur.ObtenirElement(colFraisCouvertureModal, annee));
                colPrimeModSansSurprimePerm.Elements.Add(primeModSansSurprimePerm);
            }
            context.Tableau.ColonneElements.Add(colPrimeModSansSurprimePerm);
            return colPrimeModSansSurprimePerm;
        }
        #endregion

        /// <summary>
        /// Modal premium without the temporary surcharge. It keeps the permanent surcharge.
        /// </summary>
        public IColonne PrimeModSansSurprimeTemp(IColonne colCoutAssurance, IColonne colSurprimePermAnCouv, decimal valeurModale, IColonne colFraisCouvertureModal, ICalculContext context)
        {
            var fin = context.Durees.FinProjection;
            var col = Colonne.Creer(fin, "PrimeModSansSurprimeTemp");
            for (int iDuree = 1; iDuree <= fin; iDuree++)
            {
                var primeModSansSurprimeTemp = _formules.PrimeModSansSurprimeTemp(GestionListeValeur.ObtenirElement(colCoutAssurance, iDuree), GestionListeValeur.ObtenirElement(colSurprimePermAnCouv, iDuree), valeurModale, GestionListeValeur.ObtenirElement(colFraisCouvertureModal, iDuree));
                col.Elements.Add(primeModSansSurprimeTemp);
            }
            context.Tableau.ColonneElements.Add(col);
            return col;
        }

        /// <summary>
        /// Per-insured Px from that insured's Qx column, over FinProjectionFiscalite + 1 years.
        /// </summary>
        public IEnumerable<IColonne> Px(IEnumerable<IColonne> colsQx, ICalculContext context)
        {
            var cols = new List<IColonne>();
            foreach (var iAss in context.Assures)
            {
                // Fiscal columns run one year longer than the fiscal end, matching the length Qx
                // was built with.
                var fin = iAss.FinProjectionFiscalite + 1;
                var qx = colsQx.First(x => x.IAss == iAss.IDInsured);
                var col = Colonne.Creer(fin, "Px", iAss.IDInsured);
                for (int iDuree = 1; iDuree <= fin; iDuree++)
                {
                    // Qx element 1 is always 0, so Px year 1 is whatever the formula gives for 0.
                    var px = _formules.Px(GestionListeValeur.ObtenirElement(qx, iDuree));
                    col.Elements.Add(px);
                }
                cols.Add(col);
                context.Tableau.ColonneElements.Add(col);
            }
            return cols;
        }

        /// <summary>
        /// Per-insured Qx. Element 1 is fixed at 0, and from year 2 the formula uses the table rate
        /// of the same year and the temporary surcharge rate of the year before.
        /// </summary>
        public IEnumerable<IColonne> Qx(IEnumerable<IColonne> colsQxICA8692, IEnumerable<IColonne> colsTauxSurprimeTemporaire, ICalculContext context)
        {
            var cols = new List<IColonne>();
            foreach (var iAss in context.Assures)
            {
                var fin = iAss.FinProjectionFiscalite + 1;
                var colQxICA8692 = colsQxICA8692.First(x => x.IAss == iAss.IDInsured);
                // FirstOrDefault lets an insured with no temporary surcharge column pass null, and
                // how the lookup handles null is left to GestionListeValeur.
                IColonne colTauxSurprimeTemporaire = colsTauxSurprimeTemporaire.FirstOrDefault(x => x.IAss == iAss.IDInsured);
                var col = Colonne.Creer(fin, "Qx", iAss.IDInsured);
                for (int iDuree = 1; iDuree <= fin; iDuree++)
                {
                    decimal valeurQx = 0;
                    // The surcharge index lags by one: year 3 reads table rate 3 with surcharge
                    // rate 2.
                    if (iDuree != 1)
                    {
                        valeurQx = _formules.Qx(GestionListeValeur.ObtenirElement(colQxICA8692, iDuree), iAss.PourcentageSurprime, GestionListeValeur.ObtenirElement(colTauxSurprimeTemporaire, iDuree - 1));
                    }
                    col.Elements.Add(valeurQx);
                }
                cols.Add(col);
                context.Tableau.ColonneElements.Add(col);
            }
            return cols;
        }

        /// <summary>
        /// Per-insured table rate column. Element 1 is 0, and year i from 2 on reads the insured's
        /// VecteurQx at i - 1, so the vector is shifted one place.
        /// </summary>
        public IEnumerable<IColonne> QxICA8692(decimal valeurUniteTaux, decimal valeurUnitaire, ICalculContext context)
        {
            var cols = new List<IColonne>();
            foreach (var iAss in context.Assures)
            {
                var fin = iAss.FinProjectionFiscalite + 1;
                var qx = iAss.VecteurQx;
                var col = Colonne.Creer(fin, "QxICA8692", iAss.IDInsured);
                for (int iDuree = 1; iDuree <= fin; iDuree++)
                {
                    decimal valeurqxICA8692 = 0;
                    if (iDuree != 1)
                    {
                        // Example: year 3 converts VecteurQx element 2 using the rate unit and
                        // unit value.
                        valeurqxICA8692 = _formules.QxICA8692(GestionListeValeur.ObtenirElement(qx, iDuree - 1), valeurUniteTaux, valeurUnitaire);
                    }
                    col.Elements.Add(valeurqxICA8692);
                }
                cols.Add(col);
                context.Tableau.ColonneElements.Add(col);
            }
            return cols;
        }

        /// <summary>
        /// Premium refund for a linked coverage: each year's cumulative annualised premium combined
        /// with the refund percentage.
        /// </summary>
        public IColonne RemboursementDesPrimesParCouvLiee(IColonne colPrimeCumulativeCumulAnnuelParCouvLiee, IColonne colPourcentageRemboursementPrimesParCouvLiee, ICalculContext context)
        {
            var fin = context.Durees.FinProjection;
            var col = Colonne.Creer(fin, "RemboursementDesPrimesParCouvLiee");
            for (int iDuree = 1; iDuree <= fin; iDuree++)
            {
                var removeprim = _formules.RemboursementDesPrimesParCouvLieeGenerique(GestionListeValeur.ObtenirElement(colPrimeCumulativeCumulAnnuelParCouvLiee, iDuree), GestionListeValeur.ObtenirElement(colPourcentageRemboursementPrimesParCouvLiee, iDuree));
                col.Elements.Add(removeprim);
            }
            context.Tableau.ColonneElements.Add(col);
            return col;
        }

        /// <summary>
        /// Same generic formula, applied to the cumulative annual (not annualised modal) premium of
        /// the linked coverage.
        /// </summary>
        public IColonne RemboursementDesPrimesAnnuellesParCouvLiee(IColonne colPrimeCumulativeAnnuelleParCouvLiee, IColonne colPourcentageRemboursementPrimesParCouvLiee, ICalculContext context)
        {
            var fin = context.Durees.FinProjection;
            var col = Colonne.Creer(fin, "RemboursementDesPrimesAnnuellesParCouvLiee");
            for (int iDuree = 1; iDuree <= fin; iDuree++)
            {
                var remprimann = _formules.RemboursementDesPrimesParCouvLieeGenerique(GestionListeValeur.ObtenirElement(colPrimeCumulativeAnnuelleParCouvLiee, iDuree), GestionListeValeur.ObtenirElement(colPourcentageRemboursementPrimesParCouvLiee, iDuree));
                col.Elements.Add(remprimann);
            }
            context.Tableau.ColonneElements.Add(col);
            return col;
        }

        /// <summary>
        /// Refund of premiums at death, from the cumulative annualised premium and the MG insured
        /// amount.
        /// </summary>
        public IColonne RemboursementDesPrimesAuDeces(IColonne colPrimeCumulativeCumulAnnuelParCouv, IColonne colMontantAssuranceMG, ICalculContext context)
        {
            var fin = context.Durees.FinProjection;
            var col = Colonne.Creer(fin, "RemboursementDesPrimesAuDeces");
            for (int iDuree = 1; iDuree <= fin; iDuree++)
            {
                var colRemDesPrimesAuDeces = _formules.RemboursementDesPrimesAuDecesGenerique(GestionListeValeur.ObtenirElement(colPrimeCumulativeCumulAnnuelParCouv, iDuree), GestionListeValeur.ObtenirElement(colMontantAssuranceMG, iDuree));
                col.Elements.Add(colRemDesPrimesAuDeces);
            }
            context.Tableau.ColonneElements.Add(col);
            return col;
        }

        /// <summary>
        /// Linked-coverage version, from the linked cumulative premium and the MG insured amount.
        /// </summary>
        public IColonne RemboursementDesPrimesAuDecesParCouvLiee(IColonne colPrimeCumulativeCumulAnnuelParCouvLiee, IColonne colMontantAssuranceMG, ICalculContext context)
        {
            var fin = context.Durees.FinProjection;
            var col = Colonne.Creer(fin, "RemboursementDesPrimesAuDecesParCouvLiee");
            for (int iDuree = 1; iDuree <= fin; iDuree++)
            {
                var primededescla = _formules.RemboursementDesPrimesAuDecesGenerique(GestionListeValeur.ObtenirElement(colPrimeCumulativeCumulAnnuelParCouvLiee, iDuree), GestionListeValeur.ObtenirElement(colMontantAssuranceMG, iDuree));
                col.Elements.Add(primededescla);
            }
            context.Tableau.ColonneElements.Add(col);
            return col;
        }

        /// <summary>
        /// Long-term care monthly annuity: 0 until a waiting period based on the first-year age has
        /// passed, then that year's insured amount.
        /// </summary>
        public IColonne RenteMensuelleAutonomie(IColonne colAge, IColonne colMontantAssurance, ICalculContext context)
        {
            var fin = context.Durees.FinProjection;
            // The age is element 1 of colAge cast to int, which drops any fractional part.
            var ageCalcul = (int)GestionListeValeur.ObtenirElement(colAge, 1);
            var col = Colonne.Creer(fin, "RenteMensuelleAutonomie");
            for (int iDuree = 1; iDuree <= fin; iDuree++)
            {
                decimal rentemautonomie = 0;
                // Below 56, payment starts after 65 - age years: age 40 pays from year 26. From 56
                // on it pays from year 11. Age 55 also gives 10 years, so the two rules meet at
                // the boundary.
                if (ageCalcul < 56)
                {
                    if (iDuree > 65 - ageCalcul)
                    {
                        rentemautonomie = GestionListeValeur.ObtenirElement(colMontantAssurance, iDuree);
                    }
                }
                else
                {
                    if (iDuree > 10)
                    {
                        rentemautonomie = GestionListeValeur.ObtenirElement(colMontantAssurance, iDuree);
                    }
                }
                col.Elements.Add(rentemautonomie);
            }
            context.Tableau.ColonneElements.Add(col);
            return col;
        }

        /// <summary>
        /// Copies the autonomy annuity unchanged under the linked id.
        /// </summary>
        public IColonne RenteMensuelleAutonomieLiee(IColonne colRenteMensuelleAutonomie, ICalculContext context)
        {
            var fin = context.Durees.FinProjection;
            var col = Colonne.Creer(fin, "RenteMensuelleAutonomieLiee");
            for (int iDuree = 1; iDuree <= fin; iDuree++)
            {
                col.Elements.Add(GestionListeValeur.ObtenirElement(colRenteMensuelleAutonomie, iDuree));
            }
            context.Tableau.ColonneElements.Add(col);
            return col;
        }

        /// <summary>
        /// Per-insured theoretical reserve: years 1 to 9 interpolate, and later years use TXR and
        /// TXP at that year and at year 1.
        /// </summary>
        public IEnumerable<IColonne> ReserveTheorique(IColonne colMomentInterpolation, IEnumerable<IColonne> colsMontantAssuranceFiscalite, decimal valeurUnitaireFiscalite, IEnumerable<IColonne> colsReserveTheoriqueInterpolation, IEnumerable<IColonne> colsTXR, IEnumerable<IColonne> colsTXP, ICalculContext context)
        {
            var fin = context.Durees.FinProjection;
            var cols = new List<IColonne>();
            foreach (var iAss in context.Assures)
            {
                // All four per-insured inputs are looked up with First, so each must hold a column
                // for every insured.
                var colMontantAssuranceFisc = colsMontantAssuranceFiscalite.First(x => x.IAss == iAss.IDInsured);
                var colReserveTheoriqueInterpolation = colsReserveTheoriqueInterpolation.First(x => x.IAss == iAss.IDInsured);
                var colTXR = colsTXR.First(x => x.IAss == iAss.IDInsured);
                var colTXP = colsTXP.First(x => x.IAss == iAss.IDInsured);
                var cold = Colonne.Creer(fin, "ReserveTheorique", iAss.IDInsured);
                for (int iDuree = 1; iDuree <= fin; iDuree++)
                {
                    decimal valeurRevenueTheor;
                    // The split at 9 matches the nine values of MomentInterpolation and the year-9
                    // inputs of ReserveTheoriqueInterpolation.
                    if (iDuree <= 9)
                    {
                        // Only element 1 of the interpolation column exists, and it is used for
                        // every early year.
                        valeurRevenueTheor = _formules.ReserveTheoriqueJusqua9(GestionListeValeur.ObtenirElement(colMontantAssuranceFisc, iDuree), valeurUnitaireFiscalite, GestionListeValeur.ObtenirElement(colMomentInterpolation, iDuree), GestionListeValeur.ObtenirElement(colReserveTheoriqueInterpolation, 1));
                    }
                    else
                    {
                        valeurRevenueTheor = _formules.ReserveTheoriqueAPartir9(GestionListeValeur.ObtenirElement(colMontantAssuranceFisc, iDuree), valeurUnitaireFiscalite, GestionListeValeur.ObtenirElement(colTXR, iDuree), GestionListeValeur.ObtenirElement(colTXR, 1), GestionListeValeur.ObtenirElement(colTXP, 1), GestionListeValeur.ObtenirElement(colTXP, iDuree));
                    }
                    cold.Elements.Add(valeurRevenueTheor);
                }
                cols.Add(cold);
                context.Tableau.ColonneElements.Add(cold);
            }
            return cols;
        }

        /// <summary>
        /// Coverage theoretical reserve, summed over insureds each year; 0 when there are none.
        /// </summary>
        public IColonne ReserveTheoriqueCouverture(IEnumerable<IColonne> colsReserveTheorique, ICalculContext context)
        {
            var fin = context.Durees.FinProjection;
            var col = Colonne.Creer(fin, "ReserveTheoriqueCouverture");
            for (int iDuree = 1; iDuree <= fin; iDuree++)
            {
                decimal valeurRevenueTheor = colsReserveTheorique.Sum(c => GestionListeValeur.ObtenirElement(c, iDuree));
                col.Elements.Add(valeurRevenueTheor);
            }
            context.Tableau.ColonneElements.Add(col);
            return col;
        }

        /// <summary>
        /// Coverage T1 reserve, the same yearly sum over the T1 insured columns.
        /// </summary>
        public IColonne ReserveTheoriqueCouvertureT1(IEnumerable<IColonne> colsReserveTheoriqueT1, ICalculContext context)
        {
            var fin = context.Durees.FinProjection;
            var col = Colonne.Creer(fin, "ReserveTheoriqueCouvertureT1");
            for (int iDuree = 1; iDuree <= fin; iDuree++)
            {
                decimal valeurRevenueTheor = colsReserveTheoriqueT1.Sum(c => GestionListeValeur.ObtenirElement(c, iDuree));
                col.Elements.Add(valeurRevenueTheor);
            }
            context.Tableau.ColonneElements.Add(col);
            return col;
        }

        /// <summary>
        /// One-element per-insured interpolation value from TXR and TXP at years 9 and 1.
        /// </summary>
        public IEnumerable<IColonne> ReserveTheoriqueInterpolation(IEnumerable<IColonne> colsTXR, IEnumerable<IColonne> colsTXP, ICalculContext context)
        {
            var fin = 1;
            var cols = new List<IColonne>();
            foreach (var iAss in context.Assures)
            {
                var colTXR = colsTXR.First(x => x.IAss == iAss.IDInsured);
                var colTXP = colsTXP.First(x => x.IAss == iAss.IDInsured);
                var col = Colonne.Creer(fin, "ReserveTheoriqueInterpolation", iAss.IDInsured);
                // TXR and TXP must therefore reach at least year 9, which means FinProjection of
                // at least 9.
                var resInterp = _formules.ReserveTheoriqueInterpolation(GestionListeValeur.ObtenirElement(colTXR, 9), GestionListeValeur.ObtenirElement(colTXR, 1), GestionListeValeur.ObtenirElement(colTXP, 1), GestionListeValeur.ObtenirElement(colTXP, 9));
                col.Elements.Add(resInterp);
                cols.Add(col);
                context.Tableau.ColonneElements.Add(col);
            }
            return cols;
        }

        /// <summary>
        /// T1 interpolation value, like ReserveTheoriqueInterpolation but taking TXPT1 instead of
        /// TXP.
        /// </summary>
        public IEnumerable<IColonne> ReserveTheoriqueInterpolationT1(IEnumerable<IColonne> colsTXR, IEnumerable<IColonne> colsTXPT1, ICalculContext context)
        {
            int numeroColonne = 1;

            List<IColonne> colsResult = new List<IColonne>();

            foreach (var iAss in context.Assures)
            {
                IColonne colTXR = colsTXR.First(x => x.IAss == iAss.IDInsured);
                IColonne colTXPT1 = colsTXPT1.First(x => x.IAss == iAss.IDInsured);

                IColonne colResult = Colonne.Creer(numeroColonne, "ReserveTheoriqueInterpolationT1", iAss.IDInsured);
                decimal valResult = _formules.ReserveTheoriqueInterpolationT1(
                   GestionListeValeur.ObtenirElement(colTXR, 9),
                   GestionListeValeur.ObtenirElement(colTXR, 1),
                   GestionListeValeur.ObtenirElement(colTXPT1, 1),
                   GestionListeValeur.ObtenirElement(colTXPT1, 9));
                colResult.Elements.Add(valResult);

                // Feed liste
                colsResult.Add(colResult);

                // Ajout dans le tableau de vision
                context.Tableau.ColonneElements.Add(colResult);
            }

            return colsResult;
        }

        /// <summary>
        /// Per-insured T1 reserve, with the same nine-year split as ReserveTheorique but no insured
        /// amount or unit value.
        /// </summary>
        public IEnumerable<IColonne> ReserveTheoriqueT1(IColonne colMomentInterpolation,
            IEnumerable<IColonne> colsReserveTheoriqueInterpolationT1, IEnumerable<IColonne> colsTXR,
            IEnumerable<IColonne> colsTXPT1, ICalculContext context)
        {
            int nbLignes = context.Durees.FinProjection;

            List<IColonne> colsResult = new List<IColonne>();

            foreach (var iAss in context.Assures)
            {
                IColonne colScenario =
                    colsReserveTheoriqueInterpolationT1.First(x => x.IAss == iAss.IDInsured);
                IColonne colTXR = colsTXR.First(x => x.IAss == iAss.IDInsured);
                IColonne colTXPT1 = colsTXPT1.First(x => x.IAss == iAss.IDInsured);

                IColonne colResult = Colonne.Creer(nbLignes, "ReserveTheoriqueT1", iAss.IDInsured);
                for (int iLigne = 1; iLigne <= nbLignes; iLigne++)
                {
                    decimal valResult;
                    if (iLigne <= 9)
                    {
                        // Early years combine the interpolation moment of the year with the single
                        // interpolation value.
                        valResult = _formules.ReserveTheoriqueT1Jusqua9(GestionListeValeur.ObtenirElement(colMomentInterpolation, iLigne),
                        GestionListeValeur.ObtenirElement(colScenario, 1));
                    }
                    else
                    {
                        // Later years read TXR and TXPT1 at the current year and at year 1.
                        valResult = _formules.ReserveTheoriqueT1APartir9(
                       GestionListeValeur.ObtenirElement(colTXR, iLigne),
                       GestionListeValeur.ObtenirElement(colTXR, 1),
                       GestionListeValeur.ObtenirElement(colTXPT1, 1),
                       GestionListeValeur.ObtenirElement(colTXPT1, iLigne));
                    }
                    colResult.Elements.Add(valResult);
                }

                // Feed liste
                colsResult.Add(colResult);

                // Ajout dans le tableau de vision
                context.Tableau.ColonneElements.Add(colResult);
            }

            return colsResult;
        }


        public IEnumerable<IColonne> SommeVPCashFlowBenefice(IEnumerable<IColonne> colsVPCashFlowBeneficeCumul, ICalculContext context)
        {
            int nbLignes = context.Durees.FinProjection;

            List<IColonne> colsResult = new List<IColonne>();

            foreach (var iAss in context.Assures)
            {
                IColonne colvpCashFlowBeneficiCumul = colsVPCashFlowBeneficeCumul.First(x => x.IAss == iAss.IDInsured);
                // Index FinProjectionFiscalite + 1 is the last element of the cumulative column,
                // whose length is that value.
                decimal assvpCashFlowBeneficiCumulFinProjectionFisc = GestionListeValeur.ObtenirElement(colvpCashFlowBeneficiCumul, iAss.FinProjectionFiscalite+1); 


                IColonne colResult = Colonne.Creer(nbLignes, "SommeVPCashFlowBenefice", iAss.IDInsured);

                for (int iLigne = 1; iLigne <= nbLignes; iLigne++)
                {
                    decimal valResult;
                    if (iLigne == 1)
                    {
                        valResult = assvpCashFlowBeneficiCumulFinProjectionFisc;
                    }
                    else
                    {
                        // The cumulative value is read at iLigne, while the premium versions below
                        // read at iLigne - 1.
                        valResult = _formules.SommeVPCashFlowBenefice(
                            assvpCashFlowBeneficiCumulFinProjectionFisc,
                             GestionListeValeur.ObtenirElement(colvpCashFlowBeneficiCumul, iLigne));
                    }
                    colResult.Elements.Add(valResult);
                }


                // Feed liste
                colsResult.Add(colResult);

                // Ajout dans le tableau de vision
                context.Tableau.ColonneElements.Add(colResult);
            }

            return colsResult;
        }

        public IEnumerable<IColonne> SommeVPCashFlowPrime(IEnumerable<IColonne> colsVPCashFlowPrimeCumul, ICalculContext context)
        {
            int nbLignes = context.Durees.FinProjection;

            List<IColonne> colsResult = new List<IColonne>();

            foreach (var iAss in context.Assures)
            {
                IColonne colvpCashFlowDPrimeCumul = colsVPCashFlowPrimeCumul.First(x => x.IAss == iAss.IDInsured);
                // This reads at FinProjection, not at the fiscal end used by the benefit version,
                // matching the length of VPCashFlowPrimeCumul.
                decimal assVpcashflowPrimesCumulFinProjec = GestionListeValeur.ObtenirElement(colvpCashFlowDPrimeCumul, context.Durees.FinProjection);

                IColonne colResult = Colonne.Creer(nbLignes, "SommeVPCashFlowPrime", iAss.IDInsured);

                for (int iLigne = 1; iLigne <= nbLignes; iLigne++)
                {
                    decimal valResult;
                    if (iLigne == 1)
                    {
                        valResult = assVpcashflowPrimesCumulFinProjec;
                    }
                    else
                    {
                        valResult = _formules.SommeVPCashFlowPrime(
                            assVpcashflowPrimesCumulFinProjec,
                             GestionListeValeur.ObtenirElement(colvpCashFlowDPrimeCumul, iLigne - 1));
                    }
                    colResult.Elements.Add(valResult);
                }


                // Feed liste
                colsResult.Add(colResult);

                // Ajout dans le tableau de vision
                context.Tableau.ColonneElements.Add(colResult);
            }

            return colsResult;
        }

        /// <summary>
        /// T1 version of SommeVPCashFlowPrime, with the same line-1 total and k - 1 offset.
        /// </summary>
        public IEnumerable<IColonne> SommeVPCashFlowPrimeT1(IEnumerable<IColonne> colsVPCashFlowPrimeCumulT1, ICalculContext context)
        {
            int nbLignes = context.Durees.FinProjection;

            List<IColonne> colsResult = new List<IColonne>();

            foreach (var iAss in context.Assures)
            {
                IColonne colvpCashFlowDPrimeCumulT1 = colsVPCashFlowPrimeCumulT1.First(x => x.IAss == iAss.IDInsured);
                decimal assVpcashflowPrimesCumulT1FinProjec = GestionListeValeur.ObtenirElement(colvpCashFlowDPrimeCumulT1, context.Durees.FinProjection);

                IColonne colResult = Colonne.Creer(nbLignes, "SommeVPCashFlowPrimeT1", iAss.IDInsured);

                for (int iLigne = 1; iLigne <= nbLignes; iLigne++)
                {
                    decimal valResult;
                    if (iLigne == 1)
                    {
                        valResult = assVpcashflowPrimesCumulT1FinProjec;
                    }
                    else
                    {
                        valResult = _formules.SommeVPCashFlowPrimeT1(
                            assVpcashflowPrimesCumulT1FinProjec,
                            GestionListeValeur.ObtenirElement(colvpCashFlowDPrimeCumulT1, iLigne - 1));
                    }
                    colResult.Elements.Add(valResult);
                }


                // Feed liste
                colsResult.Add(colResult);

                // Ajout dans le tableau de vision
                context.Tableau.ColonneElements.Add(colResult);
            }

            return colsResult;
        }

        /// <summary>
        /// The supplementary amount repeated in every projection year.
        /// </summary>
        public IColonne SupplementAssurance(decimal montantSupplementaire, ICalculContext context)
        {
            int nbLignes = context.Durees.FinProjection;

            IColonne colResult = Colonne.Creer(nbLignes, "SupplementAssurance");

            for (int iLigne = 1; iLigne <= nbLignes; iLigne++)
            {
                decimal valResult = montantSupplementaire;
                colResult.Elements.Add(valResult);
            }

            // Ajout dans le tableau de vision
            context.Tableau.ColonneElements.Add(colResult);

            return colResult;
        }

        /// <summary>
        /// Per-insured permanent surcharge, from the insured's surcharge percentage and adjustment
        /// rates, the surcharge rate, units and the adjustment percentage.
        /// </summary>
        public IEnumerable<IColonne> SurprimePermAn(decimal valeurUniteTaux, IEnumerable<IColonne> colsTauxDeSurprimeAssures, IColonne colNbrUnite, IColonne colPourcentageAjustementPrimeCouv, ICalculContext context)
        {
            int nbLignes = context.Durees.FinProjection;

            var colResult = new List<IColonne>();

            foreach (var iAss in context.Assures)
            {
                IColonne colSurprimePermAn = Colonne.Creer(nbLignes, "SurprimePermAn", iAss.IDInsured);

                for (int iLigne = 1; iLigne <= nbLignes; iLigne++)
                {
                    // The insured's own adjustment rates are used here, whereas CoutAssurance
                    // applies only the first insured's.
                    var colTauxAjusPrimeAssure = iAss.TauxAjustementDePrimeAssure;
                    // The lookup by insured id runs on every year; First throws when the insured
                    // has no rate column.
                    var colTauxAssure = colsTauxDeSurprimeAssures.First(x => x.IAss == iAss.IDInsured);

                    decimal valResult = _formules.SurprimePermAn(valeurUniteTaux, iAss.PourcentageSurprime,
                        GestionListeValeur.ObtenirElement(colTauxAjusPrimeAssure, iLigne),
                        GestionListeValeur.ObtenirElement(colTauxAssure, iLigne),
                        GestionListeValeur.ObtenirElement(colNbrUnite, iLigne),
                        GestionListeValeur.ObtenirElement(colPourcentageAjustementPrimeCouv, iLigne));
                    colSurprimePermAn.Elements.Add(valResult);
                }

                colResult.Add(colSurprimePermAn);

                // Ajout dans le tableau de vision
                context.Tableau.ColonneElements.Add(colSurprimePermAn);
            }

            return colResult;
        }

        /// <summary>
        /// Permanent surcharge with Base-with-GAV rates, through the generic formula without
        /// insured adjustment rates.
        /// </summary>
        public IEnumerable<IColonne> SurprimePermAnBaseAvecGAV(decimal valeurUniteTaux,
            IEnumerable<IColonne> colsTauxDeSurprimeBaseAvecGAV, IColonne colNbrUnite,
            IColonne colPourcentageAjustementPrimeCouv, ICalculContext context)
        {
            int nbLignes = context.Durees.FinProjection;

            List<IColonne> colResult = new List<IColonne>();

            foreach (var iAss in context.Assures)
            {
                IColonne colSurprimeBaseAvecGAV = Colonne.Creer(nbLignes, "SurprimePermAnBaseAvecGAV", iAss.IDInsured);

                for (int iLigne = 1; iLigne <= nbLignes; iLigne++)
                {
                    var colTauxD = colsTauxDeSurprimeBaseAvecGAV.First(x => x.IAss == iAss.IDInsured);

                    decimal valResult = _formules.SurprimePermAnGenerique(valeurUniteTaux, iAss.PourcentageSurprime,
                        GestionListeValeur.ObtenirElement(colTauxD, iLigne),
                        GestionListeValeur.ObtenirElement(colNbrUnite, iLigne),
                        GestionListeValeur.ObtenirElement(colPourcentageAjustementPrimeCouv, iLigne));
                    colSurprimeBaseAvecGAV.Elements.Add(valResult);
                }

                colResult.Add(colSurprimeBaseAvecGAV);

                // Ajout dans le tableau de vision
                context.Tableau.ColonneElements.Add(colSurprimeBaseAvecGAV);

            }

            return colResult;
        }

        /// <summary>
        /// Base-with-GMGE version of the permanent surcharge, through the same generic formula.
        /// </summary>
        public IEnumerable<IColonne> SurprimePermAnBaseAvecGMGE(decimal valeurUniteTaux, IEnumerable<IColonne> colsTauxDeSurprimeBaseAvecGMGE, IColonne colNbrUnite, 
            IColonne colPourcentageAjustementPrimeCouv, ICalculContext context)
        {
            int nbLignes = context.Durees.FinProjection;

            List<IColonne> colResult = new List<IColonne>();

            foreach (var iAss in context.Assures)
            {
                IColonne colSurprimeBaseAvecGMGE = Colonne.Creer(nbLignes, "SurprimePermAnBaseAvecGMGE", iAss.IDInsured);

                for (int iLigne = 1; iLigne <= nbLignes; iLigne++)
                {
                    var colTauxD = colsTauxDeSurprimeBaseAvecGMGE.First(x => x.IAss == iAss.IDInsured);

                    decimal valResult = _formules.SurprimePermAnGenerique(valeurUniteTaux, iAss.PourcentageSurprime,
                        GestionListeValeur.ObtenirElement(colTauxD, iLigne),
                        GestionListeValeur.ObtenirElement(colNbrUnite, iLigne),
                        GestionListeValeur.ObtenirElement(colPourcentageAjustementPrimeCouv, iLigne));
                    colSurprimeBaseAvecGMGE.Elements.Add(valResult);
                }

                colResult.Add(colSurprimeBaseAvecGMGE);

                // Ajout dans le tableau de vision
                context.Tableau.ColonneElements.Add(colSurprimeBaseAvecGMGE);

            }

            return colResult;
        }

        /// <summary>
        /// Base-with-GRPD version of the permanent surcharge.
        /// </summary>
        public IEnumerable<IColonne> SurprimePermAnBaseAvecGRPD(decimal valeurUniteTaux, IEnumerable<IColonne> colsTauxDeSurprimeBaseAvecGRPD, IColonne colNbrUnite, 
            IColonne colPourcentageAjustementPrimeCouv, ICalculContext context)
        {
            int nbLignes = context.Durees.FinProjection;

            List<IColonne> colResult = new List<IColonne>();

            foreach (var iAss in context.Assures)
            {
                IColonne colSurprimeBaseAvecGRPD = Colonne.Creer(nbLignes, "SurprimePermAnBaseAvecGRPD", iAss.IDInsured);

                for (int iLigne = 1; iLigne <= nbLignes; iLigne++)
                {
                    var colTauxD = colsTauxDeSurprimeBaseAvecGRPD.First(x => x.IAss == iAss.IDInsured);

                    decimal valResult = _formules.SurprimePermAnGenerique(valeurUniteTaux, iAss.PourcentageSurprime,
                        GestionListeValeur.ObtenirElement(colTauxD, iLigne),
                        GestionListeValeur.ObtenirElement(colNbrUnite, iLigne),
                        GestionListeValeur.ObtenirElement(colPourcentageAjustementPrimeCouv, iLigne));
                    colSurprimeBaseAvecGRPD.Elements.Add(valResult);
                }

                colResult.Add(colSurprimeBaseAvecGRPD);

                // Ajout dans le tableau de vision
                context.Tableau.ColonneElements.Add(colSurprimeBaseAvecGRPD);

            }

            return colResult;
        }

        /// <summary>
        /// Base MG version of the permanent surcharge.
        /// </summary>
        public IEnumerable<IColonne> SurprimePermAnBaseMG(decimal valeurUniteTaux, IEnumerable<IColonne> colsTauxDeSurprimeBaseMG, IColonne colNbrUnite,
            IColonne colPourcentageAjustementPrimeCouv, ICalculContext context)
        {
            int nbLignes = context.Durees.FinProjection;

            List<IColonne> colResult = new List<IColonne>();

            foreach (var iAss in context.Assures)
            {
                IColonne colSurprimeBaseMG = Colonne.Creer(nbLignes, "SurprimePermAnBaseMG", iAss.IDInsured);

                for (int iLigne = 1; iLigne <= nbLignes; iLigne++)
                {
                    var colTauxD = colsTauxDeSurprimeBaseMG.First(x => x.IAss == iAss.IDInsured);

                    decimal valResult = _formules.SurprimePermAnGenerique(valeurUniteTaux, iAss.PourcentageSurprime,
                        GestionListeValeur.ObtenirElement(colTauxD, iLigne),
                        GestionListeValeur.ObtenirElement(colNbrUnite, iLigne),
                        GestionListeValeur.ObtenirElement(colPourcentageAjustementPrimeCouv, iLigne));
                    colSurprimeBaseMG.Elements.Add(valResult);
                }

                colResult.Add(colSurprimeBaseMG);

                // Ajout dans le tableau de vision
                context.Tableau.ColonneElements.Add(colSurprimeBaseMG);

            }

            return colResult;
        }

        /// <summary>
        /// Same shape as SurprimePermAnBaseAvecGAV, applied to the company (Cie) extra-premium
        /// rates.
        /// </summary>
        public IEnumerable<IColonne> SurprimePermAnCie(decimal valeurUniteTaux, IEnumerable<IColonne> colsTauxDeSurprimeCie, IColonne colNbrUnite,
            IColonne colPourcentageAjustementPrimeCouv, ICalculContext context)
        {
            int nbLignes = context.Durees.FinProjection;

            List<IColonne> colResult = new List<IColonne>();

            foreach (var iAss in context.Assures)
            {
                IColonne colSurprimeCie = Colonne.Creer(nbLignes, "SurprimePermAnCie", iAss.IDInsured);

                for (int iLigne = 1; iLigne <= nbLignes; iLigne++)
                {
                    var colTauxD = colsTauxDeSurprimeCie.First(x => x.IAss == iAss.IDInsured);

                    // The generic formula receives no insured adjustment rate, unlike
                    // SurprimePermAn.
                    decimal valResult = _formules.SurprimePermAnGenerique(valeurUniteTaux, iAss.PourcentageSurprime,
                        GestionListeValeur.ObtenirElement(colTauxD, iLigne),
                        GestionListeValeur.ObtenirElement(colNbrUnite, iLigne),
                        GestionListeValeur.ObtenirElement(colPourcentageAjustementPrimeCouv, iLigne));
                    colSurprimeCie.Elements.Add(valResult);
                }

                colResult.Add(colSurprimeCie);

                // Ajout dans le tableau de vision
                context.Tableau.ColonneElements.Add(colSurprimeCie);
            }

            return colResult;
        }

        /// <summary>
        /// Permanent extra premium without discount, per insured, from the rates without discount
        /// and the RMC units.
        /// </summary>
        public IEnumerable<IColonne> SurprimePermAnSansRabais(decimal valeurUniteTaux, IEnumerable<IColonne> colsTauxSurprimeSansRabais, IColonne colNbrUniteRMC,
            IColonne colPourcentageAjustementPrimeCouv, ICalculContext context)
        {
            int nbLignes = context.Durees.FinProjection;

            List<IColonne> colResult = new List<IColonne>();

            foreach (var iAss in context.Assures)
            {
                IColonne colSurprimeSansRabais = Colonne.Creer(nbLignes, "SurprimePermAnSansRabais", iAss.IDInsured);

                for (int iLigne = 1; iLigne <= nbLignes; iLigne++)
                {
                    var colTauxD = colsTauxSurprimeSansRabais.First(x => x.IAss == iAss.IDInsured);

                    // A dedicated formula receives the rates without discount and the RMC units
                    // rather than the regular units.
                    decimal valResult = _formules.SurprimePermAnSansRabais(valeurUniteTaux, iAss.PourcentageSurprime,
                        GestionListeValeur.ObtenirElement(colTauxD, iLigne),
                        GestionListeValeur.ObtenirElement(colNbrUniteRMC, iLigne),
                        GestionListeValeur.ObtenirElement(colPourcentageAjustementPrimeCouv, iLigne));
                    colSurprimeSansRabais.Elements.Add(valResult);
                }

                colResult.Add(colSurprimeSansRabais);

                // Ajout dans le tableau de vision
                context.Tableau.ColonneElements.Add(colSurprimeSansRabais);
            }

            return colResult;
        }

        /// <summary>
        /// Coverage permanent extra premium for a year is the sum of that year's value over all
        /// insured columns. An empty sequence gives 0 for every year.
        /// </summary>
        public IColonne SurprimePermAnCouv(IEnumerable<IColonne> colsSurprimePermAn, ICalculContext context)
        {
            // Shares SommeParCouverture with the other coverage totals, so each takes
            // FinProjection years and gives 0 when there are no insured columns.
            return SommeParCouverture(colsSurprimePermAn, "SurprimePermAnCouv", context);
        }

        /// <summary>
        /// Coverage total of the Base-with-GAV permanent surcharges.
        /// </summary>
        public IColonne SurprimePermAnCouvBaseAvecGAV(IEnumerable<IColonne> colsSurprimePermAnBaseAvecGAV, ICalculContext context)
        {
            return SommeParCouverture(colsSurprimePermAnBaseAvecGAV, "SurprimePermAnCouvBaseAvecGAV", context);
        }

        /// <summary>
        /// Coverage total of the Base-with-GMGE permanent surcharges.
        /// </summary>
        public IColonne SurprimePermAnCouvBaseAvecGMGE(IEnumerable<IColonne> colsSurprimePermAnBaseAvecGMGE, ICalculContext context)
        {
            return SommeParCouverture(colsSurprimePermAnBaseAvecGMGE, "SurprimePermAnCouvBaseAvecGMGE", context);
        }

        /// <summary>
        /// Coverage total of the Base-with-GRPD permanent surcharges.
        /// </summary>
        public IColonne SurprimePermAnCouvBaseAvecGRPD(IEnumerable<IColonne> colsSurprimePermAnBaseAvecGRPD, ICalculContext context)
        {
            return SommeParCouverture(colsSurprimePermAnBaseAvecGRPD, "SurprimePermAnCouvBaseAvecGRPD", context);
        }

        /// <summary>
        /// Coverage total of the Base MG permanent surcharges.
        /// </summary>
        public IColonne SurprimePermAnCouvBaseMG(IEnumerable<IColonne> colsSurprimePermAnBaseMG, ICalculContext context)
        {
            return SommeParCouverture(colsSurprimePermAnBaseMG, "SurprimePermAnCouvBaseMG", context);
        }

        /// <summary>
        /// Coverage total of the company permanent surcharges.
        /// </summary>
        public IColonne SurprimePermAnCouvCie(IEnumerable<IColonne> colsSurprimePermAnCie, ICalculContext context)
        {
            return SommeParCouverture(colsSurprimePermAnCie, "SurprimePermAnCouvCie", context);
        }

        /// <summary>
        /// Coverage total of the permanent surcharges without discount.
        /// </summary>
        public IColonne SurprimePermAnCouvSansRabais(IEnumerable<IColonne> colsSurprimePermAnSansRabais, ICalculContext context)
        {
            return SommeParCouverture(colsSurprimePermAnSansRabais, "SurprimePermAnCouvSansRabais", context);
        }

        /// <summary>
        /// The permanent modal extra premium for a year comes from the modal premium, the modal
        /// premium without extra premium and the temporary modal extra premium of the same year.
        /// </summary>
        public IColonne SurprimePermMod(IColonne colPrimeModale, IColonne colPrimeModSansSurprime, IColonne colSurprimeTempMod, ICalculContext context)
        {
            var nombreDuree = context.Durees.FinProjection;
            var surprimePermMod = Colonne.Creer(nombreDuree, "SurprimePermMod");
            for (var iDuree = 1; iDuree <= nombreDuree; iDuree++)
            {
                // The three inputs are read at the same year, so they must share the same year
                // numbering.
                surprimePermMod.Elements.Add(_formules.SurprimePermMod(
                    GestionListeValeur.ObtenirElement(colPrimeModale, iDuree),
                    GestionListeValeur.ObtenirElement(colPrimeModSansSurprime, iDuree),
                    GestionListeValeur.ObtenirElement(colSurprimeTempMod, iDuree)));
            }
            context.Tableau.ColonneElements.Add(surprimePermMod);
            return surprimePermMod;
        }

        /// <summary>
        /// Annualises the permanent modal surcharge through its formula with one frequency factor.
        /// </summary>
        public IColonne SurprimePermModCumulAnnuelParCouv(IColonne colSurprimePermMod, decimal facteurFrequence, ICalculContext context)
        {
            var nombreDuree = context.Durees.FinProjection;
            var surprimePermModCouvAn = Colonne.Creer(nombreDuree, "SurprimePermModCumulAnnuelParCouv");
            for (var iDuree = 1; iDuree <= nombreDuree; iDuree++)
            {
                surprimePermModCouvAn.Elements.Add(_formules.SurprimePermModCumulAnnuelParCouv(
                    GestionListeValeur.ObtenirElement(colSurprimePermMod, iDuree), facteurFrequence));
            }
            context.Tableau.ColonneElements.Add(surprimePermModCouvAn);
            return surprimePermModCouvAn;
        }

        /// <summary>
        /// Temporary extra premium per insured: the insured's temporary rate for the year times the
        /// number of units.
        /// </summary>
        public IEnumerable<IColonne> SurprimeTempAn(IEnumerable<IColonne> colsTauxSurprimeTemporaire, IColonne colNbrUnite, ICalculContext context)
        {
            int nbLignes = context.Durees.FinProjection;

            List<IColonne> colResult = new List<IColonne>();

            foreach (var iAss in context.Assures)
            {
                IColonne colSurprimeTempAn = Colonne.Creer(nbLignes, "SurprimeTempAn", iAss.IDInsured);
                // Here the rate column is looked up once per insured, before the year loop.
                var colTaux = colsTauxSurprimeTemporaire.First(x => x.IAss == iAss.IDInsured);

                for (int iLigne = 1; iLigne <= nbLignes; iLigne++)
                {
                    // TauxSurprimeTemporaire builds rate columns of only min(FinPmtDesPrimes,
                    // DureeSurprimeTemporaire) elements, so later years read past their end, and
                    // what comes back is left to GestionListeValeur.
                    colSurprimeTempAn.Elements.Add(_formules.SurprimeTempAn(
                        GestionListeValeur.ObtenirElement(colTaux, iLigne),
                        GestionListeValeur.ObtenirElement(colNbrUnite, iLigne)));
                }

                colResult.Add(colSurprimeTempAn);

                // Ajout dans le tableau de vision
                context.Tableau.ColonneElements.Add(colSurprimeTempAn);
            }

            return colResult;
        }

        /// <summary>
        /// Same as SurprimeTempAn, weighted by the insured's commission inclusion indicator (0 takes
        /// the temporary extra premium out of the commission base).
        /// </summary>
        public IEnumerable<IColonne> SurprimeTempAnPourCommission(IEnumerable<IColonne> colsTauxSurprimeTemporaire, IColonne colNbrUnite, ICalculContext context)
        {
            int nbLignes = context.Durees.FinProjection;

            List<IColonne> colResult = new List<IColonne>();

            foreach (var iAss in context.Assures)
            {
                IColonne colSurprimeTempAn = Colonne.Creer(nbLignes, "SurprimeTempAnPourCommission", iAss.IDInsured);
                var colTaux = colsTauxSurprimeTemporaire.First(x => x.IAss == iAss.IDInsured);

                for (int iLigne = 1; iLigne <= nbLignes; iLigne++)
                {
                    // The insured's InclusionCalculCommission value goes to the formula along with
                    // each year's rate and units.
                    colSurprimeTempAn.Elements.Add(_formules.SurprimeTempAnPourCommission(
                        GestionListeValeur.ObtenirElement(colTaux, iLigne),
                        GestionListeValeur.ObtenirElement(colNbrUnite, iLigne),
                        iAss.InclusionCalculCommission));
                }

                colResult.Add(colSurprimeTempAn);

                // Ajout dans le tableau de vision
                context.Tableau.ColonneElements.Add(colSurprimeTempAn);
            }

            return colResult;
        }

        public IColonne SurprimeTempAnCouv(IEnumerable<IColonne> colsSurprimeTempAn, ICalculContext context)
        {
            // Coverage total of the temporary surcharges, summed over insureds each year.
            return SommeParCouverture(colsSurprimeTempAn, "SurprimeTempAnCouv", context);
        }

        public IColonne SurprimeTempAnCouvPourCommission(IEnumerable<IColonne> colsSurprimeTempAnPourCommission, ICalculContext context)
        {
            // Coverage total of the commission-weighted temporary surcharges, which
            // PrimeCommissionable later uses.
            return SommeParCouverture(colsSurprimeTempAnPourCommission, "SurprimeTempAnCouvPourCommission", context);
        }

        /// <summary>
        /// The temporary modal extra premium for a year comes from the modal premium and the modal
        /// premium without the temporary extra premium.
        /// </summary>
        public IColonne SurprimeTempMod(IColonne colPrimeModale, IColonne colPrimeModSansSurprimeTemp, ICalculContext context)
        {
            var nombreDuree = context.Durees.FinProjection;
            var surprimeTempMod = Colonne.Creer(nombreDuree, "SurprimeTempMod");
            for (var iDuree = 1; iDuree <= nombreDuree; iDuree++)
            {
                surprimeTempMod.Elements.Add(_formules.SurprimeTempMod(
                    GestionListeValeur.ObtenirElement(colPrimeModale, iDuree),
                    GestionListeValeur.ObtenirElement(colPrimeModSansSurprimeTemp, iDuree)));
            }
            context.Tableau.ColonneElements.Add(surprimeTempMod);
            return surprimeTempMod;
        }

        /// <summary>
        /// Annualises the temporary modal surcharge through its formula.
        /// </summary>
        public IColonne SurprimeTempModCumulAnnuelParCouv(IColonne colSurprimeTempMod, decimal facteurFrequence, ICalculContext context)
        {
            var nombreDuree = context.Durees.FinProjection;
            var surprimeTempModCouvAn = Colonne.Creer(nombreDuree, "SurprimeTempModCumulAnnuelParCouv");
            for (var iDuree = 1; iDuree <= nombreDuree; iDuree++)
            {
                surprimeTempModCouvAn.Elements.Add(_formules.SurprimeTempModCumulAnnuelParCouv(
                    GestionListeValeur.ObtenirElement(colSurprimeTempMod, iDuree), facteurFrequence));
            }
            context.Tableau.ColonneElements.Add(surprimeTempModCouvAn);
            return surprimeTempModCouvAn;
        }

        /// <summary>
        /// Total annual extra premium of the coverage: temporary plus permanent, year by year.
        /// </summary>
        public IColonne SurprimeTotaleAnCouv(IColonne colSurprimeTempAnCouv, IColonne colSurprimePermAnCouv, ICalculContext context)
        {
            var nombreDuree = context.Durees.FinProjection;
            var surprimeTotaleAnCouv = Colonne.Creer(nombreDuree, "SurprimeTotaleAnCouv");
            for (var iDuree = 1; iDuree <= nombreDuree; iDuree++)
            {
                // Additionner receives the temporary total first and the permanent total second.
                surprimeTotaleAnCouv.Elements.Add(_gestOpSimple.Additionner(
                    GestionListeValeur.ObtenirElement(colSurprimeTempAnCouv, iDuree),
                    GestionListeValeur.ObtenirElement(colSurprimePermAnCouv, iDuree)));
            }
            context.Tableau.ColonneElements.Add(surprimeTotaleAnCouv);
            return surprimeTotaleAnCouv;
        }

        /// <summary>
        /// Sums, year by year from 1 to FinProjection, the value of every insured column into one
        /// coverage column, which is appended to the table.
        /// </summary>
        private IColonne SommeParCouverture(IEnumerable<IColonne> colsAssures, string idCol, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            IColonne unCol = Colonne.Creer(finProjection, idCol);
            for (int iDuree = 1; iDuree <= finProjection; iDuree++)
            {
                // The column is built for FinProjection years whatever the input lengths are.
                unCol.Elements.Add(colsAssures.Sum(col => GestionListeValeur.ObtenirElement(col, iDuree)));
            }
            context.Tableau.ColonneElements.Add(unCol);
            return unCol;
        }

        /// <summary>
        /// Total modal surcharge, from the modal premium and the modal premium without surcharge.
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
            context.Tableau.ColonneElements.Add(surprimeTotMod);
            return surprimeTotMod;
        }

        /// <summary>
        /// Annualises the total modal surcharge.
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
            context.Tableau.ColonneElements.Add(surprimeTotModCouvAn);
            return surprimeTotModCouvAn;
        }

        /// <summary>
        /// Per-year formula on the parent and linked annualised total surcharges.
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
            context.Tableau.ColonneElements.Add(surprimeTotModCouvAnLiee);
            return surprimeTotModCouvAnLiee;
        }

        /// <summary>
        /// Copies each insured's TauxDePrimeAssure rates into a column sized by
        /// FinProjectionDesTaux, not FinProjection.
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
                context.Tableau.ColonneElements.Add(tauxDePrime);
            }
            return colsTauxDePrime;
        }

        /// <summary>
        /// Coverage premium rate: the sum over insureds for each rate year.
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
            context.Tableau.ColonneElements.Add(tauxDePrimeCouv);
            return tauxDePrimeCouv;
        }

        /// <summary>
        /// Coverage rate without discount, summed over insureds the same way.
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
            context.Tableau.ColonneElements.Add(tauxDePrimeCouvSansRabais);
            return tauxDePrimeCouvSansRabais;
        }

        /// <summary>
        /// Copies each insured's rates without discount into per-insured columns.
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
                context.Tableau.ColonneElements.Add(tauxDePrimeSansRabais);
            }
            return colsTauxDePrimeSansRabais;
        }

        /// <summary>
        /// Copies the net single premium rate list into a column; AssuranceLibereeGarantie tests
        /// these values for zero.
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
            context.Tableau.ColonneElements.Add(tauxDePrimeUniqueNetteAnnuel);
            return tauxDePrimeUniqueNetteAnnuel;
        }

        /// <summary>
        /// Per-insured surcharge rate, from the non-reduced and reduced rate columns through one
        /// formula.
        /// </summary>
        public IEnumerable<IColonne> TauxDeSurprime(IEnumerable<IColonne> colsTauxDeSurprimeNonAllege, IEnumerable<IColonne> colsTauxDeSurprimeAllege, ICalculContext context)
        {
            var nombreDureePourTaux = context.Durees.FinProjectionDesTaux;
            var colsTauxDeSurprime = new List<IColonne>();
            foreach (var iAss in context.Assures)
            {
                List<decimal> surprimeNonAllege = null;
                List<decimal> surprimeAllege = null;
                // When a whole input sequence is null, a null list is passed to ObtenirElement for
                // every year. When it is not null, First still requires a column for each insured.
                if (colsTauxDeSurprimeNonAllege != null)
                    surprimeNonAllege = colsTauxDeSurprimeNonAllege.First(x => x.IAss == iAss.IDInsured).Elements;
                if (colsTauxDeSurprimeAllege != null)
                    surprimeAllege = colsTauxDeSurprimeAllege.First(x => x.IAss == iAss.IDInsured).Elements;

                var tauxDeSurprime = Colonne.Creer(nombreDureePourTaux, "TauxDeSurprime", iAss.IDInsured);
                for (var iDuree = 1; iDuree <= nombreDureePourTaux; iDuree++)
                {
                    var taux = _formules.TauxDeSurprime(GestionListeValeur.ObtenirElement(surprimeNonAllege, iDuree),
                        GestionListeValeur.ObtenirElement(surprimeAllege, iDuree));
                    tauxDeSurprime.Elements.Add(taux);
                }
                colsTauxDeSurprime.Add(tauxDeSurprime);
                context.Tableau.ColonneElements.Add(tauxDeSurprime);
            }
            return colsTauxDeSurprime;
        }

        /// <summary>
        /// Copies each insured's reduced surcharge rates into per-insured columns.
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
                context.Tableau.ColonneElements.Add(tauxDeSurprimeAllegee);
            }
            return colsTauxDeSurprimeAllege;
        }

        /// <summary>
        /// Per-insured non-reduced surcharge rate, through the formula applied to that insured's
        /// premium rate of the year.
        /// </summary>
        public IEnumerable<IColonne> TauxDeSurprimeNonAllege(IEnumerable<IColonne> colsTauxDePrime, ICalculContext context)
        {
            var nombreDureePourTaux = context.Durees.FinProjectionDesTaux;
            var colsTauxDeSurprimeNonAllege = new List<IColonne>();
            foreach (var iAss in context.Assures)
            {
                var tauxDeSurprimeNonAllege = Colonne.Creer(nombreDureePourTaux, "TauxDeSurprimeNonAllege", iAss.IDInsured);
                var tauxDePrime = colsTauxDePrime.First(x => x.IAss == iAss.IDInsured).Elements;

                for (var iDuree = 1; iDuree <= nombreDureePourTaux; iDuree++)
                {
                    var taux = _formules.TauxDeSurprimeNonAllege(GestionListeValeur.ObtenirElement(tauxDePrime, iDuree));
                    tauxDeSurprimeNonAllege.Elements.Add(taux);
                }
                colsTauxDeSurprimeNonAllege.Add(tauxDeSurprimeNonAllege);
                context.Tableau.ColonneElements.Add(tauxDeSurprimeNonAllege);
            }
            return colsTauxDeSurprimeNonAllege;
        }

        /// <summary>
        /// The same as TauxDeSurprimeNonAllege, built from the premium rates without discount.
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
                context.Tableau.ColonneElements.Add(tauxDeSurprimeNonAllegeSansRabais);
            }
            return colsTauxDeSurprimeNonAllegeSansRabaisAssur;
        }

        /// <summary>
        /// Surcharge rate without discount. It combines the non-reduced-without-discount and
        /// reduced columns.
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
                // Beyond the null check, an empty sequence also leaves the list null, because
                // First would throw on an empty sequence.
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
                context.Tableau.ColonneElements.Add(tauxDeSurprimeSansRabais);
            }
            return colsTauxDeSurprimeSansRabais;
        }

        /// <summary>
        /// Copies the annual surrender value rate list into a column sized by FinProjectionDesTaux.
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
            context.Tableau.ColonneElements.Add(tauxDeValeurRachatAnnuel);
            return tauxDeValeurRachatAnnuel;
        }

        /// <summary>
        /// Temporary surcharge rate per insured, kept only for the shorter of the premium payment
        /// period and the surcharge duration.
        /// </summary>
        public IEnumerable<IColonne> TauxSurprimeTemporaire(ICalculContext context)
        {
            var colsTauxTemp = new List<IColonne>();
            foreach (var iAss in context.Assures)
            {
                // Example: FinPmtDesPrimes 20 and DureeSurprimeTemporaire 5 give a 5-element
                // column; a duration of 0 gives an empty one.
                var nbDureeSurprTemp = Math.Min(context.Durees.FinPmtDesPrimes, iAss.DureeSurprimeTemporaire);
                var colTauxTemp = Colonne.Creer(nbDureeSurprTemp, "TauxSurprimeTemporaire", iAss.IDInsured);

                for (var iDuree = 1; iDuree <= nbDureeSurprTemp; iDuree++)
                {
                    // The argument is the insured's fixed amount, so every element holds the same
                    // value.
                    var tauxSurprTemp = _formules.TauxSurprimeTemporaire(iAss.MontantSurprimeTemporaire);
                    colTauxTemp.Elements.Add(tauxSurprTemp);
                }
                colsTauxTemp.Add(colTauxTemp);
                context.Tableau.ColonneElements.Add(colTauxTemp);
            }
            return colsTauxTemp;
        }

        /// <summary>
        /// Per-insured interest rate column of FinProjectionFiscalite + 1 elements, each set to
        /// 0.035.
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
                    var tauxInteret = 0.035m;
                    colTauxInteret.Elements.Add(tauxInteret);
                }
                colsTauxInteret.Add(colTauxInteret);
                context.Tableau.ColonneElements.Add(colTauxInteret);
            }
            return colsTauxInteret;
        }

        /// <summary>
        /// Per-insured survival to each year: element 1 is 1, and each later element chains the
        /// previous element with that year's Px.
        /// </summary>
        public IEnumerable<IColonne> tPx(IEnumerable<IColonne> colsPx, ICalculContext context)
        {
            var colstPx = new List<IColonne>();

            foreach (var iAss in context.Assures)
            {
                var nbDureeFisca = iAss.FinProjectionFiscalite + 1;

                var pxAss = colsPx.First(x => x.IAss == iAss.IDInsured);
                var tPxAss = Colonne.Creer(nbDureeFisca, "tPx", iAss.IDInsured);
                for (var iDuree = 1; iDuree <= nbDureeFisca; iDuree++)
                {
                    decimal currentPx;
                    if (iDuree == 1)
                    {
                        currentPx = 1;
                    }
                    else
                    {
                        // The column reads its own previous element, so elements must be added in
                        // year order before the next one is read.
                        currentPx = _formules.tPx(GestionListeValeur.ObtenirElement(tPxAss, iDuree - 1), GestionListeValeur.ObtenirElement(pxAss, iDuree));
                    }
                    tPxAss.Elements.Add(currentPx);
                }
                colstPx.Add(tPxAss);
                context.Tableau.ColonneElements.Add(tPxAss);
            }
            return colstPx;
        }

        /// <summary>
        /// Per-insured TXP. A year with a tPx of exactly 0 stores 0 and skips the formula.
        /// </summary>
        public IEnumerable<IColonne> TXP(IEnumerable<IColonne> colsSommeVPCashFlowPrime, IEnumerable<IColonne> colstPx, IEnumerable<IColonne> colsv, ICalculContext context)
        {
            int duree = context.Durees.FinProjection;

            var colsTXP = new List<IColonne>();
            foreach (var iAss in context.Assures)
            {
                IColonne colSommeVPCashFlowPrime = colsSommeVPCashFlowPrime.First(x => x.IAss == iAss.IDInsured);
                IColonne coltPx = colstPx.First(x => x.IAss == iAss.IDInsured);
                IColonne colv = colsv.First(x => x.IAss == iAss.IDInsured);

                IColonne colTXP = Colonne.Creer(duree, "TXP", iAss.IDInsured);
                // The loop runs to FinProjection while tPx and v have FinProjectionFiscalite + 1
                // elements; any difference is left to ObtenirElement.
                for (int k = 1; k <= duree; k++)
                {
                    var tPx = coltPx.ObtenirElement(k);
                    decimal TXPValeur = 0;
                    if (tPx != 0)
                        TXPValeur = _formules.TXP(colSommeVPCashFlowPrime.ObtenirElement(k),
                        tPx,
                        colv.ObtenirElement((k)));
                    colTXP.Elements.Add(TXPValeur);
                }
                colsTXP.Add(colTXP);
                context.Tableau.ColonneElements.Add(colTXP);
            }

            return colsTXP; ;
        }

        /// <summary>
        /// T1 version of TXP, from the T1 present-value totals, with the same zero-tPx guard.
        /// </summary>
        public IEnumerable<IColonne> TXPT1(IEnumerable<IColonne> colsSommeVPCashFlowPrimeT1, IEnumerable<IColonne> colstPx, IEnumerable<IColonne> colsv, ICalculContext context)
        {
            int duree = context.Durees.FinProjection;

            var colsTXPT1 = new List<IColonne>();
            foreach (var iAss in context.Assures)
            {
                IColonne colSommeVPCashFlowPrime = colsSommeVPCashFlowPrimeT1.First(x => x.IAss == iAss.IDInsured);
                IColonne coltPx = colstPx.First(x => x.IAss == iAss.IDInsured);
                IColonne colv = colsv.First(x => x.IAss == iAss.IDInsured);

                IColonne colsTXPT1a = Colonne.Creer(duree, "TXPT1", iAss.IDInsured);
                for (int k = 1; k <= duree; k++)
                {
                    var tPx = coltPx.ObtenirElement(k);
                    decimal TXPT1Valeur = 0;
                    if (tPx != 0)
                        TXPT1Valeur = _formules.TXPT1(colSommeVPCashFlowPrime.ObtenirElement(k),
                        tPx,
                        colv.ObtenirElement((k)));
                    colsTXPT1a.Elements.Add(TXPT1Valeur);
                }
                colsTXPT1.Add(colsTXPT1a);
                context.Tableau.ColonneElements.Add(colsTXPT1a);
            }

            return colsTXPT1;
        }

        /// <summary>
        /// Per-insured TXR. A year with a tPx of 0 stores the fiscal unit value instead of calling
        /// the formula.
        /// </summary>
        public IEnumerable<IColonne> TXR(decimal valeurUnitaireFiscalite, IEnumerable<IColonne> colsSommeVPCashFlowBenefice, IEnumerable<IColonne> colstPx, IEnumerable<IColonne> colsv, ICalculContext context)
        {
            int duree = context.Durees.FinProjection;

            var colsTXR = new List<IColonne>();
            foreach (var iAss in context.Assures)
            {
                IColonne colSommeVPCashFlowBenefice = colsSommeVPCashFlowBenefice.First(x => x.IAss == iAss.IDInsured);
                IColonne coltPx = colstPx.First(x => x.IAss == iAss.IDInsured);
                IColonne colv = colsv.First(x => x.IAss == iAss.IDInsured);

                IColonne colTXR = Colonne.Creer(duree, "TXR", iAss.IDInsured);
                for (int k = 1; k <= duree; k++)
                {
                    var tPx = coltPx.ObtenirElement(k);
                    decimal TXPValeur;
                    if (tPx == 0)
                        TXPValeur = valeurUnitaireFiscalite;
                    else
                        TXPValeur = _formules.TXR(colSommeVPCashFlowBenefice.ObtenirElement(k),
                        tPx,
                        colv.ObtenirElement(k));
                    colTXR.Elements.Add(TXPValeur);
                }
                colsTXR.Add(colTXR);
                context.Tableau.ColonneElements.Add(colTXR);
            }

            return colsTXR;
        }

        /// <summary>
        /// Per-insured discount factor: the year's interest rate with exponent argument i - 1, so
        /// year 1 uses 0.
        /// </summary>
        public IEnumerable<IColonne> v(IEnumerable<IColonne> colsTauxInteret, ICalculContext context)
        {
            var colsV = new List<IColonne>();
            foreach (var iAss in context.Assures)
            {
                int duree = iAss.FinProjectionFiscalite + 1;
                var colTauxInteret = colsTauxInteret.First(x => x.IAss == iAss.IDInsured);
                var colV = Colonne.Creer(duree, "v", iAss.IDInsured);
                for (int i = 1; i <= duree; i++)
                {
                    var valeur = _formules.v(colTauxInteret.ObtenirElement(i), i - 1);
                    colV.Elements.Add(valeur);
                }
                colsV.Add(colV);
                context.Tableau.ColonneElements.Add(colV);
            }

            return colsV;

        }

        /// <summary>
        /// Surrender value as a percentage of cumulative premium, from the displayed surrender
        /// value and the annualised cumulative premium.
        /// </summary>
        public IColonne ValeurRachatEnPctPrimeCumulative(IColonne colValeurRachatGarantieAffichage, IColonne colPrimeCumulativeCumulAnnuelParCouv, ICalculContext context)
        {
            var duree = context.Durees.FinProjection;
            IColonne colVRPrimeCumulative = Colonne.Creer(duree, "ValeurRachatEnPctPrimeCumulative");

            for (int k = 1; k <= duree; k++)
            {
                decimal valeur = _formules.ValeurRachatEnPctPrimeCumulative(
                                        colValeurRachatGarantieAffichage.ObtenirElement(k),
                                        colPrimeCumulativeCumulAnnuelParCouv.ObtenirElement(k));
                colVRPrimeCumulative.Elements.Add(valeur);
            }

            context.Tableau.ColonneElements.Add(colVRPrimeCumulative);
            return colVRPrimeCumulative;
        }

        /// <summary>
        /// Linked version, from the linked displayed surrender value and the linked cumulative
        /// premium.
        /// </summary>
        public IColonne ValeurRachatEnPctPrimeCumulativeLiee(IColonne colValeurRachatGarantieAffichageLiee, IColonne colPrimeCumulativeCumulAnnuelParCouvLiee, ICalculContext context)
        {
            var duree = context.Durees.FinProjection;
            IColonne colVRPrimeCumulativeLiee = Colonne.Creer(duree, "ValeurRachatEnPctPrimeCumulativeLiee");

            for (int k = 1; k <= duree; k++)
            {
                decimal valeur = _formules.ValeurRachatEnPctPrimeCumulativeLiee(
                                        colValeurRachatGarantieAffichageLiee.ObtenirElement(k),
                                        colPrimeCumulativeCumulAnnuelParCouvLiee.ObtenirElement(k));
                colVRPrimeCumulativeLiee.Elements.Add(valeur);
            }

            context.Tableau.ColonneElements.Add(colVRPrimeCumulativeLiee);
            return colVRPrimeCumulativeLiee;
        }

        /// <summary>
        /// Guaranteed surrender value per year, from the annual rate, the rate unit and the number
        /// of units.
        /// </summary>
        public IColonne ValeurRachatGarantie(IColonne colTauxDeValeurRachatAnnuel, decimal valeurUniteTaux, IColonne colNbrUnite, ICalculContext context)
        {
            var duree = context.Durees.FinProjection;
            var colVR = Colonne.Creer(duree, "ValeurRachatGarantie");

            for (int k = 1; k <= duree; k++)
            {
                var valeurdeRachat = _formules.ValeurRachatGarantie(
                                                colTauxDeValeurRachatAnnuel.ObtenirElement(k),
                                                valeurUniteTaux,
                                                colNbrUnite.ObtenirElement(k));
                colVR.Elements.Add(valeurdeRachat);
            }

            context.Tableau.ColonneElements.Add(colVR);
            return colVR;
        }

        /// <summary>
        /// Display version of the guaranteed surrender value, from the same inputs through its own
        /// formula.
        /// </summary>
        public IColonne ValeurRachatGarantieAffichage(IColonne colTauxDeValeurRachatAnnuel, decimal valeurUniteTaux, IColonne colNbrUnite, ICalculContext context)
        {
            var duree = context.Durees.FinProjection;
            var colVRAffichage = Colonne.Creer(duree, "ValeurRachatGarantieAffichage");

            for (int k = 1; k <= duree; k++)
            {
                decimal valeur = _formules.ValeurRachatGarantieAffichage(
                                            colTauxDeValeurRachatAnnuel.ObtenirElement(k),
                                            valeurUniteTaux,
                                            colNbrUnite.ObtenirElement(k));
                colVRAffichage.Elements.Add(valeur);
            }

            context.Tableau.ColonneElements.Add(colVRAffichage);
            return colVRAffichage;
        }

        /// <summary>
        /// Linked display value from the parent and linked displayed surrender values.
        /// </summary>
        public IColonne ValeurRachatGarantieAffichageLiee(IColonne colValeurRachatGarantieAffichageParent, IColonne colValeurRachatGarantieAffichageLiee, ICalculContext context)
        {
            var duree = context.Durees.FinProjection;
            var colVRAffichageLiee = Colonne.Creer(duree, "ValeurRachatGarantieAffichageLiee");

            for (int k = 1; k <= duree; k++)
            {
                decimal valeur = _formules.ValeurRachatGarantieAffichageLiee(
                                                colValeurRachatGarantieAffichageParent.ObtenirElement(k),
                                                colValeurRachatGarantieAffichageLiee.ObtenirElement(k));
                colVRAffichageLiee.Elements.Add(valeur);
            }

            context.Tableau.ColonneElements.Add(colVRAffichageLiee);
            return colVRAffichageLiee;
        }

        /// <summary>
        /// Per-insured present value of benefit cash flows over FinProjectionFiscalite + 1 years.
        /// Element 1 is 0.
        /// </summary>
        public IEnumerable<IColonne> VPCashFlowBenefice(decimal valeurUnitaireFiscalite, IEnumerable<IColonne> colsv, IEnumerable<IColonne> colstPx, IEnumerable<IColonne> colsQx, IEnumerable<IColonne> colsTauxInteret, ICalculContext context)
        {
            var colsVPCashflowBenefice = new List<IColonne>();

            foreach (var iAss in context.Assures)
            {
                int duree = iAss.FinProjectionFiscalite + 1;
                var colV = colsv.First(x => x.IAss == iAss.IDInsured);
                var coltPx = colstPx.First(x => x.IAss == iAss.IDInsured);
                var colQx = colsQx.First(x => x.IAss == iAss.IDInsured);
                var colTauxInteret = colsTauxInteret.First(x => x.IAss == iAss.IDInsured);

                var colVPCashflowBenefice = Colonne.Creer(duree, "VPCashFlowBenefice", iAss.IDInsured);
                for (int i = 1; i <= duree; i++)
                {
                    decimal valeur = 0;
                    if (i != 1)
                    {
                        // Year i uses tPx of year i - 1 with v, Qx and the interest rate of year
                        // i. For example, year 2 takes tPx element 1, which is 1.
                        valeur = _formules.VPCashFlowBenefice(valeurUnitaireFiscalite, colV.ObtenirElement(i),
                                                                                coltPx.ObtenirElement(i - 1),
                                                                                colQx.ObtenirElement(i),
                                                                                colTauxInteret.ObtenirElement(i));
                    }
                    colVPCashflowBenefice.Elements.Add(valeur);
                }
                //ajout a la liste de colonnes
                colsVPCashflowBenefice.Add(colVPCashflowBenefice);
                context.Tableau.ColonneElements.Add(colVPCashflowBenefice);
            }
            return colsVPCashflowBenefice;
        }

        /// <summary>
        /// Per-insured running total: element 1 copies the first cash flow, and each later element
        /// passes the previous total and the current cash flow to the formula.
        /// </summary>
        public IEnumerable<IColonne> VPCashFlowBeneficeCumul(IEnumerable<IColonne> colsVPCashFlowBenefice, ICalculContext context)
        {
            var colsVPCashFlowBeneficeCumul = new List<IColonne>();
            foreach (var iAss in context.Assures)
            {
                int duree = iAss.FinProjectionFiscalite + 1;
                var colVPCashFlowBenefice = colsVPCashFlowBenefice.First(x => x.IAss == iAss.IDInsured);
                decimal valeurPonderee = 0;
                var colVPCashFlowBeneficeCumul = Colonne.Creer(duree, "VPCashFlowBeneficeCumul", iAss.IDInsured);

                for (int i = 1; i <= duree; i++)
                {
                    if (i == 1)
                    {
                        valeurPonderee = colVPCashFlowBenefice.ObtenirElement(i);
                        colVPCashFlowBeneficeCumul.Elements.Add(valeurPonderee);
                    }
                    else
                    {
                        decimal ponderee = _formules.VPCashFlowBeneficeCumul(valeurPonderee, colVPCashFlowBenefice.ObtenirElement(i));
                        colVPCashFlowBeneficeCumul.Elements.Add(ponderee);
                        // The new total replaces the carried value, so each year builds on the
                        // year before.
                        valeurPonderee = ponderee;
                    }

                }
                colsVPCashFlowBeneficeCumul.Add(colVPCashFlowBeneficeCumul);
                context.Tableau.ColonneElements.Add(colVPCashFlowBeneficeCumul);
            }
            return colsVPCashFlowBeneficeCumul;
        }

        #region VPCashFlowPrime       

        /// <summary>
        /// Per-insured present value of premium cash flows over FinProjection years, from premium,
        /// surcharge and fee inputs, the fiscal amount, v and tPx.
        /// </summary>
        public IEnumerable<IColonne> VPCashFlowPrime(IEnumerable<IColonne> colsTauxDePrime, 
                                                     IEnumerable<IColonne> colsTauxDeSurprime, 
                                                     decimal valeurUniteTaux,
                                                     IColonne colPourcentageAjustementPrimeCouv,
                                                     IEnumerable<IColonne> colsTauxSurprimeTemporaire, 
                                                     decimal valeurUnitaireFiscalite, 
                                                     decimal valeurUnitaire,
                                                     IColonne colFraisCouverture,
                                                     IEnumerable<IColonne> colsMontantAssuranceFiscalite, 
                                                     IEnumerable<IColonne> colsv, 
                                                     IEnumerable<IColonne> colstPx, 
                                                     ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;

            var vpCashFlowPrime = new List<IColonne>();

            foreach (var iAss in context.Assures)
            {
                var colTauxDePrime = colsTauxDePrime.First(x => x.IAss == iAss.IDInsured);
                // The surcharge columns use FirstOrDefault and may be null for an insured; the
                // other four inputs use First and must exist.
                var colTauxDeSurprime = colsTauxDeSurprime.FirstOrDefault(x => x.IAss == iAss.IDInsured);
                var colTauxDeSurprimeTemporaire = colsTauxSurprimeTemporaire.FirstOrDefault(x => x.IAss == iAss.IDInsured);
                var colMontantAssuranceFiscalite = colsMontantAssuranceFiscalite.First(x => x.IAss == iAss.IDInsured);
                var colv = colsv.First(x => x.IAss == iAss.IDInsured);
                var coltPx = colstPx.First(x => x.IAss == iAss.IDInsured);                

                var colVPCashFlowPrime = Colonne.Creer(finProjection, "VPCashFlowPrime", iAss.IDInsured);

                for (int iDuree = 1; iDuree <= finProjection; iDuree++)
                {
                    // Twelve inputs per year, all at the same index except the scalars and the
                    // insured's surcharge percentage.
                    var result = _formules.VPCashFlowPrime(GestionListeValeur.ObtenirElement(colTauxDePrime, iDuree),
                                                    GestionListeValeur.ObtenirElement(colTauxDeSurprime, iDuree),
                                                    iAss.PourcentageSurprime,
                                                    valeurUniteTaux,
                                                    GestionListeValeur.ObtenirElement(colPourcentageAjustementPrimeCouv, iDuree),
                                                    GestionListeValeur.ObtenirElement(colTauxDeSurprimeTemporaire, iDuree),
                                                    valeurUnitaireFiscalite,
                                                    valeurUnitaire,
                                                    GestionListeValeur.ObtenirElement(colFraisCouverture, iDuree),
                                                    GestionListeValeur.ObtenirElement(colMontantAssuranceFiscalite, iDuree),
                                                    GestionListeValeur.ObtenirElement(colv, iDuree),
                                                    GestionListeValeur.ObtenirElement(coltPx, iDuree));
                    colVPCashFlowPrime.Elements.Add(result);
                }

                vpCashFlowPrime.Add(colVPCashFlowPrime);
                context.Tableau.ColonneElements.Add(colVPCashFlowPrime);
            }

            return vpCashFlowPrime;
        }
        #endregion

        #region VPCashFlowPrimeCumul

        /// <summary>
        /// Running total of the premium cash flows per insured, built the same way as
        /// VPCashFlowBeneficeCumul but sized by FinProjection.
        /// </summary>
        public IEnumerable<IColonne> VPCashFlowPrimeCumul(IEnumerable<IColonne> colsVPCashFlowPrime, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;

            var vpCashFlowPrimeCumul = new List<IColonne>();

            foreach (var iAss in context.Assures)
            {
                var colVPCashFlowPrime = colsVPCashFlowPrime.First(x => x.IAss == iAss.IDInsured);

                decimal vpCashFlowPrimeCumulConsideration = 0;

                var colVPCashFlowPrimeCumul = Colonne.Creer(finProjection, "VPCashFlowPrimeCumul", iAss.IDInsured);

                for (int iDuree = 1; iDuree <= finProjection; iDuree++)
                {
                    if (iDuree == 1)
                    {
                        vpCashFlowPrimeCumulConsideration = GestionListeValeur.ObtenirElement(colVPCashFlowPrime, iDuree);
                        colVPCashFlowPrimeCumul.Elements.Add(vpCashFlowPrimeCumulConsideration);
                    }
                    else
                    {
                        var result = _formules.VPCashFlowPrimeCumul(vpCashFlowPrimeCumulConsideration,
                                                                    GestionListeValeur.ObtenirElement(colVPCashFlowPrime, iDuree));
                        colVPCashFlowPrimeCumul.Elements.Add(result);
                        // Carries the latest total forward to the next year.
                        vpCashFlowPrimeCumulConsideration = result;
                    }
                }

                vpCashFlowPrimeCumul.Add(colVPCashFlowPrimeCumul);
                context.Tableau.ColonneElements.Add(colVPCashFlowPrimeCumul);
            }

            return vpCashFlowPrimeCumul;
        }
        #endregion

        #region VPCashFlowPrimeT1

        /// <summary>
        /// T1 present value of premium cash flows, from a T1 cost rate list, the units, v and tPx
        /// at the same year.
        /// </summary>
        public IEnumerable<IColonne> VPCashFlowPrimeT1(List<decimal> tauxCoutT1, 
                                                       decimal valeurUniteTaux, 
                                                       decimal valeurUnitaireFiscalite, 
                                                       IEnumerable<IColonne> colsv, 
                                                       IEnumerable<IColonne> colstPx, 
                                                       ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;

            var vpCashFlowPrimeT1 = new List<IColonne>();

            foreach (var iAss in context.Assures)
            {
                var colv = colsv.First(x => x.IAss == iAss.IDInsured);
                var coltPx = colstPx.First(x => x.IAss == iAss.IDInsured);

                var colVPCashFlowPrimeT1 = Colonne.Creer(finProjection, "VPCashFlowPrimeT1", iAss.IDInsured);

                for (int iDuree = 1; iDuree <= finProjection; iDuree++)
                {
                    var result = _formules.VPCashFlowPrimeT1(GestionListeValeur.ObtenirElement(tauxCoutT1, iDuree), 
                                                            valeurUniteTaux, 
                                                            valeurUnitaireFiscalite,
                                                            GestionListeValeur.ObtenirElement(colv, iDuree),
                                                            GestionListeValeur.ObtenirElement(coltPx, iDuree));
                    colVPCashFlowPrimeT1.Elements.Add(result);
                }

                vpCashFlowPrimeT1.Add(colVPCashFlowPrimeT1);
                context.Tableau.ColonneElements.Add(colVPCashFlowPrimeT1);
            }

            return vpCashFlowPrimeT1;
        }
        #endregion

        #region VPCashFlowPrimeCumulT1

        /// <summary>
        /// Running total of the T1 premium cash flows per insured.
        /// </summary>
        public IEnumerable<IColonne> VPCashFlowPrimeCumulT1(IEnumerable<IColonne> colsVPCashFlowPrimeT1, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;

            var vpCashFlowPrimeCumulT1 = new List<IColonne>();

            foreach (var iAss in context.Assures)
            {
                var colVPCashFlowPrimeT1 = colsVPCashFlowPrimeT1.First(x => x.IAss == iAss.IDInsured);

                decimal vpCashFlowPrimeCumulT1Consideration = 0;

                var colVPCashFlowPrimeCumulT1 = Colonne.Creer(finProjection, "VPCashFlowPrimeCumulT1", iAss.IDInsured);

                for (int iDuree = 1; iDuree <= finProjection; iDuree++)
                {
                    if (iDuree == 1)
                    {
                        vpCashFlowPrimeCumulT1Consideration = GestionListeValeur.ObtenirElement(colVPCashFlowPrimeT1, iDuree);
                        colVPCashFlowPrimeCumulT1.Elements.Add(vpCashFlowPrimeCumulT1Consideration);
                    }
                    else
                    {
                        var result = _formules.VPCashFlowPrimeCumulT1(vpCashFlowPrimeCumulT1Consideration,
                                                                    GestionListeValeur.ObtenirElement(colVPCashFlowPrimeT1, iDuree));
                        colVPCashFlowPrimeCumulT1.Elements.Add(result);
                        vpCashFlowPrimeCumulT1Consideration = result;
                    }
                }

                vpCashFlowPrimeCumulT1.Add(colVPCashFlowPrimeCumulT1);
                context.Tableau.ColonneElements.Add(colVPCashFlowPrimeCumulT1);
            }

            return vpCashFlowPrimeCumulT1;
        }
        #endregion

        #region TauxDePrimeBaseMG

        /// <summary>
        /// Copies each insured's Base MG premium rates into per-insured columns.
        /// </summary>
        public IEnumerable<IColonne> TauxDePrimeBaseMG(ICalculContext context)
        {
            int finProjectionDesTaux = context.Durees.FinProjectionDesTaux;

            var colTauxDePrimeBaseMGAss = new List<IColonne>();

            foreach (var iAss in context.Assures)
            {
                var colTauxDePrimeBaseMG = Colonne.Creer(finProjectionDesTaux, "TauxDePrimeBaseMG", iAss.IDInsured);

                for (int iDuree = 1; iDuree <= finProjectionDesTaux; iDuree++)
                {
                    var result = GestionListeValeur.ObtenirElement(iAss.TauxDePrimeAssureBaseMG, iDuree);
                    colTauxDePrimeBaseMG.Elements.Add(result);
                }

                colTauxDePrimeBaseMGAss.Add(colTauxDePrimeBaseMG);
                context.Tableau.ColonneElements.Add(colTauxDePrimeBaseMG);
            }

            return colTauxDePrimeBaseMGAss;
        }

        #endregion

        #region TauxDePrimeCie
        /// <summary>
        /// Copies each insured's company premium rates into per-insured columns.
        /// </summary>
        public IEnumerable<IColonne> TauxDePrimeCie(ICalculContext context)
        {
            int finProjectionDesTaux = context.Durees.FinProjectionDesTaux;

            var colTauxDePrimeCieAss = new List<IColonne>();

            foreach (var iAss in context.Assures)
            {
                var colTauxDePrimeCie = Colonne.Creer(finProjectionDesTaux, "TauxDePrimeCie", iAss.IDInsured);

                for (int iDuree = 1; iDuree <= finProjectionDesTaux; iDuree++)
                {
                    var result = GestionListeValeur.ObtenirElement(iAss.TauxDePrimeAssureCie, iDuree);
                    colTauxDePrimeCie.Elements.Add(result);
                }

                colTauxDePrimeCieAss.Add(colTauxDePrimeCie);
                context.Tableau.ColonneElements.Add(colTauxDePrimeCie);
            }

            return colTauxDePrimeCieAss;
        }
        #endregion

        #region TauxDePrimeCouvertureBaseMG
        /// <summary>
        /// Coverage Base MG rate: the sum over insureds per rate year.
        /// </summary>
        public IColonne TauxDePrimeCouvertureBaseMG(IEnumerable<IColonne> colsTauxDePrimeBaseMG, ICalculContext context)
        {
            int finProjectionDesTaux = context.Durees.FinProjectionDesTaux;

            var colTauxDePrimeCouvertureBaseMG = Colonne.Creer(finProjectionDesTaux, "TauxDePrimeCouvertureBaseMG");

            for (int iDuree = 1; iDuree <= finProjectionDesTaux; iDuree++)
            {
                var res = colsTauxDePrimeBaseMG.Sum(col => GestionListeValeur.ObtenirElement(col, iDuree));
                colTauxDePrimeCouvertureBaseMG.Elements.Add(res);
            }

            context.Tableau.ColonneElements.Add(colTauxDePrimeCouvertureBaseMG);
            return colTauxDePrimeCouvertureBaseMG;
        }
        #endregion

        #region TauxDePrimeCouvertureCie

        /// <summary>
        /// Coverage company rate: the sum over insureds per rate year.
        /// </summary>
        public IColonne TauxDePrimeCouvertureCie(IEnumerable<IColonne> colsTauxDePrimeCie, ICalculContext context)
        {
            int finProjectionDesTaux = context.Durees.FinProjectionDesTaux;

            var colTauxDePrimeCouvertureCie = Colonne.Creer(finProjectionDesTaux, "TauxDePrimeCouvertureCie");

            for (int iDuree = 1; iDuree <= finProjectionDesTaux; iDuree++)
            {
                var res = colsTauxDePrimeCie.Sum(col => GestionListeValeur.ObtenirElement(col, iDuree));
                colTauxDePrimeCouvertureCie.Elements.Add(res);
            }

            context.Tableau.ColonneElements.Add(colTauxDePrimeCouvertureCie);
            return colTauxDePrimeCouvertureCie;
        }
        #endregion

        #region TauxDePrimeBaseAvecGAV

        /// <summary>
        /// Copies each insured's Base-with-GAV rates.
        /// </summary>
        public IEnumerable<IColonne> TauxDePrimeBaseAvecGAV(ICalculContext context)
        {
            int finProjectionDesTaux = context.Durees.FinProjectionDesTaux;

            var colTauxDePrimeBaseAvecGAVAss = new List<IColonne>();

            foreach (var iAss in context.Assures)
            {
                var colTauxDePrimeBaseAvecGAV = Colonne.Creer(finProjectionDesTaux, "TauxDePrimeBaseAvecGAV", iAss.IDInsured);

                for (int iDuree = 1; iDuree <= finProjectionDesTaux; iDuree++)
                {
                    var result = GestionListeValeur.ObtenirElement(iAss.TauxDePrimeAssureBaseAvecGAV, iDuree);
                    colTauxDePrimeBaseAvecGAV.Elements.Add(result);
                }

                colTauxDePrimeBaseAvecGAVAss.Add(colTauxDePrimeBaseAvecGAV);
                context.Tableau.ColonneElements.Add(colTauxDePrimeBaseAvecGAV);
            }

            return colTauxDePrimeBaseAvecGAVAss;
        }
        #endregion

        #region TauxDePrimeCouvertureBaseAvecGAV

        /// <summary>
        /// Coverage Base-with-GAV rate: the sum over insureds.
        /// </summary>
        public IColonne TauxDePrimeCouvertureBaseAvecGAV(IEnumerable<IColonne> colsTauxDePrimeBaseAvecGAV, ICalculContext context)
        {
            int finProjectionDesTaux = context.Durees.FinProjectionDesTaux;

            var colTauxDePrimeCouvertureBaseAvecGAV = Colonne.Creer(finProjectionDesTaux, "TauxDePrimeCouvertureBaseAvecGAV");

            for (int iDuree = 1; iDuree <= finProjectionDesTaux; iDuree++)
            {
                var res = colsTauxDePrimeBaseAvecGAV.Sum(col => GestionListeValeur.ObtenirElement(col, iDuree));
                colTauxDePrimeCouvertureBaseAvecGAV.Elements.Add(res);
            }

            context.Tableau.ColonneElements.Add(colTauxDePrimeCouvertureBaseAvecGAV);
            return colTauxDePrimeCouvertureBaseAvecGAV;
        }
        #endregion

        #region TauxDePrimeBaseAvecGMGE

        /// <summary>
        /// Copies each insured's Base-with-GMGE rates.
        /// </summary>
        public IEnumerable<IColonne> TauxDePrimeBaseAvecGMGE(ICalculContext context)
        {
            int finProjectionDesTaux = context.Durees.FinProjectionDesTaux;

            var colTauxDePrimeBaseAvecGMGEAss = new List<IColonne>();

            foreach (var iAss in context.Assures)
            {
                var colTauxDePrimeBaseAvecGMGE = Colonne.Creer(finProjectionDesTaux, "TauxDePrimeBaseAvecGMGE", iAss.IDInsured);

                for (int iDuree = 1; iDuree <= finProjectionDesTaux; iDuree++)
                {
                    var result = GestionListeValeur.ObtenirElement(iAss.TauxDePrimeAssureBaseAvecGMGE, iDuree);
                    colTauxDePrimeBaseAvecGMGE.Elements.Add(result);
                }

                colTauxDePrimeBaseAvecGMGEAss.Add(colTauxDePrimeBaseAvecGMGE);
                context.Tableau.ColonneElements.Add(colTauxDePrimeBaseAvecGMGE);
            }

            return colTauxDePrimeBaseAvecGMGEAss;
        }
        #endregion

        #region TauxDePrimeCouvertureBaseAvecGMGE

        /// <summary>
        /// Coverage Base-with-GMGE rate: the sum over insureds.
        /// </summary>
        public IColonne TauxDePrimeCouvertureBaseAvecGMGE(IEnumerable<IColonne> colsTauxDePrimeBaseAvecGMGE, ICalculContext context)
        {
            int finProjectionDesTaux = context.Durees.FinProjectionDesTaux;

            var colTauxDePrimeCouvertureBaseAvecGMGE = Colonne.Creer(finProjectionDesTaux, "TauxDePrimeCouvertureBaseAvecGMGE");

            for (int iDuree = 1; iDuree <= finProjectionDesTaux; iDuree++)
            {
                var res = colsTauxDePrimeBaseAvecGMGE.Sum(col => GestionListeValeur.ObtenirElement(col, iDuree));
                colTauxDePrimeCouvertureBaseAvecGMGE.Elements.Add(res);
            }

            context.Tableau.ColonneElements.Add(colTauxDePrimeCouvertureBaseAvecGMGE);
            return colTauxDePrimeCouvertureBaseAvecGMGE;
        }
        #endregion

        #region TauxDePrimeBaseAvecGRPD

        /// <summary>
        /// Copies each insured's Base-with-GRPD rates.
        /// </summary>
        public IEnumerable<IColonne> TauxDePrimeBaseAvecGRPD(ICalculContext context)
        {
            int finProjectionDesTaux = context.Durees.FinProjectionDesTaux;

            var colTauxDePrimeBaseAvecGRPDAss = new List<IColonne>();

            foreach (var iAss in context.Assures)
            {
                var colTauxDePrimeBaseAvecGRPD = Colonne.Creer(finProjectionDesTaux, "TauxDePrimeBaseAvecGRPD", iAss.IDInsured);

                for (int iDuree = 1; iDuree <= finProjectionDesTaux; iDuree++)
                {
                    var result = GestionListeValeur.ObtenirElement(iAss.TauxDePrimeAssureBaseAvecGRPD, iDuree);
                    colTauxDePrimeBaseAvecGRPD.Elements.Add(result);
                }

                colTauxDePrimeBaseAvecGRPDAss.Add(colTauxDePrimeBaseAvecGRPD);
                context.Tableau.ColonneElements.Add(colTauxDePrimeBaseAvecGRPD);
            }

            return colTauxDePrimeBaseAvecGRPDAss;
        }
        #endregion

        #region TauxDePrimeCouvertureBaseAvecGRPD

        /// <summary>
        /// Coverage Base-with-GRPD rate: the sum over insureds.
        /// </summary>
        public IColonne TauxDePrimeCouvertureBaseAvecGRPD(IEnumerable<IColonne> colsTauxDePrimeBaseAvecGRPD, ICalculContext context)
        {
            int finProjectionDesTaux = context.Durees.FinProjectionDesTaux;

            var colTauxDePrimeCouvertureBaseAvecGRPD = Colonne.Creer(finProjectionDesTaux, "TauxDePrimeCouvertureBaseAvecGRPD");

            for (int iDuree = 1; iDuree <= finProjectionDesTaux; iDuree++)
            {
                var res = colsTauxDePrimeBaseAvecGRPD.Sum(col => GestionListeValeur.ObtenirElement(col, iDuree));
                colTauxDePrimeCouvertureBaseAvecGRPD.Elements.Add(res);
            }

            context.Tableau.ColonneElements.Add(colTauxDePrimeCouvertureBaseAvecGRPD);
            return colTauxDePrimeCouvertureBaseAvecGRPD;
        }
        #endregion

        /// <summary>
        /// Base MG cost of insurance, built by CoutAssuranceGenerique from the Base MG coverage
        /// rate.
        /// </summary>
        public IColonne CoutAssuranceBaseMG(
            IColonne colTauxDePrimeCouvertureBaseMG,
            decimal valeurUniteTaux,
            IColonne colNbrUnite,
            IColonne colPourcentageAjustementPrimeCouv,
            ICalculContext context)
        {
            return
                CoutAssuranceGenerique(
                    "CoutAssuranceBaseMG",
                    colTauxDePrimeCouvertureBaseMG,
                    valeurUniteTaux,
                    colNbrUnite,
                    colPourcentageAjustementPrimeCouv,
                    context);
        }

        /// <summary>
        /// Base-with-GAV cost of insurance through the generic method.
        /// </summary>
        public IColonne CoutAssuranceBaseAvecGAV(
            IColonne colTauxDePrimeCouvertureBaseAvecGAV,
            decimal valeurUniteTaux,
            IColonne colNbrUnite,
            IColonne colPourcentageAjustementPrimeCouv,
            ICalculContext context)
        {
            return
                CoutAssuranceGenerique(
                    "CoutAssuranceBaseAvecGAV",
                    colTauxDePrimeCouvertureBaseAvecGAV,
                    valeurUniteTaux,
                    colNbrUnite,
                    colPourcentageAjustementPrimeCouv,
                    context);
        }

        /// <summary>
        /// Base-with-GMGE cost of insurance through the generic method.
        /// </summary>
        public IColonne CoutAssuranceBaseAvecGMGE(
            IColonne colTauxDePrimeCouvertureBaseAvecGMGE,
            decimal valeurUniteTaux,
            IColonne colNbrUnite,
            IColonne colPourcentageAjustementPrimeCouv,
            ICalculContext context)
        {
            return
                CoutAssuranceGenerique(
                    "CoutAssuranceBaseAvecGMGE",
                    colTauxDePrimeCouvertureBaseAvecGMGE,
                    valeurUniteTaux,
                    colNbrUnite,
                    colPourcentageAjustementPrimeCouv,
                    context);
        }

        /// <summary>
        /// Base-with-GRPD cost of insurance through the generic method.
        /// </summary>
        public IColonne CoutAssuranceBaseAvecGRPD(
            IColonne colTauxDePrimeCouvertureBaseAvecGRPD,
            decimal valeurUniteTaux,
            IColonne colNbrUnite,
            IColonne colPourcentageAjustementPrimeCouv,
            ICalculContext context)
        {
            return
                CoutAssuranceGenerique(
                    "CoutAssuranceBaseAvecGRPD",
                    colTauxDePrimeCouvertureBaseAvecGRPD,
                    valeurUniteTaux,
                    colNbrUnite,
                    colPourcentageAjustementPrimeCouv,
                    context);
        }

        /// <summary>
        /// Annual GRPD premium from the main, Base MG and Base-with-GMGE annual premiums.
        /// </summary>
        public IColonne PrimeAnnuelleGRPD(
            IColonne colPrimeAnnuelle,
            IColonne colPrimeAnnuelleBaseMG,
            IColonne colPrimeAnnuelleBaseAvecGMGE,
            ICalculContext context)
        {
            int finProj = context.Durees.FinProjection;
            IColonne res = Colonne.Creer(finProj, "PrimeAnnuelleGRPD");
            for (int t = 1; t <= finProj; t++)
            {
                decimal val =
                    _formules.PrimeAnnuelleGRPD(
                        GestionListeValeur.ObtenirElement(colPrimeAnnuelle, t),
                        GestionListeValeur.ObtenirElement(colPrimeAnnuelleBaseMG, t),
                        GestionListeValeur.ObtenirElement(colPrimeAnnuelleBaseAvecGMGE, t));
                res.Elements.Add(val);
            }

            context.Tableau.ColonneElements.Add(res);
            return res;
        }

        /// <summary>
        /// Annual premium combining the main, GRPD, GMGE and GAV annual premiums.
        /// </summary>
        public IColonne PrimeAnnuelleBaseMGDeuxOptions(
            IColonne colPrimeAnnuelle,
            IColonne colPrimeAnnuelleGRPD,
            IColonne colPrimeAnnuelleGMGE,
            IColonne colPrimeAnnuelleGAV,
            ICalculContext context)
        {
            int finProj = context.Durees.FinProjection;
            IColonne res = Colonne.Creer(finProj, "PrimeAnnuelleBaseMGDeuxOptions");
            for (int t = 1; t <= finProj; t++)
            {
                decimal val =
                    _formules.PrimeAnnuelleBaseMGDeuxOptions(
                        GestionListeValeur.ObtenirElement(colPrimeAnnuelle, t),
                        GestionListeValeur.ObtenirElement(colPrimeAnnuelleGRPD, t),
                        GestionListeValeur.ObtenirElement(colPrimeAnnuelleGMGE, t),
                        GestionListeValeur.ObtenirElement(colPrimeAnnuelleGAV, t));
                res.Elements.Add(val);
            }

            context.Tableau.ColonneElements.Add(res);
            return res;
        }

        /// <summary>
        /// Annual GAV premium, from the same three inputs as the GRPD version.
        /// </summary>
        public IColonne PrimeAnnuelleGAV(
            IColonne colPrimeAnnuelle,
            IColonne colPrimeAnnuelleBaseMG,
            IColonne colPrimeAnnuelleBaseAvecGMGE,
            ICalculContext context)
        {
            int finProj = context.Durees.FinProjection;
            IColonne res = Colonne.Creer(finProj, "PrimeAnnuelleGAV");
            for (int t = 1; t <= finProj; t++)
            {
                decimal val =
                    _formules.PrimeAnnuelleGAV(
                        GestionListeValeur.ObtenirElement(colPrimeAnnuelle, t),
                        GestionListeValeur.ObtenirElement(colPrimeAnnuelleBaseMG, t),
                        GestionListeValeur.ObtenirElement(colPrimeAnnuelleBaseAvecGMGE, t));
                res.Elements.Add(val);
            }

            context.Tableau.ColonneElements.Add(res);
            return res;
        }

        /// <summary>
        /// Annual GMGE premium from four annual premiums.
        /// </summary>
        public IColonne PrimeAnnuelleGMGE(
            IColonne colPrimeAnnuelle,
            IColonne colPrimeAnnuelleBaseMG,
            IColonne colPrimeAnnuelleBaseAvecGRPD,
            IColonne colPrimeAnnuelleBaseAvecGAV,
            ICalculContext context)
        {
            int finProj = context.Durees.FinProjection;
            IColonne res = Colonne.Creer(finProj, "PrimeAnnuelleGMGE");
            for (int t = 1; t <= finProj; t++)
            {
                decimal val =
                    _formules.PrimeAnnuelleGMGE(
                        GestionListeValeur.ObtenirElement(colPrimeAnnuelle, t),
                        GestionListeValeur.ObtenirElement(colPrimeAnnuelleBaseMG, t),
                        GestionListeValeur.ObtenirElement(colPrimeAnnuelleBaseAvecGRPD, t),
                        GestionListeValeur.ObtenirElement(colPrimeAnnuelleBaseAvecGAV, t));
                res.Elements.Add(val);
            }

            context.Tableau.ColonneElements.Add(res);
            return res;
        }

        /// <summary>
        /// Linked MG insured amount: the payable linked amount when it is non-zero, and the plain
        /// MG amount otherwise.
        /// </summary>
        public IColonne MontantAssuranceMGLiee(
            IColonne colMontantAssurancePayableMGCouvLiee,
            IColonne colMontantAssuranceMG,
            ICalculContext context)
        {
            int finProj = context.Durees.FinProjection;
            IColonne res = Colonne.Creer(finProj, "MontantAssuranceMGLiee");
            for (int t = 1; t <= finProj; t++)
            {
                decimal val;
                decimal colMontantAssurancePayableMGCouvLieeVal =
                    GestionListeValeur.ObtenirElement(colMontantAssurancePayableMGCouvLiee, t);
                // Only an exact zero falls back; a negative payable amount would still be used.
                if (colMontantAssurancePayableMGCouvLieeVal != decimal.Zero)
                {
                    val = colMontantAssurancePayableMGCouvLieeVal;
                }
                else
                {
                    val = GestionListeValeur.ObtenirElement(colMontantAssuranceMG, t);
                }

                res.Elements.Add(val);
            }

            context.Tableau.ColonneElements.Add(res);
            return res;
        }

        /// <summary>
        /// Copies each insured's reduced Base-with-GAV surcharge rates.
        /// </summary>
        public IEnumerable<IColonne> TauxDeSurprimeAllegeBaseAvecGAV(ICalculContext context)
        {
            int nbrePeriodesTx = context.Durees.FinProjectionDesTaux;
            List<IColonne> lst = new List<IColonne>();

            foreach (IAssure assure in context.Assures)
            {
                IColonne colRes = Colonne.Creer(nbrePeriodesTx, "TauxDeSurprimeAllegeBaseAvecGAV", assure.IDInsured);
                for (int t = 1; t <= nbrePeriodesTx; t++)
                {
                    decimal val =
                        GestionListeValeur.ObtenirElement(assure.TauxDeSurprimeAllegeAssureBaseAvecGAV, t);
                    colRes.Elements.Add(val);
                }

                lst.Add(colRes);
                context.Tableau.ColonneElements.Add(colRes);
            }

            return lst;
        }

        /// <summary>
        /// Copies each insured's reduced Base-with-GMGE surcharge rates.
        /// </summary>
        public IEnumerable<IColonne> TauxDeSurprimeAllegeBaseAvecGMGE(ICalculContext context)
        {
            int nbrePeriodesTx = context.Durees.FinProjectionDesTaux;
            List<IColonne> lst = new List<IColonne>();

            foreach (IAssure assure in context.Assures)
            {
                IColonne colRes = Colonne.Creer(nbrePeriodesTx, "TauxDeSurprimeAllegeBaseAvecGMGE", assure.IDInsured);
                for (int t = 1; t <= nbrePeriodesTx; t++)
                {
                    decimal val =
                        GestionListeValeur.ObtenirElement(assure.TauxDeSurprimeAllegeAssureBaseAvecGMGE, t);
                    colRes.Elements.Add(val);
                }

                lst.Add(colRes);
                context.Tableau.ColonneElements.Add(colRes);
            }

            return lst;
        }

        /// <summary>
        /// Copies each insured's reduced Base-with-GRPD surcharge rates.
        /// </summary>
        public IEnumerable<IColonne> TauxDeSurprimeAllegeBaseAvecGRPD(ICalculContext context)
        {
            int nbrePeriodesTx = context.Durees.FinProjectionDesTaux;
            List<IColonne> lst = new List<IColonne>();

            foreach (IAssure assure in context.Assures)
            {
                IColonne colRes = Colonne.Creer(nbrePeriodesTx, "TauxDeSurprimeAllegeBaseAvecGRPD", assure.IDInsured);
                for (int t = 1; t <= nbrePeriodesTx; t++)
                {
                    decimal val =
                        GestionListeValeur.ObtenirElement(assure.TauxDeSurprimeAllegeAssureBaseAvecGRPD, t);
                    colRes.Elements.Add(val);
                }

                lst.Add(colRes);
                context.Tableau.ColonneElements.Add(colRes);
            }

            return lst;
        }

        /// <summary>
        /// Copies each insured's reduced Base MG surcharge rates.
        /// </summary>
        public IEnumerable<IColonne> TauxDeSurprimeAllegeBaseMG(ICalculContext context)
        {
            int nbrePeriodesTx = context.Durees.FinProjectionDesTaux;
            List<IColonne> lst = new List<IColonne>();

            foreach (IAssure assure in context.Assures)
            {
                IColonne colRes = Colonne.Creer(nbrePeriodesTx, "TauxDeSurprimeAllegeBaseMG", assure.IDInsured);
                for (int t = 1; t <= nbrePeriodesTx; t++)
                {
                    decimal val =
                        GestionListeValeur.ObtenirElement(assure.TauxDeSurprimeAllegeAssureBaseMG, t);
                    colRes.Elements.Add(val);
                }

                lst.Add(colRes);
                context.Tableau.ColonneElements.Add(colRes);
            }

            return lst;
        }

        /// <summary>
        /// Base-with-GAV surcharge rate: the reduced rates copied as they are, with no formula
        /// applied.
        /// </summary>
        public IEnumerable<IColonne> TauxDeSurprimeBaseAvecGAV(
            IEnumerable<IColonne> colsTauxDeSurprimeAllegeBaseAvecGAV,
            ICalculContext context)
        {
            int nbrePeriodesTx = context.Durees.FinProjectionDesTaux;
            List<IColonne> lst = new List<IColonne>();

            foreach (IAssure iAss in context.Assures)
            {
                List<decimal> colTxSurpAllAvecGAV = null;
                // A null input sequence leaves the list null, and that null goes to ObtenirElement
                // for each year.
                if (colsTauxDeSurprimeAllegeBaseAvecGAV != null)
                {
                    colTxSurpAllAvecGAV =
                    colsTauxDeSurprimeAllegeBaseAvecGAV.First(x => x.IAss == iAss.IDInsured).Elements;
                }

                IColonne colRes = Colonne.Creer(nbrePeriodesTx, "TauxDeSurprimeBaseAvecGAV", iAss.IDInsured);
                for (int t = 1; t <= nbrePeriodesTx; t++)
                {
                    decimal val = GestionListeValeur.ObtenirElement(colTxSurpAllAvecGAV, t);
                    colRes.Elements.Add(val);
                }

                lst.Add(colRes);
                context.Tableau.ColonneElements.Add(colRes);
            }

            return lst;
        }

        /// <summary>
        /// Base-with-GMGE surcharge rate, copied from the reduced rates with the same null
        /// handling.
        /// </summary>
        public IEnumerable<IColonne> TauxDeSurprimeBaseAvecGMGE(
            IEnumerable<IColonne> colsTauxDeSurprimeAllegeBaseAvecGMGE,
            ICalculContext context)
        {
            int nbrePeriodesTx = context.Durees.FinProjectionDesTaux;
            List<IColonne> lst = new List<IColonne>();

            foreach (IAssure iAss in context.Assures)
            {
                List<decimal> colTxSurpAllAvecGMGE = null;
                if (colsTauxDeSurprimeAllegeBaseAvecGMGE != null)
                {
                    colTxSurpAllAvecGMGE =
                    colsTauxDeSurprimeAllegeBaseAvecGMGE.First(x => x.IAss == iAss.IDInsured).Elements;
                }

                IColonne colRes = Colonne.Creer(nbrePeriodesTx, "TauxDeSurprimeBaseAvecGMGE", iAss.IDInsured);
                for (int t = 1; t <= nbrePeriodesTx; t++)
                {
                    decimal val = GestionListeValeur.ObtenirElement(colTxSurpAllAvecGMGE, t);
                    colRes.Elements.Add(val);
                }

                lst.Add(colRes);
                context.Tableau.ColonneElements.Add(colRes);
            }

            return lst;
        }

        /// <summary>
        /// Base-with-GRPD surcharge rate, copied from the reduced rates with the same null
        /// handling.
        /// </summary>
        public IEnumerable<IColonne> TauxDeSurprimeBaseAvecGRPD(
            IEnumerable<IColonne> colsTauxDeSurprimeAllegeBaseAvecGRPD,
            ICalculContext context)
        {
            int nbrePeriodesTx = context.Durees.FinProjectionDesTaux;
            List<IColonne> lst = new List<IColonne>();

            foreach (IAssure iAss in context.Assures)
            {
                List<decimal> colTxSurpAllAvecGRPD = null;
                if (colsTauxDeSurprimeAllegeBaseAvecGRPD != null)
                {
                    colTxSurpAllAvecGRPD =
                    colsTauxDeSurprimeAllegeBaseAvecGRPD.First(x => x.IAss == iAss.IDInsured).Elements;
                }

                IColonne colRes = Colonne.Creer(nbrePeriodesTx, "TauxDeSurprimeBaseAvecGRPD", iAss.IDInsured);
                for (int t = 1; t <= nbrePeriodesTx; t++)
                {
                    decimal val = GestionListeValeur.ObtenirElement(colTxSurpAllAvecGRPD, t);
                    colRes.Elements.Add(val);
                }

                lst.Add(colRes);
                context.Tableau.ColonneElements.Add(colRes);
            }

            return lst;
        }

        /// <summary>
        /// Base MG surcharge rate: the non-reduced and reduced rates added with Additionner for
        /// each year.
        /// </summary>
        public IEnumerable<IColonne> TauxDeSurprimeBaseMG(
            IEnumerable<IColonne> colsTauxDeSurprimeNonAllegeBaseMG,
            IEnumerable<IColonne> colsTauxDeSurprimeAllegeBaseMG,
            ICalculContext context)
        {
            int nbrePeriodesTx = context.Durees.FinProjectionDesTaux;
            List<IColonne> lst = new List<IColonne>();

            foreach (IAssure iAss in context.Assures)
            {
                List<decimal> colTxSurpNonAllBaseMG = null;
                List<decimal> colTxSurpAllBaseMG = null;

                // Either input sequence may be null on its own, in which case that side is passed
                // as a null list.
                if (colsTauxDeSurprimeNonAllegeBaseMG != null)
                {
                    colTxSurpNonAllBaseMG =
                colsTauxDeSurprimeNonAllegeBaseMG.First(x => x.IAss == iAss.IDInsured).Elements;
                }

                if (colsTauxDeSurprimeAllegeBaseMG != null)
                {
                    colTxSurpAllBaseMG =
                colsTauxDeSurprimeAllegeBaseMG.First(x => x.IAss == iAss.IDInsured).Elements;
                }

                IColonne colRes = Colonne.Creer(nbrePeriodesTx, "TauxDeSurprimeBaseMG", iAss.IDInsured);
                for (int t = 1; t <= nbrePeriodesTx; t++)
                {
                    decimal val = _gestOpSimple.Additionner(
                        GestionListeValeur.ObtenirElement(colTxSurpNonAllBaseMG, t),
                        GestionListeValeur.ObtenirElement(colTxSurpAllBaseMG, t));
                    colRes.Elements.Add(val);
                }

                lst.Add(colRes);
                context.Tableau.ColonneElements.Add(colRes);
            }

            return lst;
        }

        /// <summary>
        /// Company surcharge rate: the non-reduced company rates copied as they are.
        /// </summary>
        public IEnumerable<IColonne> TauxDeSurprimeCie(
            IEnumerable<IColonne> colsTauxDeSurprimeNonAllegeCie,
            ICalculContext context)
        {
            int nbrePeriodesTx = context.Durees.FinProjectionDesTaux;
            List<IColonne> lst = new List<IColonne>();

            foreach (IAssure iAss in context.Assures)
            {
                List<decimal> colsTauxDeSurprimeNonAllegeCieVal = null;
                if (colsTauxDeSurprimeNonAllegeCie != null)
                {
                    colsTauxDeSurprimeNonAllegeCieVal =
                    colsTauxDeSurprimeNonAllegeCie.First(x => x.IAss == iAss.IDInsured).Elements;
                }

                IColonne colRes = Colonne.Creer(nbrePeriodesTx, "TauxDeSurprimeCie", iAss.IDInsured);
                for (int t = 1; t <= nbrePeriodesTx; t++)
                {
                    decimal val = GestionListeValeur.ObtenirElement(colsTauxDeSurprimeNonAllegeCieVal, t);
                    colRes.Elements.Add(val);
                }

                lst.Add(colRes);
                context.Tableau.ColonneElements.Add(colRes);
            }

            return lst;
        }

        private static readonly decimal _tauxInteretPrescritReserveTheorique = 0.035m;

        #region Calcul TauxDeSurprimeNonAllegeBaseMG

        // Colonne de la Tentative selon le nombre d'assuré(s)
        /// <summary>
        /// Retourne la colonne de calcul du Taux De Surprime Non Allege du Base MG pour la tentative pour un assuré en cours selon le nombre d'assuré(s) dans le contexte de calcul
        /// </summary>
        /// <param name="colsTauxDePrimeBaseMG">Colonne de l'ensemble des assurés pour le calcul du Taux De Surprime.</param>
        /// <param name="context">Context de calcul.</param>
        /// <returns>La colonne du TauxDeSurprimeNonAllegeBaseMG pour le ou les assuré(s).</returns>
        public IEnumerable<IColonne> TauxDeSurprimeNonAllegeBaseMG(IEnumerable<IColonne> colsTauxDePrimeBaseMG, Interfaces.Traditionnel.BusinessEntities.ICalculContext context)
        {
            // Unlike TauxDeSurprimeNonAllege, this copies the Base MG premium rate of each year as
            // it is, without a formula.
            int iFinProjectionDesTaux = context.Durees.FinProjectionDesTaux;
            List<IColonne> retour = new List<IColonne>();
            //Pour chaque assuré 
			foreach (var iAss in context.Assures)
			{
                // Création de la colonne dans le tableau
                IColonne prime = Colonne.Creer(iFinProjectionDesTaux, "TauxDeSurprimeNonAllegeBaseMG", iAss.IDInsured);
                // Recherche de l'assuré dans la colonnes des autres taux de résultat pour la récupérer
                List<decimal> tauxDePrimeBaseMG = colsTauxDePrimeBaseMG.First(x => x.IAss == iAss.IDInsured).Elements;
                // Pour chaque année de calcul
                for (int i = 1; i <= iFinProjectionDesTaux; i++)
                {
                    // Calcul du taux De Surprime Non Alleger de la primeBaseMG pour l'année i pour l'assuré iAss.IsInsured
                    decimal elem = GestionListeValeur.ObtenirElement(tauxDePrimeBaseMG, i); 
                    // Création d'un élement
                    prime.Elements.Add(elem);
                }
                // Stockage pour les besoins du résultat
                retour.Add(prime);
                // The copy is both returned and added to the table, so the Base MG premium rates
                // appear there twice under different ids.
                context.Tableau.ColonneElements.Add(prime);

            }
            return retour;
        }
        #endregion

        #region Calcul TauxDeSurprimeNonAllegeCie

        // Colonne de la Tentative selon le nombre d'assuré(s)
        /// <summary>
        /// Retourne la colonne de calcul du Taux De Surprime Non Alleger de Cie pour la tentative pour un assuré en cours selon le nombre d'assuré(s) dans le contexte de calcul
        /// </summary>
        /// <param name="colsTauxDePrimeCie">Colonne de l'ensemble des assurés pour le calcul de la prime Cie.</param>
        /// <param name="context">Context de calcul.</param>
        /// <returns>La colonne des TauxDeSurprimeNonAlleger Cie pour le ou les assuré(s).</returns>
        public IEnumerable<IColonne> TauxDeSurprimeNonAllegeCie(IEnumerable<IColonne> colsTauxDePrimeCie, Interfaces.Traditionnel.BusinessEntities.ICalculContext context)
        {
            // Copies each insured's company premium rate of each year as it is, with no formula.
            int iFinProjectionDesTaux = context.Durees.FinProjectionDesTaux;
            List<IColonne> retour = new List<IColonne>();
            // Pour chaque assuré 
            foreach (var iAss in context.Assures)
            {
                // Création de la colonne dans le tableau
                IColonne prime = Colonne.Creer(iFinProjectionDesTaux, "TauxDeSurprimeNonAllegeCie", iAss.IDInsured);
                // Recherche de l'assuré iAss dans la colonnes de la prime cie pour la récupérer
                List<decimal> colTauxDePrimeCie = colsTauxDePrimeCie.First(x => x.IAss == iAss.IDInsured).Elements;
                // Pour chaque année de calcul
                for (int i = 1; i <= iFinProjectionDesTaux; i++)
                {
                    // Calcul du taux De Prime Non Alleger de la prime cie pour l'année i pour l'assuré iAss.IsInsured
                    decimal elem = GestionListeValeur.ObtenirElement(colTauxDePrimeCie, i); 
                    // Création d'un élement
                    prime.Elements.Add(elem);
                }
                // Stockage pour les besoins du résultat
                retour.Add(prime);
                // Added to the table beside the TauxDePrimeCie column it copies.
                context.Tableau.ColonneElements.Add(prime);

            }
            return retour;
        }
        #endregion
    }

}
