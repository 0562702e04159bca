using System.Collections.Generic;
using System.Linq;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;

using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.BusinessWorkflow
{
    public partial class FormulesHelper : IFormulesHelper
    {
        /// <summary>
        /// Produces one single-value column per insured and adds it to the shared table as well as
        /// to the returned list. Each insured must have a column in both colsTXR and colsTXPT1, or
        /// First throws InvalidOperationException.
        /// </summary>
        public IEnumerable<IColonne> ReserveTheoriqueInterpolationT1(IEnumerable<IColonne> colsTXR, IEnumerable<IColonne> colsTXPT1, ICalculContext context)
        {
            // The result column holds exactly one element: one interpolated value per insured.
            // ReserveTheoriqueT1 always reads it back at index 1.
            int numeroColonne = 1;

            List<IColonne> colsResult = new List<IColonne>();

            // Output order follows context.Assures. When there are no insured, an empty list is
            // returned and nothing is added to the table.
            foreach (var iAss in context.Assures)
            {
                IColonne colTXR = colsTXR.First(x => x.IAss == iAss.IDInsured);
                IColonne colTXPT1 = colsTXPT1.First(x => x.IAss == iAss.IDInsured);

                IColonne colResult = Colonne.Creer(numeroColonne, "ReserveTheoriqueInterpolationT1", iAss.IDInsured);
                // The argument order matters. It is TXR at row 9, TXR at row 1, TXPT1 at row 1,
                // then TXPT1 at row 9, so TXR and TXPT1 are not passed symmetrically.
                decimal valResult = _formules.ReserveTheoriqueInterpolationT1(
                   GestionListeValeur.ObtenirElement(colTXR, 9),
                   GestionListeValeur.ObtenirElement(colTXR, 1),
                   GestionListeValeur.ObtenirElement(colTXPT1, 1),
                   GestionListeValeur.ObtenirElement(colTXPT1, 9));
                // Adding to the table makes the column visible to later steps that read it from
                // context.Tableau, in addition to the caller's list.
                colResult.Elements.Add(valResult);

                // Feed liste
                colsResult.Add(colResult);

                // Ajout dans le tableau de vision
                context.Tableau.ColonneElements.Add(colResult);
            }

            return colsResult;
        }

        /// <summary>
        /// Builds a FinProjection-row reserve column per insured. It depends on
        /// ReserveTheoriqueInterpolationT1 having run first, because its per-insured columns are
        /// looked up here. colMomentInterpolation is shared by all insured and needs at least rows
        /// 1 to 9.
        /// </summary>
        public IEnumerable<IColonne> ReserveTheoriqueT1(IColonne colMomentInterpolation,
            IEnumerable<IColonne> colsReserveTheoriqueInterpolationT1, IEnumerable<IColonne> colsTXR,
            IEnumerable<IColonne> colsTXPT1, ICalculContext context)
        {
            int nbLignes = context.Durees.FinProjection;

            List<IColonne> colsResult = new List<IColonne>();

            foreach (var iAss in context.Assures)
            {
                // Throws if the interpolation step produced no column for this insured.
                IColonne colScenario =
                    colsReserveTheoriqueInterpolationT1.First(x => x.IAss == iAss.IDInsured);
                IColonne colTXR = colsTXR.First(x => x.IAss == iAss.IDInsured);
                IColonne colTXPT1 = colsTXPT1.First(x => x.IAss == iAss.IDInsured);

                IColonne colResult = Colonne.Creer(nbLignes, "ReserveTheoriqueT1", iAss.IDInsured);
                // Rows are appended in order starting at 1, so Elements index n - 1 holds row n.
                for (int iLigne = 1; iLigne <= nbLignes; iLigne++)
                {
                    decimal valResult;
                    // Rows 1 to 9 come from the interpolation moment and this insured's single
                    // interpolated value. From row 10 onward the reserve is computed directly from
                    // TXR and TXPT1 at that row, each paired with its own row 1.
                    if (iLigne <= 9)
                    {
                        valResult = _formules.ReserveTheoriqueT1Jusqua9(GestionListeValeur.ObtenirElement(colMomentInterpolation, iLigne),
                        GestionListeValeur.ObtenirElement(colScenario, 1));
                    }
                    else
                    {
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


        /// <summary>
        /// Fills FinProjection rows per insured from a single anchor value. First throws if an
        /// insured has no cumulative column.
        /// </summary>
        public IEnumerable<IColonne> SommeVPCashFlowBenefice(IEnumerable<IColonne> colsVPCashFlowBeneficeCumul, ICalculContext context)
        {
            int nbLignes = context.Durees.FinProjection;

            List<IColonne> colsResult = new List<IColonne>();

            foreach (var iAss in context.Assures)
            {
                IColonne colvpCashFlowBeneficiCumul = colsVPCashFlowBeneficeCumul.First(x => x.IAss == iAss.IDInsured);
                // The fixed value is read at row FinProjectionFiscalite + 1 of the cumulative
                // column, one row past this insured's own fiscal projection end, and not at the
                // overall FinProjection. That column must therefore hold at least that many rows.
                // With FinProjectionFiscalite = 20, row 21 is read.
                decimal assvpCashFlowBeneficiCumulFinProjectionFisc = GestionListeValeur.ObtenirElement(colvpCashFlowBeneficiCumul, iAss.FinProjectionFiscalite+1); 


                IColonne colResult = Colonne.Creer(nbLignes, "SommeVPCashFlowBenefice", iAss.IDInsured);

                for (int iLigne = 1; iLigne <= nbLignes; iLigne++)
                {
                    decimal valResult;
                    // Row 1 is the fixed total itself. Every later row is the formula applied to
                    // that total and the row's cumulative value.
                    if (iLigne == 1)
                    {
                        valResult = assvpCashFlowBeneficiCumulFinProjectionFisc;
                    }
                    else
                    {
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

        /// <summary>
        /// Same layout as SommeVPCashFlowBenefice, but anchored at FinProjection and lagged by one
        /// row.
        /// </summary>
        public IEnumerable<IColonne> SommeVPCashFlowPrime(IEnumerable<IColonne> colsVPCashFlowPrimeCumul, ICalculContext context)
        {
            int nbLignes = context.Durees.FinProjection;

            List<IColonne> colsResult = new List<IColonne>();

            foreach (var iAss in context.Assures)
            {
                IColonne colvpCashFlowDPrimeCumul = colsVPCashFlowPrimeCumul.First(x => x.IAss == iAss.IDInsured);
                // The fixed value is the cumulative prime column at the global FinProjection row,
                // which is the same for every insured. It is not taken at the insured's fiscal
                // end.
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
                        // The cumulative value is taken one row back (iLigne - 1), unlike
                        // SommeVPCashFlowBenefice which reads the same row. Row 2 combines the
                        // end-of-projection total with cumulative row 1, and row FinProjection
                        // uses row FinProjection - 1.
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
                        // Same one-row lag as SommeVPCashFlowPrime: row n of the result uses
                        // cumulative row n - 1 against the end-of-projection total.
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
        /// The result is a single column not tied to any insured: every one of the FinProjection
        /// rows repeats montantSupplementaire. With FinProjection = 3 and 50, the column is 50, 50,
        /// 50. When FinProjection is zero or negative, no row is added, but the column is still
        /// registered in the table.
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
        /// For each insured, combines the global unit rate value, the insured's surcharge
        /// percentage, and four per-row inputs. Three of them come from insured-specific columns
        /// and two are shared across insured. Every input column needs at least FinProjection rows.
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
                    // The adjustment column comes from the insured object itself and not from a
                    // parameter.
                    var colTauxAjusPrimeAssure = iAss.TauxAjustementDePrimeAssure;
                    // The lookup does not depend on iLigne, so it returns the same column on every
                    // row. It throws if the insured has no rate column.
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
        /// Same shape as SurprimePermAn, but it goes through SurprimePermAnGenerique without the
        /// insured's own adjustment rate. The only input that varies by insured is the rate column
        /// passed in.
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
        /// Identical to SurprimePermAnBaseAvecGAV apart from the rate source and the column name.
        /// Keep the two in step when the generic formula's inputs change.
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
        /// Identical to SurprimePermAnBaseAvecGAV apart from the rate source and the column name.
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
        /// Identical to SurprimePermAnBaseAvecGAV apart from the rate source and the column name.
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
    }
}
