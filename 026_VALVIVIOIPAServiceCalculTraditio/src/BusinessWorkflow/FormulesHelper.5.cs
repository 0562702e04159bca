using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Formules;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using Ninject;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.BusinessWorkflow
{
    public partial class FormulesHelper : IFormulesHelper
    {
        /// <summary>
        /// Builds the total modal premium for each projection year from cost, permanent and
        /// temporary surcharges, the modal value and the modal coverage fees. The result is added
        /// to the calculation's table and also returned, so later builders such as PrimeModaleAE,
        /// PrimeModaleEPI or PrimeModaleCumulAnnuelParCouv can take it as input. It must therefore
        /// run before them.
        /// </summary>
        public IColonne PrimeModale(IColonne colCoutAssurance, IColonne colSurprimePermAnCouv, IColonne colSurprimeTempAnCouv, decimal valeurModale, IColonne colFraisCouvertureModal, ICalculContext context)
        {
            // Each builder in this class reads the projection end from the context on every call,
            // so all columns built within one calculation share the same length.
            int finProjection = context.Durees.FinProjection;

            var colPrimeModale = Colonne.Creer(finProjection,"PrimeModale");

            // Projection years are 1-based and the bound is inclusive: with FinProjection = 3 the
            // loop reads years 1, 2 and 3 from each input column. If FinProjection is zero or
            // negative the loop does not run, yet the empty column is still added to the table
            // below.
            for (int anProjection = 1; anProjection <= finProjection; anProjection++)
            {
                // Every input column is read at the same year, so all of them must cover years 1
                // through FinProjection.
                decimal primeModale = _formules.PrimeModale(GestionListeValeur.ObtenirElement(colCoutAssurance, anProjection), GestionListeValeur.ObtenirElement(colSurprimePermAnCouv, anProjection),
                                                            GestionListeValeur.ObtenirElement(colSurprimeTempAnCouv, anProjection), valeurModale, GestionListeValeur.ObtenirElement(colFraisCouvertureModal, anProjection));

                // Values are appended in year order, so the element for year k sits immediately
                // after year k-1; the loop must keep ascending order for the column to stay
                // aligned with the other columns.
                colPrimeModale.Elements.Add(primeModale);
            }

            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModale);

            // The same instance that was added to the table is returned, so any change the caller
            // makes to it also shows in the stored table.
            return colPrimeModale;
        }


        /// <summary>
        /// Copies the modal premium year by year into a column of its own under the name
        /// "PrimeModaleAC", so it can be stored and cumulated separately from the source column.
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

            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleAC);

            return colPrimeModaleAC;
        }


        /// <summary>
        /// Annualises the per-coverage premium: each year's value is multiplied by
        /// facteurFrequence. For example a modal premium of 100 with a factor of 12 gives 1200 for
        /// that year.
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

            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleACCumulAnnuelParCouv);

            return colPrimeModaleACCumulAnnuelParCouv;
        }


        /// <summary>
        /// Copies the modal premium unchanged into the "PrimeModaleAssuranceVie" column; no formula
        /// is applied.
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

            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleAssuranceVie);

            return colPrimeModaleAssuranceVie;
        }


        /// <summary>
        /// Derives the "PrimeModaleAE" value for each year from the total modal premium alone,
        /// through _formules.PrimeModaleAE.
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

            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleAE);

            return colPrimeModaleAE;
        }


        /// <summary>
        /// The annual total here goes through _formules rather than a plain multiplication, so any
        /// rule beyond the product lives in that formula.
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

            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleAECumulAnnuelParCouv);

            return colPrimeModaleAECumulAnnuelParCouv;
        }


        public IColonne PrimeModaleBaseAvecGAV(IColonne colCoutAssuranceBaseAvecGAV, IColonne colSurprimePermAnCouvBaseAvecGAV, decimal valeurModale, 
                                               IColonne colFraisCouvertureModal, ICalculContext context)
        {
            return PrimeModaleBaseGenerique("PrimeModaleBaseAvecGAV", colCoutAssuranceBaseAvecGAV, colSurprimePermAnCouvBaseAvecGAV, valeurModale, colFraisCouvertureModal, context);
        }


        public IColonne PrimeModaleBaseAvecGMGE(IColonne colCoutAssuranceBaseAvecGMGE, IColonne colSurprimePermAnCouvBaseAvecGMGE, decimal valeurModale, 
                                                IColonne colFraisCouvertureModal, ICalculContext context)
        {
            return PrimeModaleBaseGenerique("PrimeModaleBaseAvecGMGE", colCoutAssuranceBaseAvecGMGE, colSurprimePermAnCouvBaseAvecGMGE, valeurModale, colFraisCouvertureModal, context);
        }


        public IColonne PrimeModaleBaseAvecGRPD(IColonne colCoutAssuranceBaseAvecGRPD, IColonne colSurprimePermAnCouvBaseAvecGRPD, decimal valeurModale,
                                                IColonne colFraisCouvertureModal, ICalculContext context)
        {
            return PrimeModaleBaseGenerique("PrimeModaleBaseAvecGRPD", colCoutAssuranceBaseAvecGRPD, colSurprimePermAnCouvBaseAvecGRPD, valeurModale, colFraisCouvertureModal, context);
        }


        public IColonne PrimeModaleBaseMG(IColonne colCoutAssuranceBaseMG, IColonne colSurprimePermAnCouvBaseMG, decimal valeurModale,
                                          IColonne colFraisCouvertureModal, ICalculContext context)
        {
            return PrimeModaleBaseGenerique(" PrimeModaleBaseMG", colCoutAssuranceBaseMG, colSurprimePermAnCouvBaseMG, valeurModale, colFraisCouvertureModal, context);
        }


        /// <summary>
        /// Shared builder behind the four base-option wrappers above, which differ only in the
        /// column id they pass. It is virtual, so an override in a derived helper changes all four
        /// at once. Unlike PrimeModale, it takes no temporary surcharge column; only cost,
        /// permanent surcharge, the modal value and fees feed _formules.PrimeModaleBaseGenerique.
        /// </summary>
        public virtual IColonne PrimeModaleBaseGenerique(string colId, IColonne colCoutAssuranceBase, IColonne colSurprimePermAnCouvBase, decimal valeurModale,
                                                         IColonne colFraisCouvertureModal, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;

            // The column id comes from the caller, so the name under which this column appears in
            // the calculation's table is whatever the wrapper passed, character for character.
            var colPrimeModaleGenerique = Colonne.Creer(finProjection, colId);

            for (int anProjection = 1; anProjection <= finProjection; anProjection++)
            {
                // valeurModale is the same for every projection year, while cost, permanent
                // surcharge and fees are read year by year from their columns.
                decimal primeModaleBase = _formules.PrimeModaleBaseGenerique(GestionListeValeur.ObtenirElement(colCoutAssuranceBase, anProjection), GestionListeValeur.ObtenirElement(colSurprimePermAnCouvBase, anProjection),
                                                                             valeurModale, GestionListeValeur.ObtenirElement(colFraisCouvertureModal, anProjection));

                colPrimeModaleGenerique.Elements.Add(primeModaleBase);
            }

            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleGenerique);

            return colPrimeModaleGenerique;
        }


        /// <summary>
        /// Plain product of the year's value and facteurFrequence: a year value of 50 with a factor
        /// of 4 gives 200.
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

            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleBaseMGCumulAnnuelParCouv);

            return colPrimeModaleBaseMGCumulAnnuelParCouv;
        }


        /// <summary>
        /// Combines the total modal premium with the GRPD, GMGE and GAV base premiums of the same
        /// year through one formula. All four input columns must be built first.
        /// </summary>
        public IColonne PrimeModaleBaseMGDeuxOptions(IColonne colPrimeModale, IColonne colPrimeModaleGRPD, IColonne colPrimeModaleGMGE, 
                                                     IColonne colPrimeModaleGAV, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;

            var colPrimeModaleBaseMGDeuxOptions = Colonne.Creer(finProjection, " PrimeModaleBaseMGDeuxOptions");

            for (int anProjection = 1; anProjection <= finProjection; anProjection++)
            {
                decimal primeModaleBaseMGDeuxOptions = _formules.PrimeModaleBaseMGDeuxOptions(GestionListeValeur.ObtenirElement(colPrimeModale, anProjection), GestionListeValeur.ObtenirElement(colPrimeModaleGRPD, anProjection),
                                                                                              GestionListeValeur.ObtenirElement(colPrimeModaleGMGE, anProjection), GestionListeValeur.ObtenirElement(colPrimeModaleGAV, anProjection));

                colPrimeModaleBaseMGDeuxOptions.Elements.Add(primeModaleBaseMGDeuxOptions);
            }

            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleBaseMGDeuxOptions);

            return colPrimeModaleBaseMGDeuxOptions;
        }


        /// <summary>
        /// Annual total obtained by straight multiplication, the same way as
        /// PrimeModaleBaseMGCumulAnnuelParCouv.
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

            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleBaseMGDeuxOptionsCumulAnnuelParCouv);

            return colPrimeModaleBaseMGDeuxOptionsCumulAnnuelParCouv;
        }


        /// <summary>
        /// Uses two parent annual columns and one linked-coverage column for each year, so the
        /// parent's MG cumulations must be computed before this call.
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

            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleCumulAnnuelBaseGRPParCouvLiee);

            return colPrimeModaleCumulAnnuelBaseGRPParCouvLiee;
        }


        /// <summary>
        /// Sum of the two parent annual columns for the same year: 1200 plus 300 gives 1500.
        /// </summary>
        public IColonne PrimeModaleCumulAnnuelBaseMGParCouvLiee(IColonne colPrimeModaleBaseMGCumulAnnuelParCouvParent, IColonne colPrimeModaleBaseMGDeuxOptionsCumulAnnuelParCouvParent,
                                                               ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;

            var colPrimeModaleCumulAnnuelBaseMGParCouvLiee = Colonne.Creer(finProjection, "PrimeModaleCumulAnnuelBaseMGParCouvLiee");

            for (int anProjection = 1; anProjection <= finProjection; anProjection++)
            {
                // Additionner is applied year by year; no value carries over from one year to the
                // next.
                decimal primeModaleCumulAnnuelBaseMGParCouvLiee = _gestOpSimple.Additionner(GestionListeValeur.ObtenirElement(colPrimeModaleBaseMGCumulAnnuelParCouvParent, anProjection), GestionListeValeur.ObtenirElement(colPrimeModaleBaseMGDeuxOptionsCumulAnnuelParCouvParent, anProjection));

                colPrimeModaleCumulAnnuelBaseMGParCouvLiee.Elements.Add(primeModaleCumulAnnuelBaseMGParCouvLiee);
            }

            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleCumulAnnuelBaseMGParCouvLiee);

            return colPrimeModaleCumulAnnuelBaseMGParCouvLiee;
        }


        /// <summary>
        /// Adds the parent's GRPD annual total to the linked coverage's annual total for each year,
        /// for example 800 plus 200 gives 1000.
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

            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleCumulAnnuelGRPGRPDParCouvLiee);

            return colPrimeModaleCumulAnnuelGRPGRPDParCouvLiee;
        }


        /// <summary>
        /// Copies the linked coverage's annual total unchanged into its own column.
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

            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleCumulAnnuelGRPParCouvLiee);

            return colPrimeModaleCumulAnnuelGRPParCouvLiee;
        }


        /// <summary>
        /// Annualises the total modal premium through _formules.PrimeModaleCumulAnnuelParCouv with
        /// facteurFrequence applied to each year.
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

            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleCumulAnnuelParCouv);

            return colPrimeModaleCumulAnnuelParCouv;
        }


        /// <summary>
        /// Combines the parent coverage's annual total with the linked coverage's annual total for
        /// each year through a single formula.
        /// </summary>
        public IColonne PrimeModaleCumulAnnuelParCouvLiee(IColonne colPrimeModaleCumulAnnuelParCouvParent, IColonne colPrimeModaleCumulAnnuelParCouvLiee, 
                                                          ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;

            var colPrimeModaleCumulAnnuelParCouvLiee = Colonne.Creer(finProjection, "PrimeModaleCumulAnnuelParCouvLiee");

            for (int anProjection = 1; anProjection <= finProjection; anProjection++)
            {
                decimal primeModaleCumulAnnuelParCouvLiee = _formules.PrimeModaleCumulAnnuelParCouvLiee(GestionListeValeur.ObtenirElement(colPrimeModaleCumulAnnuelParCouvParent, anProjection),
                                                                                                        GestionListeValeur.ObtenirElement(colPrimeModaleCumulAnnuelParCouvLiee, anProjection));

                colPrimeModaleCumulAnnuelParCouvLiee.Elements.Add(primeModaleCumulAnnuelParCouvLiee);
            }

            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleCumulAnnuelParCouvLiee);

            return colPrimeModaleCumulAnnuelParCouvLiee;
        }


        /// <summary>
        /// Same annualisation as the total premium, but its input is the modal premium without
        /// discount, so this column stays apart from the discounted one.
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

            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleCumulAnnuelSansRabaisParCouv);

            return colPrimeModaleCumulAnnuelSansRabaisParCouv;
        }


        /// <summary>
        /// Derives the "PrimeModaleEPI" share of the modal premium for each year.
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

            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleEPI);

            return colPrimeModaleEPI;
        }


        /// <summary>
        /// Annual total of the EPI column, obtained through its own formula with facteurFrequence.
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

            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleEPICumulAnnuelParCouv);

            return colPrimeModaleEPICumulAnnuelParCouv;
        }


        /// <summary>
        /// Derives the "PrimeModaleFR" share from the total modal premium for each year.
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

            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleFR);

            return colPrimeModaleFR;
        }


        /// <summary>
        /// Unlike PrimeModaleFR, this copies the modal premium without applying any formula.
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

            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleFRE);

            return colPrimeModaleFRE;
        }


        /// <summary>
        /// Annual total of the FR column for each year, using facteurFrequence.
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

            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleFRCumulAnnuelParCouv);

            return colPrimeModaleFRCumulAnnuelParCouv;
        }
    }
}
