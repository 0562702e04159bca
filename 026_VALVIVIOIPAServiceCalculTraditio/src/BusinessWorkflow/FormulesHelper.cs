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

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.BusinessWorkflow
{

    /// <summary>
    ///  Classe Helper contenant chacune des formules et amenant les paramètres métiers communs au calcul.
    /// </summary>
    public partial class FormulesHelper : IFormulesHelper
    {

        private readonly IFormules _formules;
        private readonly IGestionOperationSimple _gestOpSimple;

        /// <summary>
        /// Both dependencies are required by every column builder; all arithmetic goes through
        /// them.
        /// </summary>
        public FormulesHelper(IFormules formules, IGestionOperationSimple gestOpSimple)
        {
            _formules = formules;
            _gestOpSimple = gestOpSimple;
        }

        /// <summary>
        /// Every builder below follows one pattern: a column sized to FinProjection, filled for
        /// years 1 to FinProjection, appended to the context's table, then returned. Calling a
        /// builder twice adds the column twice.
        /// </summary>
        public IColonne Age(ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            IColonne unCol = Colonne.Creer(finProjection, "Age");
            for (int i = 1; i <= finProjection; i++)
            {
                // Age for year i is the minimum age advanced by i - 1 years, so year 1 shows the
                // starting age itself.
                decimal d = (decimal)_formules.Age(context.AgeMinimum, i - 1);
                unCol.Elements.Add(d);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(unCol);
            return unCol;
        }
        public IColonne AgePlusUn(IColonne colAge, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            IColonne unCol = Colonne.Creer(finProjection, "AgePlusUn");
            for (int i = 1; i <= finProjection; i++)
            {
                // Adds one to the age of the same year, for example 45 in year 1 gives 46.
                decimal d = _gestOpSimple.Additionner(GestionListeValeur.ObtenirElement(colAge, i), decimal.One);
                unCol.Elements.Add(d);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(unCol);
            return unCol;
        }
        public IColonne Annee(IColonne colDateProjection, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            IColonne unCol = Colonne.Creer(finProjection, "Annee");
            for (int i = 1; i <= finProjection; i++)
            {
                // Dates are stored as decimal numbers in yyyyMMdd form, for example 20240115 gives
                // year 2024. The invariant culture keeps the decimal from being written with a
                // separator that ParseExact would reject; any fractional part or malformed value
                // throws FormatException.
                DateTime date = DateTime.ParseExact(GestionListeValeur.ObtenirElement(colDateProjection, i).ToString(CultureInfo.InvariantCulture), "yyyyMMdd", CultureInfo.InvariantCulture);
                unCol.Elements.Add(date.Year);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(unCol);
            return unCol;
        }
        public IColonne AssuranceLibereeGarantie(IColonne colValeurRachatGarantie, IColonne colTauxDePrimeUniqueNetteAnnuel, decimal valeurUniteTaux, decimal valeurUniteTauxAL, IColonne colMontantAssurance, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            IColonne unCol = Colonne.Creer(finProjection, "AssuranceLibereeGarantie");
            for (int i = 1; i <= finProjection; i++)
            {
                decimal d = default(decimal);
                // When the net single premium rate is zero the paid-up amount stays at zero, so
                // the formula never gets a zero divisor.
                if (GestionListeValeur.ObtenirElement(colTauxDePrimeUniqueNetteAnnuel, i) != decimal.Zero)
                {
                    d = _formules.AssuranceLibereeGarantie(GestionListeValeur.ObtenirElement(colValeurRachatGarantie, i), GestionListeValeur.ObtenirElement(colTauxDePrimeUniqueNetteAnnuel, i), valeurUniteTaux, valeurUniteTauxAL, GestionListeValeur.ObtenirElement(colMontantAssurance, i));
                }
                unCol.Elements.Add(d);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(unCol);
            return unCol;
        }
        public IEnumerable<IColonne> CNAP(IEnumerable<IColonne> colsQx, IEnumerable<IColonne> colsMNAR, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            List<IColonne> list = new List<IColonne>();
            foreach (IAssure iAss in context.Assures)
            {
                // One CNAP column is built per insured, tagged with the insured's ID, and each is
                // added to the table as well as returned.
                IColonne colAss = Colonne.Creer(finProjection, "CNAP", iAss.IDInsured);
                for (int i = 1; i <= finProjection; i++)
                {
                    // Each insured must have a matching Qx and MNAR column by IDInsured; First
                    // throws InvalidOperationException when none is found, which stops the whole
                    // projection.
                    IColonne unQx = colsQx.First((IColonne x) => x.IAss == iAss.IDInsured);
                    IColonne unMnar = colsMNAR.First((IColonne x) => x.IAss == iAss.IDInsured);
                    // Qx is read one year ahead (i + 1) while MNAR is read for year i, so the Qx
                    // column must hold at least FinProjection + 1 elements or the last year reads
                    // past it.
                    decimal d = _formules.CNAP(GestionListeValeur.ObtenirElement(unQx, i + 1), GestionListeValeur.ObtenirElement(unMnar, i));
                    colAss.Elements.Add(d);
                }
                list.Add(colAss);
                ((Tableau)context.Tableau).ColonneElements.Add(colAss);
            }
            return list;
        }
        public IColonne CNAPCouverture(IEnumerable<IColonne> colsCNAP, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            IColonne unCol = Colonne.Creer(finProjection, "CNAPCouverture");
            int iDuree;
            for (iDuree = 1; iDuree <= finProjection; iDuree = iDuree + 1)
            {
                // iDuree is declared outside the loop because the lambda captures it; Sum runs
                // immediately, so each year sums that year's value across all insureds. An empty
                // colsCNAP gives zero for every year.
                decimal d = colsCNAP.Sum((IColonne col) => GestionListeValeur.ObtenirElement(col, iDuree));
                unCol.Elements.Add(d);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(unCol);
            return unCol;
        }
        public IColonne COIModalCumulAnnuelParCouv(IColonne colCoutAssuranceModal, decimal facteurFrequence, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            IColonne unCol = Colonne.Creer(finProjection, "COIModalCumulAnnuelParCouv");
            for (int i = 1; i <= finProjection; i++)
            {
                decimal d = _formules.COIModalCumulAnnuelParCouv(GestionListeValeur.ObtenirElement(colCoutAssuranceModal, i), facteurFrequence);
                unCol.Elements.Add(d);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(unCol);
            return unCol;
        }
        public IColonne Commission(List<decimal> tauxDeCommission, decimal valeurUniteTaux, decimal pourcentageAjustementCommission, IColonne colPrimeCommissionable, ICalculContext context)
        {
            // Commission is computed for the first year only: the column holds a single element
            // whatever the projection length.
            int finProjection = 1;
            IColonne unCol = Colonne.Creer(finProjection, "Commission");
            for (int i = 1; i <= finProjection; i++)
            {
                decimal d = _formules.Commission(GestionListeValeur.ObtenirElement(tauxDeCommission, i), valeurUniteTaux, pourcentageAjustementCommission, GestionListeValeur.ObtenirElement(colPrimeCommissionable, i));
                unCol.Elements.Add(d);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(unCol);
            return unCol;
        }
        public IColonne CommissionBoni(decimal pourcentageBoni, IColonne colCommission, ICalculContext context)
        {
            // Like Commission, the bonus column has a single element, so it only lines up with the
            // first year of colCommission.
            int finProjection = 1;
            IColonne unCol = Colonne.Creer(finProjection, "CommissionBoni");
            for (int i = 1; i <= finProjection; i++)
            {
                decimal d = _formules.CommissionBoni(pourcentageBoni, GestionListeValeur.ObtenirElement(colCommission, i));
                unCol.Elements.Add(d);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(unCol);
            return unCol;
        }
        public IColonne CommissionTotaleCouverture(IColonne colCommission, IColonne colCommisionBoni, ICalculContext context)
        {
            // The total is built from one-element columns and so holds the first year only.
            int finProjection = 1;
            IColonne unCol = Colonne.Creer(finProjection, "CommissionTotaleCouverture");
            for (int i = 1; i <= finProjection; i++)
            {
                decimal d = _formules.CommissionTotaleCouverture(GestionListeValeur.ObtenirElement(colCommission, i), GestionListeValeur.ObtenirElement(colCommisionBoni, i));
                unCol.Elements.Add(d);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(unCol);
            return unCol;
        }
        public IColonne CoutAssurance(IColonne colTauxDePrimeCouverture, decimal valeurUniteTaux, IColonne colNbrUnite, IColonne colPourcentageAjustementPrimeCouv, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            IColonne unCol = Colonne.Creer(finProjection, "CoutAssurance");
            // Only the first insured's premium adjustment rates are used, even on multi-insured
            // contracts; an empty Assures list throws here.
            IAssure unAss = context.Assures.First();
            for (int i = 1; i <= finProjection; i++)
            {
                decimal d = _formules.CoutAssurance(GestionListeValeur.ObtenirElement(unAss.TauxAjustementDePrimeAssure, i), GestionListeValeur.ObtenirElement(colTauxDePrimeCouverture, i), valeurUniteTaux, GestionListeValeur.ObtenirElement(colNbrUnite, i), GestionListeValeur.ObtenirElement(colPourcentageAjustementPrimeCouv, i));
                unCol.Elements.Add(d);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(unCol);
            return unCol;
        }
        public IColonne CoutAssuranceCie(IColonne colTauxDePrimeCouvertureCie, decimal valeurUniteTaux, IColonne colNbrUniteCie, IColonne colPourcentageAjustementPrimeCouv, ICalculContext context)
        {
            return CoutAssuranceGenerique("CoutAssuranceCie", colTauxDePrimeCouvertureCie, valeurUniteTaux, colNbrUniteCie, colPourcentageAjustementPrimeCouv, context);
        }
        /// <summary>
        /// Shared by the company and other cost-of-insurance columns; idColonne becomes the column
        /// name in the table, so each caller passes a distinct one.
        /// </summary>
        public virtual IColonne CoutAssuranceGenerique(string idColonne, IColonne colTaux, decimal valeurUniteTaux, IColonne colNbrUnite, IColonne colPourcentageAjustementPrimeCouv, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            IColonne unCol = Colonne.Creer(finProjection, idColonne);
            for (int i = 1; i <= finProjection; i++)
            {
                decimal d = _formules.CoutAssuranceGenerique(GestionListeValeur.ObtenirElement(colTaux, i), valeurUniteTaux, GestionListeValeur.ObtenirElement(colNbrUnite, i), GestionListeValeur.ObtenirElement(colPourcentageAjustementPrimeCouv, i));
                unCol.Elements.Add(d);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(unCol);
            return unCol;
        }
        public IColonne CoutAssuranceSansRabais(IColonne colTauxDePrimeCouvertureSansRabais, decimal valeurUniteTaux, IColonne colNbrUniteRMC, IColonne colPourcentageAjustementPrimeCouv, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            IColonne unCol = Colonne.Creer(finProjection, "CoutAssuranceSansRabais");
            // As in CoutAssurance, the adjustment comes from the first insured only, using the
            // rates without discount.
            IAssure unAss = context.Assures.First();
            for (int i = 1; i <= finProjection; i++)
            {
                decimal d = _formules.CoutAssuranceSansRabais(GestionListeValeur.ObtenirElement(unAss.TauxAjustementDePrimeAssureSansRabais, i), GestionListeValeur.ObtenirElement(colTauxDePrimeCouvertureSansRabais, i), valeurUniteTaux, GestionListeValeur.ObtenirElement(colNbrUniteRMC, i), GestionListeValeur.ObtenirElement(colPourcentageAjustementPrimeCouv, i));
                unCol.Elements.Add(d);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(unCol);
            return unCol;
        }
        public IColonne CoutAssuranceModal(IColonne colCoutAssurance, decimal valeurModale, ICalculContext context)
        {
            return CoutAssuranceModalGenerique("CoutAssuranceModal", colCoutAssurance, valeurModale, context);
        }
        /// <summary>
        /// Every modal cost column goes through here with its own name; the same valeurModale is
        /// applied to every year.
        /// </summary>
        public virtual IColonne CoutAssuranceModalGenerique(string idColonne, IColonne colCoutAssurance, decimal valeurModale, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            IColonne unCol = Colonne.Creer(finProjection, idColonne);
            for (int i = 1; i <= finProjection; i++)
            {
                decimal d = _formules.CoutAssuranceModalGenerique(GestionListeValeur.ObtenirElement(colCoutAssurance, i), valeurModale);
                unCol.Elements.Add(d);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(unCol);
            return unCol;
        }
        public IColonne CoutAssuranceModalBaseAvecGAV(IColonne colCoutAssuranceBaseAvecGAV, decimal valeurModale, ICalculContext context)
        {
            return CoutAssuranceModalGenerique("CoutAssuranceModalBaseAvecGAV", colCoutAssuranceBaseAvecGAV, valeurModale, context);
        }
        public IColonne CoutAssuranceModalBaseMG(IColonne colCoutAssuranceBaseMG, decimal valeurModale, ICalculContext context)
        {
            return CoutAssuranceModalGenerique("CoutAssuranceModalBaseMG", colCoutAssuranceBaseMG, valeurModale, context);
        }
        public IColonne CoutAssuranceModalBaseAvecGMGE(IColonne colCoutAssuranceBaseAvecGMGE, decimal valeurModale, ICalculContext context)
        {
            return CoutAssuranceModalGenerique("CoutAssuranceModalBaseAvecGMGE", colCoutAssuranceBaseAvecGMGE, valeurModale, context);
        }
        public IColonne CoutAssuranceModalBaseAvecGRPD(IColonne colCoutAssuranceBaseAvecGRPD, decimal valeurModale, ICalculContext context)
        {
            return CoutAssuranceModalGenerique("CoutAssuranceModalBaseAvecGRPD", colCoutAssuranceBaseAvecGRPD, valeurModale, context);
        }
        public IColonne CoutAssuranceModalCie(IColonne colCoutAssuranceCie, decimal valeurModale, ICalculContext context)
        {
            return CoutAssuranceModalGenerique("CoutAssuranceModalCie", colCoutAssuranceCie, valeurModale, context);
        }
        public IColonne DebourseAnnuelActionnaire(IColonne colPrimeAnnuelle, IColonne colDebourseAnnuelCie, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            IColonne unCol = Colonne.Creer(finProjection, "DebourseAnnuelActionnaire");
            for (int i = 1; i <= finProjection; i++)
            {
                // Shareholder outlay is the annual premium minus the company outlay for the same
                // year, and may come out negative.
                decimal d = _gestOpSimple.Soustraire(GestionListeValeur.ObtenirElement(colPrimeAnnuelle, i), GestionListeValeur.ObtenirElement(colDebourseAnnuelCie, i));
                unCol.Elements.Add(d);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(unCol);
            return unCol;
        }
        public IColonne DebourseAnnuelCie(IColonne colCoutAssuranceCie, IColonne colSurprimePermAnCouvCie, IColonne colFraisCouvertureCie, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            IColonne unCol = Colonne.Creer(finProjection, "DebourseAnnuelCie");
            for (int i = 1; i <= finProjection; i++)
            {
                decimal d = _formules.DebourseAnnuelCie(GestionListeValeur.ObtenirElement(colCoutAssuranceCie, i), GestionListeValeur.ObtenirElement(colSurprimePermAnCouvCie, i), GestionListeValeur.ObtenirElement(colFraisCouvertureCie, i));
                unCol.Elements.Add(d);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(unCol);
            return unCol;
        }
        public IColonne DebourseMensuelActionnaire(IColonne colPrimeMensuelle, IColonne colDebourseMensuelCie, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            IColonne unCol = Colonne.Creer(finProjection, "DebourseMensuelActionnaire");
            for (int i = 1; i <= finProjection; i++)
            {
                // Same rule as the annual outlay, applied to monthly amounts.
                decimal d = _gestOpSimple.Soustraire(GestionListeValeur.ObtenirElement(colPrimeMensuelle, i), GestionListeValeur.ObtenirElement(colDebourseMensuelCie, i));
                unCol.Elements.Add(d);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(unCol);
            return unCol;
        }
        public IColonne DebourseMensuelCie(IColonne colCoutAssuranceCie, IColonne colSurprimePermAnCouvCie, decimal facteurModal, IColonne colFraisCouvertureMensuelCie, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            IColonne unCol = Colonne.Creer(finProjection, "DebourseMensuelCie");
            for (int i = 1; i <= finProjection; i++)
            {
                // facteurModal applies across all years alongside the annual company cost and
                // surcharge; the monthly fees column is passed in as is.
                decimal d = _formules.DebourseMensuelCie(GestionListeValeur.ObtenirElement(colCoutAssuranceCie, i), GestionListeValeur.ObtenirElement(colSurprimePermAnCouvCie, i), facteurModal, GestionListeValeur.ObtenirElement(colFraisCouvertureMensuelCie, i));
                unCol.Elements.Add(d);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(unCol);
            return unCol;
        }
    }

}
