using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using System.Collections.Generic;
using System.Linq;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.BusinessWorkflow
{
    public partial class FormulesHelper : IFormulesHelper
    {
        /// <summary>
        /// The modal premium excluding the temporary extra premium, built one duration at a time.
        /// All input columns are read by the same duration index, so they must cover durations 1
        /// through FinProjection.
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
            ((Tableau)context.Tableau).ColonneElements.Add(col);
            return col;
        }

        /// <summary>
        /// Survival per insured is derived from that insured's Qx at the same duration. Qx must
        /// have been built up to the same length, FinProjectionFiscalite + 1, or the last durations
        /// read past its end.
        /// </summary>
        public IEnumerable<IColonne> Px(IEnumerable<IColonne> colsQx, ICalculContext context)
        {
            var cols = new List<IColonne>();
            foreach (var iAss in context.Assures)
            {
                // Per-insured columns run one duration past the insured's fiscal projection end.
                // This is unlike the policy-level columns, which stop at Durees.FinProjection.
                var fin = iAss.FinProjectionFiscalite + 1;
                // First throws if no Qx column exists for this insured, so Qx must be computed for
                // every insured in context.Assures.
                var qx = colsQx.First(x => x.IAss == iAss.IDInsured);
                var col = Colonne.Creer(fin, "Px", iAss.IDInsured);
                for (int iDuree = 1; iDuree <= fin; iDuree++)
                {
                    var px = _formules.Px(GestionListeValeur.ObtenirElement(qx, iDuree));
                    col.Elements.Add(px);
                }
                cols.Add(col);
                ((Tableau)context.Tableau).ColonneElements.Add(col);
            }
            return cols;
        }

        /// <summary>
        /// The mortality rate per insured. Duration 1 is always zero. Later durations combine the
        /// base rate at the same duration with the insured's permanent extra-premium percentage and
        /// the temporary extra-premium rate of the previous duration. The lag of one keeps the
        /// temporary rate aligned with the year it was charged.
        /// </summary>
        public IEnumerable<IColonne> Qx(IEnumerable<IColonne> colsQxICA8692, IEnumerable<IColonne> colsTauxSurprimeTemporaire, ICalculContext context)
        {
            var cols = new List<IColonne>();
            foreach (var iAss in context.Assures)
            {
                var fin = iAss.FinProjectionFiscalite + 1;
                var colQxICA8692 = colsQxICA8692.First(x => x.IAss == iAss.IDInsured);
                // FirstOrDefault is used here because an insured may have no temporary
                // extra-premium column. The missing column is then passed as null to
                // ObtenirElement.
                IColonne colTauxSurprimeTemporaire = colsTauxSurprimeTemporaire.FirstOrDefault(x => x.IAss == iAss.IDInsured);
                var col = Colonne.Creer(fin, "Qx", iAss.IDInsured);
                for (int iDuree = 1; iDuree <= fin; iDuree++)
                {
                    decimal valeurQx = 0;
                    if (iDuree != 1)
                    {
                        valeurQx = _formules.Qx(GestionListeValeur.ObtenirElement(colQxICA8692, iDuree), iAss.PourcentageSurprime, GestionListeValeur.ObtenirElement(colTauxSurprimeTemporaire, iDuree - 1));
                    }
                    col.Elements.Add(valeurQx);
                }
                cols.Add(col);
                ((Tableau)context.Tableau).ColonneElements.Add(col);
            }
            return cols;
        }

        /// <summary>
        /// Base mortality per insured from the insured's VecteurQx, shifted by one. Duration d
        /// reads entry d - 1, and duration 1 is always zero, so the table starts one year after the
        /// first projected year.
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
                        valeurqxICA8692 = _formules.QxICA8692(GestionListeValeur.ObtenirElement(qx, iDuree - 1), valeurUniteTaux, valeurUnitaire);
                    }
                    col.Elements.Add(valeurqxICA8692);
                }
                cols.Add(col);
                ((Tableau)context.Tableau).ColonneElements.Add(col);
            }
            return cols;
        }

        /// <summary>
        /// The refund of cumulative premiums through a linked coverage. It shares its formula with
        /// the annual variant below and differs only in which premium column is passed.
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
            ((Tableau)context.Tableau).ColonneElements.Add(col);
            return col;
        }

        public IColonne RemboursementDesPrimesAnnuellesParCouvLiee(IColonne colPrimeCumulativeAnnuelleParCouvLiee, IColonne colPourcentageRemboursementPrimesParCouvLiee, ICalculContext context)
        {
            var fin = context.Durees.FinProjection;
            var col = Colonne.Creer(fin, "RemboursementDesPrimesAnnuellesParCouvLiee");
            for (int iDuree = 1; iDuree <= fin; iDuree++)
            {
                var remprimann = _formules.RemboursementDesPrimesParCouvLieeGenerique(GestionListeValeur.ObtenirElement(colPrimeCumulativeAnnuelleParCouvLiee, iDuree), GestionListeValeur.ObtenirElement(colPourcentageRemboursementPrimesParCouvLiee, iDuree));
                col.Elements.Add(remprimann);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(col);
            return col;
        }

        /// <summary>
        /// The premium refund on death is computed from the cumulative premiums and the insured
        /// amount at each duration. The linked-coverage version below uses the same generic
        /// formula.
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
            ((Tableau)context.Tableau).ColonneElements.Add(col);
            return col;
        }

        public IColonne RemboursementDesPrimesAuDecesParCouvLiee(IColonne colPrimeCumulativeCumulAnnuelParCouvLiee, IColonne colMontantAssuranceMG, ICalculContext context)
        {
            var fin = context.Durees.FinProjection;
            var col = Colonne.Creer(fin, "RemboursementDesPrimesAuDecesParCouvLiee");
            for (int iDuree = 1; iDuree <= fin; iDuree++)
            {
                var primededescla = _formules.RemboursementDesPrimesAuDecesGenerique(GestionListeValeur.ObtenirElement(colPrimeCumulativeCumulAnnuelParCouvLiee, iDuree), GestionListeValeur.ObtenirElement(colMontantAssuranceMG, iDuree));
                col.Elements.Add(primededescla);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(col);
            return col;
        }

        /// <summary>
        /// The monthly long-term-care annuity is zero during a waiting period and equals the
        /// insured amount afterwards. The entry age is taken from the first element of colAge and
        /// cast to int, so any fractional part is truncated.
        /// </summary>
        public IColonne RenteMensuelleAutonomie(IColonne colAge, IColonne colMontantAssurance, ICalculContext context)
        {
            var fin = context.Durees.FinProjection;
            var ageCalcul = (int)GestionListeValeur.ObtenirElement(colAge, 1);
            var col = Colonne.Creer(fin, "RenteMensuelleAutonomie");
            for (int iDuree = 1; iDuree <= fin; iDuree++)
            {
                decimal rentemautonomie = 0;
                // Under 56, payment starts after the year the insured reaches 65. Example: age 40
                // gives 65 - 40 = 25, so durations 1 to 25 are zero and payment starts at 26. From
                // 56 on, that wait would be 9 years or less, so a fixed 10-year wait applies
                // instead.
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
            ((Tableau)context.Tableau).ColonneElements.Add(col);
            return col;
        }

        /// <summary>
        /// The linked annuity is copied duration by duration from the base annuity column, with no
        /// change.
        /// </summary>
        public IColonne RenteMensuelleAutonomieLiee(IColonne colRenteMensuelleAutonomie, ICalculContext context)
        {
            var fin = context.Durees.FinProjection;
            var col = Colonne.Creer(fin, "RenteMensuelleAutonomieLiee");
            for (int iDuree = 1; iDuree <= fin; iDuree++)
            {
                col.Elements.Add(GestionListeValeur.ObtenirElement(colRenteMensuelleAutonomie, iDuree));
            }
            ((Tableau)context.Tableau).ColonneElements.Add(col);
            return col;
        }

        /// <summary>
        /// Reserve per insured over the full projection. Durations 1 to 9 use the interpolation
        /// path, which reads only element 1 of the per-insured interpolation column, so
        /// ReserveTheoriqueInterpolation must run first. From duration 10 on, the reserve is formed
        /// from TXR and TXP at the current duration together with their values at duration 1.
        /// </summary>
        public IEnumerable<IColonne> ReserveTheorique(IColonne colMomentInterpolation, IEnumerable<IColonne> colsMontantAssuranceFiscalite, decimal valeurUnitaireFiscalite, IEnumerable<IColonne> colsReserveTheoriqueInterpolation, IEnumerable<IColonne> colsTXR, IEnumerable<IColonne> colsTXP, ICalculContext context)
        {
            var fin = context.Durees.FinProjection;
            var cols = new List<IColonne>();
            foreach (var iAss in context.Assures)
            {
                // Every per-insured input must contain a column for each insured, or First throws.
                var colMontantAssuranceFisc = colsMontantAssuranceFiscalite.First(x => x.IAss == iAss.IDInsured);
                var colReserveTheoriqueInterpolation = colsReserveTheoriqueInterpolation.First(x => x.IAss == iAss.IDInsured);
                var colTXR = colsTXR.First(x => x.IAss == iAss.IDInsured);
                var colTXP = colsTXP.First(x => x.IAss == iAss.IDInsured);
                var cold = Colonne.Creer(fin, "ReserveTheorique", iAss.IDInsured);
                for (int iDuree = 1; iDuree <= fin; iDuree++)
                {
                    decimal valeurRevenueTheor;
                    // The cut-off 9 matches the duration that ReserveTheoriqueInterpolation reads
                    // from TXR and TXP. Moving one without the other leaves the early years
                    // interpolating toward a different anchor year.
                    if (iDuree <= 9)
                    {
                        valeurRevenueTheor = _formules.ReserveTheoriqueJusqua9(GestionListeValeur.ObtenirElement(colMontantAssuranceFisc, iDuree), valeurUnitaireFiscalite, GestionListeValeur.ObtenirElement(colMomentInterpolation, iDuree), GestionListeValeur.ObtenirElement(colReserveTheoriqueInterpolation, 1));
                    }
                    else
                    {
                        valeurRevenueTheor = _formules.ReserveTheoriqueAPartir9(GestionListeValeur.ObtenirElement(colMontantAssuranceFisc, iDuree), valeurUnitaireFiscalite, GestionListeValeur.ObtenirElement(colTXR, iDuree), GestionListeValeur.ObtenirElement(colTXR, 1), GestionListeValeur.ObtenirElement(colTXP, 1), GestionListeValeur.ObtenirElement(colTXP, iDuree));
                    }
                    cold.Elements.Add(valeurRevenueTheor);
                }
                cols.Add(cold);
                ((Tableau)context.Tableau).ColonneElements.Add(cold);
            }
            return cols;
        }

        /// <summary>
        /// The coverage reserve is the sum across insureds at each duration. With no insured it is
        /// zero throughout.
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
            ((Tableau)context.Tableau).ColonneElements.Add(col);
            return col;
        }

        /// <summary>
        /// Same per-duration sum as ReserveTheoriqueCouverture, applied to the T1 reserves.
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
            ((Tableau)context.Tableau).ColonneElements.Add(col);
            return col;
        }

        /// <summary>
        /// Produces a one-element column per insured from TXR and TXP at durations 1 and 9. The TXR
        /// and TXP columns must therefore reach at least duration 9.
        /// </summary>
        public IEnumerable<IColonne> ReserveTheoriqueInterpolation(IEnumerable<IColonne> colsTXR, IEnumerable<IColonne> colsTXP, ICalculContext context)
        {
            // Only one value per insured is stored; ReserveTheorique reads it at index 1.
            var fin = 1;
            var cols = new List<IColonne>();
            foreach (var iAss in context.Assures)
            {
                var colTXR = colsTXR.First(x => x.IAss == iAss.IDInsured);
                var colTXP = colsTXP.First(x => x.IAss == iAss.IDInsured);
                var col = Colonne.Creer(fin, "ReserveTheoriqueInterpolation", iAss.IDInsured);
                var resInterp = _formules.ReserveTheoriqueInterpolation(GestionListeValeur.ObtenirElement(colTXR, 9), GestionListeValeur.ObtenirElement(colTXR, 1), GestionListeValeur.ObtenirElement(colTXP, 1), GestionListeValeur.ObtenirElement(colTXP, 9));
                col.Elements.Add(resInterp);
                cols.Add(col);
                ((Tableau)context.Tableau).ColonneElements.Add(col);
            }
            return cols;
        }
    }
}
