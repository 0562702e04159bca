using System.Collections.Generic;
using System.Linq;
using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using Ninject;


namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.BusinessWorkflow
{
    public partial class FormulesHelper : IFormulesHelper
    {

        /// <summary>
        /// Per insured, builds the TXP column over 1..FinProjection from that insured's cumulative
        /// premium present values, survival (tPx) and discount (v) columns.
        /// </summary>
        public IEnumerable<IColonne> TXP(IEnumerable<IColonne> colsSommeVPCashFlowPrime, IEnumerable<IColonne> colstPx, IEnumerable<IColonne> colsv, ICalculContext context)
        {
            int duree = context.Durees.FinProjection;

            var colsTXP = new List<IColonne>();
            foreach (var iAss in context.Assures)
            {
                // First throws if any input collection lacks a column for this insured, so every
                // input must hold one column per entry of context.Assures.
                IColonne colSommeVPCashFlowPrime = colsSommeVPCashFlowPrime.First(x => x.IAss == iAss.IDInsured);
                IColonne coltPx = colstPx.First(x => x.IAss == iAss.IDInsured);
                IColonne colv = colsv.First(x => x.IAss == iAss.IDInsured);

                IColonne colTXP = Colonne.Creer(duree, "TXP", iAss.IDInsured);
                for (int k = 1; k <= duree; k++)
                {
                    var tPx = coltPx.ObtenirElement(k);
                    decimal TXPValeur = 0;
                    // When tPx is zero the insured has no survival weight to divide by, so the
                    // rate stays 0 instead of calling the formula.
                    if (tPx != 0)
                        TXPValeur = _formules.TXP(colSommeVPCashFlowPrime.ObtenirElement(k),
                        tPx,
                        colv.ObtenirElement((k)));
                    colTXP.Elements.Add(TXPValeur);
                }
                colsTXP.Add(colTXP);
                // Each column is also recorded in the results table as it is built, so calling
                // this twice records duplicate columns.
                context.Tableau.ColonneElements.Add(colTXP);
            }

            return colsTXP; ;
        }

        /// <summary>
        /// Same shape as TXP but fed with the T1 cumulative premium present values and computed by
        /// the TXPT1 formula.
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
                    // A zero tPx leaves the rate at 0, as in TXP.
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
        /// Reserve rate per insured from the cumulative benefit present values, survival and
        /// discount columns.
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
                    // Unlike TXP, a zero tPx gives the unit value instead of 0, so a rate is still
                    // shown after survival reaches zero.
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
        /// Discount factors per insured, sized by that insured's FinProjectionFiscalite rather than
        /// the shared FinProjection.
        /// </summary>
        public IEnumerable<IColonne> v(IEnumerable<IColonne> colsTauxInteret, ICalculContext context)
        {
            var colsV = new List<IColonne>();
            foreach (var iAss in context.Assures)
            {
                // One extra element so element i covers time i - 1, from 0 up to
                // FinProjectionFiscalite; with FinProjectionFiscalite 20 the column has 21
                // elements.
                int duree = iAss.FinProjectionFiscalite + 1;
                var colTauxInteret = colsTauxInteret.First(x => x.IAss == iAss.IDInsured);
                var colV = Colonne.Creer(duree, "v", iAss.IDInsured);
                for (int i = 1; i <= duree; i++)
                {
                    // The exponent is i - 1, so the first element is the factor at time 0 and the
                    // rate of year i applies to time i - 1.
                    var valeur = _formules.v(colTauxInteret.ObtenirElement(i), i - 1);
                    colV.Elements.Add(valeur);
                }
                colsV.Add(colV);
                context.Tableau.ColonneElements.Add(colV);
            }

            return colsV;

        }

        /// <summary>
        /// Guaranteed surrender value shown as a share of cumulative premiums, one element per
        /// projection year, for a single column not split by insured.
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
        /// Same as ValeurRachatEnPctPrimeCumulative but on the linked coverage columns.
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
        /// Guaranteed surrender value per year from the yearly surrender rate, the unit value and
        /// the number of units in force that year.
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
        /// Display variant of the guaranteed surrender value, built from the same inputs as
        /// ValeurRachatGarantie.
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
        /// Combines the parent coverage display value with the linked coverage display value for
        /// each year.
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
        /// Present value of the benefit cash flow per insured, over the same FinProjectionFiscalite
        /// + 1 elements as v.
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
                    // The first element is time 0 and holds no benefit, so it stays 0.
                    if (i != 1)
                    {
                        // Uses survival to the start of the year (element i - 1) with the death
                        // rate and discount of year i, so a benefit paid in year i is weighted by
                        // reaching that year alive.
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
        /// Running total of the benefit present values per insured, one element per element of the
        /// input column.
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
                    // The first element seeds the total with itself; with the first element always
                    // 0 from VPCashFlowBenefice the total starts at 0.
                    if (i == 1)
                    {
                        valeurPonderee = colVPCashFlowBenefice.ObtenirElement(i);
                        colVPCashFlowBeneficeCumul.Elements.Add(valeurPonderee);
                    }
                    else
                    {
                        // Each later element combines the previous total with this year's value;
                        // the result becomes the carry for the next year.
                        decimal ponderee = _formules.VPCashFlowBeneficeCumul(valeurPonderee, colVPCashFlowBenefice.ObtenirElement(i));
                        colVPCashFlowBeneficeCumul.Elements.Add(ponderee);
                        // Carrying the last result forward is what makes each element depend on
                        // all the earlier years, so the loop must run in increasing order.
                        valeurPonderee = ponderee;
                    }

                }
                colsVPCashFlowBeneficeCumul.Add(colVPCashFlowBeneficeCumul);
                context.Tableau.ColonneElements.Add(colVPCashFlowBeneficeCumul);
            }
            return colsVPCashFlowBeneficeCumul;
        }
    }
}
