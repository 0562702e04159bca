namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.BusinessWorkflow
{
    using System.Collections.Generic;
    using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
    using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
    using VALVIVIO.IPA.Service.Calcul.Interfaces.Formules.BusinessComponent;
    using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
    using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessComponent;
    using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
    using System.Linq;
    using VALVIVIO.IPA.Service.Calcul.BusinessEntities;

    public partial class FormulesHelper : IFormulesHelper
    {
        public IColonne CoutAssuranceBaseMG(
            IColonne colTauxDePrimeCouvertureBaseMG,
            decimal valeurUniteTaux,
            IColonne colNbrUnite,
            IColonne colPourcentageAjustementPrimeCouv,
            ICalculContext context)
        {
            // The name passed here becomes the column name in the table; each coverage option
            // keeps its own distinct name.
            return
                CoutAssuranceGenerique(
                    "CoutAssuranceBaseMG",
                    colTauxDePrimeCouvertureBaseMG,
                    valeurUniteTaux,
                    colNbrUnite,
                    colPourcentageAjustementPrimeCouv,
                    context);
        }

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
        /// GRPD share of the annual premium, derived per year from the total, base MG and
        /// base-with-GMGE premiums by the formula component.
        /// </summary>
        public IColonne PrimeAnnuelleGRPD(
            IColonne colPrimeAnnuelle,
            IColonne colPrimeAnnuelleBaseMG,
            IColonne colPrimeAnnuelleBaseAvecGMGE,
            ICalculContext context)
        {
            // The loop runs t = 1 to FinProjection inclusive, so this column holds one value per
            // projection year, indexed from 1 through ObtenirElement.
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

            // Registering the column in the table is a side effect every builder here shares;
            // calling a builder twice adds the same column name to the table twice.
            context.Tableau.ColonneElements.Add(res);
            return res;
        }

        /// <summary>
        /// Base MG premium when two options apply, derived per year from the total premium and the
        /// GRPD, GMGE and GAV premiums.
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
        /// GAV share of the annual premium; takes the same three inputs as PrimeAnnuelleGRPD but
        /// applies the GAV formula.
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
        /// GMGE share of the annual premium, derived per year from the total, base MG,
        /// base-with-GRPD and base-with-GAV premiums.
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

        public IColonne MontantAssuranceMGLiee(
            IColonne colMontantAssurancePayableMGCouvLiee,
            IColonne colMontantAssuranceMG,
            ICalculContext context)
        {
            int finProj = context.Durees.FinProjection;
            // Result per year is the linked-coverage payable amount when it is non-zero, otherwise
            // the MG insured amount.
            IColonne res = Colonne.Creer(finProj, "MontantAssuranceMGLiee");
            for (int t = 1; t <= finProj; t++)
            {
                decimal val;
                decimal colMontantAssurancePayableMGCouvLieeVal =
                    GestionListeValeur.ObtenirElement(colMontantAssurancePayableMGCouvLiee, t);
                // A linked-coverage payable amount of exactly zero counts as absent, so the year
                // falls back to the base MG amount. Example: linked 0 and MG 50000 give 50000;
                // linked 20000 gives 20000 whatever MG holds.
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

        public IEnumerable<IColonne> TauxDeSurprimeAllegeBaseAvecGAV(ICalculContext context)
        {
            // Rate columns are sized on FinProjectionDesTaux, not FinProjection, so they can
            // differ in length from the premium and cost columns built above.
            int nbrePeriodesTx = context.Durees.FinProjectionDesTaux;
            List<IColonne> lst = new List<IColonne>();

            // One column per insured person, tagged with IDInsured, so later steps can find each
            // person's column by that identifier.
            foreach (IAssure assure in context.Assures)
            {
                // Values are copied year by year from the rate list already held on the insured
                // person; nothing is recomputed here.
                IColonne colRes = Colonne.Creer(nbrePeriodesTx, "TauxDeSurprimeAllegeBaseAvecGAV", assure.IDInsured);
                for (int t = 1; t <= nbrePeriodesTx; t++)
                {
                    decimal val =
                        GestionListeValeur.ObtenirElement(assure.TauxDeSurprimeAllegeAssureBaseAvecGAV, t);
                    colRes.Elements.Add(val);
                }

                lst.Add(colRes);
                // Each per-person column is both returned and added to the table, so the caller
                // receives the same column instances that the table holds.
                context.Tableau.ColonneElements.Add(colRes);
            }

            return lst;
        }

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
        /// Surcharge rate with GAV equals the lightened rate with GAV, copied per person and per
        /// year.
        /// </summary>
        public IEnumerable<IColonne> TauxDeSurprimeBaseAvecGAV(
            IEnumerable<IColonne> colsTauxDeSurprimeAllegeBaseAvecGAV,
            ICalculContext context)
        {
            int nbrePeriodesTx = context.Durees.FinProjectionDesTaux;
            List<IColonne> lst = new List<IColonne>();

            foreach (IAssure iAss in context.Assures)
            {
                // Left null when no lightened columns are given; every year is then read from a
                // null list through ObtenirElement.
                List<decimal> colTxSurpAllAvecGAV = null;
                if (colsTauxDeSurprimeAllegeBaseAvecGAV != null)
                {
                    // First throws InvalidOperationException if no column carries this person's
                    // IDInsured, so the lightened columns must be built from the same Assures
                    // list.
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
        /// Surcharge rate with GMGE equals the lightened rate with GMGE, copied per person and per
        /// year.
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
                    // First throws if this person has no lightened GMGE column; input must cover
                    // every insured person in context.Assures.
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
        /// Surcharge rate with GRPD equals the lightened rate with GRPD, copied per person and per
        /// year.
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
                    // First throws if this person has no lightened GRPD column; input must cover
                    // every insured person in context.Assures.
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
        /// Base MG surcharge rate is the sum of the non-lightened and lightened base MG rates for
        /// the same person and year.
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

                // Either input may be null independently; a null side contributes whatever
                // ObtenirElement returns for a null list.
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
                    // Example: non-lightened 0.25 and lightened 0.10 give 0.35 for that year.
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
        /// Company surcharge rate copies the non-lightened company rate per person; only one source
        /// feeds it.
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
                    // First throws if this person has no non-lightened company column, so the
                    // input must cover every insured person.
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
    }
}
