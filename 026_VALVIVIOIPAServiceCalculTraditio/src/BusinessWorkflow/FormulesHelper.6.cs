using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.BusinessWorkflow
{
    public partial class FormulesHelper : IFormulesHelper
    {
        #region Prime modale

        /// <summary>
        /// Annualises a modal premium column by multiplying each year by facteurFrequence. For
        /// example, a modal premium of 50 with a factor of 12 gives 600 for that year.
        /// </summary>
        public IColonne PrimeModaleFRECumulAnnuelParCouv(IColonne colPrimeModaleFRE, decimal facteurFrequence, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleFRECumulAnnuelParCouv = Colonne.Creer(finProjection, "PrimeModaleFRECumulAnnuelParCouv");
            // Years run from 1 to FinProjection inclusive and are appended in order, so element
            // i-1 of the result holds year i. If FinProjection is zero or less, the loop does not
            // run and an empty column is still added to the table.
            for (int annee = 1; annee <= finProjection; annee++)
            {
                // The factor is the same for every year. A factor of zero yields a column of zeros
                // rather than an error.
                decimal primeModaleFRECouv = _gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeModaleFRE, annee), facteurFrequence);
                colPrimeModaleFRECumulAnnuelParCouv.Elements.Add(primeModaleFRECouv);

            }
            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleFRECumulAnnuelParCouv);
            return colPrimeModaleFRECumulAnnuelParCouv;
        }

        /// <summary>
        /// The GA premium for each year comes from _formules applied to that year's modal premium
        /// alone.
        /// </summary>
        public IColonne PrimeModaleGA(IColonne colPrimeModale, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleGA = Colonne.Creer(finProjection, "PrimeModaleGA");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleGA = _formules.PrimeModaleGA(GestionListeValeur.ObtenirElement(colPrimeModale, annee));
                colPrimeModaleGA.Elements.Add(primeModaleGA);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleGA);
            return colPrimeModaleGA;
        }

        /// <summary>
        /// The GAE premium is the modal premium copied year by year with no transformation. It
        /// still gets its own named column in the table.
        /// </summary>
        public IColonne PrimeModaleGAE(IColonne colPrimeModale, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleGAE = Colonne.Creer(finProjection, "PrimeModaleGAE");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleGAE = GestionListeValeur.ObtenirElement(colPrimeModale, annee);
                colPrimeModaleGAE.Elements.Add(primeModaleGAE);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleGAE);
            return colPrimeModaleGAE;
        }

        /// <summary>
        /// Unlike the FRE, GAE, GAV and GRPD totals, this annual total goes through _formules
        /// rather than a plain multiplication. Its rule may therefore differ from value ×
        /// facteurFrequence.
        /// </summary>
        public IColonne PrimeModaleGACumulAnnuelParCouv(IColonne colPrimeModaleGA, decimal facteurFrequence, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleGACumulAnnuelParCouv = Colonne.Creer(finProjection, "PrimeModaleGACumulAnnuelParCouv");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleGACouv = _formules.PrimeModaleGACumulAnnuelParCouv(GestionListeValeur.ObtenirElement(colPrimeModaleGA, annee), facteurFrequence);
                colPrimeModaleGACumulAnnuelParCouv.Elements.Add(primeModaleGACouv);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleGACumulAnnuelParCouv);
            return colPrimeModaleGACumulAnnuelParCouv;
        }

        public IColonne PrimeModaleGAECumulAnnuelParCouv(IColonne colPrimeModaleGAE, decimal facteurFrequence, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleGAECumulAnnuelParCouv = Colonne.Creer(finProjection, "PrimeModaleGAECumulAnnuelParCouv");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleGAECouv = _gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeModaleGAE, annee), facteurFrequence);
                colPrimeModaleGAECumulAnnuelParCouv.Elements.Add(primeModaleGAECouv);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleGAECumulAnnuelParCouv);
            return colPrimeModaleGAECumulAnnuelParCouv;
        }

        /// <summary>
        /// The GAV premium for each year is derived by _formules from three inputs: the modal
        /// premium, the MG base and the base with GMGE. All three must cover the same projection
        /// years.
        /// </summary>
        public IColonne PrimeModaleGAV(IColonne colPrimeModale, IColonne colPrimeModaleBaseMG, IColonne colPrimeModaleBaseAvecGMGE, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleGAV = Colonne.Creer(finProjection, "PrimeModaleGAV");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                // The argument order matters: modal premium, MG base, then base with GMGE.
                decimal primeModaleGAV = _formules.PrimeModaleGAV(GestionListeValeur.ObtenirElement(colPrimeModale, annee), GestionListeValeur.ObtenirElement(colPrimeModaleBaseMG, annee), GestionListeValeur.ObtenirElement(colPrimeModaleBaseAvecGMGE, annee));
                colPrimeModaleGAV.Elements.Add(primeModaleGAV);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleGAV);
            return colPrimeModaleGAV;
        }

        public IColonne PrimeModaleGAVCumulAnnuelParCouv(IColonne colPrimeModaleGAV, decimal facteurFrequence, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleGAVCumulAnnuelParCouv = Colonne.Creer(finProjection, "PrimeModaleGAVCumulAnnuelParCouv");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleGAVCouv = _gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeModaleGAV, annee), facteurFrequence);
                colPrimeModaleGAVCumulAnnuelParCouv.Elements.Add(primeModaleGAVCouv);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleGAVCumulAnnuelParCouv);
            return colPrimeModaleGAVCumulAnnuelParCouv;
        }

        /// <summary>
        /// Combined GAV plus GMGE premium, year by year. For example, 30 and 12 give 42.
        /// </summary>
        public IColonne PrimeModaleGAVGMGE(IColonne colPrimeModaleGAV, IColonne colPrimeModaleGMGE, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleGAVGMGE = Colonne.Creer(finProjection, "PrimeModaleGAVGMGE");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleGAVGMGE = _gestOpSimple.Additionner(GestionListeValeur.ObtenirElement(colPrimeModaleGAV, annee), GestionListeValeur.ObtenirElement(colPrimeModaleGMGE, annee));
                colPrimeModaleGAVGMGE.Elements.Add(primeModaleGAVGMGE);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleGAVGMGE);
            return colPrimeModaleGAVGMGE;
        }

        /// <summary>
        /// Annualises the combined GAV and GMGE premium with the same frequency factor used for
        /// each part.
        /// </summary>
        public IColonne PrimeModaleGAVGMGECumulAnnuelParCouv(IColonne colPrimeModaleGAVGMGE, decimal facteurFrequence, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleGAVGMGECumulAnnuelParCouv = Colonne.Creer(finProjection, "PrimeModaleGAVGMGECumulAnnuelParCouv");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleGAVGMGECouv = _gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeModaleGAVGMGE, annee), facteurFrequence);
                colPrimeModaleGAVGMGECumulAnnuelParCouv.Elements.Add(primeModaleGAVGMGECouv);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleGAVGMGECumulAnnuelParCouv);
            return colPrimeModaleGAVGMGECumulAnnuelParCouv;
        }

        /// <summary>
        /// The GMGE premium depends on the base with GRPD and the base with GAV. Those columns must
        /// therefore be built before this one.
        /// </summary>
        public IColonne PrimeModaleGMGE(IColonne colPrimeModale, IColonne colPrimeModaleBaseMG, IColonne colPrimeModaleBaseAvecGRPD, IColonne colPrimeModaleBaseAvecGAV, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleGMGE = Colonne.Creer(finProjection, "PrimeModaleGMGE");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleGMGE = _formules.PrimeModaleGMGE(GestionListeValeur.ObtenirElement(colPrimeModale, annee), GestionListeValeur.ObtenirElement(colPrimeModaleBaseMG, annee), GestionListeValeur.ObtenirElement(colPrimeModaleBaseAvecGRPD, annee), GestionListeValeur.ObtenirElement(colPrimeModaleBaseAvecGAV, annee));
                colPrimeModaleGMGE.Elements.Add(primeModaleGMGE);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleGMGE);
            return colPrimeModaleGMGE;
        }

        public IColonne PrimeModaleGMGECumulAnnuelParCouv(IColonne colPrimeModaleGMGE, decimal facteurFrequence, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleGMGECumulAnnuelParCouv = Colonne.Creer(finProjection, "PrimeModaleGMGECumulAnnuelParCouv");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleGMGECouv = _gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeModaleGMGE, annee), facteurFrequence);
                colPrimeModaleGMGECumulAnnuelParCouv.Elements.Add(primeModaleGMGECouv);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleGMGECumulAnnuelParCouv);
            return colPrimeModaleGMGECumulAnnuelParCouv;
        }

        /// <summary>
        /// The GRP premium is a plain year-by-year copy of the modal premium.
        /// </summary>
        public IColonne PrimeModaleGRP(IColonne colPrimeModale, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleGRP = Colonne.Creer(finProjection, "PrimeModaleGRP");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleGRP = GestionListeValeur.ObtenirElement(colPrimeModale, annee);
                colPrimeModaleGRP.Elements.Add(primeModaleGRP);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleGRP);
            return colPrimeModaleGRP;
        }

        /// <summary>
        /// GRPD mirrors GAV. It uses the same three inputs and a formula of its own in _formules.
        /// </summary>
        public IColonne PrimeModaleGRPD(IColonne colPrimeModale, IColonne colPrimeModaleBaseMG, IColonne colPrimeModaleBaseAvecGMGE, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleGRPD = Colonne.Creer(finProjection, "PrimeModaleGRPD");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleGRPD = _formules.PrimeModaleGRPD(GestionListeValeur.ObtenirElement(colPrimeModale, annee), GestionListeValeur.ObtenirElement(colPrimeModaleBaseMG, annee), GestionListeValeur.ObtenirElement(colPrimeModaleBaseAvecGMGE, annee));
                colPrimeModaleGRPD.Elements.Add(primeModaleGRPD);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleGRPD);
            return colPrimeModaleGRPD;
        }

        public IColonne PrimeModaleGRPDCumulAnnuelParCouv(IColonne colPrimeModaleGRPD, decimal facteurFrequence, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleGRPDCumulAnnuelParCouv = Colonne.Creer(finProjection, "PrimeModaleGRPDCumulAnnuelParCouv");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleGRPDCouv = _gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeModaleGRPD, annee), facteurFrequence);
                colPrimeModaleGRPDCumulAnnuelParCouv.Elements.Add(primeModaleGRPDCouv);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleGRPDCumulAnnuelParCouv);
            return colPrimeModaleGRPDCumulAnnuelParCouv;
        }

        /// <summary>
        /// Combined GRPD plus GMGE premium for each year, as a simple sum of the two columns.
        /// </summary>
        public IColonne PrimeModaleGRPDGMGE(IColonne colPrimeModaleGRPD, IColonne colPrimeModaleGMGE, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleGRPDGMGE = Colonne.Creer(finProjection, "PrimeModaleGRPDGMGE");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleGRPDGMGE = _gestOpSimple.Additionner(GestionListeValeur.ObtenirElement(colPrimeModaleGRPD, annee), GestionListeValeur.ObtenirElement(colPrimeModaleGMGE, annee));
                colPrimeModaleGRPDGMGE.Elements.Add(primeModaleGRPDGMGE);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleGRPDGMGE);
            return colPrimeModaleGRPDGMGE;
        }

        /// <summary>
        /// Annualises the combined GRPD and GMGE premium with the frequency factor.
        /// </summary>
        public IColonne PrimeModaleGRPDGMGECumulAnnuelParCouv(IColonne colPrimeModaleGRPDGMGE, decimal facteurFrequence, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleGRPDGMGECumulAnnuelParCouv = Colonne.Creer(finProjection, "PrimeModaleGRPDGMGECumulAnnuelParCouv");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleGRPDGMGECouv = _gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeModaleGRPDGMGE, annee), facteurFrequence);
                colPrimeModaleGRPDGMGECumulAnnuelParCouv.Elements.Add(primeModaleGRPDGMGECouv);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleGRPDGMGECumulAnnuelParCouv);
            return colPrimeModaleGRPDGMGECumulAnnuelParCouv;
        }

        /// <summary>
        /// The MMA premium is derived by _formules from each year's modal premium.
        /// </summary>
        public IColonne PrimeModaleMMA(IColonne colPrimeModale, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleMMA = Colonne.Creer(finProjection, "PrimeModaleMMA");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleMMA = _formules.PrimeModaleMMA(GestionListeValeur.ObtenirElement(colPrimeModale, annee));
                colPrimeModaleMMA.Elements.Add(primeModaleMMA);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleMMA);
            return colPrimeModaleMMA;
        }

        /// <summary>
        /// Annual total for MMA, computed by _formules rather than by a plain multiplication.
        /// </summary>
        public IColonne PrimeModaleMMACumulAnnuelParCouv(IColonne colPrimeModale, decimal facteurFrequence, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleMMACumulAnnuelParCouv = Colonne.Creer(finProjection, "PrimeModaleMMACumulAnnuelParCouv");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleMMACouv = _formules.PrimeModaleMMACumulAnnuelParCouv(GestionListeValeur.ObtenirElement(colPrimeModale, annee), facteurFrequence);
                colPrimeModaleMMACumulAnnuelParCouv.Elements.Add(primeModaleMMACouv);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleMMACumulAnnuelParCouv);
            return colPrimeModaleMMACumulAnnuelParCouv;
        }

        /// <summary>
        /// The MU premium is derived by _formules from each year's modal premium.
        /// </summary>
        public IColonne PrimeModaleMU(IColonne colPrimeModale, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleMU = Colonne.Creer(finProjection, "PrimeModaleMU");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleMU = _formules.PrimeModaleMU(GestionListeValeur.ObtenirElement(colPrimeModale, annee));
                colPrimeModaleMU.Elements.Add(primeModaleMU);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleMU);
            return colPrimeModaleMU;
        }

        /// <summary>
        /// Annual total for MU, computed by _formules rather than by a plain multiplication.
        /// </summary>
        public IColonne PrimeModaleMUCumulAnnuelParCouv(IColonne colPrimeModale, decimal facteurFrequence, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleMUCumulAnnuelParCouv = Colonne.Creer(finProjection, "PrimeModaleMUCumulAnnuelParCouv");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleMUCouv = _formules.PrimeModaleMUCumulAnnuelParCouv(GestionListeValeur.ObtenirElement(colPrimeModale, annee), facteurFrequence);
                colPrimeModaleMUCumulAnnuelParCouv.Elements.Add(primeModaleMUCouv);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleMUCumulAnnuelParCouv);
            return colPrimeModaleMUCumulAnnuelParCouv;
        }

        /// <summary>
        /// The OA premium is a plain year-by-year copy of the modal premium.
        /// </summary>
        public IColonne PrimeModaleOA(IColonne colPrimeModale, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleOA = Colonne.Creer(finProjection, "PrimeModaleOA");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleOA = GestionListeValeur.ObtenirElement(colPrimeModale, annee);
                colPrimeModaleOA.Elements.Add(primeModaleOA);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleOA);
            return colPrimeModaleOA;
        }

        /// <summary>
        /// The OS premium is a plain year-by-year copy of the modal premium.
        /// </summary>
        public IColonne PrimeModaleOS(IColonne colPrimeModale, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModaleOS = Colonne.Creer(finProjection, "PrimeModaleOS");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModaleOS = GestionListeValeur.ObtenirElement(colPrimeModale, annee);
                colPrimeModaleOS.Elements.Add(primeModaleOS);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleOS);
            return colPrimeModaleOS;
        }

        /// <summary>
        /// Builds the no-discount modal premium column. It does so only when a potential RMC
        /// indicator is set, or when a discount shows on the illustration. Otherwise it returns
        /// null.
        /// </summary>
        public IColonne PrimeModaleSansRabais(IColonne colCoutAssuranceSansRabais, IColonne colSurprimePermAnCouvSansRabais, IColonne colSurprimeTempAnCouv, decimal valeurModale, IColonne colFraisCouvertureModal, IColonne colPrimeModale, bool indicateurRMCPotentiel, bool rabaisPresentSurIllustration, bool exclusionExoInv, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var present = false;
            // The condition below depends only on the flags, never on the year, so either every
            // year gets a value or none does. The column is then either complete or left out of
            // the table entirely.
            var colPrimeModaleSansRabais = Colonne.Creer(finProjection, "PrimeModaleSansRabais");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                // This branch wins when both apply. With indicateurRMCPotentiel true, the premium
                // is always recomputed from the undiscounted cost and surcharges, even if
                // rabaisPresentSurIllustration is false.
                if (indicateurRMCPotentiel || (exclusionExoInv && rabaisPresentSurIllustration))
                {
                    present = true;
                    // valeurModale is passed as one scalar for all years, while the cost,
                    // surcharges and coverage fees are read year by year.
                    var primeModaleSR = _formules.PrimeModaleSansRabais(GestionListeValeur.ObtenirElement(colCoutAssuranceSansRabais, annee), GestionListeValeur.ObtenirElement(colSurprimePermAnCouvSansRabais, annee), GestionListeValeur.ObtenirElement(colSurprimeTempAnCouv, annee), valeurModale, GestionListeValeur.ObtenirElement(colFraisCouvertureModal, annee));
                    colPrimeModaleSansRabais.Elements.Add(primeModaleSR);
                }
                else if (!indicateurRMCPotentiel && rabaisPresentSurIllustration)
                {
                    present = true;
                    colPrimeModaleSansRabais.Elements.Add(GestionListeValeur.ObtenirElement(colPrimeModale, annee));
                }
            }
            // When neither branch ran, no column is added to the table and the caller receives
            // null. Callers must handle a null result here, unlike every other method in this
            // region.
            if (present)
            {
                ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModaleSansRabais);
                return colPrimeModaleSansRabais;
            }

            return null;
        }

        /// <summary>
        /// Modal premium without any surcharge, computed from the modal insurance cost and the
        /// modal coverage fees only.
        /// </summary>
        public IColonne PrimeModSansSurprime(IColonne colCoutAssuranceModal, IColonne colFraisCouvertureModal, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModSansSurprime = Colonne.Creer(finProjection, "PrimeModSansSurprime");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModSansSurprime = _formules.PrimeModSansSurprime(GestionListeValeur.ObtenirElement(colCoutAssuranceModal, annee), GestionListeValeur.ObtenirElement(colFraisCouvertureModal, annee));
                colPrimeModSansSurprime.Elements.Add(primeModSansSurprime);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModSansSurprime);
            return colPrimeModSansSurprime;
        }
        /// <summary>
        /// Removes only the permanent surcharge. The temporary annual surcharge per coverage is
        /// still passed in, together with the modal value, so that it stays in the result.
        /// </summary>
        public IColonne PrimeModSansSurprimePerm(IColonne colCoutAssurance, IColonne colSurprimeTempAnCouv, decimal valeurModale, IColonne colFraisCouvertureModal, ICalculContext context)
        {
            int finProjection = context.Durees.FinProjection;
            var colPrimeModSansSurprimePerm = Colonne.Creer(finProjection, "PrimeModSansSurprimePerm");
            for (int annee = 1; annee <= finProjection; annee++)
            {
                decimal primeModSansSurprimePerm = _formules.PrimeModSansSurprimePerm(GestionListeValeur.ObtenirElement(colCoutAssurance, annee), GestionListeValeur.ObtenirElement(colSurprimeTempAnCouv, annee), valeurModale, GestionListeValeur.ObtenirElement(colFraisCouvertureModal, annee));
                colPrimeModSansSurprimePerm.Elements.Add(primeModSansSurprimePerm);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(colPrimeModSansSurprimePerm);
            return colPrimeModSansSurprimePerm;
        }
        #endregion
    }
}
