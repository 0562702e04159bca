using System.Collections.Generic;
using System.Linq;
using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.BusinessWorkflow
{
    public partial class FormulesHelper : IFormulesHelper
    {
        #region IFormulesHelper Members

        /// <summary>
        /// Adds the supplement to the coverage amount year by year. Values for years 1 through
        /// FinProjection are read through GestionListeValeur.ObtenirElement.
        /// </summary>
        public IColonne MontantAssuranceAmeliore(IColonne colMontantCouverture, IColonne colSupplementAssurance, ICalculContext context)
        {
            var dureeMaxi = context.Durees.FinProjection;
            var colMontantAssuranceAmeliore = Colonne.Creer(dureeMaxi, "MontantAssuranceAmeliore");
            for (var iDuree = 1; iDuree <= dureeMaxi; iDuree++)
                colMontantAssuranceAmeliore.Elements.Add(_gestOpSimple.Additionner(GestionListeValeur.ObtenirElement(colMontantCouverture, iDuree), GestionListeValeur.ObtenirElement(colSupplementAssurance, iDuree)));

            // Every method here appends its column to context.Tableau as well as returning it.
            // Calling one twice adds a second column with the same Id.
            context.Tableau.ColonneElements.Add(colMontantAssuranceAmeliore);

            return colMontantAssuranceAmeliore;
        }

        /// <summary>
        /// Builds each year's waiver amount from the annual premiums of all coverages that are not
        /// excluded.
        /// </summary>
        public IColonne MontantAssuranceEPI(ICalculContext context)
        {
            var dureeMaxi = context.Durees.FinProjection;
            var colMontantAssuranceEPI = Colonne.Creer(dureeMaxi, "MontantAssuranceEPI");
            // Only coverages with ExclusionExoInv false count toward this sum. Every column whose
            // Id is "PrimeAnnuelle" in those coverages' tables is added in, so a coverage holding
            // two such columns counts twice. With no matching column, each year's sum is 0.
            var listColPrimeAnnuelle = context.Listescouvertures.Where(x => x.DonneesCouvCourante.ExclusionExoInv == false).Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "PrimeAnnuelle").ToArray();

            for (var iDuree = 1; iDuree <= dureeMaxi; iDuree++)
                colMontantAssuranceEPI.Elements.Add(listColPrimeAnnuelle.Sum(x => GestionListeValeur.ObtenirElement(x.Elements, iDuree)));

            context.Tableau.ColonneElements.Add(colMontantAssuranceEPI);

            return colMontantAssuranceEPI;
        }

        public IColonne MontantAssuranceEPICie(ICalculContext context)
        {
            var dureeMaxi = context.Durees.FinProjection;
            var colMontantAssuranceEPICie = Colonne.Creer(dureeMaxi, "MontantAssuranceEPICie");
            // This sums the "DebourseAnnuelCie" columns instead of "PrimeAnnuelle", using the same
            // ExclusionExoInv filter as MontantAssuranceEPI. When nothing matches, each year holds
            // 0.
            var listColPrimeAnnuelleCie = context.Listescouvertures.Where(x => x.DonneesCouvCourante.ExclusionExoInv == false).Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "DebourseAnnuelCie").ToArray();

            for (var iDuree = 1; iDuree <= dureeMaxi; iDuree++)
                colMontantAssuranceEPICie.Elements.Add(listColPrimeAnnuelleCie.Sum(x => GestionListeValeur.ObtenirElement(x.Elements, iDuree)));

            context.Tableau.ColonneElements.Add(colMontantAssuranceEPICie);

            return colMontantAssuranceEPICie;
        }

        public IColonne MontantAssuranceEPISansRabais(ICalculContext context)
        {
            var dureeMaxi = context.Durees.FinProjection;
            var colMontantAssuranceEPISansRabais = Colonne.Creer(dureeMaxi, "MontantAssuranceEPISansRabais");
            // Uses the same filter as MontantAssuranceEPI but reads the "PrimeAnnuelleSansRabais"
            // columns. NbrUniteRMC pairs this total with the insured amount.
            var listColPrimeAnnuelleSansRabais = context.Listescouvertures.Where(x => x.DonneesCouvCourante.ExclusionExoInv == false).Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "PrimeAnnuelleSansRabais").ToArray();

            for (var iDuree = 1; iDuree <= dureeMaxi; iDuree++)
            {
                var montantEPISansRabais = listColPrimeAnnuelleSansRabais.Sum(x => GestionListeValeur.ObtenirElement(x.Elements, iDuree));
                colMontantAssuranceEPISansRabais.Elements.Add(montantEPISansRabais);
            }

            context.Tableau.ColonneElements.Add(colMontantAssuranceEPISansRabais);

            return colMontantAssuranceEPISansRabais;
        }

        /// <summary>
        /// Each insured gets a column filled with the same amount for every year, since
        /// montantCouverture does not change inside the loop.
        /// </summary>
        public IEnumerable<IColonne> MontantAssuranceFiscalite(decimal montantCouverture, ICalculContext context)
        {
            var listColMontantAssuranceFiscalite = new List<IColonne>();
            //Montant associé aux assurés
            foreach (var assure in context.Assures)
            {
                // The fiscal column holds FinProjectionFiscalite + 1 years, one more than that
                // value, so each insured gets its own length that need not match FinProjection.
                // For example, a value of 20 gives 21 elements.
                var dureeFisc = assure.FinProjectionFiscalite + 1;
                // One column per insured, all with the same Id but tagged with IDInsured. Both the
                // returned list and the result table get one entry for each insured, and none when
                // context.Assures is empty.
                var colMontantAssuranceFiscalite = Colonne.Creer(dureeFisc, "MontantAssuranceFiscalite", assure.IDInsured);
                for (var iDuree = 1; iDuree <= dureeFisc; iDuree++)
                {
                    var montantAssuranceFiscalite = _formules.MontantAssuranceFiscalite(montantCouverture);
                    colMontantAssuranceFiscalite.Elements.Add(montantAssuranceFiscalite);
                }
                listColMontantAssuranceFiscalite.Add(colMontantAssuranceFiscalite);
                context.Tableau.ColonneElements.Add(colMontantAssuranceFiscalite);
            }

            return listColMontantAssuranceFiscalite;
        }

        /// <summary>
        /// The coverage amount is copied unchanged into every year from 1 to FinProjection.
        /// </summary>
        public IColonne MontantAssuranceMG(decimal montantCouverture, ICalculContext context)
        {
            var dureeMaxi = context.Durees.FinProjection;
            var colMontantAssuranceMG = Colonne.Creer(dureeMaxi, "MontantAssuranceMG");

            for (var iDuree = 1; iDuree <= dureeMaxi; iDuree++)
            {
                var montantAssuranceMG = montantCouverture;
                colMontantAssuranceMG.Elements.Add(montantAssuranceMG);
            }

            context.Tableau.ColonneElements.Add(colMontantAssuranceMG);

            return colMontantAssuranceMG;
        }

        public IColonne MontantAssuranceOS(decimal montantCouverture, ICalculContext context)
        {
            var dureeMaxi = context.Durees.FinProjection;
            var colMontantAssuranceOS = Colonne.Creer(dureeMaxi, "MontantAssuranceOS");

            for (var iDuree = 1; iDuree <= dureeMaxi; iDuree++)
            {
                var montantAssuranceOS = _formules.MontantAssuranceOS(montantCouverture);
                colMontantAssuranceOS.Elements.Add(montantAssuranceOS);
            }

            context.Tableau.ColonneElements.Add(colMontantAssuranceOS);

            return colMontantAssuranceOS;
        }

        public IColonne MontantAssuranceOSLiee(decimal montantCouverture, ICalculContext context)
        {
            var dureeMaxi = context.Durees.FinProjection;
            var colMontantAssuranceOSLiee = Colonne.Creer(dureeMaxi, "MontantAssuranceOSLiee");

            for (var iDuree = 1; iDuree <= dureeMaxi; iDuree++)
            {
                var montantMontantAssuranceOSLiee = _formules.MontantAssuranceOSLiee(montantCouverture);
                colMontantAssuranceOSLiee.Elements.Add(montantMontantAssuranceOSLiee);
            }

            context.Tableau.ColonneElements.Add(colMontantAssuranceOSLiee);

            return colMontantAssuranceOSLiee;
        }

        public IColonne MontantAssurancePayableMGCouvLiee(IColonne colMontantAssuranceMGCouvParent, IColonne colRemboursementDesPrimesParCouvLiee, ICalculContext context)
        {
            var dureeMaxi = context.Durees.FinProjection;
            var colMontantAssurancePayableMGCouvLiee = Colonne.Creer(dureeMaxi, "MontantAssurancePayableMGCouvLiee");

            for (var iDuree = 1; iDuree <= dureeMaxi; iDuree++)
            {
                // Each year the payable amount is the larger of the parent coverage's MG amount
                // and the premium refund for that year.
                var montantAssurancePayableMGCouvLiee = _gestOpSimple.Maximum(GestionListeValeur.ObtenirElement(colMontantAssuranceMGCouvParent, iDuree), GestionListeValeur.ObtenirElement(colRemboursementDesPrimesParCouvLiee, iDuree));
                colMontantAssurancePayableMGCouvLiee.Elements.Add(montantAssurancePayableMGCouvLiee);
            }

            context.Tableau.ColonneElements.Add(colMontantAssurancePayableMGCouvLiee);

            return colMontantAssurancePayableMGCouvLiee;
        }

        public IColonne MontantAssuranceVie(decimal montantCouverture, ICalculContext context)
        {
            var dureeMaxi = context.Durees.FinProjection;
            var colMontantAssuranceVie = Colonne.Creer(dureeMaxi, "MontantAssuranceVie");

            for (var iDuree = 1; iDuree <= dureeMaxi; iDuree++)
            {
                var montantAssuranceVie = _formules.MontantAssuranceVie(montantCouverture);
                colMontantAssuranceVie.Elements.Add(montantAssuranceVie);
            }

            context.Tableau.ColonneElements.Add(colMontantAssuranceVie);

            return colMontantAssuranceVie;
        }

        public IColonne MontantAssuranceVieGaranti(decimal montantAssurance, decimal dureeGarantieSupplement, IColonne supplementAssurance, ICalculContext context)
        {
            var dureeMaxi = context.Durees.FinProjection;
            var colMontantAssuranceVieGaranti = Colonne.Creer(dureeMaxi, "MontantAssuranceVieGaranti");

            for (var iDuree = 1; iDuree <= dureeMaxi; iDuree++)
            {
                decimal montantAssuranceVieGaranti;
                // The supplement is added only while iDuree <= dureeGarantieSupplement. After that
                // the column holds the bare montantAssurance. Because the comparison is against a
                // decimal, a value like 10.5 still includes year 10 and excludes year 11.
                if (iDuree <= dureeGarantieSupplement)
                    montantAssuranceVieGaranti = _gestOpSimple.Additionner(montantAssurance, GestionListeValeur.ObtenirElement(supplementAssurance, iDuree));
                else
                    montantAssuranceVieGaranti = montantAssurance;
                
                colMontantAssuranceVieGaranti.Elements.Add(montantAssuranceVieGaranti);
            }
            context.Tableau.ColonneElements.Add(colMontantAssuranceVieGaranti);

            return colMontantAssuranceVieGaranti;
        }

        public IColonne MontantGAV(decimal montantCouverture, ICalculContext context)
        {
            var dureeMaxi = context.Durees.FinProjection;
            var colMontantGAV = Colonne.Creer(dureeMaxi, "MontantGAV");

            // Every year holds the same coverage amount, with no formula applied.
            for (var iDuree = 1; iDuree <= dureeMaxi; iDuree++)
                colMontantGAV.Elements.Add(montantCouverture);

            context.Tableau.ColonneElements.Add(colMontantGAV);

            return colMontantGAV;
        }

        /// <summary>
        /// The amount is halved each year, then rounded through CalculHelper.Round.
        /// </summary>
        public IColonne MontantInvaliditePartielle(decimal montantAssurance, ICalculContext context)
        {
            var dureeMaxi = context.Durees.FinProjection;
            var colMontantInvaliditePartielle = Colonne.Creer(dureeMaxi, "MontantInvaliditePartielle");

            for (var iDuree = 1; iDuree <= dureeMaxi; iDuree++)
            {
                //on divise par 2 pour obtenir le montant d'invalidité partielle associé à 50 % de CIPI, mais on garde des décimales, pour être aligné sur le ratio
                var montantInvaliditePartielle = CalculHelper.Round(_gestOpSimple.Diviser(montantAssurance, 2M));
                colMontantInvaliditePartielle.Elements.Add(montantInvaliditePartielle);
            }

            context.Tableau.ColonneElements.Add(colMontantInvaliditePartielle);

            return colMontantInvaliditePartielle;
        }

        /// <summary>
        /// Each year's unit count is derived from that year's insured amount, the EPI amount and
        /// the unit value.
        /// </summary>
        public IColonne NbrUnite(IColonne colMontantAssurance, IColonne colMontantAssuranceEPI, decimal valeurUnitaire, ICalculContext context)
        {
            var dureeMaxi = context.Durees.FinProjection;
            var colNbrUnite = Colonne.Creer(dureeMaxi, "NbrUnite");

            for (var iDuree = 1; iDuree <= dureeMaxi; iDuree++)
            {
                var nbrUnite = _formules.NbrUnite(GestionListeValeur.ObtenirElement(colMontantAssurance, iDuree), GestionListeValeur.ObtenirElement(colMontantAssuranceEPI, iDuree), valeurUnitaire);
                colNbrUnite.Elements.Add(nbrUnite);
            }

            context.Tableau.ColonneElements.Add(colNbrUnite);

            return colNbrUnite;
        }

        public IColonne NbrUniteCie(IColonne colMontantAssurance, IColonne colMontantAssuranceEPICie, decimal valeurUnitaire, ICalculContext context)
        {
            var dureeMaxi = context.Durees.FinProjection;
            // This column is registered with the Id "NbrUnite", the same Id that NbrUnite uses, so
            // the result table can hold two columns with that Id when both methods run.
            var colNbrUnite = Colonne.Creer(dureeMaxi, "NbrUnite");

            for (var iDuree = 1; iDuree <= dureeMaxi; iDuree++)
            {
                var nbrUnite = _formules.NbrUniteCie(GestionListeValeur.ObtenirElement(colMontantAssurance, iDuree), GestionListeValeur.ObtenirElement(colMontantAssuranceEPICie, iDuree), valeurUnitaire);
                colNbrUnite.Elements.Add(nbrUnite);
            }

            context.Tableau.ColonneElements.Add(colNbrUnite);

            return colNbrUnite;
        }

        /// <summary>
        /// Same shape as NbrUnite, but it uses the EPI total without discount and the RMC formula.
        /// </summary>
        public IColonne NbrUniteRMC(IColonne colMontantAssurance, IColonne colMontantAssuranceEPISansRabais, decimal valeurUnitaire, ICalculContext context)
        {
            var dureeMaxi = context.Durees.FinProjection;
            var colNbrUniteRMC = Colonne.Creer(dureeMaxi, "NbrUniteRMC");

            for (var iDuree = 1; iDuree <= dureeMaxi; iDuree++)
            {
                var nbrUnite = _formules.NbrUniteRMC(GestionListeValeur.ObtenirElement(colMontantAssurance, iDuree), GestionListeValeur.ObtenirElement(colMontantAssuranceEPISansRabais, iDuree), valeurUnitaire);
                colNbrUniteRMC.Elements.Add(nbrUnite);
            }

            context.Tableau.ColonneElements.Add(colNbrUniteRMC);

            return colNbrUniteRMC;
        }

        /// <summary>
        /// Builds a percentage column where 100 stands for no adjustment.
        /// </summary>
        public IColonne PourcentageAjustementPrimeCouv(decimal pourcentageAjustementPrime, ICalculContext context)
        {
            var dureeMaxi = context.Durees.FinProjection;
            var colPourcentageAjustementPrimeCouv = Colonne.Creer(dureeMaxi, "PourcentageAjustementPrimeCouv");

            for (var iDuree = 1; iDuree <= dureeMaxi; iDuree++)
            {
                decimal pourcentageAjustementPrimeCouvDuree = 100;
                // Years up to DureeAjustementPrime take the given percentage, and later years fall
                // back to 100. For example, with DureeAjustementPrime = 5 and 80 as input, years
                // 1–5 hold 80 and years 6 onward hold 100.
                if (iDuree <= context.Durees.DureeAjustementPrime)
                    pourcentageAjustementPrimeCouvDuree = pourcentageAjustementPrime;
                colPourcentageAjustementPrimeCouv.Elements.Add(pourcentageAjustementPrimeCouvDuree);
            }

            context.Tableau.ColonneElements.Add(colPourcentageAjustementPrimeCouv);

            return colPourcentageAjustementPrimeCouv;
        }

        public IColonne PourcentagePrestationSanteParCouvLiee(List<decimal> tauxRemboursementDesPrimes, decimal valeurUniteTaux, ICalculContext context)
        {
            var dureeMaxi = context.Durees.FinProjection;
            var colPourcentagePrestationSanteParCouvLiee = Colonne.Creer(dureeMaxi, "PourcentagePrestationSanteParCouvLiee");

            for (var iDuree = 1; iDuree <= dureeMaxi; iDuree++)
            {
                // The value comes from _formules.PourcentageRemboursementPrimesParCouvLiee, the
                // same formula PourcentageRemboursementPrimesParCouvLiee uses. The two columns
                // differ only by their Id.
                var tauxDuree = _formules.PourcentageRemboursementPrimesParCouvLiee(GestionListeValeur.ObtenirElement(tauxRemboursementDesPrimes, iDuree), valeurUniteTaux);
                colPourcentagePrestationSanteParCouvLiee.Elements.Add(tauxDuree);
            }

            context.Tableau.ColonneElements.Add(colPourcentagePrestationSanteParCouvLiee);

            return colPourcentagePrestationSanteParCouvLiee;
        }

        /// <summary>
        /// Converts each year's premium refund rate with the unit value, reading the rate list by
        /// year through GestionListeValeur.ObtenirElement.
        /// </summary>
        public IColonne PourcentageRemboursementPrimesParCouvLiee(List<decimal> tauxRemboursementDesPrimes, decimal valeurUniteTaux, ICalculContext context)
        {
            var dureeMaxi = context.Durees.FinProjection;
            var colPourcentageRemboursementPrimesParCouvLiee = Colonne.Creer(dureeMaxi, "PourcentageRemboursementPrimesParCouvLiee");

            for (var iDuree = 1; iDuree <= dureeMaxi; iDuree++)
            {
                var tauxDuree = _formules.PourcentageRemboursementPrimesParCouvLiee(GestionListeValeur.ObtenirElement(tauxRemboursementDesPrimes, iDuree), valeurUniteTaux);
                colPourcentageRemboursementPrimesParCouvLiee.Elements.Add(tauxDuree);
            }

            context.Tableau.ColonneElements.Add(colPourcentageRemboursementPrimesParCouvLiee);

            return colPourcentageRemboursementPrimesParCouvLiee;
        }

        public IColonne PrimeAnnuelle(IColonne colCoutAssurance, IColonne colSurprimePermAnCouv, IColonne colSurprimeTempAnCouv, IColonne colFraisCouverture, ICalculContext context)
        {
            // Both public variants share PrimeAnnuelleGenerique and differ only in the column Id
            // they pass, "PrimeAnnuelle" or "PrimeAnnuelleBaseAvecGAV". Those Ids feed the
            // MontantAssuranceEPI lookup by Id, so changing one changes which columns it sums.
            return PrimeAnnuelleGenerique("PrimeAnnuelle", colCoutAssurance, colSurprimePermAnCouv, colSurprimeTempAnCouv, colFraisCouverture, context);
        }

        public IColonne PrimeAnnuelleBaseAvecGAV(IColonne colCoutAssuranceBaseAvecGAV, IColonne colSurprimePermAnCouv, IColonne colSurprimeTempAnCouv, IColonne colFraisCouverture, ICalculContext context)
        {
            return PrimeAnnuelleGenerique("PrimeAnnuelleBaseAvecGAV", colCoutAssuranceBaseAvecGAV, colSurprimePermAnCouv, colSurprimeTempAnCouv, colFraisCouverture, context);
        }

        #endregion


    }
}
