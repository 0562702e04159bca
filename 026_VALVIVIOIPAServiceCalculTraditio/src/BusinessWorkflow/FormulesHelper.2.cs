using System;
using System.Collections.Generic;
using System.Linq;
using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.BusinessWorkflow
{
    public partial class FormulesHelper : IFormulesHelper
    {
        #region Params formules spécifiques (n'existent pas dans formules non traditionnelles)

        /// <summary>
        /// Shareholder outlay per period is the modal premium minus the company outlay, e.g. 150 -
        /// 110 = 40. Both inputs must cover every projection period.
        /// </summary>
        public IColonne DebourseModalActionnaire(IColonne colPrimeModale, IColonne colDebourseModalCie, ICalculContext context)
        {
			const string idCol = "DebourseModalActionnaire";
			int dernierePeriode = context.Durees.FinProjection;
			var col = Colonne.Creer(dernierePeriode, idCol);

			for (var i = 1; i <= dernierePeriode; i++)
			{
				decimal valeur = _gestOpSimple.Soustraire(
					colPrimeModale.ObtenirElement(i),
					colDebourseModalCie.ObtenirElement(i)
				);

				col.Elements.Add(valeur);
			}

			// Each builder both records its column in the calculation table and returns it, so
			// calling a builder twice adds a duplicate column.
			context.Tableau.ColonneElements.Add(col);
			return col;
		}

		/// <summary>
		/// Annualizes the modal amount by the payment frequency factor, e.g. 40 per month with
		/// factor 12 gives 480.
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
        /// Produces a single-element column: the expiry depends only on the effective date and the
        /// projection length, not on each period.
        /// </summary>
        public IColonne DateExpiration(DateTime dateEffectiveCouv, ICalculContext context)
        {
			const string idCol = "DateExpiration";
			int nombrePeriode = 1;
			var col = Colonne.Creer(nombrePeriode, idCol);
            
			for (var i = 1; i <= nombrePeriode; i++)
			{
				decimal valeur = _formules.DateExpiration(dateEffectiveCouv, context.Durees.FinProjection);
				col.Elements.Add(valeur);
			}
			context.Tableau.ColonneElements.Add(col);
			return col;
		}

        /// <summary>
        /// Single-element column; the end of premiums is derived from the effective date, the
        /// premium-paying duration and the month count.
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

        public IColonne DateProjection(DateTime dateEffectiveCouv, ICalculContext context)
        {
			const string idCol = "DateProjection";
			int dernierePeriode = context.Durees.FinProjection;
			var col = Colonne.Creer(dernierePeriode, idCol);

			for (var i = 1; i <= dernierePeriode; i++)
			{
				// Period numbers start at 1 but the offset passed is i - 1, so period 1 lands on
				// the coverage effective date itself.
				decimal valeur = _formules.DateProjection(dateEffectiveCouv, i - 1);
				col.Elements.Add(valeur);
			}
			context.Tableau.ColonneElements.Add(col);
			return col;
		}

        /// <summary>
        /// Period numbers 1 through FinProjection; e.g. a 20-year projection gives 1, 2, ..., 20.
        /// </summary>
        public IColonne Duree(ICalculContext context)
        {
			const string idCol = "Duree";
			int dernierePeriode = context.Durees.FinProjection;
			var col = Colonne.Creer(dernierePeriode, idCol);

			for (var i = 1; i <= dernierePeriode; i++)
			{
				col.Elements.Add(i);
			}
			context.Tableau.ColonneElements.Add(col);
			return col;
		}

        public IColonne DureeGRPTropEleveeParCouvLiee(IColonne colRemboursementDesPrimesAnnuellesParCouvLiee, IColonne colMontantAssuranceMGCouvParent, ICalculContext context)
        {
			const string idCol = "DureeGRPTropEleveeParCouvLiee";
			int dernierePeriode = context.Durees.FinProjection;
			bool flag = false;
			var col = Colonne.Creer(dernierePeriode, idCol);

			// The loop stops at the first period where reimbursed premiums reach or exceed the
			// parent coverage amount, so the column holds at most one element: that period number.
			// If the threshold is never reached the column is added empty, and readers must handle
			// a missing element.
			for (var i = 1; i <= dernierePeriode && !flag; i++)
			{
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
        /// Uses the illustration horizon rather than the full projection, so this column can be
        /// shorter than the others.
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

        public IColonne FraisCouverture(decimal fraisPoliceBase, decimal fraisPoliceSupplementaire, decimal valeurUniteTaux, bool premiereCouverture, bool indicateurFraisBase, ICalculContext context)
        {
			const string idCol = "FraisCouverture";
			int dernierePeriode = context.Durees.FinProjection;
			var col = Colonne.Creer(dernierePeriode, idCol);

			for (var i = 1; i <= dernierePeriode; i++)
			{
				decimal valeur = 0M;

				// Fees are charged only while premiums are payable; later periods stay at 0 so the
				// column still spans the whole projection.
				if (i <= context.Durees.FinPmtDesPrimes)
				{
					valeur = _formules.FraisCouverture(fraisPoliceBase, fraisPoliceSupplementaire, valeurUniteTaux, premiereCouverture, indicateurFraisBase);
				}

				col.Elements.Add(valeur);
			}

			context.Tableau.ColonneElements.Add(col);
			return col;
		}

        public IColonne FraisCouvertureCie(decimal fraisPoliceBase, decimal valeurUniteTaux, ICalculContext context)
        {
			const string idCol = "FraisCouvertureCie";
			int dernierePeriode = context.Durees.FinProjection;
			var col = Colonne.Creer(dernierePeriode, idCol);
			// The loaded value is computed once, outside the loop, because the base fee and rate
			// unit do not change across periods.
			decimal valeurChargee = _gestOpSimple.Diviser(fraisPoliceBase, valeurUniteTaux);

			for (var i = 1; i <= dernierePeriode; i++)
			{
				decimal valeur = 0M;

				// The company fee stops at the company's own premium-paying end, which may differ
				// from the policy's FinPmtDesPrimes used by the other fee columns.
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
        /// Only the first period of the annual fee is converted to a monthly amount, giving a
        /// one-element column.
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
        public IColonne FraisCouvertureModalCie(IColonne colFraisCouvertureCie, decimal valeurModale, ICalculContext context)
        {
			const string idCol = "FraisCouvertureModalCie";
			int dernierePeriode = context.Durees.FinProjection;
			var col = Colonne.Creer(dernierePeriode, idCol);

			for (var i = 1; i <= dernierePeriode; i++)
			{
				decimal valeur = 0M;

				// Zeroed after the policy's premium end, not the company's end used to build the
				// input column, so the two can cut off at different periods.
				if (i <= context.Durees.FinPmtDesPrimes)
				{
					valeur = _formules.FraisCouvertureModalCie(colFraisCouvertureCie.ObtenirElement(i), valeurModale);
				}

				col.Elements.Add(valeur);
			}

			context.Tableau.ColonneElements.Add(col);
			return col;
		}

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
					valeur = _formules.FraisCouvertureModalCumulAnnuelParCouv(colFraisCouvertureModal.Elements.ObtenirElement(i), facteurFrequence);
				}

				col.Elements.Add(valeur);
			}
			context.Tableau.ColonneElements.Add(col);
			return col;
		}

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
        /// Always a single element fixed at -1; no input is read.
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

		public IColonne IndicateurRegle120PctAvecGRP(IColonne colPrimeModaleCumulAnnuelParCouvLiee, IColonne colMontantAssuranceCouvParent, string idCouvertureParent, ICalculContext context)
		{
			return IndicateurRegle120PctGenerique("IndicateurRegle120PctAvecGRP", colPrimeModaleCumulAnnuelParCouvLiee, colMontantAssuranceCouvParent, idCouvertureParent, context);
		}

        public IColonne IndicateurRegle120PctSansGRP(IColonne colPrimeModaleCumulAnnuelParCouv, IColonne colMontantAssurance, string idCouverture, ICalculContext context)
		{
			return IndicateurRegle120PctGenerique("IndicateurRegle120PctSansGRP", colPrimeModaleCumulAnnuelParCouv, colMontantAssurance, idCouverture, context);
		}

		/// <summary>
		/// Shared by the two 120% rule entry points so both record the same one-element column and
		/// raise the same message. Only the first period of each input column is compared, so the
		/// rule sees the year-1 cumulative premium against the year-1 coverage amount.
		/// </summary>
		public virtual IColonne IndicateurRegle120PctGenerique(string idColonne, IColonne colPrimeModaleCumulAnnuelParCouvOuCouvLie, IColonne colMontantAssurance, string idCouverture, ICalculContext context)
		{
			const int nombrePeriode = 1;
			var col = Colonne.Creer(nombrePeriode, idColonne);
			decimal valeur = _formules.IndicateurRegle120PctGenerique(colPrimeModaleCumulAnnuelParCouvOuCouvLie.ObtenirElement(nombrePeriode), colMontantAssurance.ObtenirElement(nombrePeriode));
			col.Elements.Add(valeur);

			context.Tableau.ColonneElements.Add(col);

			// A formula result of exactly 1 means the rule was triggered; any other value adds the
			// column without a message. The message is tied to the coverage id passed in, which
			// for the linked-coverage variant is the parent's id.
			if (valeur == 1M)
			{
				context.Tableau.MessagesCalcul.Add(new MessageCalcul()
				{
					NoMessage = "IPA0196",
					Severite = "B",
					IdProtection = idCouverture,
				});
			}
			return col;
		}

		public IEnumerable<IColonne> MNAR(IEnumerable<IColonne> colsMontantAssuranceFiscalite, IEnumerable<IColonne> colsReserveTheorique, ICalculContext context)
        {
			const string idCol = "MNAR";
			int dernierePeriode = context.Durees.FinProjection;
			var res = new List<IColonne>();

			// Builds one MNAR column per insured, each tagged with the insured's id; every insured
			// must have a matching column in both input lists, otherwise First throws
			// InvalidOperationException.
			foreach (var iAss in context.Assures)
			{
				var col = Colonne.Creer(dernierePeriode, idCol, iAss.IDInsured);

				for (var i = 1; i <= dernierePeriode; i++)
				{
					// The lookups do not depend on i, so they give the same columns on every pass
					// of the period loop.
					var monAssFisc = colsMontantAssuranceFiscalite.First(x => x.IAss == iAss.IDInsured);
					var reserveTheorDebProj = colsReserveTheorique.First(x => x.IAss == iAss.IDInsured);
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

		public IColonne MNARCouverture(IEnumerable<IColonne> colsMNAR, ICalculContext context)
        {
			const string idCol = "MNARCouverture";
			int dernierePeriode = context.Durees.FinProjection;
			var col = Colonne.Creer(dernierePeriode, idCol);

			for (var i = 1; i <= dernierePeriode; i++)
			{
				// Sums the per-insured MNAR columns period by period, e.g. 1200 and 800 in period
				// 3 give 2000. An empty input gives 0 for every period.
				col.Elements.Add(
					colsMNAR.Sum(c => c.ObtenirElement(i))
				);
			}

			context.Tableau.ColonneElements.Add(col);
			return col;
		}

        /// <summary>
        /// Nine interpolation points are produced, indexed from 0 to 8 for the formula.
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
        /// The same coverage-derived amount is repeated for every projection period.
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
    }
}
