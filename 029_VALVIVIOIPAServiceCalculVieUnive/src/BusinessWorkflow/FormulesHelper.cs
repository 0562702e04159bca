/*
 * Builds the columns of a projection table, one method per column, working at two time grains:
 * yearly columns with one element per year, and monthly columns with twelve elements per year.
 * Many monthly columns hold a value only at the first month of each year (positions 1, 13, 25, …)
 * and 0 in the eleven months between. Each method reads the projection lengths from context.Durees
 * and, for several columns, data from the first insured in context.Assures, computes each element
 * through IFormules, appends the column to context.Tableau.ColonneElements and returns it. Callers
 * feed returned columns into later methods, so the chain of calls follows the data dependencies.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessWorkflow;
using ICalculContext = VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities.ICalculContext;
using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities.Tableau;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.Formules.BusinessWorkflow
{
    /// <summary>
    /// Builds each illustration column from the context durations and the results of earlier
    /// columns, and appends every column it creates to the shared result table. The caller must
    /// call the methods in dependency order, because most of them read columns returned by earlier
    /// calls. Calling a method twice appends a second column with the same name.
    /// </summary>
    public class FormulesHelper : IFormulesHelper
    {
        /// <summary>
        /// Supplies every per-element formula used below; this class only decides column sizes,
        /// which positions get a value and which neighbouring elements feed each formula.
        /// </summary>
        private readonly IFormules _formules;
        /// <summary>
        /// Only AgePlusUnVU uses this dependency, to add 1 to each age.
        /// </summary>
        private readonly IGestionOperationSimple _gestOpSimple;


        public FormulesHelper(IFormules formules, IGestionOperationSimple gestOpSimple)
        {
            _formules = formules;
            _gestOpSimple = gestOpSimple;
        }

        /// <summary>
        /// Yearly column of ages: element k is the formula's age for AgeMinimum after k - 1 years,
        /// so the first element is the age at year offset 0.
        /// </summary>
        public IColonne AgeVU(ICalculContext context)
        {
            // The yearly length is capped by both the projection end and the entered coverage
            // duration; with FinProjectionVU 30 and DureeSaisieCouverture 20 the column holds 20
            // rows.
            var taille = Math.Min(context.Durees.FinProjectionVU, context.Durees.DureeSaisieCouverture);
            IColonne colAgeVu = Colonne.Creer(taille, "AgeVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                colAgeVu.Elements.Add(_formules.AgeVU(context.AgeMinimum, compteur - 1));
            }

            // The column is appended to the shared result table before it is returned; calling the
            // method again appends a second copy.
            context.Tableau.ColonneElements.Add(colAgeVu);

            return colAgeVu;
        }

        /// <summary>
        /// Yearly column that adds 1 to each element of the AgeVU column; the input must hold at
        /// least as many yearly elements as the same Min-based length computed here.
        /// </summary>
        public IColonne AgePlusUnVU(IColonne colAgeVu, ICalculContext context)
        {
            var taille = Math.Min(context.Durees.FinProjectionVU, context.Durees.DureeSaisieCouverture);
            IColonne colAgePlusUnVu = Colonne.Creer(taille, "AgePlusUnVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                colAgePlusUnVu.Elements.Add(_gestOpSimple.Additionner(colAgeVu.ObtenirElement(compteur), 1));
            }

            context.Tableau.ColonneElements.Add(colAgePlusUnVu);

            return colAgePlusUnVu;
        }

        /// <summary>
        /// Yearly column holding the calendar year of each projection date taken from the
        /// DateProjectionVU column.
        /// </summary>
        public IColonne AnneeVU(IColonne colDateProjectionVU, ICalculContext context)
        {
            var taille = Math.Min(context.Durees.FinProjectionVU, context.Durees.DureeSaisieCouverture);
            IColonne colAnneeVu = Colonne.Creer(taille, "AnneeVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                // Each date element is turned into invariant text and parsed with the exact
                // pattern yyyyMMdd, so the value must print as eight digits with no decimal part;
                // any other text makes ParseExact throw a FormatException and stops the column.
                var dateProjectionVu = DateTime.ParseExact(colDateProjectionVU.ObtenirElement(compteur).ToString(CultureInfo.InvariantCulture), "yyyyMMdd", CultureInfo.InvariantCulture);
                colAnneeVu.Elements.Add(dateProjectionVu.Year);
            }

            context.Tableau.ColonneElements.Add(colAnneeVu);

            return colAnneeVu;
        }

        /// <summary>
        /// Monthly running total of CNAPVU taken at year boundaries: month 1 copies the first
        /// value, each later year-start month combines the previous year-start total with the
        /// current CNAPVU value, and the months between hold 0.
        /// </summary>
        public IColonne CNAPCumulatifVU(IColonne colCNAPVU, ICalculContext context)
        {
            var taille = context.Durees.FinProjectionVU * 12;
            IColonne colCNAPCumulatifVU = Colonne.Creer(taille, "CNAPCumulatifVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                if (compteur == 1)
                {
                    colCNAPCumulatifVU.Elements.Add(colCNAPVU.ObtenirElement(compteur));
                }
                else if (compteur % 12 == 1)
                {
                    // Month 13 combines total element 1 with CNAPVU element 13, month 25 combines
                    // total element 13 with CNAPVU element 25, and so on; the total must already
                    // hold the element twelve positions back, which the ascending loop guarantees.
                    colCNAPCumulatifVU.Elements.Add(_formules.CNAPCumulatifVU(colCNAPCumulatifVU.ObtenirElement(compteur - 12), colCNAPVU.ObtenirElement(compteur)));
                }
                else
                {
                    colCNAPCumulatifVU.Elements.Add(0);
                }
            }

            context.Tableau.ColonneElements.Add(colCNAPCumulatifVU);

            return colCNAPCumulatifVU;
        }

        /// <summary>
        /// Monthly column over FinProjectionVU years that gets a value only at year-start months
        /// inside the coverage window and 0 everywhere else.
        /// </summary>
        public IColonne CNAPVU(IColonne colQxVU, IColonne colMNARVU, ICalculContext context)
        {
            var taille = context.Durees.FinProjectionVU * 12;
            IColonne colCNAPVU = Colonne.Creer(taille, "CNAPVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                decimal valeurCNAPVU;
                valeurCNAPVU = 0;
                // The window keeps year-start months below (DureeSaisieCouverture + 1) * 12; with
                // DureeSaisieCouverture 10 that bound is 132, so months 1, 13, …, 121 are
                // computed, eleven year starts in all.
                if ((1 + context.Durees.DureeSaisieCouverture) * 12 > compteur && compteur % 12 == 1)
                {
                    // Mortality is read one year ahead (month + 12) while the MNAR amount is read
                    // at the same month, so the QxVU column must extend at least one year past the
                    // last computed month.
                    valeurCNAPVU = _formules.CNAPVU(colQxVU.ObtenirElement(compteur + 12), colMNARVU.ObtenirElement(compteur));
                }

                colCNAPVU.Elements.Add(valeurCNAPVU);
            }

            context.Tableau.ColonneElements.Add(colCNAPVU);

            return colCNAPVU;
        }

        /// <summary>
        /// Single-element column: the bonus commission computed from the percentage and the first
        /// element of the commission column.
        /// </summary>
        public IColonne CommissionBoniVU(decimal pourcentageBoni, IColonne colCommissionVU, ICalculContext context)
        {
            var taille = 1;
            IColonne colCommissionBoni = Colonne.Creer(taille, "CommissionBoniVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                var commissionBoni = _formules.CommissionBoniVU(pourcentageBoni, colCommissionVU.ObtenirElement(compteur));
                colCommissionBoni.Elements.Add(commissionBoni);
            }

            context.Tableau.ColonneElements.Add(colCommissionBoni);

            return colCommissionBoni;
        }

        /// <summary>
        /// Single-element column combining the first commission element with the first bonus
        /// element.
        /// </summary>
        public IColonne CommissionTotaleCouvertureVU(IColonne colCommissionVU, IColonne colCommissionBoniVU, ICalculContext context)
        {
            var taille = 1;
            IColonne colCommissionTotaleCouverture = Colonne.Creer(taille, "CommissionTotaleCouvertureVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                var commissionTotaleCouverture = _formules.CommissionTotaleCouvertureVU(colCommissionVU.ObtenirElement(compteur), colCommissionBoniVU.ObtenirElement(compteur));
                colCommissionTotaleCouverture.Elements.Add(commissionTotaleCouverture);
            }

            context.Tableau.ColonneElements.Add(colCommissionTotaleCouverture);

            return colCommissionTotaleCouverture;
        }

        /// <summary>
        /// Single-element column built from the first commission rate in the list and the first
        /// yearly total of the commission deduction column, together with the unit and adjustment
        /// values passed in.
        /// </summary>
        public IColonne CommissionVU(List<decimal> tauxDeCommissionVU, decimal valeurUniteTaux,
            decimal pourcentageAjustementCommission,
            IColonne colDeductionMensuelleCOICouverturePourCommissionVUCumulAnnuelParCouv, ICalculContext context)
        {
            var taille = 1;
            IColonne colCommissionVU = Colonne.Creer(taille, "CommissionVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                var commissionVu = _formules.CommissionVU(tauxDeCommissionVU.ObtenirElement(compteur),
                    valeurUniteTaux, pourcentageAjustementCommission,
                    colDeductionMensuelleCOICouverturePourCommissionVUCumulAnnuelParCouv.ObtenirElement(compteur));
                colCommissionVU.Elements.Add(commissionVu);
            }

            context.Tableau.ColonneElements.Add(colCommissionVU);

            return colCommissionVU;
        }

        /// <summary>
        /// Monthly copy, element by element, of the coverage COI deduction column, under its own
        /// name in the table.
        /// </summary>
        public IColonne CoutACVU(IColonne colDeductionMensuelleCOICouvertureVU, ICalculContext context)
        {
            var taille = context.Durees.FinProjectionVU * 12;
            IColonne colCoutACVU = Colonne.Creer(taille, "CoutACVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                var coutAcvu = colDeductionMensuelleCOICouvertureVU.ObtenirElement(compteur);
                colCoutACVU.Elements.Add(coutAcvu);
            }

            context.Tableau.ColonneElements.Add(colCoutACVU);

            return colCoutACVU;
        }

        /// <summary>
        /// Yearly totals over FinProjectionIllustrationVU years: each element sums the twelve
        /// monthly values of one year from the column passed in.
        /// </summary>
        public IColonne CoutACVUCumulAnnuelParCouv(IColonne colCoutMMAVU, ICalculContext context)
        {
            var taille = context.Durees.FinProjectionIllustrationVU;
            IColonne colCoutACVUCumulAnnuelParCouv = Colonne.Creer(taille, "CoutACVUCumulAnnuelParCouv");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                // Year k covers months 12(k - 1) + 1 through 12k, so year 1 sums months 1 to 12
                // and year 3 sums months 25 to 36; the source must therefore hold 12 *
                // FinProjectionIllustrationVU monthly elements.
                var mois1 = 12 * (compteur - 1) + 1;
                var mois12 = 12 * compteur;
                decimal coutACVUCumulAnnuelParCouv = 0;
                for (var moisCompteur = mois1; moisCompteur <= mois12; moisCompteur++)
                {
                    coutACVUCumulAnnuelParCouv += colCoutMMAVU.ObtenirElement(moisCompteur);
                }

                colCoutACVUCumulAnnuelParCouv.Elements.Add(coutACVUCumulAnnuelParCouv);
            }

            context.Tableau.ColonneElements.Add(colCoutACVUCumulAnnuelParCouv);

            return colCoutACVUCumulAnnuelParCouv;
        }

        /// <summary>
        /// Monthly annual cost of insurance over the coverage-capped length, computed month by
        /// month from the premium rate, unit value, unit count and adjustment percentage at the
        /// same month.
        /// </summary>
        public IColonne CoutAssuranceAnnuelVU(IColonne colTauxDePrimeVU, decimal valeurUniteTaux,
            IColonne colNbrUniteVU,
            IColonne colPourcentageAjustementPrimeCouvVU, ICalculContext context)
        {
            var taille = Math.Min(context.Durees.FinProjectionVU, context.Durees.DureeSaisieCouverture) * 12;
            IColonne colCoutAssuranceAnnuelVU = Colonne.Creer(taille, "CoutAssuranceAnnuelVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                colCoutAssuranceAnnuelVU.Elements.Add(_formules.CoutAssuranceAnnuelVU(colTauxDePrimeVU.ObtenirElement(compteur),
                    valeurUniteTaux,
                    colNbrUniteVU.ObtenirElement(compteur), colPourcentageAjustementPrimeCouvVU.ObtenirElement(compteur)));
            }

            context.Tableau.ColonneElements.Add(colCoutAssuranceAnnuelVU);

            return colCoutAssuranceAnnuelVU;
        }

        /// <summary>
        /// Monthly copy of the coverage COI deduction column, stored under the CoutGAEVU name.
        /// </summary>
        public IColonne CoutGAEVU(IColonne colDeductionMensuelleCOICouvertureVU, ICalculContext context)
        {
            var taille = context.Durees.FinProjectionVU * 12;
            IColonne colCoutGAE_VU = Colonne.Creer(taille, "CoutGAEVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                colCoutGAE_VU.Elements.Add(colDeductionMensuelleCOICouvertureVU.ObtenirElement(compteur));
            }

            context.Tableau.ColonneElements.Add(colCoutGAE_VU);

            return colCoutGAE_VU;
        }

        /// <summary>
        /// Yearly totals of the CoutGAEVU column, summing months 12(k - 1) + 1 to 12k for each year
        /// k.
        /// </summary>
        public IColonne CoutGAEVUCumulAnnuelParCouv(IColonne colCoutGAEVU, ICalculContext context)
        {
            var taille = context.Durees.FinProjectionIllustrationVU;
            IColonne colCoutGAEVUCumulAnnuelParCouv = Colonne.Creer(taille, "CoutGAEVUCumulAnnuelParCouv");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                var mois1 = 12 * (compteur - 1) + 1;
                var mois12 = 12 * compteur;
                decimal coutGAE_VUCumulAnnuelParCouv = 0;
                for (var moisCompteur = mois1; moisCompteur <= mois12; moisCompteur++)
                {
                    coutGAE_VUCumulAnnuelParCouv += colCoutGAEVU.ObtenirElement(moisCompteur);
                }

                colCoutGAEVUCumulAnnuelParCouv.Elements.Add(coutGAE_VUCumulAnnuelParCouv);
            }

            context.Tableau.ColonneElements.Add(colCoutGAEVUCumulAnnuelParCouv);

            return colCoutGAEVUCumulAnnuelParCouv;
        }

        /// <summary>
        /// Monthly copy of the coverage COI deduction column, stored under the CoutGAVU name.
        /// </summary>
        public IColonne CoutGAVU(IColonne colDeductionMensuelleCOICouvertureVU, ICalculContext context)
        {
            var taille = context.Durees.FinProjectionVU * 12;
            IColonne colCoutGAVU = Colonne.Creer(taille, "CoutGAVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                colCoutGAVU.Elements.Add(colDeductionMensuelleCOICouvertureVU.ObtenirElement(compteur));
            }

            context.Tableau.ColonneElements.Add(colCoutGAVU);

            return colCoutGAVU;
        }

        /// <summary>
        /// Yearly totals of the CoutGAVU column, built in the same twelve-month blocks as the other
        /// annual totals.
        /// </summary>
        public IColonne CoutGAVUCumulAnnuelParCouv(IColonne colCoutGAVU, ICalculContext context)
        {
            var taille = context.Durees.FinProjectionIllustrationVU;
            IColonne colCoutGAVUCumulAnnuelParCouv = Colonne.Creer(taille, "CoutGAVUCumulAnnuelParCouv");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                var mois1 = 12 * (compteur - 1) + 1;
                var mois12 = 12 * compteur;
                decimal coutGAVUCumulAnnuelParCouv = 0;
                for (var moisCompteur = mois1; moisCompteur <= mois12; moisCompteur++)
                {
                    coutGAVUCumulAnnuelParCouv += colCoutGAVU.ObtenirElement(moisCompteur);
                }

                colCoutGAVUCumulAnnuelParCouv.Elements.Add(coutGAVUCumulAnnuelParCouv);
            }

            context.Tableau.ColonneElements.Add(colCoutGAVUCumulAnnuelParCouv);

            return colCoutGAVUCumulAnnuelParCouv;
        }

        /// <summary>
        /// Monthly copy of the coverage COI deduction column, stored under the CoutMMAVU name.
        /// </summary>
        public IColonne CoutMMAVU(IColonne colDeductionMensuelleCOICouvertureVU, ICalculContext context)
        {
            var taille = context.Durees.FinProjectionVU * 12;
            IColonne colCoutMMAVU = Colonne.Creer(taille, "CoutMMAVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                colCoutMMAVU.Elements.Add(colDeductionMensuelleCOICouvertureVU.ObtenirElement(compteur));
            }

            context.Tableau.ColonneElements.Add(colCoutMMAVU);

            return colCoutMMAVU;
        }

        /// <summary>
        /// Yearly totals of the CoutMMAVU column over FinProjectionIllustrationVU years.
        /// </summary>
        public IColonne CoutMMAVUCumulAnnuelParCouv(IColonne colCoutMMAVU, ICalculContext context)
        {
            var taille = context.Durees.FinProjectionIllustrationVU;
            IColonne colCoutMMAVUCumulAnnuelParCouv = Colonne.Creer(taille, "CoutMMAVUCumulAnnuelParCouv");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                var mois1 = 12 * (compteur - 1) + 1;
                var mois12 = 12 * compteur;
                decimal coutMMAVUCumulAnnuelParCouv = 0;
                for (var moisCompteur = mois1; moisCompteur <= mois12; moisCompteur++)
                {
                    coutMMAVUCumulAnnuelParCouv += colCoutMMAVU.ObtenirElement(moisCompteur);
                }

                colCoutMMAVUCumulAnnuelParCouv.Elements.Add(coutMMAVUCumulAnnuelParCouv);
            }

            context.Tableau.ColonneElements.Add(colCoutMMAVUCumulAnnuelParCouv);

            return colCoutMMAVUCumulAnnuelParCouv;
        }

        /// <summary>
        /// Monthly copy of the coverage COI deduction column, stored under the CoutVMIVU name.
        /// </summary>
        public IColonne CoutVMIVU(IColonne colDeductionMensuelleCOICouvertureVU, ICalculContext context)
        {
            var taille = context.Durees.FinProjectionVU * 12;
            IColonne colCoutVMIVU = Colonne.Creer(taille, "CoutVMIVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                colCoutVMIVU.Elements.Add(colDeductionMensuelleCOICouvertureVU.ObtenirElement(compteur));
            }

            context.Tableau.ColonneElements.Add(colCoutVMIVU);

            return colCoutVMIVU;
        }

        /// <summary>
        /// Yearly totals of the CoutVMIVU column, one twelve-month block per year.
        /// </summary>
        public IColonne CoutVMIVUCumulAnnuelParCouv(IColonne colCoutVMIVU, ICalculContext context)
        {
            var taille = context.Durees.FinProjectionIllustrationVU;
            IColonne colCoutVMIVUCumulAnnuelParCouv = Colonne.Creer(taille, "CoutVMIVUCumulAnnuelParCouv");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                var mois1 = 12 * (compteur - 1) + 1;
                var mois12 = 12 * compteur;
                decimal coutVMIVUCumulAnnuelParCouv = 0;
                for (var moisCompteur = mois1; moisCompteur <= mois12; moisCompteur++)
                {
                    coutVMIVUCumulAnnuelParCouv += colCoutVMIVU.ObtenirElement(moisCompteur);
                }

                colCoutVMIVUCumulAnnuelParCouv.Elements.Add(coutVMIVUCumulAnnuelParCouv);
            }

            context.Tableau.ColonneElements.Add(colCoutVMIVUCumulAnnuelParCouv);

            return colCoutVMIVUCumulAnnuelParCouv;
        }

        /// <summary>
        /// Single-element column holding the expiry date computed from the coverage effective date
        /// and FinProjectionVU.
        /// </summary>
        public IColonne DateExpirationVU(DateTime dateEffectiveCouv, ICalculContext context)
        {
            IColonne colDateExpirationVU = Colonne.Creer(1, "DateExpirationVU");
            colDateExpirationVU.Elements.Add(_formules.DateExpirationVU(dateEffectiveCouv, context.Durees.FinProjectionVU));

            context.Tableau.ColonneElements.Add(colDateExpirationVU);

            return colDateExpirationVU;
        }

        /// <summary>
        /// Single-element column holding the end-of-premiums date computed from the effective date,
        /// FinPmtDesPrimesVU and NombreDeMoisVU.
        /// </summary>
        public IColonne DateFinPrimesVU(DateTime dateEffectiveCouv, ICalculContext context)
        {
            IColonne colDateFinPrimesVU = Colonne.Creer(1, "DateFinPrimesVU");
            colDateFinPrimesVU.Elements.Add(_formules.DateFinPrimesVU(dateEffectiveCouv, context.Durees.FinPmtDesPrimesVU,
                context.Durees.NombreDeMoisVU));

            context.Tableau.ColonneElements.Add(colDateFinPrimesVU);

            return colDateFinPrimesVU;
        }

        /// <summary>
        /// Yearly column of projection dates, element k coming from the effective date with offset
        /// k - 1; AnneeVU later parses these values as yyyyMMdd.
        /// </summary>
        public IColonne DateProjectionVU(DateTime dateEffectiveCouv, ICalculContext context)
        {
            var taille = Math.Min(context.Durees.FinProjectionVU, context.Durees.DureeSaisieCouverture);
            IColonne colDateProjectionVU = Colonne.Creer(taille, "DateProjectionVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                colDateProjectionVU.Elements.Add(_formules.DateProjectionVU(dateEffectiveCouv, compteur - 1));
            }

            context.Tableau.ColonneElements.Add(colDateProjectionVU);

            return colDateProjectionVU;
        }

        /// <summary>
        /// Monthly deduction to cover, shaped by the premium frequency: frequency 4 copies each
        /// monthly deduction, while frequency 1 puts the whole year's deduction on the first month
        /// of the year and 0 on the others.
        /// </summary>
        public IColonne DeductionCOIAComblerVU(int frequencePrime, IColonne colDeductionMensuelleCOICouvertureVU,
            ICalculContext context)
        {
            var taille = context.Durees.FinProjectionVU * 12;
            IColonne colDeductionCOIAComblerVU = Colonne.Creer("DeductionCOIAComblerVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                // Only frequencies 4 and 1 add an element; for any other value the loop adds
                // nothing and the column is appended to the table empty.
                switch (frequencePrime)
                {
                    case 4:
                        colDeductionCOIAComblerVU.Elements.Add(colDeductionMensuelleCOICouvertureVU.ObtenirElement(compteur));
                        break;
                    case 1:
                    {
                        // For month 1, mois1 is 12 * 0 + 1 = 1, equal to the month, so months 1 to
                        // 12 are summed; for month 12, mois1 is 13, not equal, so 0 is stored; for
                        // month 13, mois1 is 13 and months 13 to 24 are summed.
                        var mois1 = 12 * (compteur / 12) + 1;
                        var mois12 = compteur + 11;
                        var deductionCOIAComblerVU = default(decimal);
                        if (mois1 == compteur)
                        {
                            for (var moisCroissant = mois1; moisCroissant <= mois12; moisCroissant++)
                            {
                                deductionCOIAComblerVU +=
                                    colDeductionMensuelleCOICouvertureVU.ObtenirElement(moisCroissant);
                            }
                        }

                        colDeductionCOIAComblerVU.Elements.Add(deductionCOIAComblerVU);
                        break;
                    }
                }
            }

            context.Tableau.ColonneElements.Add(colDeductionCOIAComblerVU);

            return colDeductionCOIAComblerVU;
        }

        /// <summary>
        /// Monthly copy of the coverage COI deduction over the coverage-capped length, stored under
        /// the life-insurance name.
        /// </summary>
        public IColonne DeductionMensuelleCOIAssVieVU(IColonne colDeductionMensuelleCOICouverture,
            ICalculContext context)
        {
            var taille = Math.Min(context.Durees.FinProjectionVU, context.Durees.DureeSaisieCouverture) * 12;
            IColonne colDeductionMensuelleCOIAssVieVU = Colonne.Creer("DeductionMensuelleCOIAssVieVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                colDeductionMensuelleCOIAssVieVU.Elements.Add(colDeductionMensuelleCOICouverture.ObtenirElement(compteur));
            }

            context.Tableau.ColonneElements.Add(colDeductionMensuelleCOIAssVieVU);

            return colDeductionMensuelleCOIAssVieVU;
        }

        /// <summary>
        /// First-year-only (twelve months) deduction used for the commission, combining the monthly
        /// COI with the monthly surcharge meant for the commission.
        /// </summary>
        public IColonne DeductionMensuelleCOICouverturePourCommissionVU(IColonne colDeductionMensuelleCOIVU,
            IColonne colDeductionMensuelleSurprimePourCommissionVU, ICalculContext context)
        {
            var taille = 12;
            IColonne colDeductionMensuelleCOICouverturePourCommissionVU =
                Colonne.Creer("DeductionMensuelleCOICouverturePourCommissionVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                var deductionMensuelleCOICouverturePourCommissionVU =
                    _formules.DeductionMensuelleCOICouverturePourCommissionVU(
                        colDeductionMensuelleCOIVU.ObtenirElement(compteur),
                        colDeductionMensuelleSurprimePourCommissionVU.ObtenirElement(compteur));
                colDeductionMensuelleCOICouverturePourCommissionVU.Elements.Add(
                    deductionMensuelleCOICouverturePourCommissionVU);
            }

            context.Tableau.ColonneElements.Add(colDeductionMensuelleCOICouverturePourCommissionVU);

            return colDeductionMensuelleCOICouverturePourCommissionVU;
        }

        /// <summary>
        /// One yearly total: months 1 to 12 of the commission deduction column, which is exactly
        /// the span that column holds.
        /// </summary>
        public IColonne DeductionMensuelleCOICouverturePourCommissionVUCumulAnnuelParCouv(
            IColonne colDeductionMensuelleCOICouverturePourCommissionVU, ICalculContext context)
        {
            var taille = 1;
            IColonne colDeductionMensuelleCOICouverturePourCommissionVUCumulAnnuelParCouv =
                Colonne.Creer("DeductionMensuelleCOICouverturePourCommissionVUCumulAnnuelParCouv");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                var mois1 = 12 * (compteur - 1) + 1;
                var mois12 = 12 * compteur;
                decimal deductionMensuelleCOICouverturePourCommissionVUCumulAnnuelParCouv = 0;
                for (var moisCompteur = mois1; moisCompteur <= mois12; moisCompteur++)
                {
                    deductionMensuelleCOICouverturePourCommissionVUCumulAnnuelParCouv +=
                        colDeductionMensuelleCOICouverturePourCommissionVU.ObtenirElement(moisCompteur);
                }

                colDeductionMensuelleCOICouverturePourCommissionVUCumulAnnuelParCouv.Elements.Add(
                    deductionMensuelleCOICouverturePourCommissionVUCumulAnnuelParCouv);
            }

            context.Tableau.ColonneElements.Add(colDeductionMensuelleCOICouverturePourCommissionVUCumulAnnuelParCouv);

            return colDeductionMensuelleCOICouverturePourCommissionVUCumulAnnuelParCouv;
        }

        /// <summary>
        /// Monthly coverage COI deduction over the coverage-capped length, combining the COI and
        /// the surcharge deduction of the same month.
        /// </summary>
        public IColonne DeductionMensuelleCOICouvertureVU(IColonne colDeductionMensuelleCOIVU,
            IColonne colDeductionMensuelleSurprimeVU, ICalculContext context)
        {
            var taille = Math.Min(context.Durees.FinProjectionVU, context.Durees.DureeSaisieCouverture) * 12;
            IColonne colDeductionMensuelleCOICouvertureVU =
                Colonne.Creer("DeductionMensuelleCOICouvertureVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                colDeductionMensuelleCOICouvertureVU.Elements.Add(_formules.DeductionMensuelleCOICouvertureVU(colDeductionMensuelleCOIVU.ObtenirElement(compteur),
                    colDeductionMensuelleSurprimeVU.ObtenirElement(compteur)));
            }

            context.Tableau.ColonneElements.Add(colDeductionMensuelleCOICouvertureVU);

            return colDeductionMensuelleCOICouvertureVU;
        }

        /// <summary>
        /// Yearly totals of the monthly coverage COI deduction over FinProjectionIllustrationVU
        /// years.
        /// </summary>
        public IColonne DeductionMensuelleCOICouvertureVUCumulAnnuelParCouv(
            IColonne colDeductionMensuelleCOICouvertureVU, ICalculContext context)
        {
            var taille = context.Durees.FinProjectionIllustrationVU;
            IColonne colDeductionMensuelleCOICouvertureVUCumulAnnuelParCouv =
                Colonne.Creer("DeductionMensuelleCOICouvertureVUCumulAnnuelParCouv");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                var mois1 = 12 * (compteur - 1) + 1;
                var mois12 = 12 * compteur;
                decimal deductionMensuelleCOICouvertureVUCumulAnnuelParCouv = 0;
                for (var moisCompteur = mois1; moisCompteur <= mois12; moisCompteur++)
                {
                    deductionMensuelleCOICouvertureVUCumulAnnuelParCouv +=
                        colDeductionMensuelleCOICouvertureVU.ObtenirElement(moisCompteur);
                }

                colDeductionMensuelleCOICouvertureVUCumulAnnuelParCouv.Elements.Add(
                    deductionMensuelleCOICouvertureVUCumulAnnuelParCouv);
            }

            context.Tableau.ColonneElements.Add(colDeductionMensuelleCOICouvertureVUCumulAnnuelParCouv);

            return colDeductionMensuelleCOICouvertureVUCumulAnnuelParCouv;
        }

        /// <summary>
        /// Monthly COI deduction: every month of a year uses the annual cost stored at that year's
        /// first month, scaled by the modal factor in the formula.
        /// </summary>
        public IColonne DeductionMensuelleCOIVU(IColonne colCoutAssuranceAnnuelVU, decimal facteurModal,
            ICalculContext context)
        {
            var taille = Math.Min(context.Durees.FinProjectionVU, context.Durees.DureeSaisieCouverture) * 12;
            IColonne colDeductionMensuelleCOIVU = Colonne.Creer("DeductionMensuelleCOIVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                // 12 * ((month - 1) / 12) + 1 maps a month to its year's first month with integer
                // division: months 1 to 12 map to 1, month 14 maps to 13, month 24 maps to 13 and
                // month 25 maps to 25.
                colDeductionMensuelleCOIVU.Elements.Add(_formules.DeductionMensuelleCOIVU(
                    colCoutAssuranceAnnuelVU.ObtenirElement(12 * ((compteur - 1) / 12) + 1), facteurModal));
            }

            context.Tableau.ColonneElements.Add(colDeductionMensuelleCOIVU);

            return colDeductionMensuelleCOIVU;
        }

        /// <summary>
        /// Monthly permanent surcharge deduction, each month using the annual permanent surcharge
        /// at its year's first month and the modal factor.
        /// </summary>
        public IColonne DeductionMensuelleSurprimePermVU(IColonne colSurprimePermAnVU, decimal facteurModal,
            ICalculContext context)
        {
            var taille = Math.Min(context.Durees.FinProjectionVU, context.Durees.DureeSaisieCouverture) * 12;
            IColonne colDeductionMensuelleSurprimePermVU = Colonne.Creer("DeductionMensuelleSurprimePermVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                colDeductionMensuelleSurprimePermVU.Elements.Add(_formules.DeductionMensuelleSurprimePermVU(
                    colSurprimePermAnVU.ObtenirElement(12 * ((compteur - 1) / 12) + 1), facteurModal));
            }

            context.Tableau.ColonneElements.Add(colDeductionMensuelleSurprimePermVU);

            return colDeductionMensuelleSurprimePermVU;
        }

        /// <summary>
        /// First-year (twelve-month) temporary surcharge deduction for the commission, with the
        /// inclusion flag passed to the formula.
        /// </summary>
        public IColonne DeductionMensuelleSurprimeTempPourCommissionVU(IColonne colSurprimeTempAnVU,
            decimal facteurModal, int inclusionCalculCommissionVU, ICalculContext context)
        {
            var taille = 12;
            IColonne colDeductionMensuelleSurprimeTempVUPourCommission =
                Colonne.Creer("DeductionMensuelleSurprimeTempPourCommissionVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                // For months 1 to 12 the year-start index always works out to 1, so every month
                // reads the first annual temporary surcharge.
                var deductionMensuelleSurprimeTempVUPourCommission =
                    _formules.DeductionMensuelleSurprimeTempPourCommissionVU(
                        colSurprimeTempAnVU.ObtenirElement(12 * ((compteur - 1) / 12) + 1), facteurModal,
                        inclusionCalculCommissionVU);
                colDeductionMensuelleSurprimeTempVUPourCommission.Elements.Add(
                    deductionMensuelleSurprimeTempVUPourCommission);
            }

            context.Tableau.ColonneElements.Add(colDeductionMensuelleSurprimeTempVUPourCommission);

            return colDeductionMensuelleSurprimeTempVUPourCommission;
        }

        /// <summary>
        /// Monthly temporary surcharge deduction over the coverage-capped length, each month
        /// reading its year's first annual value.
        /// </summary>
        public IColonne DeductionMensuelleSurprimeTempVU(IColonne colSurprimeTempAnVU, decimal facteurModal,
            ICalculContext context)
        {
            var taille = Math.Min(context.Durees.FinProjectionVU, context.Durees.DureeSaisieCouverture) * 12;
            IColonne colDeductionMensuelleSurprimeTempVU = Colonne.Creer("DeductionMensuelleSurprimeTempVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                colDeductionMensuelleSurprimeTempVU.Elements.Add(_formules.DeductionMensuelleSurprimeTempVU(
                    colSurprimeTempAnVU.ObtenirElement(12 * ((compteur - 1) / 12) + 1), facteurModal));
            }

            context.Tableau.ColonneElements.Add(colDeductionMensuelleSurprimeTempVU);

            return colDeductionMensuelleSurprimeTempVU;
        }

        /// <summary>
        /// First-year (twelve-month) total surcharge deduction for the commission, combining the
        /// permanent and the commission temporary deductions of each month.
        /// </summary>
        public IColonne DeductionMensuelleSurprimePourCommissionVU(IColonne colDeductionMensuelleSurprimePermVU,
            IColonne colDeductionMensuelleSurprimeTempPourCommissionVU, ICalculContext context)
        {
            var taille = 12;
            IColonne colDeductionMensuelleSurprimePourCommissionVU =
                Colonne.Creer("DeductionMensuelleSurprimePourCommissionVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                var deductionMensuelleSurprimePourCommissionVU =
                    _formules.DeductionMensuelleSurprimePourCommissionVU(
                        colDeductionMensuelleSurprimePermVU.ObtenirElement(compteur),
                        colDeductionMensuelleSurprimeTempPourCommissionVU.ObtenirElement(compteur));
                colDeductionMensuelleSurprimePourCommissionVU.Elements.Add(
                    deductionMensuelleSurprimePourCommissionVU);
            }

            context.Tableau.ColonneElements.Add(colDeductionMensuelleSurprimePourCommissionVU);

            return colDeductionMensuelleSurprimePourCommissionVU;
        }

        /// <summary>
        /// Monthly total surcharge deduction, combining the permanent and temporary deductions of
        /// the same month.
        /// </summary>
        public IColonne DeductionMensuelleSurprimeVU(IColonne colDeductionMensuelleSurprimePermVU,
            IColonne colDeductionMensuelleSurprimeTempVU, ICalculContext context)
        {
            var taille = Math.Min(context.Durees.FinProjectionVU, context.Durees.DureeSaisieCouverture) * 12;
            IColonne colDeductionMensuelleSurprimeVU = Colonne.Creer("DeductionMensuelleSurprimeVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                colDeductionMensuelleSurprimeVU.Elements.Add(_formules.DeductionMensuelleSurprimeVU(
                    colDeductionMensuelleSurprimePermVU.ObtenirElement(compteur),
                    colDeductionMensuelleSurprimeTempVU.ObtenirElement(compteur)));
            }

            context.Tableau.ColonneElements.Add(colDeductionMensuelleSurprimeVU);

            return colDeductionMensuelleSurprimeVU;
        }

        /// <summary>
        /// Yearly totals of the monthly surcharge deduction, each year summing its twelve months.
        /// </summary>
        public IColonne DeductionMensuelleSurprimeVUCumulAnnuelParCouv(IColonne colDeductionMensuelleSurprimeVU,
            ICalculContext context)
        {
            var taille = context.Durees.FinProjectionIllustrationVU;
            IColonne colDeductionMensuelleSurprimeVUCumulAnnuelParCouv =
                Colonne.Creer("DeductionMensuelleSurprimeVUCumulAnnuelParCouv");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                var mois1 = 12 * (compteur - 1) + 1;
                var mois12 = 12 * compteur;
                decimal deductionMensuelleSurprimeVUCumulAnnuelParCouv = 0;
                for (var moisCompteur = mois1; moisCompteur <= mois12; moisCompteur++)
                {
                    deductionMensuelleSurprimeVUCumulAnnuelParCouv +=
                        colDeductionMensuelleSurprimeVU.ObtenirElement(moisCompteur);
                }

                colDeductionMensuelleSurprimeVUCumulAnnuelParCouv.Elements.Add(
                    deductionMensuelleSurprimeVUCumulAnnuelParCouv);
            }

            context.Tableau.ColonneElements.Add(colDeductionMensuelleSurprimeVUCumulAnnuelParCouv);

            return colDeductionMensuelleSurprimeVUCumulAnnuelParCouv;
        }

        /// <summary>
        /// Yearly column of policy year numbers 1, 2, …, up to the coverage-capped length.
        /// </summary>
        public IColonne DureeVU(ICalculContext context)
        {
            var taille = Math.Min(context.Durees.FinProjectionVU, context.Durees.DureeSaisieCouverture);
            IColonne colDureeVU = Colonne.Creer("DureeVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                colDureeVU.Elements.Add(compteur);
            }

            context.Tableau.ColonneElements.Add(colDureeVU);

            return colDureeVU;
        }

        /// <summary>
        /// Monthly MNAR amount computed only at year-start months inside the same coverage window
        /// as CNAPVU, from the insured amount and the theoretical reserve of that month; every
        /// other month holds 0.
        /// </summary>
        public IColonne MNARVU(IColonne colMontantAssuranceVU, IColonne colReserveTheoriqueVU,
            ICalculContext context)
        {
            var taille = context.Durees.FinProjectionVU * 12;
            IColonne colMNARVU = Colonne.Creer("MNARVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                decimal valeurMNARVU;
                valeurMNARVU = 0;
                // With DureeSaisieCouverture 5 the bound is 72, so months 1, 13, 25, 37, 49 and 61
                // are computed; month 73 and later stay 0.
                if ((1 + context.Durees.DureeSaisieCouverture) * 12 > compteur && compteur % 12 == 1)
                {
                    valeurMNARVU = _formules.MNARVU(colMontantAssuranceVU.ObtenirElement(compteur),
                        colReserveTheoriqueVU.ObtenirElement(compteur));
                }

                colMNARVU.Elements.Add(valeurMNARVU);
            }

            context.Tableau.ColonneElements.Add(colMNARVU);

            return colMNARVU;
        }

        /// <summary>
        /// Fixed monthly column of 97 elements, eight years plus one month, with a value only at
        /// year starts.
        /// </summary>
        public IColonne MomentInterpolationVU(ICalculContext context)
        {
            // Month 97 is the year start 12 * 8 + 1; ReserveTheoriqueVU reads this column at year
            // starts up to month 97 and no further, and ReserveTheoriqueInterpolationVU reads
            // month 97 of the TX columns.
            var taille = 12 * 8 + 1;
            IColonne colInterpolationVU = Colonne.Creer("MomentInterpolationVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                if (compteur % 12 == 1)
                {
                    // Year-start months pass their offset in months, so months 1, 13, …, 97 give
                    // the formula 0, 12, …, 96.
                    colInterpolationVU.Elements.Add(_formules.MomentInterpolationVU(compteur - 1));
                }
                else
                {
                    colInterpolationVU.Elements.Add(0);
                }
            }

            context.Tableau.ColonneElements.Add(colInterpolationVU);

            return colInterpolationVU;
        }

        /// <summary>
        /// Monthly insured amount over the coverage-capped length, using the same formula result
        /// from the coverage amount for every month.
        /// </summary>
        public IColonne MontantAssuranceVU(decimal montantCouverture, ICalculContext context)
        {
            var taille = Math.Min(context.Durees.FinProjectionVU, context.Durees.DureeSaisieCouverture) * 12;
            IColonne colMontantAssuranceVU = Colonne.Creer("MontantAssuranceVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                colMontantAssuranceVU.Elements.Add(_formules.MontantAssuranceVU(montantCouverture));
            }

            context.Tableau.ColonneElements.Add(colMontantAssuranceVU);

            return colMontantAssuranceVU;
        }

        /// <summary>
        /// Yearly column that takes the insured amount at each year's first month rather than
        /// summing the year.
        /// </summary>
        public IColonne MontantAssuranceVUCumulAnnuelParCouv(IColonne colMontantAssuranceVU, ICalculContext context)
        {
            var taille = context.Durees.FinProjectionIllustrationVU;
            IColonne colMontantAssuranceVUCumulAnnuelParCouv = Colonne.Creer("MontantAssuranceVUCumulAnnuelParCouv");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                // Year 1 reads month 1, year 2 reads month 13 and year 3 reads month 25.
                colMontantAssuranceVUCumulAnnuelParCouv.Elements.Add(
                    colMontantAssuranceVU.ObtenirElement((compteur - 1) * 12 + 1));
            }

            context.Tableau.ColonneElements.Add(colMontantAssuranceVUCumulAnnuelParCouv);

            return colMontantAssuranceVUCumulAnnuelParCouv;
        }

        /// <summary>
        /// Monthly life insurance amount over the coverage-capped length, each element produced by
        /// the formula from the coverage amount.
        /// </summary>
        public IColonne MontantAssuranceVieVU(decimal montantCouverture, ICalculContext context)
        {
            var taille = Math.Min(context.Durees.FinProjectionVU, context.Durees.DureeSaisieCouverture) * 12;
            IColonne colMontantAssuranceVieVU = Colonne.Creer("MontantAssuranceVieVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                colMontantAssuranceVieVU.Elements.Add(_formules.MontantAssuranceVieVU(montantCouverture));
            }

            context.Tableau.ColonneElements.Add(colMontantAssuranceVieVU);

            return colMontantAssuranceVieVU;
        }

        /// <summary>
        /// Monthly insured amount over the fiscal horizon, which runs one year beyond
        /// FinProjectionFiscaliteVU: with a value of 20 it holds 21 * 12 = 252 months.
        /// </summary>
        public IColonne MontantAssuranceFiscaliteVU(decimal montantCouverture, ICalculContext context)
        {
            // First() throws InvalidOperationException when the insured list is empty; only the
            // first insured drives these columns.
            var assure = context.Assures.First();
            var taille = (assure.FinProjectionFiscaliteVU + 1) * 12;
            IColonne colMontantAssuranceFiscaliteVU = Colonne.Creer("MontantAssuranceFiscaliteVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                colMontantAssuranceFiscaliteVU.Elements.Add(_formules.MontantAssuranceFiscaliteVU(montantCouverture));
            }

            context.Tableau.ColonneElements.Add(colMontantAssuranceFiscaliteVU);

            return colMontantAssuranceFiscaliteVU;
        }

        /// <summary>
        /// Monthly unit count, each month dividing out the insured amount of that month through the
        /// formula with the unit value.
        /// </summary>
        public IColonne NbrUniteVU(IColonne colMontantAssuranceVU, decimal valeurUnitaire, ICalculContext context)
        {
            var taille = Math.Min(context.Durees.FinProjectionVU, context.Durees.DureeSaisieCouverture) * 12;
            IColonne colNbrUniteVU = Colonne.Creer("NbrUniteVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                colNbrUniteVU.Elements.Add(_formules.NbrUniteVU(colMontantAssuranceVU.ObtenirElement(compteur), valeurUnitaire));
            }

            context.Tableau.ColonneElements.Add(colNbrUniteVU);

            return colNbrUniteVU;
        }

        /// <summary>
        /// Monthly premium adjustment percentage: 100 by default, replaced by the given percentage
        /// during the adjustment period.
        /// </summary>
        public IColonne PourcentageAjustementPrimeCouvVU(decimal pourcentageAjustementPrime, ICalculContext context)
        {
            var taille = context.Durees.FinProjectionVU * 12;
            IColonne colPourcentageAjustementPrimeCouvVU = Colonne.Creer("PourcentageAjustementPrimeCouvVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                decimal pourcentage = 100;
                // With DureeAjustementPrime 3 the given percentage covers months 1 to 36 and month
                // 37 onward returns to 100; a duration of 0 leaves every month at 100.
                if (compteur <= context.Durees.DureeAjustementPrime * 12)
                {
                    pourcentage = pourcentageAjustementPrime;
                }

                colPourcentageAjustementPrimeCouvVU.Elements.Add(pourcentage);
            }

            context.Tableau.ColonneElements.Add(colPourcentageAjustementPrimeCouvVU);

            return colPourcentageAjustementPrimeCouvVU;
        }

        /// <summary>
        /// Monthly survival factor over the fiscal horizon: 1 at month 1, the formula on the same
        /// month's QxVU at each later year start, and 0 elsewhere.
        /// </summary>
        public IColonne PxVU(IColonne colQxVU, ICalculContext context)
        {
            var assure = context.Assures.First();
            var taille = (assure.FinProjectionFiscaliteVU + 1) * 12;
            IColonne colPxVU = Colonne.Creer("PxVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                if (compteur == 1)
                {
                    colPxVU.Elements.Add(1);
                }
                else if (compteur % 12 == 1)
                {
                    colPxVU.Elements.Add(_formules.PxVU(colQxVU.ObtenirElement(compteur)));
                }
                else
                {
                    colPxVU.Elements.Add(0);
                }

            }

            context.Tableau.ColonneElements.Add(colPxVU);

            return colPxVU;
        }

        /// <summary>
        /// Monthly base mortality column over the fiscal horizon: 0 at month 1 and between year
        /// starts, and at each later year start a value from the insured's mortality vector with
        /// the two unit values.
        /// </summary>
        public IColonne QxICA8692VU(decimal valeurUniteTaux, decimal valeurUnitaire,
            ICalculContext context)
        {
            var assure = context.Assures.First();
            var taille = (assure.FinProjectionFiscaliteVU + 1) * 12;
            IColonne colQxICA8692VU = Colonne.Creer("QxICA8692VU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                if (compteur == 1)
                {
                    colQxICA8692VU.Elements.Add(0);
                }
                else if (compteur % 12 == 1)
                {
                    // The insured's vector is read one year back, so month 13 uses vector element
                    // 1 and month 25 uses element 13.
                    colQxICA8692VU.Elements.Add(_formules.QxICA8692VU(assure.VecteurQxVU.ObtenirElement(compteur - 12),
                        valeurUniteTaux,
                        valeurUnitaire));
                }
                else
                {
                    colQxICA8692VU.Elements.Add(0);
                }
            }

            context.Tableau.ColonneElements.Add(colQxICA8692VU);

            return colQxICA8692VU;
        }

        /// <summary>
        /// Monthly mortality including surcharges: 0 at month 1 and between year starts, computed
        /// at each later year start.
        /// </summary>
        public IColonne QxVU(IColonne colQxICA8692, IColonne colTauxSurprimeTemporaireVU,
            ICalculContext context)
        {
            var assure = context.Assures.First();
            var taille = (assure.FinProjectionFiscaliteVU + 1) * 12;
            IColonne colQxVU = Colonne.Creer("QxVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                if (compteur == 1)
                {
                    colQxVU.Elements.Add(0);
                }
                else if (compteur % 12 == 1)
                {
                    // Base mortality is taken at the same month, while the temporary surcharge
                    // rate is read one year back (month - 12).
                    colQxVU.Elements.Add(_formules.QxVU(
                        colQxICA8692.ObtenirElement(compteur),
                        assure.PourcentageSurprime,
                        colTauxSurprimeTemporaireVU.ObtenirElement(compteur - 12)));
                }
                else
                {
                    colQxVU.Elements.Add(0);
                }
            }

            context.Tableau.ColonneElements.Add(colQxVU);

            return colQxVU;
        }

        /// <summary>
        /// Single-element column combining the TXR and TXP values at month 1 and month 97; both TX
        /// columns must reach at least month 97.
        /// </summary>
        public IColonne ReserveTheoriqueInterpolationVU(IColonne colTXRVU, IColonne colTXPVU,
            ICalculContext context)
        {
            IColonne colReserveTheoriqueInterpolationVU = Colonne.Creer("ReserveTheoriqueInterpolationVU");
            colReserveTheoriqueInterpolationVU.Elements.Add(_formules.ReserveTheoriqueInterpolationVU(colTXRVU.ObtenirElement(97), colTXRVU.ObtenirElement(1), colTXPVU.ObtenirElement(1), colTXPVU.ObtenirElement(97)));

            context.Tableau.ColonneElements.Add(colReserveTheoriqueInterpolationVU);

            return colReserveTheoriqueInterpolationVU;
        }

        /// <summary>
        /// Monthly theoretical reserve over FinProjectionVU + 1 years, computed at year starts
        /// only, by interpolation up to month 97 and from the TX columns afterward.
        /// </summary>
        public IColonne ReserveTheoriqueVU(IColonne colMomentInterpolationVU, IColonne colReserveTheoriqueInterpolationVU, IColonne colTXRVU, IColonne colTXPVU,
            ICalculContext context)
        {
            var taille = (context.Durees.FinProjectionVU + 1) * 12;
            IColonne colReserveTheoriqueVU = Colonne.Creer("ReserveTheoriqueVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                decimal valeurReserveTheoriqueVU;
                valeurReserveTheoriqueVU = 0;
                // Months at or beyond (DureeSaisieCouverture + 1) * 12 stay 0, so with a coverage
                // of 10 years months 1 through 121 can receive a value.
                if ((context.Durees.DureeSaisieCouverture + 1) * 12 > compteur)
                {
                    // Up to month 97, the nine year starts 1 to 97, the reserve comes from the
                    // interpolation moment of the month and the single interpolated reserve; from
                    // month 109 on it is computed from the TXR and TXP values of the month
                    // together with those of month 1.
                    if (compteur <= 97)
                    {
                        if (compteur % 12 == 1)
                        {
                            valeurReserveTheoriqueVU =
                                _formules.ReserveTheoriqueVUJusqua97(
                                    colMomentInterpolationVU.ObtenirElement(compteur),
                                    colReserveTheoriqueInterpolationVU.ObtenirElement(1));
                        }
                    }
                    else
                    {
                        if (compteur % 12 == 1)
                        {
                            valeurReserveTheoriqueVU =
                                _formules.ReserveTheoriqueVUAPartir98(
                                    colTXRVU.ObtenirElement(compteur),
                                    colTXRVU.ObtenirElement(1), colTXPVU.ObtenirElement(1),
                                    colTXPVU.ObtenirElement(compteur));
                        }
                    }
                }

                colReserveTheoriqueVU.Elements.Add(valeurReserveTheoriqueVU);
            }

            context.Tableau.ColonneElements.Add(colReserveTheoriqueVU);

            return colReserveTheoriqueVU;
        }

        /// <summary>
        /// Monthly column of discounted benefit sums: month 1 holds the whole-horizon total and
        /// each later year start combines that total with the cumulative at the same month.
        /// </summary>
        public IColonne SommeVPCashFlowBeneficeVU(IColonne colVPCashFlowBeneficeCumulVU, ICalculContext context)
        {
            var taille = (context.Durees.FinProjectionVU + 1) * 12;
            var assure = context.Assures.First();
            // The total is the cumulative at the last year start of the fiscal horizon: with
            // FinProjectionFiscaliteVU 20 that is 12 * 21 - 11 = 241.
            var vpCashFlowBenefice0 = colVPCashFlowBeneficeCumulVU.ObtenirElement(12 * (assure.FinProjectionFiscaliteVU + 1) - 11);
            IColonne colSommeVPCashFlowBeneficeVU = Colonne.Creer("SommeVPCashFlowBeneficeVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                if (compteur == 1)
                {
                    colSommeVPCashFlowBeneficeVU.Elements.Add(vpCashFlowBenefice0);
                }
                else
                {
                    if (compteur % 12 == 1)
                    {
                        colSommeVPCashFlowBeneficeVU.Elements.Add(_formules.SommeVPCashFlowBeneficeVU(vpCashFlowBenefice0, colVPCashFlowBeneficeCumulVU.ObtenirElement(compteur)));
                    }
                    else
                    {
                        colSommeVPCashFlowBeneficeVU.Elements.Add(0);
                    }
                }
            }

            context.Tableau.ColonneElements.Add(colSommeVPCashFlowBeneficeVU);

            return colSommeVPCashFlowBeneficeVU;
        }

        /// <summary>
        /// Monthly column of discounted premium sums: month 1 holds the total premium cumulative
        /// and each later year start combines it with the cumulative one year back.
        /// </summary>
        public IColonne SommeVPCashFlowPrimeVU(IColonne colVPCashFlowPrimeCumulVU, ICalculContext context)
        {
            var taille = (context.Durees.FinProjectionVU + 1) * 12;
            // The total is the last year start of the premium cumulative: with FinProjectionVU 10
            // it is month 10 * 12 - 11 = 109.
            var vpCashFlowPrime0 = colVPCashFlowPrimeCumulVU.ObtenirElement(context.Durees.FinProjectionVU * 12 - 11);
            IColonne colSommeVPCashFlowPrimeVU = Colonne.Creer("SommeVPCashFlowPrimeVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                if (compteur == 1)
                {
                    colSommeVPCashFlowPrimeVU.Elements.Add(vpCashFlowPrime0);
                }
                else
                {
                    if (compteur % 12 == 1)
                    {
                        // Month 13 passes cumulative element 1, month 25 passes element 13, and so
                        // on.
                        colSommeVPCashFlowPrimeVU.Elements.Add(_formules.SommeVPCashFlowPrimeVU(vpCashFlowPrime0,
                            colVPCashFlowPrimeCumulVU.ObtenirElement(compteur - 12)));
                    }
                    else
                    {
                        colSommeVPCashFlowPrimeVU.Elements.Add(0);
                    }
                }
            }

            context.Tableau.ColonneElements.Add(colSommeVPCashFlowPrimeVU);

            return colSommeVPCashFlowPrimeVU;
        }

        /// <summary>
        /// Monthly total annual surcharge combining the permanent and temporary annual surcharges
        /// of the same month.
        /// </summary>
        public IColonne SurprimeAnnuelleTotaleVU(IColonne colSurprimePermAnVU, IColonne colSurprimeTempAnVU,
            ICalculContext context)
        {
            var taille = Math.Min(context.Durees.FinProjectionVU, context.Durees.DureeSaisieCouverture) * 12;
            IColonne colSurprimeAnnuelleTotaleVU = Colonne.Creer("SurprimeAnnuelleTotaleVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                colSurprimeAnnuelleTotaleVU.Elements.Add(_formules.SurprimeAnnuelleTotaleVU(colSurprimePermAnVU.ObtenirElement(compteur),
                    colSurprimeTempAnVU.ObtenirElement(compteur)));
            }

            context.Tableau.ColonneElements.Add(colSurprimeAnnuelleTotaleVU);

            return colSurprimeAnnuelleTotaleVU;
        }

        /// <summary>
        /// Monthly permanent annual surcharge from the month's surcharge rate, unit count and
        /// adjustment percentage, with the first insured's surcharge percentage and the unit rate
        /// value.
        /// </summary>
        public IColonne SurprimePermAnVU(IColonne colTauxDeSurprimeVU, decimal valeurUniteTaux,
            IColonne colNbrUniteVU,
            IColonne colPourcentageAjustementPrimeCouvVU, ICalculContext context)
        {
            var taille = Math.Min(context.Durees.FinProjectionVU, context.Durees.DureeSaisieCouverture) * 12;
            var assure = context.Assures.First();
            IColonne colSurprimePermanenteAnVU = Colonne.Creer("SurprimePermAnVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                colSurprimePermanenteAnVU.Elements.Add(_formules.SurprimePermAnVU(colTauxDeSurprimeVU.ObtenirElement(compteur),
                    valeurUniteTaux, assure.PourcentageSurprime, colNbrUniteVU.ObtenirElement(compteur),
                    colPourcentageAjustementPrimeCouvVU.ObtenirElement(compteur)));
            }

            context.Tableau.ColonneElements.Add(colSurprimePermanenteAnVU);

            return colSurprimePermanenteAnVU;
        }

        /// <summary>
        /// Monthly temporary annual surcharge computed from the temporary rate and unit count of
        /// the same month.
        /// </summary>
        public IColonne SurprimeTempAnVU(IColonne colTauxSurprimeTemporaireVU, IColonne colNbrUniteVU,
            ICalculContext context)
        {
            var taille = Math.Min(context.Durees.FinProjectionVU, context.Durees.DureeSaisieCouverture) * 12;
            IColonne colSurprimeTempAnVU = Colonne.Creer("SurprimeTempAnVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                colSurprimeTempAnVU.Elements.Add(_formules.SurprimeTempAnVU(colTauxSurprimeTemporaireVU.ObtenirElement(compteur),
                    colNbrUniteVU.ObtenirElement(compteur)));
            }

            context.Tableau.ColonneElements.Add(colSurprimeTempAnVU);

            return colSurprimeTempAnVU;
        }

        /// <summary>
        /// Monthly premium rates over FinProjectionDesTauxVU years, copied from the first insured's
        /// rate vector at year starts only; other months are 0.
        /// </summary>
        public IColonne TauxDePrimeVU(ICalculContext context)
        {
            var taille = context.Durees.FinProjectionDesTauxVU * 12;
            var assure = context.Assures.First();
            IColonne colTauxDePrimeVU = Colonne.Creer("TauxDePrimeVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                decimal valeur;
                valeur = 0;
                if (compteur % 12 == 1)
                {
                    // The insured's vector is read at the same monthly position, so it is expected
                    // to be laid out monthly with values at year starts.
                    valeur = assure.TauxDePrimeAssureVU.ObtenirElement(compteur);
                }

                colTauxDePrimeVU.Elements.Add(valeur);
            }

            context.Tableau.ColonneElements.Add(colTauxDePrimeVU);

            return colTauxDePrimeVU;
        }

        /// <summary>
        /// Monthly surcharge rate combining the non-reduced and reduced rates of the same month
        /// over FinProjectionDesTauxVU years.
        /// </summary>
        public IColonne TauxDeSurprimeVU(IColonne colTauxDeSurprimeNonAllegeVU, IColonne colTauxDeSuprimeAllegeVU,
            ICalculContext context)
        {
            var taille = context.Durees.FinProjectionDesTauxVU * 12;
            IColonne colTauxDeSurprimeVU = Colonne.Creer("TauxDeSurprimeVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                colTauxDeSurprimeVU.Elements.Add(_formules.TauxDeSurprimeVU(colTauxDeSurprimeNonAllegeVU.ObtenirElement(compteur),
                    colTauxDeSuprimeAllegeVU.ObtenirElement(compteur)));
            }

            context.Tableau.ColonneElements.Add(colTauxDeSurprimeVU);

            return colTauxDeSurprimeVU;
        }

        /// <summary>
        /// Monthly reduced surcharge rates copied from the first insured's vector at year starts, 0
        /// elsewhere.
        /// </summary>
        public IColonne TauxDeSurprimeAllegeVU(ICalculContext context)
        {
            var taille = context.Durees.FinProjectionDesTauxVU * 12;
            var assure = context.Assures.First();
            IColonne colTauxDeSurprimeAllegeVU = Colonne.Creer("TauxDeSurprimeAllegeVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                decimal valeur;
                valeur = 0;
                if (compteur % 12 == 1)
                {
                    valeur = assure.TauxDeSurprimeAllegeAssureVU.ObtenirElement(compteur);
                }

                colTauxDeSurprimeAllegeVU.Elements.Add(valeur);
            }

            context.Tableau.ColonneElements.Add(colTauxDeSurprimeAllegeVU);

            return colTauxDeSurprimeAllegeVU;
        }

        /// <summary>
        /// Monthly non-reduced surcharge rate derived month by month from the premium rate column.
        /// </summary>
        public IColonne TauxDeSurprimeNonAllegeVU(IColonne colTauxDePrimeVU, ICalculContext context)
        {
            var taille = context.Durees.FinProjectionDesTauxVU * 12;
            IColonne colTauxDeSurprimeNonAllegeVU = Colonne.Creer("TauxDeSurprimeNonAllegeVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                colTauxDeSurprimeNonAllegeVU.Elements.Add(_formules.TauxDeSurprimeNonAllegeVU(colTauxDePrimeVU.ObtenirElement(compteur)));
            }

            context.Tableau.ColonneElements.Add(colTauxDeSurprimeNonAllegeVU);

            return colTauxDeSurprimeNonAllegeVU;
        }

        /// <summary>
        /// Monthly reserve rate over FinProjectionVU + 1 years, computed at year starts from the
        /// theoretical reserve and the fiscal insured amount of the month, 0 between.
        /// </summary>
        public IColonne TauxReserveCouvertureVU(IColonne colReserveTheoriqueVU, IColonne colMontantAssuranceFiscaliteVU,
            ICalculContext context)
        {
            var taille = (context.Durees.FinProjectionVU + 1) * 12;
            IColonne colTauxReserveCouverture = Colonne.Creer("TauxReserveCouvertureVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                decimal valeur;
                valeur = 0;
                if (compteur % 12 == 1)
                {
                    valeur = _formules.TauxReserveCouvertureVU(colReserveTheoriqueVU.ObtenirElement(compteur),
                        colMontantAssuranceFiscaliteVU.ObtenirElement(compteur));
                }

                colTauxReserveCouverture.Elements.Add(valeur);
            }

            context.Tableau.ColonneElements.Add(colTauxReserveCouverture);

            return colTauxReserveCouverture;
        }

        /// <summary>
        /// Monthly temporary surcharge rate over the shorter of the premium-payment period and the
        /// insured's temporary surcharge duration.
        /// </summary>
        public IColonne TauxSurprimeTemporaireVU(ICalculContext context)
        {
            var assure = context.Assures.First();
            // With FinPmtDesPrimesVU 20 and DureeSurprimeTemporaire 5 the column spans 60 months,
            // year starts 1, 13, 25, 37 and 49 holding the rate.
            var taille = Math.Min(context.Durees.FinPmtDesPrimesVU, assure.DureeSurprimeTemporaire) * 12;
            IColonne colTauxSurprimeTemporaireVU = Colonne.Creer("TauxSurprimeTemporaireVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                decimal valeur;
                valeur = 0;
                if (compteur % 12 == 1)
                {
                    valeur = _formules.TauxSurprimeTemporaireVU(assure.MontantSurprimeTemporaire);
                }

                colTauxSurprimeTemporaireVU.Elements.Add(valeur);
            }

            context.Tableau.ColonneElements.Add(colTauxSurprimeTemporaireVU);

            return colTauxSurprimeTemporaireVU;
        }

        /// <summary>
        /// Monthly cumulative survival over the fiscal horizon: 1 at month 1, and each later year
        /// start combines the previous year start's value with the survival factor of the month.
        /// </summary>
        public IColonne tPxVU(IColonne colPxVU, ICalculContext context)
        {
            var assure = context.Assures.First();
            var taille = (assure.FinProjectionFiscaliteVU + 1) * 12;
            IColonne coltPxVU = Colonne.Creer("tPxVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                if (compteur == 1)
                {
                    coltPxVU.Elements.Add(1);
                }
                else if (compteur % 12 == 1)
                {
                    // Month 13 uses its own element 1 and PxVU element 13; the ascending loop
                    // ensures the element twelve positions back is already present.
                    coltPxVU.Elements.Add(_formules.tPxVU(coltPxVU.ObtenirElement(compteur - 12), colPxVU.ObtenirElement(compteur)));
                }
                else
                {
                    coltPxVU.Elements.Add(0);
                }

            }

            context.Tableau.ColonneElements.Add(coltPxVU);

            return coltPxVU;
        }

        /// <summary>
        /// Monthly TXP value over FinProjectionVU + 1 years: 0 wherever cumulative survival at the
        /// month is 0, and otherwise computed at year starts from the premium sum, survival and
        /// discount factor.
        /// </summary>
        public IColonne TXPVU(IColonne colSommeVPCashFlowPrimeVU, IColonne coltPxVU, IColonne colvVU,
            ICalculContext context)
        {
            var taille = (context.Durees.FinProjectionVU + 1) * 12;
            IColonne colTXPVU = Colonne.Creer("TXPVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                // Because tPxVU holds 0 between year starts, this test alone sends those months to
                // 0 as well.
                if (coltPxVU.ObtenirElement(compteur) == 0)
                {
                    colTXPVU.Elements.Add(0);
                }
                else
                {
                    if (compteur % 12 == 1)
                    {
                        colTXPVU.Elements.Add(_formules.TXPVU(colSommeVPCashFlowPrimeVU.ObtenirElement(compteur), coltPxVU.ObtenirElement(compteur),
                            colvVU.ObtenirElement(compteur)));
                    }
                    else
                    {
                        colTXPVU.Elements.Add(0);
                    }
                }
            }

            context.Tableau.ColonneElements.Add(colTXPVU);

            return colTXPVU;
        }

        /// <summary>
        /// Monthly TXR value: a year start whose cumulative survival is 0 takes the fiscal insured
        /// amount instead, other year starts use the formula, and the months between hold 0.
        /// </summary>
        public IColonne TXRVU(IColonne colMontantAssuranceFiscaliteVU, IColonne colSommeVPCashFlowBeneficeVU,
            IColonne coltPxVU, IColonne colvVU, ICalculContext context)
        {
            var taille = (context.Durees.FinProjectionVU + 1) * 12;
            IColonne colTXRVU = Colonne.Creer("TXRVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                // The year-start condition is needed here because the months between also have
                // zero survival and must stay 0 rather than copy the insured amount.
                if (coltPxVU.ObtenirElement(compteur) == 0 &&
                    compteur % 12 == 1)
                {
                    colTXRVU.Elements.Add(colMontantAssuranceFiscaliteVU.ObtenirElement(compteur));
                }
                else
                {
                    if (compteur % 12 == 1)
                    {
                        colTXRVU.Elements.Add(_formules.TXRVU(colSommeVPCashFlowBeneficeVU.ObtenirElement(compteur), coltPxVU.ObtenirElement(compteur),
                            colvVU.ObtenirElement(compteur)));
                    }
                    else
                    {
                        colTXRVU.Elements.Add(0);
                    }
                }
            }

            context.Tableau.ColonneElements.Add(colTXRVU);

            return colTXRVU;
        }

        /// <summary>
        /// Monthly accumulated value of the coverage COI deduction, each month passing its
        /// deduction, its rate from the list and its own month number to the formula.
        /// </summary>
        public IColonne ValeurCumuleeDeductionCOICouvertureVU(IColonne colDeductionMensuelleCOICouvertureVU,
            List<decimal> tauxRendementPrimeMaxVU, ICalculContext context)
        {
            var taille = context.Durees.FinProjectionVU * 12;
            IColonne colValeurCumuleeDeductionCOICouvertureVU =
                Colonne.Creer("ValeurCumuleeDeductionCOICouvertureVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                colValeurCumuleeDeductionCOICouvertureVU.Elements.Add(_formules.ValeurCumuleeDeductionCOICouvertureVU(colDeductionMensuelleCOICouvertureVU.ObtenirElement(compteur),
                    tauxRendementPrimeMaxVU.ObtenirElement(compteur), compteur));
            }

            context.Tableau.ColonneElements.Add(colValeurCumuleeDeductionCOICouvertureVU);

            return colValeurCumuleeDeductionCOICouvertureVU;
        }

        /// <summary>
        /// Yearly totals over FinProjectionVU years of the accumulated monthly deduction values,
        /// summing months 12(k - 1) + 1 to 12k for year k.
        /// </summary>
        public IColonne ValeurCumuleeAnnuelleDeductionCOICouvertureVU(
            IColonne colValeurCumuleeDeductionCOICouvertureVU, ICalculContext context)
        {
            var taille = context.Durees.FinProjectionVU;
            IColonne colValeurCumuleeAnnuelleDeductionCOICouvertureVU =
                Colonne.Creer("ValeurCumuleeAnnuelleDeductionCOICouvertureVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                var mois1 = 12 * (compteur - 1) + 1;
                var mois12 = 12 * compteur;
                decimal valeurCumuleeAnnuelleDeductionCOICouvertureVU = 0;
                for (var moisCompteur = mois1; moisCompteur <= mois12; moisCompteur++)
                {
                    valeurCumuleeAnnuelleDeductionCOICouvertureVU +=
                        colValeurCumuleeDeductionCOICouvertureVU.ObtenirElement(moisCompteur);
                }

                colValeurCumuleeAnnuelleDeductionCOICouvertureVU.Elements.Add(
                    valeurCumuleeAnnuelleDeductionCOICouvertureVU);
            }

            context.Tableau.ColonneElements.Add(colValeurCumuleeAnnuelleDeductionCOICouvertureVU);

            return colValeurCumuleeAnnuelleDeductionCOICouvertureVU;
        }

        /// <summary>
        /// Monthly discounted benefit flow over the fiscal horizon: 0 at month 1 and between year
        /// starts, and at each later year start a value from that month's fiscal amount, discount
        /// factor and mortality plus the survival one year back.
        /// </summary>
        public IColonne VPCashFlowBeneficeVU(IColonne colMontantAssuranceFiscaliteVU, IColonne colvVU,
            IColonne coltPxVU, IColonne colQxVU,
            decimal tauxInteretVU, ICalculContext context)
        {
            var assure = context.Assures.First();
            var taille = (assure.FinProjectionFiscaliteVU + 1) * 12;
            IColonne colVPCashFlowBeneficeVU = Colonne.Creer("VPCashFlowBeneficeVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                if (compteur == 1)
                {
                    colVPCashFlowBeneficeVU.Elements.Add(0);
                }
                else
                {
                    if (compteur % 12 == 1)
                    {
                        colVPCashFlowBeneficeVU.Elements.Add(_formules.VPCashFlowBeneficeVU(colMontantAssuranceFiscaliteVU.ObtenirElement(compteur),
                            colvVU.ObtenirElement(compteur), coltPxVU.ObtenirElement(compteur - 12),
                            colQxVU.ObtenirElement(compteur),
                            tauxInteretVU));
                    }
                    else
                    {
                        colVPCashFlowBeneficeVU.Elements.Add(0);
                    }
                }
            }

            context.Tableau.ColonneElements.Add(colVPCashFlowBeneficeVU);

            return colVPCashFlowBeneficeVU;
        }

        /// <summary>
        /// Monthly running total of discounted benefit flows: month 1 copies the flow, each later
        /// year start combines the previous year start's total with the current flow, and months
        /// between hold 0.
        /// </summary>
        public IColonne VPCashFlowBeneficeCumulVU(IColonne colVPCashFlowBeneficeVU, ICalculContext context)
        {
            var taille = (context.Assures.First().FinProjectionFiscaliteVU + 1) * 12;
            IColonne colVPCashFlowBeneficeCumulVU = Colonne.Creer("VPCashFlowBeneficeCumulVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                if (compteur == 1)
                {
                    colVPCashFlowBeneficeCumulVU.Elements.Add(colVPCashFlowBeneficeVU.ObtenirElement(compteur));
                }
                else
                {
                    if (compteur % 12 == 1)
                    {
                        colVPCashFlowBeneficeCumulVU.Elements.Add(_formules.VPCashFlowBeneficeCumulVU(colVPCashFlowBeneficeCumulVU.ObtenirElement(compteur - 12), colVPCashFlowBeneficeVU.ObtenirElement(compteur)));
                    }
                    else
                    {
                        colVPCashFlowBeneficeCumulVU.Elements.Add(0);
                    }
                }
            }

            context.Tableau.ColonneElements.Add(colVPCashFlowBeneficeCumulVU);

            return colVPCashFlowBeneficeCumulVU;
        }

        /// <summary>
        /// Monthly discounted premium flow over FinProjectionVU years, computed at every year start
        /// including month 1 from the rates, adjustment, surcharge values, unit values, discount
        /// factor and survival of that month.
        /// </summary>
        public IColonne VPCashFlowPrimeVU(IColonne colTauxDePrimeVU, IColonne colTauxDeSurprimeVU, decimal valeurUniteTaux,
            IColonne colPourcentageAjustementPrimeCouvVU, IColonne colTauxSurprimeTemporaireVU,
            decimal valeurUnitaireFiscalite, decimal valeurUnitaire, IColonne colvVU, IColonne coltPxVU,
            ICalculContext context)
        {
            var taille = context.Durees.FinProjectionVU * 12;
            var assure = context.Assures.First();
            IColonne colVPCashFlowPrimeVU = Colonne.Creer("VPCashFlowPrimeVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                if (compteur % 12 == 1)
                {
                    colVPCashFlowPrimeVU.Elements.Add(_formules.VPCashFlowPrimeVU(colTauxDePrimeVU.ObtenirElement(compteur),
                        colTauxDeSurprimeVU.ObtenirElement(compteur),
                        assure.PourcentageSurprime, valeurUniteTaux,
                        colPourcentageAjustementPrimeCouvVU.ObtenirElement(compteur),
                        colTauxSurprimeTemporaireVU.ObtenirElement(compteur), valeurUnitaireFiscalite,
                        valeurUnitaire,
                        colvVU.ObtenirElement(compteur), coltPxVU.ObtenirElement(compteur)));
                }
                else
                {
                    colVPCashFlowPrimeVU.Elements.Add(0);
                }

            }

            context.Tableau.ColonneElements.Add(colVPCashFlowPrimeVU);

            return colVPCashFlowPrimeVU;
        }

        /// <summary>
        /// Monthly running total of discounted premium flows, built from year start to year start
        /// as in the benefit cumulative.
        /// </summary>
        public IColonne VPCashFlowPrimeCumulVU(IColonne colVpCashFlowPrimeVU, ICalculContext context)
        {
            var taille = context.Durees.FinProjectionVU * 12;
            IColonne colVPCashFlowPrimeCumulVU = Colonne.Creer("VPCashFlowPrimeCumulVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                if (compteur == 1)
                {
                    colVPCashFlowPrimeCumulVU.Elements.Add(colVpCashFlowPrimeVU.ObtenirElement(compteur));
                }
                else if (compteur % 12 == 1)
                {
                    colVPCashFlowPrimeCumulVU.Elements.Add(_formules.VPCashFlowPrimeCumulVU(colVPCashFlowPrimeCumulVU.ObtenirElement(compteur - 12), colVpCashFlowPrimeVU.ObtenirElement(compteur)));
                }
                else
                {
                    colVPCashFlowPrimeCumulVU.Elements.Add(0);
                }
            }

            context.Tableau.ColonneElements.Add(colVPCashFlowPrimeCumulVU);

            return colVPCashFlowPrimeCumulVU;
        }

        /// <summary>
        /// Monthly discount factors over the fiscal horizon, with a value only at year starts and 0
        /// between.
        /// </summary>
        public IColonne vVU(decimal tauxInteretVU, ICalculContext context)
        {
            var assure = context.Assures.First();
            int taille = 12 * (assure.FinProjectionFiscaliteVU + 1);
            IColonne colvVU = Colonne.Creer("vVU");
            for (var compteur = 1; compteur <= taille; compteur++)
            {
                if (compteur % 12 == 1)
                {
                    // Year starts pass their offset in months to the formula: month 1 gives 0,
                    // month 13 gives 12, month 25 gives 24.
                    colvVU.Elements.Add(_formules.vVU(tauxInteretVU, compteur - 1));
                }
                else
                {
                    colvVU.Elements.Add(0);
                }
            }

            context.Tableau.ColonneElements.Add(colvVU);

            return colvVU;
        }
    }
}
