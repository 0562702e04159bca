namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.BusinessWorkflow
{
    using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
    using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
    using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
    using VALVIVIO.IPA.Service.Calcul.Interfaces.Formules.BusinessComponent;
    using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
    using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessComponent;
    using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;

    public partial class FormulesHelper : IFormulesHelper
    {
        public IColonne PrimeAnnuelleBaseAvecGMGE(IColonne colCoutAssuranceBaseAvecGMGE, IColonne colSurprimePermAnCouv, IColonne colSurprimeTempAnCouv, IColonne colFraisCouverture, ICalculContext context)
        {
            return PrimeAnnuelleGenerique("PrimeAnnuelleBaseAvecGMGE", colCoutAssuranceBaseAvecGMGE, colSurprimePermAnCouv, colSurprimeTempAnCouv, colFraisCouverture, context);
        }

        public IColonne PrimeAnnuelleBaseAvecGRPD(IColonne colCoutAssuranceBaseAvecGRPD, IColonne colSurprimePermAnCouv, IColonne colSurprimeTempAnCouv, IColonne colFraisCouverture, ICalculContext context)
        {
            return PrimeAnnuelleGenerique("PrimeAnnuelleBaseAvecGRPD", colCoutAssuranceBaseAvecGRPD, colSurprimePermAnCouv, colSurprimeTempAnCouv, colFraisCouverture, context);
        }

        public IColonne PrimeAnnuelleBaseMG(IColonne colCoutAssuranceBaseMG, IColonne colSurprimePermAnCouvBaseMG, IColonne colFraisCouverture, ICalculContext context)
        {
            // The base MG variant has no temporary extra premium, so null is passed for that
            // column and ObtenirElement decides its value per period.
            return PrimeAnnuelleGenerique("PrimeAnnuelleBaseMG", colCoutAssuranceBaseMG, colSurprimePermAnCouvBaseMG, null, colFraisCouverture, context);
        }

        /// <summary>
        /// Builds one value per projection period, 1 through FinProjection inclusive, adds the
        /// column to the context table and returns it; colId becomes the column identifier, so each
        /// caller passes a distinct name.
        /// </summary>
        public virtual IColonne PrimeAnnuelleGenerique(string colId, IColonne colCoutAssurance, IColonne colSurprimePermAnCouv, IColonne colSurprimeTempAnCouv, IColonne colFraisCouverture, ICalculContext context)
        {
            // FinProjection is the number of periods; zero gives an empty column that is still
            // added to the table.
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

            ((Tableau)context.Tableau).ColonneElements.Add(colResultat);
            return colResultat;
        }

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
            // Stays false when neither branch applies (no potential RMC indicator and no discount
            // on the illustration); then the column is neither added to the table nor returned,
            // and the caller receives null.
            bool ajouterColonne = false;
            var primeAnnuelleSansRabaisCol = Colonne.Creer(nbElements, "PrimeAnnuelleSansRabais");
            for (int iPeriode = 1; iPeriode <= nbElements; iPeriode++)
            {
                // The flags do not depend on iPeriode, so the same branch is taken in every
                // period; the column is either fully built from the no-discount inputs, fully
                // copied from colPrimeAnnuelle, or left empty.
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
                    ajouterColonne = true;
                    primeAnnuelleSansRabaisCol.Elements.Add(GestionListeValeur.ObtenirElement(colPrimeAnnuelle, iPeriode));
                }
            }

            if (ajouterColonne)
            {
                ((Tableau)context.Tableau).ColonneElements.Add(primeAnnuelleSansRabaisCol);
            }
            else
            {
                // Nulling the local ensures an empty column that was never registered in the table
                // is not handed back to the caller.
                primeAnnuelleSansRabaisCol = null;
            }

            return primeAnnuelleSansRabaisCol;
        }

        public IColonne PrimeCommissionable(IColonne colCoutAssurance, IColonne colSurprimePermAnCouv, IColonne colSurprimeTempAnCouvPourCommission, IColonne colFraisCouverture, ICalculContext context)
        {
            // Only period 1 is computed, regardless of FinProjection, so the column holds a single
            // element; callers must read it at period 1 only.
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

            ((Tableau)context.Tableau).ColonneElements.Add(colResultat);

            return colResultat;
        }

        /// <summary>
        /// Periods are 1-based throughout; ObtenirElement is always called with iPeriode starting
        /// at 1.
        /// </summary>
        public IColonne PrimeCumulative(IColonne colPrimeModale, ICalculContext context)
        {
            int nbElements = context.Durees.FinProjection;
            var colResultat = Colonne.Creer(nbElements, "PrimeCumulative");
            // The seed is decimal(lo 0, mid 0, hi 0, positive, scale 1), i.e. zero written as 0.0;
            // the first period therefore adds its premium to zero, so period 1 holds just that
            // period's premium.
            decimal primeCumulativeIMoins1 = new decimal(0, 0, 0, false, 1);
            for (int iPeriode = 1; iPeriode <= nbElements; iPeriode++)
            {
                decimal valeur = _formules.PrimeCumulative(GestionListeValeur.ObtenirElement(colPrimeModale, iPeriode), primeCumulativeIMoins1);
                colResultat.Elements.Add(valeur);
                // Carrying the just-computed value forward makes each element a running total:
                // with modal premiums 100, 100, 120 the column reads 100, 200, 320, assuming
                // _formules.PrimeCumulative adds its two arguments. Reordering this after the next
                // iteration's read would shift every total by one period.
                primeCumulativeIMoins1 = valeur;
            }

            ((Tableau)context.Tableau).ColonneElements.Add(colResultat);

            return colResultat;
        }

        public IColonne PrimeCumulativeAnnuelleParCouvLiee(IColonne colPrimeAnnuelleCouvParent, ICalculContext context)
        {
            int nbElements = context.Durees.FinProjection;
            var colResultat = Colonne.Creer(nbElements, "PrimeCumulativeAnnuelleParCouvLiee");
            // Zero with scale 1, as in PrimeCumulative; the first period's cumulative value equals
            // the parent rider's annual premium for that period.
            decimal primeCumulativeAnnuelleParCouvLieeIMoins1 = new decimal(0, 0, 0, false, 1);
            for (int iPeriode = 1; iPeriode <= nbElements; iPeriode++)
            {
                // Unlike the other cumulative columns, the addition is done directly through
                // _gestOpSimple rather than a _formules rule, so the result is a plain running
                // sum: parent premiums 50, 50, 60 give 50, 100, 160.
                decimal valeur = _gestOpSimple.Additionner(GestionListeValeur.ObtenirElement(colPrimeAnnuelleCouvParent, iPeriode), primeCumulativeAnnuelleParCouvLieeIMoins1);
                colResultat.Elements.Add(valeur);
                primeCumulativeAnnuelleParCouvLieeIMoins1 = valeur;
            }

            ((Tableau)context.Tableau).ColonneElements.Add(colResultat);

            return colResultat;
        }

        public IColonne PrimeCumulativeCumulAnnuelParCouv(IColonne colPrimeModaleCumulAnnuelParCouv, ICalculContext context)
        {
            int nbElements = context.Durees.FinProjection;
            var colResultat = Colonne.Creer(nbElements, "PrimeCumulativeCumulAnnuelParCouv");
            // Same zero seed with scale 1; the previous period's result feeds the next call to
            // _formules.PrimeCumulativeCumulAnnuelParCouv.
            decimal primeCumulativeCummulativeIMoins1 = new decimal(0, 0, 0, false, 1);
            for (int iPeriode = 1; iPeriode <= nbElements; iPeriode++)
            {
                decimal valeur = _formules.PrimeCumulativeCumulAnnuelParCouv(GestionListeValeur.ObtenirElement(colPrimeModaleCumulAnnuelParCouv, iPeriode), primeCumulativeCummulativeIMoins1);
                colResultat.Elements.Add(valeur);
                primeCumulativeCummulativeIMoins1 = valeur;
            }

            ((Tableau)context.Tableau).ColonneElements.Add(colResultat);

            return colResultat;
        }

        /// <summary>
        /// Combines, period by period, the parent rider's cumulative values with the linked rider's
        /// own cumulative values; no running total is kept here since both inputs are already
        /// cumulative.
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

            ((Tableau)context.Tableau).ColonneElements.Add(colResultat);

            return colResultat;
        }

        /// <summary>
        /// Copies the modal cumulative premium per coverage unchanged into a new column named
        /// PrimeDeBasePourCBR, so later steps can reference it under that identifier.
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

            ((Tableau)context.Tableau).ColonneElements.Add(colResultat);

            return colResultat;
        }

        public IColonne PrimeMensuelle(IColonne colCoutAssurance, IColonne colSurprimePermAnCouv, IColonne colSurprimeTempAnCouv, decimal facteurModal, IColonne colFraisCouvertureMensuel, ICalculContext context)
        {
            // Only period 1 is computed, so this monthly premium column has one element, unlike
            // the annual columns that span FinProjection periods.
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

            ((Tableau)context.Tableau).ColonneElements.Add(colResultat);
            return colResultat;
        }

        /// <summary>
        /// Single-period monthly base premium with the GAV option, using the shared generic monthly
        /// base rule; it takes no temporary extra premium.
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

            ((Tableau)context.Tableau).ColonneElements.Add(colResultat);
            return colResultat;
        }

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

            ((Tableau)context.Tableau).ColonneElements.Add(colResultat);
            return colResultat;
        }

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

            ((Tableau)context.Tableau).ColonneElements.Add(colResultat);
            return colResultat;
        }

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

            ((Tableau)context.Tableau).ColonneElements.Add(colResultat);
            return colResultat;
        }

        /// <summary>
        /// Single-period combination of the monthly premium with the GRPD, GMGE and GAV monthly
        /// columns; every input column must have a period-1 element.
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

            ((Tableau)context.Tableau).ColonneElements.Add(colResultat);
            return colResultat;
        }

        /// <summary>
        /// Single-period GAV monthly premium derived from the total monthly premium, the base MG
        /// premium and the base with GMGE premium.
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

            ((Tableau)context.Tableau).ColonneElements.Add(colResultat);
            return colResultat;
        }

        /// <summary>
        /// Single-period GMGE monthly premium derived from the total, base MG, base with GRPD and
        /// base with GAV monthly premiums.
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

            ((Tableau)context.Tableau).ColonneElements.Add(colResultat);
            return colResultat;
        }

        /// <summary>
        /// Single-period GRPD monthly premium derived from the total, base MG and base with GMGE
        /// monthly premiums.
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

            ((Tableau)context.Tableau).ColonneElements.Add(colResultat);
            return colResultat;
        }
    }
}
