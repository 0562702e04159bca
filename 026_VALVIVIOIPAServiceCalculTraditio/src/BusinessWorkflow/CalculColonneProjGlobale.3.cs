using Ninject;
using System.Linq;
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.BusinessWorkflow
{
    public partial class CalculColonneProjGlobale : ICalculColonneProjGlobale
    {
        #region méthodes

        #region coütAssurance modalité totale collection
        /// <summary>
        /// Sums each coverage's "CoutAssuranceModal" column year by year, for years 1 to the
        /// projection end. With no coverages, every year gets 0.
        /// </summary>
        public IColonne CoutAssuranceModalTotal(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var dureeFin = context.Durees.FinProjectionIllustration;

            var coul = Colonne.Creer("CoutAssuranceModalTotal");

            // Columns from all coverages are flattened together, so a coverage holding two columns
            // with this Id is counted twice.
            var listeColonne = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements)
                .Where(x => x.Id == "CoutAssuranceModal").ToArray();

            // Years start at 1, so element 0 of the new column is year 1. The total is not rounded
            // after summing.
            for (var iDuree = 1; iDuree <= dureeFin; iDuree++)
                coul.Elements.Add(listeColonne.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));

            // The total is added to the shared table on every call, so calling this twice adds a
            // second column with the same Id.
            context.Tableau.ColonneElements.Add(coul);
            return coul;
        }
        #endregion coütAssurance modalité totale collection

        #region FraisDeCouverTotal
        /// <summary>
        /// Same year-by-year sum, taken over the coverages' "FraisCouvertureModal" columns.
        /// </summary>
        public IColonne FraisDeCouvertureTotal(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var dureeFin = context.Durees.FinProjectionIllustration;

            var coulFraisDeCouvertureTotal = Colonne.Creer("FraisDeCouvertureTotal");

            var listeColonne = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements)
                .Where(x => x.Id == "FraisCouvertureModal").ToArray();

            for (var iDuree = 1; iDuree <= dureeFin; iDuree++)
                coulFraisDeCouvertureTotal.Elements.Add(listeColonne.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));

            context.Tableau.ColonneElements.Add(coulFraisDeCouvertureTotal);
            return coulFraisDeCouvertureTotal;
        }
        #endregion FraisDeCouverTotal

        #region impotSurParticipations
        /// <summary>
        /// Called once per year. Each call appends the tax for iDuree, so callers must go through
        /// the years in order and pass back the column returned by the previous call.
        /// </summary>
        public IColonne ImpotSurParticipations(IColonne colImpotSurParticipations, int iDuree, IColonne colTauxImposition, IColonne colPartieImposableDesParticipations, IProjectionGlobaleContext context)
        {
            // The first call gets null and creates the column sized to the projection end for the
            // current scenario. Later calls reuse the column passed in.
            colImpotSurParticipations = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colImpotSurParticipations, "ImpotSurParticipations", context.ScenarioEnCours);

            // Tax equals the year's tax rate times the taxable part of the participations,
            // rounded. Example: 0.25 × 400 = 100.
            var impotSurParticipations = CalculHelper.Round(_gestOpSimple.Multiplier(
                GestionListeValeur.ObtenirElement(colTauxImposition, iDuree),
                GestionListeValeur.ObtenirElement(colPartieImposableDesParticipations, iDuree)));

            colImpotSurParticipations.Elements.Add(impotSurParticipations);

            return colImpotSurParticipations;
        }
        #endregion impotSurParticipations

        #region ImpotPayableAuRachat
        /// <summary>
        /// Same per-year append pattern as the participation tax, here applied to the taxable
        /// amount on surrender.
        /// </summary>
        public IColonne ImpotPayableAuRachat(IColonne colImpotPayableAuRachat, int iDuree, IColonne colTauxImposition, IColonne colPartieImposableAuRachat, IProjectionGlobaleContext context)
        {
            colImpotPayableAuRachat = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colImpotPayableAuRachat, "ImpotPayableAuRachat", context.ScenarioEnCours);

            var impotPayableAuRachat = CalculHelper.Round(_gestOpSimple.Multiplier(
                GestionListeValeur.ObtenirElement(colTauxImposition, iDuree),
                GestionListeValeur.ObtenirElement(colPartieImposableAuRachat, iDuree)));

            colImpotPayableAuRachat.Elements.Add(impotPayableAuRachat);

            return colImpotPayableAuRachat;
        }
        #endregion ImpotPayableAuRachat

        #region ImpotSurInteretDesParticipationsCapitalisees
        /// <summary>
        /// Same per-year append pattern, taxing the interest earned by capitalised participations
        /// for the year.
        /// </summary>
        public IColonne ImpotSurInteretDesParticipationsCapitalisees(IColonne colImpotSurInteretDesParticipationsCapitalisees, int iDuree, IColonne colTauxImposition, IColonne colInteretSurParticipationsCapitalisees, IProjectionGlobaleContext context)
        {
            colImpotSurInteretDesParticipationsCapitalisees = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colImpotSurInteretDesParticipationsCapitalisees, "ImpotSurInteretDesParticipationsCapitalisees", context.ScenarioEnCours);

            var impotSurInteretDesParticipationsCapitalisees = CalculHelper.Round(_gestOpSimple.Multiplier(
                GestionListeValeur.ObtenirElement(colTauxImposition, iDuree),
                GestionListeValeur.ObtenirElement(colInteretSurParticipationsCapitalisees, iDuree)));

            colImpotSurInteretDesParticipationsCapitalisees.Elements.Add(impotSurInteretDesParticipationsCapitalisees);

            return colImpotSurInteretDesParticipationsCapitalisees;
        }
        #endregion ImpotSurInteretDesParticipationsCapitalisees

        #region InteretSurParticipationsCapitalisees
        /// <summary>
        /// Yearly interest on capitalised participations: the balance at the end of the previous
        /// year times this year's capitalisation rate. Example: a balance of 1000 at year 4 and a
        /// rate of 0.02 at year 5 give 20 for year 5, before rounding.
        /// </summary>
        public IColonne InteretSurParticipationsCapitalisees(IColonne colInteretSurParticipationsCapitalisees, int iDuree, IColonne colParticipationsCapitalisees, List<decimal> tauxInteretSurCapitalisation, IProjectionGlobaleContext context)
        {
            // Unlike the sibling tax methods, this builds the column without a projection length,
            // so only the elements added on each call fill it.
            if (colInteretSurParticipationsCapitalisees == null)
                colInteretSurParticipationsCapitalisees = Colonne.Creer("InteretSurParticipationsCapitalisees", context.ScenarioEnCours);

            // Reads year iDuree - 1 of the participations, so on the first year the value comes
            // from index 0. The result depends on what ObtenirElement returns there.
            var interetSurParticipationsCapitalisees = CalculHelper.Round(_gestOpSimple.Multiplier(
                GestionListeValeur.ObtenirElement(colParticipationsCapitalisees, iDuree - 1),
                GestionListeValeur.ObtenirElement(tauxInteretSurCapitalisation, iDuree)));

            colInteretSurParticipationsCapitalisees.Elements.Add(interetSurParticipationsCapitalisees);

            return colInteretSurParticipationsCapitalisees;
        }
        #endregion InteretSurParticipationsCapitalisees

        #region FraisDeCouverturePrincipaleTotal
        /// <summary>
        /// Same sum over "FraisCouverturePrincipaleModal". Here the column is created with the
        /// projection length.
        /// </summary>
        public IColonne FraisDeCouverturePrincipaleTotal(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var dureeFin = context.Durees.FinProjectionIllustration;

            var coulFraisDeCouverturePrincipaleTotal = Colonne.Creer(dureeFin, "FraisDeCouverturePrincipaleTotal");

            var listeColonne = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements)
                .Where(x => x.Id == "FraisCouverturePrincipaleModal").ToArray();

            for (var iDuree = 1; iDuree <= dureeFin; iDuree++)
                coulFraisDeCouverturePrincipaleTotal.Elements.Add(listeColonne.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));

            context.Tableau.ColonneElements.Add(coulFraisDeCouverturePrincipaleTotal);
            return coulFraisDeCouverturePrincipaleTotal;
        }

        #endregion FraisDeCouverturePrincipaleTotal

        #region MontantAssuranceVieTotal
        /// <summary>
        /// Same sum over each coverage's "MontantAssuranceVie" column.
        /// </summary>
        public IColonne MontantAssuranceVieTotal(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var dureeFin = context.Durees.FinProjectionIllustration;

            var coulMontantAssuranceVieTotal = Colonne.Creer(dureeFin, "MontantAssuranceVieTotal");

            var listeColonne = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements)
                .Where(x => x.Id == "MontantAssuranceVie").ToArray();

            for (var iDuree = 1; iDuree <= dureeFin; iDuree++)
                coulMontantAssuranceVieTotal.Elements.Add(listeColonne.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));

            context.Tableau.ColonneElements.Add(coulMontantAssuranceVieTotal);
            return coulMontantAssuranceVieTotal;
        }
        #endregion MontantAssuranceVieTotal

        #region MontantGAVTotal
        public IColonne MontantGAVTotal(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var dureeFin = context.Durees.FinProjectionIllustration;

            IColonne coulMontantGAVTotal = null;

            var listeColonne = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements)
                .Where(x => x.Id == "MontantGAV").ToArray();

            // With no "MontantGAV" column among the coverages, nothing is added to the table and
            // null is returned. Callers must handle a null result.
            if (listeColonne.Any())
            {
                coulMontantGAVTotal = Colonne.Creer(dureeFin, "MontantGAVTotal");

                for (var iDuree = 1; iDuree <= dureeFin; iDuree++)
                    coulMontantGAVTotal.Elements.Add(listeColonne.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));

                context.Tableau.ColonneElements.Add(coulMontantGAVTotal);
            }

            return coulMontantGAVTotal;
        }
        #endregion MontantGAVTotal

        #region MontantRenteTotale
        public IColonne MontantRenteTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var dureeFin = context.Durees.FinProjectionIllustration;

            // Holds the annuity total even though it is named like the GAV column. It stays null
            // when no annuity coverage exists.
            IColonne coulMontantGAVTotal = null;

            // Only coverages whose product code is Rente or ReversionIndexee are summed. Their
            // "MontantAssurance" column is used here, not a dedicated annuity column.
            var listeColonne = couvertures.Select(couv => couv.DonneesCouvCourante).Where(d => d.CodeTypeProduit.Equals(Enumerations.CodeBO.CodeSousGammeBO.Rente) || d.CodeTypeProduit.Equals(Enumerations.CodeBO.CodeSousGammeBO.ReversionIndexee)).Select(x => x.TableauColonne).SelectMany(x => x.ColonneElements)
                .Where(x => x.Id == "MontantAssurance").ToArray();

            // The total column is created and added to the table only when at least one annuity
            // column matched. Otherwise callers get null.
            if (listeColonne.Any())
            {
                coulMontantGAVTotal = Colonne.Creer(dureeFin, "MontantRenteTotale");

                for (var iDuree = 1; iDuree <= dureeFin; iDuree++)
                    coulMontantGAVTotal.Elements.Add(CalculHelper.Round(_gestOpSimple.Diviser(listeColonne.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)), 2)));

                context.Tableau.ColonneElements.Add(coulMontantGAVTotal);
            }
            return coulMontantGAVTotal;
        }
        #endregion MontantRenteTotale

        #endregion methodes
    }
}
