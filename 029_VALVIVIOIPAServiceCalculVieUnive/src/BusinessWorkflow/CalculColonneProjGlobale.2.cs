using System;
using System.Collections.Generic;
using System.Linq;
using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessWorkflow;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.Formules.BusinessWorkflow
{
    public partial class CalculColonneProjGlobale : ICalculColonneProjGlobale
    {
        public IColonne CNAPCumulatifTotalVUCumulAnnuel(IColonne colCNAPCumulatifTotalVU, IProjectionGlobaleContext context)
        {
            var colCNAPCumulatifTotalVUCumulAnnuel = this.CreerColonneSiInexistante(null, nameof(this.CNAPCumulatifTotalVUCumulAnnuel));

            // The span is capped the same way as CNAPTotalVUCumulAnnuel: by the first lapse
            // duration or the illustration end, whichever is smaller.
            var dureeLapse = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);
            for (var iDuree = 1; iDuree <= dureeLapse; iDuree++)
            {
                // This reads the first month of each year (12n-11) from the cumulative column; it
                // does not add up twelve months.
                var valeur = GestionListeValeur.ObtenirElement(colCNAPCumulatifTotalVU, iDuree * 12 - 11);
                colCNAPCumulatifTotalVUCumulAnnuel.Elements.Add(valeur);
            }

            // Every computed column is appended to the global table. Calling this method twice
            // adds the column a second time.
            context.Tableau.ColonneElements.Add(colCNAPCumulatifTotalVUCumulAnnuel);

            return colCNAPCumulatifTotalVUCumulAnnuel;
        }

        public IColonne CNAPTotalVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var colCNAPTotalVU = this.CreerColonneSiInexistante(null, nameof(this.CNAPTotalVU));

            // Monthly columns run for 12 months per illustration year. For example, 20 years gives
            // 240 entries.
            var nbrIteration = context.Durees.FinProjectionIllustrationVU * 12;

            // Every column with Id "CNAPVU" in every coverage is collected. A coverage with
            // several such columns contributes each of them, and a coverage with none adds nothing
            // to the sum.
            var colsCNAPVU = couvertures
                .Select(x => x.DonneesCouvCourante.TableauColonne)
                .SelectMany(x => x.ColonneElements)
                .Where(x => x.Id == "CNAPVU")
                .ToArray();

            for (var iDuree = 1; iDuree <= nbrIteration; iDuree++)
            {
                // Month indexes start at 1. When no coverage has the column, the sum over an empty
                // array is 0, so the total still gets one entry per month.
                decimal cnapTotalVU = colsCNAPVU.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree));

                colCNAPTotalVU.Elements.Add(cnapTotalVU);
            }

            context.Tableau.ColonneElements.Add(colCNAPTotalVU);
            return colCNAPTotalVU;
        }

        public IColonne CNAPTotalVUCumulAnnuel(IColonne colCNAPTotalVU, IProjectionGlobaleContext context)
        {
            var colCNAPTotalVUCumulAnnuel = this.CreerColonneSiInexistante(null, nameof(this.CNAPTotalVUCumulAnnuel));

            // Years are capped at the smaller of the first lapse duration and the illustration
            // end, so the yearly column can be shorter than the monthly one.
            var dureeLapse = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);
            for (var iDuree = 1; iDuree <= dureeLapse; iDuree++)
            {
                // This takes a snapshot of the first month of each policy year rather than a sum.
                // Year n reads month 12n-11, so year 1 reads month 1 and year 2 reads month 13.
                var valeur = GestionListeValeur.ObtenirElement(colCNAPTotalVU, iDuree * 12 - 11);
                colCNAPTotalVUCumulAnnuel.Elements.Add(valeur);
            }

            context.Tableau.ColonneElements.Add(colCNAPTotalVUCumulAnnuel);
            return colCNAPTotalVUCumulAnnuel;
        }

        public IColonne CommissionBoniDepotPoliceVU(decimal pourcentageBoni, IColonne colCommissionDepotPoliceVU, IProjectionGlobaleContext context)
        {
            var colCommissionBoniDepotPoliceVU = this.CreerColonneSiInexistante(null, nameof(this.CommissionBoniDepotPoliceVU));

            // Deposit commissions are built for duration 1 only, so this column holds a single
            // value.
            var nbrIteration = 1;
            for (var iDuree = 1; iDuree <= nbrIteration; iDuree++)
            {

                var commissionDepotPoliceVU = this._formulesGlobale.CommissionBoniDepotPoliceVU(pourcentageBoni, GestionListeValeur.ObtenirElement(colCommissionDepotPoliceVU, iDuree));

                colCommissionBoniDepotPoliceVU.Elements.Add(commissionDepotPoliceVU);
            }

            context.Tableau.ColonneElements.Add(colCommissionBoniDepotPoliceVU);


            return colCommissionBoniDepotPoliceVU;
        }

        public IColonne CommissionDepotPoliceVU(IColonne colPrimeCommissionableVU, decimal tauxDeCommissionDepotVU, IProjectionGlobaleContext context)
        {
            var colCommissionDepotPoliceVU = this.CreerColonneSiInexistante(null, nameof(this.CommissionDepotPoliceVU));

            // Only duration 1 is computed here as well. The bonus and total deposit columns read
            // this first element, so they must keep the same length.
            var nbrIteration = 1;
            for (var iDuree = 1; iDuree <= nbrIteration; iDuree++)
            {

                var commissionDepotPoliceVU = this._formulesGlobale.CommissionDepotPoliceVU(GestionListeValeur.ObtenirElement(colPrimeCommissionableVU, iDuree), tauxDeCommissionDepotVU);

                colCommissionDepotPoliceVU.Elements.Add(commissionDepotPoliceVU);
            }

            context.Tableau.ColonneElements.Add(colCommissionDepotPoliceVU);


            return colCommissionDepotPoliceVU;

        }

        public IColonne CommissionTotaleAvecDepotVU(IColonne colCommissionTotaleVU, IColonne colCommissionTotaleDepotPoliceVU, IProjectionGlobaleContext context)
        {
            var colCommissionTotaleAvecDepotVU = this.CreerColonneSiInexistante(null, nameof(this.CommissionTotaleAvecDepotVU));

            // Only one element is produced, because both inputs hold just their duration-1 value.
            var nbrIteration = 1;
            for (var iDuree = 1; iDuree <= nbrIteration; iDuree++)
            {
                var commissionSurCouchesDeFonds = this._formulesGlobale.CommissionTotaleAvecDepotVU(GestionListeValeur.ObtenirElement(colCommissionTotaleVU, iDuree), GestionListeValeur.ObtenirElement(colCommissionTotaleDepotPoliceVU, iDuree));

                colCommissionTotaleAvecDepotVU.Elements.Add(commissionSurCouchesDeFonds);
            }
            context.Tableau.ColonneElements.Add(colCommissionTotaleAvecDepotVU);

            return colCommissionTotaleAvecDepotVU;
        }

        public IColonne CommissionTotaleDepotPoliceVU(IColonne colCommissionDepotPoliceVU, IColonne colCommissionBoniDepotPoliceVU, IProjectionGlobaleContext context)
        {
            var colCommissionTotaleDepotPoliceVU = this.CreerColonneSiInexistante(null, nameof(this.CommissionTotaleDepotPoliceVU));

            var nbrIteration = 1;
            for (var iDuree = 1; iDuree <= nbrIteration; iDuree++)
            {
                var commisionTotaleDepotPoliceVU = this._formulesGlobale.CommissionTotaleDepotPoliceVU(GestionListeValeur.ObtenirElement(colCommissionDepotPoliceVU, iDuree), GestionListeValeur.ObtenirElement(colCommissionBoniDepotPoliceVU, iDuree));

                colCommissionTotaleDepotPoliceVU.Elements.Add(commisionTotaleDepotPoliceVU);
            }

            context.Tableau.ColonneElements.Add(colCommissionTotaleDepotPoliceVU);

            return colCommissionTotaleDepotPoliceVU;
        }

        public IColonne CommissionTotaleVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var colCommissionTotaleVU = this.CreerColonneSiInexistante(null, nameof(this.CommissionTotaleVU));

            // The total commission is summed for duration 1 only, taking every coverage column
            // with Id "CommissionTotaleCouvertureVU".
            var nbrIteration = 1;

            var colsCommissionTotaleCouvertureVU = couvertures
                .Select(x => x.DonneesCouvCourante.TableauColonne)
                .SelectMany(x => x.ColonneElements)
                .Where(x => x.Id == "CommissionTotaleCouvertureVU")
                .ToArray();

            for (var iDuree = 1; iDuree <= nbrIteration; iDuree++)
            {
                decimal commissionTotaleVU = colsCommissionTotaleCouvertureVU.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree));

                colCommissionTotaleVU.Elements.Add(commissionTotaleVU);
            }

            context.Tableau.ColonneElements.Add(colCommissionTotaleVU);
            return colCommissionTotaleVU;
        }

        public List<IColonne> CoucheFondsVU(List<IColonne> colsCoucheFondsVU, int iDuree, List<int> nbrCoucheFondsVU, IColonne colVariationFondsAccumuleFinVU, IColonne colEspace8PctDebutVU, List<List<decimal>> ageAtteintReservePTEVU, IProjectionGlobaleContext context)
        {
            // The fund layer computation is delegated, using the scenario, the layer start
            // durations and the illustration end taken from the context.
            return _coucheFondsVU.Calculer(colsCoucheFondsVU, iDuree, context.ScenarioEnCours, nbrCoucheFondsVU, context.Durees.DureeDepartIemeCoucheFondsVU, colVariationFondsAccumuleFinVU, colEspace8PctDebutVU, ageAtteintReservePTEVU, context.Durees.FinProjectionIllustrationVU);
        }

        public IColonne CoutACTotalVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            // Like CNAPTotalVU, this covers 12 months for each illustration year, summed across
            // all coverage "CoutACVU" columns.
            var nbrIteration = context.Durees.FinProjectionIllustrationVU * 12;

            var colsCoutACVU = couvertures
                .Select(x => x.DonneesCouvCourante.TableauColonne)
                .SelectMany(x => x.ColonneElements)
                .Where(x => x.Id == "CoutACVU")
                .ToArray();

            // The column is created with its capacity set to the number of months, then filled in
            // month order.
            var colCoutACTotalVU = Colonne.Creer(nbrIteration, nameof(this.CoutACTotalVU));
            for (var iDuree = 1; iDuree <= nbrIteration; iDuree++)
            {
                decimal coutACVU = colsCoutACVU.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree));
                colCoutACTotalVU.Elements.Add(coutACVU);
            }

            context.Tableau.ColonneElements.Add(colCoutACTotalVU);
            return colCoutACTotalVU;
        }

        public IColonne CoutACTotalVUCumulAnnuel(IColonne colCoutACTotalVU, IProjectionGlobaleContext context)
        {
            // The yearly span stops at the lapse year or the end of the illustration, whichever
            // comes first, so years after a lapse get no entry and the column holds dureeLapse
            // values.
            var dureeLapse = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);
            var colCoutACTotalVUCumulAnnuel = Colonne.Creer(dureeLapse, nameof(this.CoutACTotalVUCumulAnnuel));
            for (var iDuree = 1; iDuree <= dureeLapse; iDuree++)
            {
                // Year n covers months 12n-11 through 12n, with month indexes starting at 1. For
                // example, year 3 sums months 25 to 36.
                var debut = (12 * (iDuree - 1)) + 1;
                var fin = 12 * iDuree;

                decimal sum = 0;
                for (var j = debut; j <= fin; j++)
                {
                    sum += GestionListeValeur.ObtenirElement(colCoutACTotalVU, j);
                }

                colCoutACTotalVUCumulAnnuel.Elements.Add(sum);
            }

            context.Tableau.ColonneElements.Add(colCoutACTotalVUCumulAnnuel);
            return colCoutACTotalVUCumulAnnuel;
        }

        public IColonne CoutGAETotalVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            // This covers 12 months for each illustration year, summed across all coverage
            // "CoutGAEVU" columns.
            var nbrIteration = context.Durees.FinProjectionIllustrationVU * 12;

            var colsCoutGAEVU = couvertures
                .Select(x => x.DonneesCouvCourante.TableauColonne)
                .SelectMany(x => x.ColonneElements)
                .Where(x => x.Id == "CoutGAEVU")
                .ToArray();

            var colCoutGAETotalVU = Colonne.Creer(nbrIteration, nameof(this.CoutGAETotalVU));
            for (var iDuree = 1; iDuree <= nbrIteration; iDuree++)
            {
                decimal coutGAEVU = colsCoutGAEVU.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree));
                colCoutGAETotalVU.Elements.Add(coutGAEVU);
            }

            context.Tableau.ColonneElements.Add(colCoutGAETotalVU);
            return colCoutGAETotalVU;
        }

        public IColonne CoutGAETotalVUCumulAnnuel(IColonne colCoutGAETotalVU, IProjectionGlobaleContext context)
        {
            // The yearly sums stop at the lapse year or the illustration end, whichever is
            // smaller.
            var dureeLapse = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);
            var colCoutGAETotalVUCumulAnnuel = Colonne.Creer(dureeLapse, nameof(this.CoutGAETotalVUCumulAnnuel));
            for (var iDuree = 1; iDuree <= dureeLapse; iDuree++)
            {
                var debut = (12 * (iDuree - 1)) + 1;
                var fin = 12 * iDuree;

                decimal sum = 0;
                for (var j = debut; j <= fin; j++)
                {
                    sum += GestionListeValeur.ObtenirElement(colCoutGAETotalVU, j);
                }

                colCoutGAETotalVUCumulAnnuel.Elements.Add(sum);
            }

            context.Tableau.ColonneElements.Add(colCoutGAETotalVUCumulAnnuel);
            return colCoutGAETotalVUCumulAnnuel;
        }

        public IColonne CoutGATotalVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            // This covers 12 months for each illustration year, summed across all coverage
            // "CoutGAVU" columns.
            var nbrIteration = context.Durees.FinProjectionIllustrationVU * 12;

            var colsCoutGAVU = couvertures
                .Select(x => x.DonneesCouvCourante.TableauColonne)
                .SelectMany(x => x.ColonneElements)
                .Where(x => x.Id == "CoutGAVU")
                .ToArray();

            var colCoutGATotalVU = Colonne.Creer(nbrIteration, nameof(this.CoutGATotalVU));
            for (var iDuree = 1; iDuree <= nbrIteration; iDuree++)
            {
                decimal coutGAVU = colsCoutGAVU.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree));
                colCoutGATotalVU.Elements.Add(coutGAVU);
            }

            context.Tableau.ColonneElements.Add(colCoutGATotalVU);
            return colCoutGATotalVU;
        }

        public IColonne CoutGATotalVUCumulAnnuel(IColonne colCoutGATotalVU, IProjectionGlobaleContext context)
        {
            // The yearly sums stop at the lapse year or the illustration end, whichever is
            // smaller.
            var dureeLapse = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);
            var colCoutGATotalVUCumulAnnuel = Colonne.Creer(dureeLapse, nameof(this.CoutGATotalVUCumulAnnuel));
            for (var iDuree = 1; iDuree <= dureeLapse; iDuree++)
            {
                var debut = (12 * (iDuree - 1)) + 1;
                var fin = 12 * iDuree;

                decimal sum = 0;
                for (var j = debut; j <= fin; j++)
                {
                    sum += GestionListeValeur.ObtenirElement(colCoutGATotalVU, j);
                }

                colCoutGATotalVUCumulAnnuel.Elements.Add(sum);
            }

            context.Tableau.ColonneElements.Add(colCoutGATotalVUCumulAnnuel);
            return colCoutGATotalVUCumulAnnuel;
        }
    }
}
