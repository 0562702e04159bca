using System.Collections.Generic;
using System.Linq;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
 

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.BusinessWorkflow
{
    public partial class FormulesHelper : IFormulesHelper
    {
        #region VPCashFlowPrime       

        /// <summary>
        /// Builds, per insured and per projection year, the present value of the premium cash flow
        /// from the premium and extra-premium rates, the adjustment and fees columns shared by the
        /// coverage, the tax amounts, the v column and the tPx column.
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

            // One result column per insured, in the order of context.Assures; the columns are
            // tagged with the insured's ID so later steps find them by ID rather than by position.
            foreach (var iAss in context.Assures)
            {
                // First throws when no premium rate column exists for this insured, so every
                // insured in the context must have one; the same holds for the tax amount, v and
                // tPx columns.
                var colTauxDePrime = colsTauxDePrime.First(x => x.IAss == iAss.IDInsured);
                // FirstOrDefault here, unlike the First calls around it: an insured with no
                // extra-premium rate column gets a null column and the lookup below receives null
                // instead of the method throwing.
                var colTauxDeSurprime = colsTauxDeSurprime.FirstOrDefault(x => x.IAss == iAss.IDInsured);
                // The temporary extra-premium rate column is optional per insured in the same way
                // as the extra-premium rate column.
                var colTauxDeSurprimeTemporaire = colsTauxSurprimeTemporaire.FirstOrDefault(x => x.IAss == iAss.IDInsured);
                var colMontantAssuranceFiscalite = colsMontantAssuranceFiscalite.First(x => x.IAss == iAss.IDInsured);
                var colv = colsv.First(x => x.IAss == iAss.IDInsured);
                var coltPx = colstPx.First(x => x.IAss == iAss.IDInsured);                

                var colVPCashFlowPrime = Colonne.Creer(finProjection, "VPCashFlowPrime", iAss.IDInsured);

                // Years run from 1 to FinProjection inclusive; the input columns are read by the
                // same year index, so they must hold values for that whole range.
                for (int iDuree = 1; iDuree <= finProjection; iDuree++)
                {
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

                // Each column is both returned and appended to the shared results table, so
                // calling this twice adds duplicate columns to the table.
                vpCashFlowPrime.Add(colVPCashFlowPrime);
                ((Tableau)context.Tableau).ColonneElements.Add(colVPCashFlowPrime);
            }

            return vpCashFlowPrime;
        }
        #endregion

        #region VPCashFlowPrimeCumul

        /// <summary>
        /// Running total over the projection years of the premium cash flow present values, one
        /// column per insured.
        /// </summary>
        public IEnumerable<IColonne> VPCashFlowPrimeCumul(IEnumerable<IColonne> colsVPCashFlowPrime, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;

            var vpCashFlowPrimeCumul = new List<IColonne>();

            foreach (var iAss in context.Assures)
            {
                // The running total needs the VPCashFlowPrime column of this insured; First throws
                // if it was not built for every insured.
                var colVPCashFlowPrime = colsVPCashFlowPrime.First(x => x.IAss == iAss.IDInsured);

                decimal vpCashFlowPrimeCumulConsideration = 0;

                var colVPCashFlowPrimeCumul = Colonne.Creer(finProjection, "VPCashFlowPrimeCumul", iAss.IDInsured);

                for (int iDuree = 1; iDuree <= finProjection; iDuree++)
                {
                    if (iDuree == 1)
                    {
                        // Year 1 has no prior total, so the running total is seeded with the
                        // year-1 value as is and the combining formula is only applied from year 2
                        // on.
                        vpCashFlowPrimeCumulConsideration = GestionListeValeur.ObtenirElement(colVPCashFlowPrime, iDuree);
                        colVPCashFlowPrimeCumul.Elements.Add(vpCashFlowPrimeCumulConsideration);
                    }
                    else
                    {
                        // Each later year combines the previous year's total with this year's
                        // value, so each element depends on all earlier years and the loop order
                        // from 1 upward must be kept.
                        var result = _formules.VPCashFlowPrimeCumul(vpCashFlowPrimeCumulConsideration,
                                                                    GestionListeValeur.ObtenirElement(colVPCashFlowPrime, iDuree));
                        colVPCashFlowPrimeCumul.Elements.Add(result);
                        vpCashFlowPrimeCumulConsideration = result;
                    }
                }

                vpCashFlowPrimeCumul.Add(colVPCashFlowPrimeCumul);
                ((Tableau)context.Tableau).ColonneElements.Add(colVPCashFlowPrimeCumul);
            }

            return vpCashFlowPrimeCumul;
        }
        #endregion

        #region VPCashFlowPrimeT1

        /// <summary>
        /// First-term variant: the same cost rates list is used for every insured, and only v and
        /// tPx differ per insured.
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
                    // tauxCoutT1 is a plain list read by year index, so it must cover years 1 to
                    // FinProjection.
                    var result = _formules.VPCashFlowPrimeT1(GestionListeValeur.ObtenirElement(tauxCoutT1, iDuree), 
                                                            valeurUniteTaux, 
                                                            valeurUnitaireFiscalite,
                                                            GestionListeValeur.ObtenirElement(colv, iDuree),
                                                            GestionListeValeur.ObtenirElement(coltPx, iDuree));
                    colVPCashFlowPrimeT1.Elements.Add(result);
                }

                vpCashFlowPrimeT1.Add(colVPCashFlowPrimeT1);
                ((Tableau)context.Tableau).ColonneElements.Add(colVPCashFlowPrimeT1);
            }

            return vpCashFlowPrimeT1;
        }
        #endregion

        #region VPCashFlowPrimeCumulT1

        /// <summary>
        /// Running total of the first-term present values, one column per insured.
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
                        // Same seeding as the non-T1 running total: year 1 is copied unchanged and
                        // the formula only starts at year 2.
                        vpCashFlowPrimeCumulT1Consideration = GestionListeValeur.ObtenirElement(colVPCashFlowPrimeT1, iDuree);
                        colVPCashFlowPrimeCumulT1.Elements.Add(vpCashFlowPrimeCumulT1Consideration);
                    }
                    else
                    {
                        // The total carried forward is the value just written, so each year builds
                        // on the previous year's result.
                        var result = _formules.VPCashFlowPrimeCumulT1(vpCashFlowPrimeCumulT1Consideration,
                                                                    GestionListeValeur.ObtenirElement(colVPCashFlowPrimeT1, iDuree));
                        colVPCashFlowPrimeCumulT1.Elements.Add(result);
                        vpCashFlowPrimeCumulT1Consideration = result;
                    }
                }

                vpCashFlowPrimeCumulT1.Add(colVPCashFlowPrimeCumulT1);
                ((Tableau)context.Tableau).ColonneElements.Add(colVPCashFlowPrimeCumulT1);
            }

            return vpCashFlowPrimeCumulT1;
        }
        #endregion

        #region TauxDePrimeBaseMG

        /// <summary>
        /// Copies each insured's base MG premium rates into a column over the rate projection
        /// horizon, which may differ from the cash-flow horizon FinProjection.
        /// </summary>
        public IEnumerable<IColonne> TauxDePrimeBaseMG(ICalculContext context)
        {
            int finProjectionDesTaux = context.Durees.FinProjectionDesTaux;

            var colTauxDePrimeBaseMGAss = new List<IColonne>();

            foreach (var iAss in context.Assures)
            {
                var colTauxDePrimeBaseMG = Colonne.Creer(finProjectionDesTaux, "TauxDePrimeBaseMG", iAss.IDInsured);

                // Rate columns use FinProjectionDesTaux, not FinProjection, so their length can
                // differ from the present-value columns.
                for (int iDuree = 1; iDuree <= finProjectionDesTaux; iDuree++)
                {
                    var result = GestionListeValeur.ObtenirElement(iAss.TauxDePrimeAssureBaseMG, iDuree);
                    colTauxDePrimeBaseMG.Elements.Add(result);
                }

                colTauxDePrimeBaseMGAss.Add(colTauxDePrimeBaseMG);
                ((Tableau)context.Tableau).ColonneElements.Add(colTauxDePrimeBaseMG);
            }

            return colTauxDePrimeBaseMGAss;
        }

        #endregion

        #region TauxDePrimeCie
        /// <summary>
        /// Copies each insured's company premium rates into a column over the rate projection
        /// horizon.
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
                ((Tableau)context.Tableau).ColonneElements.Add(colTauxDePrimeCie);
            }

            return colTauxDePrimeCieAss;
        }
        #endregion

        #region TauxDePrimeCouvertureBaseMG
        /// <summary>
        /// Coverage-level rate: for each year, the sum over all insured columns passed in. With two
        /// insured at 0.5 and 0.3 in a year, the coverage value for that year is 0.8.
        /// </summary>
        public IColonne TauxDePrimeCouvertureBaseMG(IEnumerable<IColonne> colsTauxDePrimeBaseMG, ICalculContext context)
        {
            int finProjectionDesTaux = context.Durees.FinProjectionDesTaux;

            // This column is created without an insured ID because it belongs to the whole
            // coverage.
            var colTauxDePrimeCouvertureBaseMG = Colonne.Creer(finProjectionDesTaux, "TauxDePrimeCouvertureBaseMG");

            for (int iDuree = 1; iDuree <= finProjectionDesTaux; iDuree++)
            {
                // With no insured columns the sum is 0 for every year, not an error.
                var res = colsTauxDePrimeBaseMG.Sum(col => GestionListeValeur.ObtenirElement(col, iDuree));
                colTauxDePrimeCouvertureBaseMG.Elements.Add(res);
            }

            ((Tableau)context.Tableau).ColonneElements.Add(colTauxDePrimeCouvertureBaseMG);
            return colTauxDePrimeCouvertureBaseMG;
        }
        #endregion

        #region TauxDePrimeCouvertureCie

        /// <summary>
        /// Coverage-level company rate: per-year sum over all insured company rate columns.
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

            ((Tableau)context.Tableau).ColonneElements.Add(colTauxDePrimeCouvertureCie);
            return colTauxDePrimeCouvertureCie;
        }
        #endregion

        #region TauxDePrimeBaseAvecGAV

        /// <summary>
        /// Copies each insured's GAV base premium rates into a column over the rate projection
        /// horizon.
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
                ((Tableau)context.Tableau).ColonneElements.Add(colTauxDePrimeBaseAvecGAV);
            }

            return colTauxDePrimeBaseAvecGAVAss;
        }
        #endregion

        #region TauxDePrimeCouvertureBaseAvecGAV

        /// <summary>
        /// Coverage-level GAV base rate: per-year sum over the insured columns; an empty input
        /// gives 0.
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

            ((Tableau)context.Tableau).ColonneElements.Add(colTauxDePrimeCouvertureBaseAvecGAV);
            return colTauxDePrimeCouvertureBaseAvecGAV;
        }
        #endregion

        #region TauxDePrimeBaseAvecGMGE

        /// <summary>
        /// Copies each insured's GMGE base premium rates into a column over the rate projection
        /// horizon.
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
                ((Tableau)context.Tableau).ColonneElements.Add(colTauxDePrimeBaseAvecGMGE);
            }

            return colTauxDePrimeBaseAvecGMGEAss;
        }
        #endregion

        #region TauxDePrimeCouvertureBaseAvecGMGE

        /// <summary>
        /// Coverage-level GMGE base rate: per-year sum over the insured columns; an empty input
        /// gives 0.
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

            ((Tableau)context.Tableau).ColonneElements.Add(colTauxDePrimeCouvertureBaseAvecGMGE);
            return colTauxDePrimeCouvertureBaseAvecGMGE;
        }
        #endregion

        #region TauxDePrimeBaseAvecGRPD

        /// <summary>
        /// Copies each insured's GRPD base premium rates into a column over the rate projection
        /// horizon.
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
                ((Tableau)context.Tableau).ColonneElements.Add(colTauxDePrimeBaseAvecGRPD);
            }

            return colTauxDePrimeBaseAvecGRPDAss;
        }
        #endregion

        #region TauxDePrimeCouvertureBaseAvecGRPD

        /// <summary>
        /// Coverage-level GRPD base rate: per-year sum over the insured columns; an empty input
        /// gives 0.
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

            ((Tableau)context.Tableau).ColonneElements.Add(colTauxDePrimeCouvertureBaseAvecGRPD);
            return colTauxDePrimeCouvertureBaseAvecGRPD;
        }
        #endregion
    }
}
