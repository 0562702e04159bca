using System.Collections.Generic;
using System.Linq;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Static;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.BusinessWorkflow
{
    public partial class CalculColonneProjGlobale : ICalculColonneProjGlobale
    {
        /// <summary>
        ///  Additionner les Colonnes primes modale, par ex. TIL vie+TIE 90, TIL vie+TIE 70, TIL 70 modale
        /// </summary>
        public IColonne PrimeGCTotale(IProjectionGlobaleContext context)
        {
            int iTabDureeNb = context.Durees.FinProjectionIllustration;
            IColonne colPrimeGCTotale = null;
            // Only the coverage total premium columns already in the table are summed; if none is
            // present no PrimeGCTotale column is created and null is returned, so callers must
            // handle null.
            var colPrimeTotalArr = context.Tableau.ColonneElements
                .Where(x => x.Id == "PrimeMMATotale" ||
                            x.Id == "PrimeACTotale" ||
                            x.Id == "PrimeMUTotale" ||
                            x.Id == "PrimeFRTotale" ||
                            x.Id == "PrimeFRETotale" ||
                            x.Id == "PrimeGATotale" ||
                            x.Id == "PrimeGAETotale" ||
                            x.Id == "PrimeAETotale" ||
                            x.Id == "PrimeEPITotale").ToArray();
            var existColPrimeTotale = colPrimeTotalArr.Any();
            if (existColPrimeTotale)
            {
                // Créer la colonne qui regroupe les modales.
                colPrimeGCTotale = Colonne.Creer(iTabDureeNb, "PrimeGCTotale");

                // Pour chaque période, sommer les modales
                for (int iDuree = 1; iDuree <= iTabDureeNb; iDuree++)
                    colPrimeGCTotale.Elements.Add(colPrimeTotalArr.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));

                // Ajouter la colonne au tableau
                context.Tableau.ColonneElements.Add(colPrimeGCTotale);
            }

            return colPrimeGCTotale;
        }

        public IColonne PrimePayableClient(
            IColonne colPrimePayableClient,
            int iDuree,
            IColonne colPrimeAnnuelleVerseePAR,
            IColonne colPrimePayeeParParticipationsTotale,
            IProjectionGlobaleContext context)
        {
            colPrimePayableClient = Colonne.CreerSiNull(colPrimePayableClient, "PrimePayableClient",
                context.ScenarioEnCours);
            // Premium the client pays equals the premium paid minus the part paid from
            // participations for the same period, e.g. 1000 - 250 = 750. The result is appended,
            // so calls must come in period order.
            decimal dPrimePayableClient = _gestOpSimple.Soustraire(
                 GestionListeValeur.ObtenirElement(colPrimeAnnuelleVerseePAR, iDuree), GestionListeValeur.ObtenirElement(colPrimePayeeParParticipationsTotale, iDuree));
            colPrimePayableClient.Elements.Add(dPrimePayableClient);

            return colPrimePayableClient;
        }

        public IColonne PrimePayableClientCumulative(
            IColonne colPrimePayableClientCumulative,
            int iDuree,
            IColonne colPrimePayableClient,
            IProjectionGlobaleContext context)
        {
            colPrimePayableClientCumulative = Colonne.CreerSiNull(colPrimePayableClientCumulative,
                "PrimePayableClientCumulative", context.ScenarioEnCours);
            decimal dPrimePayableClientCumulative;
            // Running total of the client premium; period 1 starts from its own value, later
            // periods add to the previous cumulative slot. Calls must come in period order
            // starting at 1, since each value is appended and period iDuree - 1 is read back.
            if (iDuree == 1)
                dPrimePayableClientCumulative = GestionListeValeur.ObtenirElement(colPrimePayableClient, iDuree);
            else
                dPrimePayableClientCumulative = _gestOpSimple.Additionner(
                    GestionListeValeur.ObtenirElement(colPrimePayableClientCumulative, iDuree - 1), GestionListeValeur.ObtenirElement(colPrimePayableClient, iDuree));
            colPrimePayableClientCumulative.Elements.Add(dPrimePayableClientCumulative);

            return colPrimePayableClientCumulative;
        }

        //Septembre 2012
        //Ajouter la variable suivante dans le tableau des paramettres au niveau de l’intérêt participatif :
        //PrimePayeeParParticipationsArgentBALT1Depot
        public IColonne PrimePayeeParParticipationsArgentBALT1Depot(
            IColonne colPrimeModaleCumulAnnuel,
            IColonne colEclipseDePrimes,
            IProjectionGlobaleContext context)
        {
            var iTabDureeNb = context.Durees.FinProjectionIllustration;
            IColonne colPrimePayeeParParticipationsArgentBALT1Depot = Colonne.Creer(iTabDureeNb, "PrimePayeeParParticipationsArgentBALT1Depot",
               context.ScenarioEnCours);
            for (int i = 1; i <= iTabDureeNb; i++)
            {
                // For each period the cumulated modal premium is multiplied by the
                // colEclipseDePrimes value of the same period.
                decimal dPrimePayeeParParticipationsArgentBALT1Depot = _gestOpSimple.Multiplier(
                    GestionListeValeur.ObtenirElement(colPrimeModaleCumulAnnuel, i), GestionListeValeur.ObtenirElement(colEclipseDePrimes, i));
                colPrimePayeeParParticipationsArgentBALT1Depot.Elements.Add(dPrimePayeeParParticipationsArgentBALT1Depot);
            }

            context.Tableau.ColonneElements.Add(colPrimePayeeParParticipationsArgentBALT1Depot);

            return colPrimePayeeParParticipationsArgentBALT1Depot;
        }

        //Septembre 2012
        //Ajouter la variable suivante au niveau des informations diverses : 
        //PrimePayeeParParticipationsReduction : 
        //Cette variable sert a la déduction des votre prime payée par participations 
        //puisque votre prime payée par participations peut devenir négative . 
        //Pour rajouter des prime payée par participation à votre prime vous devez mettre cette variable à «0» .
        public IColonne PrimePayeeParParticipationsReduction(
            IColonne colPrimePayeeParParticipationsReduction,
            int iDuree,
            IColonne colParticipationsAnnuelles,
            IColonne colPrimeAnnuelleVerseePAR,
            IProjectionGlobaleContext context)
        {
            int iTabDureeNb = context.Durees.FinProjectionIllustration;
            // Only periods 1 to FinProjectionIllustration - 1 are handled because each call writes
            // at iDuree + 1; for the last period nothing is written and the column is returned
            // unchanged, possibly still null.
            if (iDuree >= 1 && iDuree <= iTabDureeNb - 1)
            {
                colPrimePayeeParParticipationsReduction = Colonne.CreerSiNull(iTabDureeNb,
                    colPrimePayeeParParticipationsReduction, "PrimePayeeParParticipationsReduction",
                    context.ScenarioEnCours);
                decimal dPrimePayeeParParticipationsReduction = 0m;
                // For period 1 the slot at 1 is forced to zero and the value computed at period 1
                // is written at slot 2, so participations are collected one period late. Later
                // periods write at iDuree + 1 and never touch slot 1, so slot 1 stays zero.
                if (iDuree == 1)
                {
                    // Pour la durée 1, en raison du différé d'encaissement automatique des participations, l'impact est reportée à la période 2
                    GestionListeValeur.MettreAJourElement(colPrimePayeeParParticipationsReduction, iDuree, dPrimePayeeParParticipationsReduction);

                    // The amount is capped at the next period's premium paid, e.g. participations
                    // of 500 against a next premium of 300 give 300, so the reduction never
                    // exceeds the premium it is applied to.
                    dPrimePayeeParParticipationsReduction = _gestOpSimple.Minimum(GestionListeValeur.ObtenirElement(colParticipationsAnnuelles, iDuree), GestionListeValeur.ObtenirElement(colPrimeAnnuelleVerseePAR, iDuree + 1));
                    GestionListeValeur.MettreAJourElement(colPrimePayeeParParticipationsReduction, iDuree + 1, dPrimePayeeParParticipationsReduction);
                }
                else
                {
                    dPrimePayeeParParticipationsReduction =
                        _gestOpSimple.Minimum(GestionListeValeur.ObtenirElement(colParticipationsAnnuelles, iDuree), GestionListeValeur.ObtenirElement(colPrimeAnnuelleVerseePAR, iDuree + 1));
                    GestionListeValeur.MettreAJourElement(colPrimePayeeParParticipationsReduction, iDuree + 1, dPrimePayeeParParticipationsReduction);
                }
            }

            return colPrimePayeeParParticipationsReduction;
        }

        //Octobre2012
        //Ajouter la variable suivante au niveau de l’intérêt participatif  
        //– PrimePayeeParParticipationsTotale
        //(pour avoir un cumul de la prime payée par participations Inclus le report des intérêts + la partie participative payée en 
        //argent aux assurés (PPP) + PrimePayeeParParticipationsReduction (si utilisée))

        public IColonne PrimePayeeParParticipationsTotale(
            IColonne colPrimePayeeParParticipationsTotale,
            int iDuree,
            IColonne colPrimePayeeParParticipationsArgentBALT1Depot,
            IColonne colPrimePayeeParParticipationsReduction,
            IProjectionGlobaleContext context)
        {
            int iTabDureeNb = context.Durees.FinProjectionIllustration;
            // Same range as the reduction column: each call writes at iDuree + 1, so the last
            // period is never processed here.
            if (iDuree >= 1 && iDuree <= iTabDureeNb - 1)
            {
                colPrimePayeeParParticipationsTotale = Colonne.CreerSiNull(iTabDureeNb,
                    colPrimePayeeParParticipationsTotale, "PrimePayeeParParticipationsTotale",
                    context.ScenarioEnCours);
                decimal dPrimePayeeParParticipationsTotale = 0m;
                // Period 1 fills both slot 1 and slot 2, because the reduction column is written
                // one period ahead; later calls fill only iDuree + 1, so the total is built in
                // step with PrimePayeeParParticipationsReduction and must be called after it for
                // the same period.
                if (iDuree == 1)
                {
                    // Pour la durée 1, en raison du différé d'encaissement automatique des participations, l'impact est reporté à la période 2
                    dPrimePayeeParParticipationsTotale =
                        CalculHelper.Round(_gestOpSimple.Additionner(GestionListeValeur.ObtenirElement(colPrimePayeeParParticipationsArgentBALT1Depot, iDuree), GestionListeValeur.ObtenirElement(colPrimePayeeParParticipationsReduction, iDuree)));
                    GestionListeValeur.MettreAJourElement(colPrimePayeeParParticipationsTotale, iDuree, dPrimePayeeParParticipationsTotale);

                    dPrimePayeeParParticipationsTotale =
                        CalculHelper.Round(_gestOpSimple.Additionner(GestionListeValeur.ObtenirElement(colPrimePayeeParParticipationsArgentBALT1Depot, iDuree + 1), GestionListeValeur.ObtenirElement(colPrimePayeeParParticipationsReduction, iDuree + 1)));
                    GestionListeValeur.MettreAJourElement(colPrimePayeeParParticipationsTotale, iDuree + 1, dPrimePayeeParParticipationsTotale);
                }
                else
                {
                    dPrimePayeeParParticipationsTotale =
                        CalculHelper.Round(_gestOpSimple.Additionner(GestionListeValeur.ObtenirElement(colPrimePayeeParParticipationsArgentBALT1Depot, iDuree + 1), GestionListeValeur.ObtenirElement(colPrimePayeeParParticipationsReduction, iDuree + 1)));
                    GestionListeValeur.MettreAJourElement(colPrimePayeeParParticipationsTotale, iDuree + 1, dPrimePayeeParParticipationsTotale);
                }
            }

            return colPrimePayeeParParticipationsTotale;
        }

        public IColonne PrimeTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int iTabDureeNb = context.Durees.FinProjectionIllustration;
            IColonne colPrimeTotale = Colonne.Creer("PrimeTotale");
            // Collects the PrimeModale column from every coverage; a coverage without it adds
            // nothing, and with no coverages every period totals zero while the column is still
            // added to the table.
            var colPrimeModaleArr = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne)
                .SelectMany(x => x.ColonneElements)
                .Where(x => x.Id == "PrimeModale").ToArray();
            for (int iDuree = 1; iDuree <= iTabDureeNb; iDuree++)
                colPrimeTotale.Elements.Add(colPrimeModaleArr.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));

            context.Tableau.ColonneElements.Add(colPrimeTotale);

            return colPrimeTotale;
        }

        public IColonne PrimeTotaleSansRabais(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int iTabDureeNb = context.Durees.FinProjectionIllustration;
            IColonne colPrimeTotaleSansRabais = Colonne.Creer("PrimeTotaleSansRabais");
            // Same summation as PrimeTotale but over the undiscounted modal premiums, so the two
            // totals can be subtracted to get the discount.
            var colPrimeModaleSansRabaisArr = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne)
                .SelectMany(x => x.ColonneElements)
                .Where(x => x.Id == "PrimeModaleSansRabais").ToArray();
            for (int iDuree = 1; iDuree <= iTabDureeNb; iDuree++)
                colPrimeTotaleSansRabais.Elements.Add(colPrimeModaleSansRabaisArr.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));

            context.Tableau.ColonneElements.Add(colPrimeTotaleSansRabais);

            return colPrimeTotaleSansRabais;
        }

        public IColonne RabaisFraisModalTotal(IColonne colFraisDeCouverturePrincipaleTotal, IColonne colFraisDeCouvertureTotal, IProjectionGlobaleContext context)
        {
            int iTabDureeNb = context.Durees.FinProjectionIllustration;
            IColonne colRabaisFraisModalTotal = Colonne.Creer("RabaisFraisModalTotal");

            for (int iDuree = 1; iDuree <= iTabDureeNb; iDuree++)
            {
                // The modal fee discount is the principal coverage fee minus the total coverage
                // fee, e.g. 60 - 45 = 15.
                colRabaisFraisModalTotal.Elements.Add(
                    _gestOpSimple.Soustraire(GestionListeValeur.ObtenirElement(colFraisDeCouverturePrincipaleTotal, iDuree),
                                             GestionListeValeur.ObtenirElement(colFraisDeCouvertureTotal, iDuree)));
            }

            context.Tableau.ColonneElements.Add(colRabaisFraisModalTotal);

            return colRabaisFraisModalTotal;
        }

        public IColonne RabaisModalTotal(IColonne colPrimeTotaleSansRabais, IColonne colPrimeTotal, IColonne colRabaisFraisModalTotal, IProjectionGlobaleContext context)
        {
            int iTabDureeNb = context.Durees.FinProjectionIllustration;
            IColonne colRabaisModalTotal = Colonne.Creer("RabaisModalTotal");

            for (int iDuree = 1; iDuree <= iTabDureeNb; iDuree++)
            {
                // When there is no undiscounted total the premium discount counts as zero and only
                // the fee discount remains; otherwise undiscounted minus discounted premium, e.g.
                // 1100 - 1000 = 100, plus a fee discount of 15 gives 115.
                decimal rabaisPrincipal = colPrimeTotaleSansRabais == null ? decimal.Zero : GestionListeValeur.ObtenirElement(colPrimeTotaleSansRabais, iDuree) - GestionListeValeur.ObtenirElement(colPrimeTotal, iDuree);
                colRabaisModalTotal.Elements.Add(rabaisPrincipal + GestionListeValeur.ObtenirElement(colRabaisFraisModalTotal, iDuree));
            }

            context.Tableau.ColonneElements.Add(colRabaisModalTotal);

            return colRabaisModalTotal;
        }

        public IColonne ValeurRachatGarantieTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int iTabDureeNb = context.Durees.FinProjectionIllustration;
            IColonne colVrg = null;
            // Sums the displayed guaranteed cash value of all coverages; when no coverage has one,
            // null is returned and no column is added to the table.
            var vrgArr = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne)
                .SelectMany(x => x.ColonneElements)
                .Where(x => x.Id == "ValeurRachatGarantieAffichage").ToArray();
            var any = vrgArr.Any();
            if (any)
            {
                colVrg = Colonne.Creer("ValeurRachatGarantieTotale");
                for (int iDuree = 1; iDuree <= iTabDureeNb; iDuree++)
                    colVrg.Elements.Add(vrgArr.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
                context.Tableau.ColonneElements.Add(colVrg);
            }

            return colVrg;
        }

        public IColonne AssuranceLibereeGarantieTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int iTabDureeNb = context.Durees.FinProjectionIllustration;
            IColonne colAssuranceLibereeGarantieTotale = null;
            // Sums the guaranteed paid-up insurance of all coverages; when no coverage has it,
            // null is returned and no column is added.
            var colAlgArr = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne)
                .SelectMany(x => x.ColonneElements)
                .Where(x => x.Id == "AssuranceLibereeGarantie").ToArray();
            var any = colAlgArr.Any();
            if (any)
            {
                colAssuranceLibereeGarantieTotale = Colonne.Creer("AssuranceLibereeGarantieTotale");
                for (int iDuree = 1; iDuree <= iTabDureeNb; iDuree++)
                    colAssuranceLibereeGarantieTotale.Elements.Add(colAlgArr.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
                context.Tableau.ColonneElements.Add(colAssuranceLibereeGarantieTotale);
            }

            return colAssuranceLibereeGarantieTotale;
        }
    }
}
