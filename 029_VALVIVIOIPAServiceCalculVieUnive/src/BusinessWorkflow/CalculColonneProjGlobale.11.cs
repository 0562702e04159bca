using System;
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessWorkflow;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.Formules.BusinessWorkflow
{
    public partial class CalculColonneProjGlobale : ICalculColonneProjGlobale
    {
        public IColonne VersementCTVersPoliceVUCumulAnnuel(IColonne colVersementCTVersPoliceVU, IProjectionGlobaleContext context)
        {
            IColonne colVersementCTVersPoliceVUCumulAnnuel = null;

            // Annual totals are built only for scenario 1. For any other scenario the method
            // returns null and adds no column to the tableau.
            if (context.ScenarioEnCours == 1)
            {
                colVersementCTVersPoliceVUCumulAnnuel =
                    CreerColonneSiInexistante(colVersementCTVersPoliceVUCumulAnnuel, "VersementCTVersPoliceVUCumulAnnuel", context.ScenarioEnCours);

                // The number of years is the earlier of the scenario-1 lapse and the end of the
                // illustration, so months after that are never summed.
                var finProjection = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);

                for (var annee = 1; annee <= finProjection; annee++)
                {
                    decimal result = 0;

                    // The current scenario is 1 on this path, so this compares against the same
                    // lapse duration used for finProjection.
                    if (annee <= ObtenirElement(context.Durees.DureeLapse, context.ScenarioEnCours))
                    {
                        // Takes the first month of each year, not a sum. For example, year 3 reads
                        // month 25.
                        result = _formulesGlobale.VersementCTVersPoliceVUCumulAnnuel(GestionListeValeur.ObtenirElement(colVersementCTVersPoliceVU, (annee - 1) * 12 + 1));
                    }

                    colVersementCTVersPoliceVUCumulAnnuel.Elements.Add(result);
                }
                ((Tableau) context.Tableau).ColonneElements.Add(colVersementCTVersPoliceVUCumulAnnuel);
            }
            return colVersementCTVersPoliceVUCumulAnnuel;
        }

        public IColonne VersementDeBaseDansCTVU(IColonne colVersementDeBaseDansCTVU, int iDuree, IColonne colTempBoolAjustementDepotDansPoliceVU, int frequencePrime,
            IColonne colVersementAnnuelDansCTVU, IProjectionGlobaleContext context)
        {
            colVersementDeBaseDansCTVU = CreerColonneSiInexistante(colVersementDeBaseDansCTVU, "VersementDeBaseDansCTVU", context.ScenarioEnCours);

            // Called every month, but it adds elements only in the first month of a year (1, 13,
            // 25, …), when it appends all twelve months at once. On other months the column is
            // returned unchanged.
            if (iDuree % 12 == 1)
            {
                for (var i = iDuree; i <= iDuree + 11; i++)
                {
                    decimal result = 0;

                    // The adjustment flag is read once, at the year's first month, and applies to
                    // all twelve months being filled.
                    if (GestionListeValeur.ObtenirElement(colTempBoolAjustementDepotDansPoliceVU, iDuree) == 1)
                    {
                        // With frequencePrime 1, only the first month of the year takes the annual
                        // amount. With frequencePrime 4, every month of the year gets the same
                        // formula result, built from the first month's value. Any other frequency
                        // leaves the year at zero.
                        if (frequencePrime == 1)
                        {
                            if (i % 12 == 1)
                            {
                                result = GestionListeValeur.ObtenirElement(colVersementAnnuelDansCTVU, i);
                            }
                        }
                        else if (frequencePrime == 4)
                        {
                            result = _formulesGlobale.VersementDeBaseDansCTVU(GestionListeValeur.ObtenirElement(colVersementAnnuelDansCTVU, iDuree));
                        }
                    }
                    colVersementDeBaseDansCTVU.Elements.Add(result);
                }
            }
            return colVersementDeBaseDansCTVU;
        }

        public IColonne VersementDeBaseDansCTVUCumulAnnuel(IColonne colVersementDeBaseDansCTVU, IProjectionGlobaleContext context)
        {
            IColonne colVersementDeBaseDansCTVUCumulAnnuel = null;

            if (context.ScenarioEnCours == 1)
            {
                colVersementDeBaseDansCTVUCumulAnnuel =
                    CreerColonneSiInexistante(colVersementDeBaseDansCTVUCumulAnnuel, "VersementDeBaseDansCTVUCumulAnnuel", context.ScenarioEnCours);

                var finProjection = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);

                for (var annee = 1; annee <= finProjection; annee++)
                {
                    decimal resultat = 0;

                    // Sums the calendar year's months. For example, year 2 covers months 13 to 24.
                    for (var mois = 12 * (annee - 1) + 1; mois <= 12 * annee; mois++)
                    {
                        resultat = resultat + GestionListeValeur.ObtenirElement(colVersementDeBaseDansCTVU, mois);
                    }

                    colVersementDeBaseDansCTVUCumulAnnuel.Elements.Add(resultat);
                }
                ((Tableau) context.Tableau).ColonneElements.Add(colVersementDeBaseDansCTVUCumulAnnuel);
            }
            return colVersementDeBaseDansCTVUCumulAnnuel;
        }

        /// <summary>
        /// Fills a full year ahead at the year's first month, like VersementDeBaseDansCTVU. It
        /// reads the CT column for the same months, so VersementDeBaseDansCTVU must already have
        /// filled this year.
        /// </summary>
        public IColonne VersementDeBaseDansPoliceAjusteVU(IColonne colVersementDeBaseDansPoliceAjusteVU, int iDuree, IColonne colTempBoolAjustementDepotDansPoliceVU, int frequencePrime,
            IColonne colVersementDeBasePrevuVU, IColonne colVersementDeBaseDansCTVU, IColonne colVersementDeBaseVU, IProjectionGlobaleContext context)
        {
            colVersementDeBaseDansPoliceAjusteVU =
                CreerColonneSiInexistante(colVersementDeBaseDansPoliceAjusteVU, "VersementDeBaseDansPoliceAjusteVU", context.ScenarioEnCours);

            if (iDuree % 12 == 1)
            {
                for (var i = iDuree; i <= iDuree + 11; i++)
                {
                    decimal result = 0;

                    if (GestionListeValeur.ObtenirElement(colTempBoolAjustementDepotDansPoliceVU, iDuree) == 1)
                    {
                        if (frequencePrime == 1)
                        {
                            result = _formulesGlobale.VersementDeBaseDansPoliceAjustePrevuVU(GestionListeValeur.ObtenirElement(colVersementDeBasePrevuVU, i),
                                GestionListeValeur.ObtenirElement(colVersementDeBaseDansCTVU, i));
                        }
                        else if (frequencePrime == 4)
                        {
                            result = _formulesGlobale.VersementDeBaseDansPoliceAjusteVU(GestionListeValeur.ObtenirElement(colVersementDeBaseVU, i),
                                GestionListeValeur.ObtenirElement(colVersementDeBaseDansCTVU, i));
                        }
                    }
                    colVersementDeBaseDansPoliceAjusteVU.Elements.Add(result);
                }
            }
            return colVersementDeBaseDansPoliceAjusteVU;
        }

        /// <summary>
        /// Appends one element per call. Only the year's first month holds the sum of the twelve
        /// policy deposits already filled ahead, and the other months get 0. It must therefore run
        /// after VersementDeBaseDansPoliceVU for that year.
        /// </summary>
        public IColonne VersementDeBaseDansPoliceDansAnneeVU(IColonne colVersementDeBaseDansPoliceDansAnneeVU, int iDuree, IColonne colTempCompteurEspaceDisponiblePourDepotPoliceAnnuelVU,
            IColonne colVersementDeBaseDansPoliceVU, IProjectionGlobaleContext context)
        {
            colVersementDeBaseDansPoliceDansAnneeVU =
                CreerColonneSiInexistante(colVersementDeBaseDansPoliceDansAnneeVU, "VersementDeBaseDansPoliceDansAnneeVU", context.ScenarioEnCours);
            decimal result = 0;

            if (iDuree % 12 == 1)
            {
                var resultat = 0m;

                for (var i = iDuree; i <= iDuree + 11; i++)
                {
                    resultat = resultat + GestionListeValeur.ObtenirElement(colVersementDeBaseDansPoliceVU, i);
                }
                result = resultat;

                // "Compteur" d'espace disponible pour un dépot annuel dans la police
                // Si ce compteur arrive à 0, les dépots auront fait arriver la valeur atteinte avant ajustement de la police à sa cible
                var compteur = _formulesGlobale.VersementDeBaseDansPoliceDansAnneeVUCompteur(GestionListeValeur.ObtenirElement(colTempCompteurEspaceDisponiblePourDepotPoliceAnnuelVU, iDuree),
                    result);

                // The counter column is overwritten in place at the year's first month. The
                // lump-sum methods read it at that same month, so they must run after this one.
                MettreAJourElement(colTempCompteurEspaceDisponiblePourDepotPoliceAnnuelVU, iDuree, compteur);
            }
            colVersementDeBaseDansPoliceDansAnneeVU.Elements.Add(result);

            return colVersementDeBaseDansPoliceDansAnneeVU;
        }

        /// <summary>
        /// Takes the adjusted amount when the year's flag is 1, and the base deposit otherwise. It
        /// reads the adjusted column twelve months ahead, so VersementDeBaseDansPoliceAjusteVU must
        /// run first in the same year.
        /// </summary>
        public IColonne VersementDeBaseDansPoliceVU(IColonne colVersementDeBaseDansPoliceVU, int iDuree, IColonne colTempBoolAjustementDepotDansPoliceVU, IColonne colVersementDeBaseDansPoliceAjusteVU,
            IColonne colVersementDeBaseVU, IProjectionGlobaleContext context)
        {
            colVersementDeBaseDansPoliceVU = CreerColonneSiInexistante(colVersementDeBaseDansPoliceVU, "VersementDeBaseDansPoliceVU", context.ScenarioEnCours);

            if (iDuree % 12 == 1)
            {
                for (var i = iDuree; i <= iDuree + 11; i++)
                {
                    decimal result;

                    if (GestionListeValeur.ObtenirElement(colTempBoolAjustementDepotDansPoliceVU, iDuree) == 1)
                    {
                        result = GestionListeValeur.ObtenirElement(colVersementDeBaseDansPoliceAjusteVU, i);
                    }
                    else
                    {
                        result = GestionListeValeur.ObtenirElement(colVersementDeBaseVU, i);
                    }
                    colVersementDeBaseDansPoliceVU.Elements.Add(result);
                }
            }
            return colVersementDeBaseDansPoliceVU;
        }

        public IColonne VersementDeBaseDansPoliceVUCumulAnnuel(IColonne colVersementDeBaseDansPoliceVU, IProjectionGlobaleContext context)
        {
            IColonne colVersementDeBaseDansPoliceVUCumulAnnuel = null;

            if (context.ScenarioEnCours == 1)
            {
                colVersementDeBaseDansPoliceVUCumulAnnuel = CreerColonneSiInexistante(colVersementDeBaseDansPoliceVUCumulAnnuel, "VersementDeBaseDansPoliceVUCumulAnnuel",
                    context.ScenarioEnCours);

                var finProjection = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);

                for (var annee = 1; annee <= finProjection; annee++)
                {
                    decimal resultat = 0;

                    for (var mois = 12 * (annee - 1) + 1; mois <= 12 * annee; mois++)
                    {
                        resultat = resultat + GestionListeValeur.ObtenirElement(colVersementDeBaseDansPoliceVU, mois);
                    }

                    // The twelve-month sum still goes through the formula before it is stored.
                    resultat = _formulesGlobale.VersementDeBaseDansPoliceVUCumulAnnuel(resultat);

                    colVersementDeBaseDansPoliceVUCumulAnnuel.Elements.Add(resultat);
                }
                ((Tableau) context.Tableau).ColonneElements.Add(colVersementDeBaseDansPoliceVUCumulAnnuel);
            }
            return colVersementDeBaseDansPoliceVUCumulAnnuel;
        }

        public IColonne VersementDeBasePourCBRVU(IColonne colVersementDeBasePourCBRVU, int iDuree, IColonne colVersementDeBaseDansPoliceVU, IColonne colVersementForfaitaireDansPoliceVU,
            IColonne colVersementCTVersPoliceVU, IColonne colCoutGCTotalVU, IProjectionGlobaleContext context)
        {
            colVersementDeBasePourCBRVU = CreerColonneSiInexistante(colVersementDeBasePourCBRVU, "VersementDeBasePourCBRVU", context.ScenarioEnCours);
            // This is a per-month value that combines the policy base deposit, the policy lump
            // sum, the CT-to-policy transfer and the total GC cost for the same month. All four
            // columns must already hold month iDuree.
            var versementDeBasePourCbr = _formulesGlobale.VersementDeBasePourCBRVU(
                GestionListeValeur.ObtenirElement(colVersementDeBaseDansPoliceVU, iDuree),
                GestionListeValeur.ObtenirElement(colVersementForfaitaireDansPoliceVU, iDuree),
                GestionListeValeur.ObtenirElement(colVersementCTVersPoliceVU, iDuree),
                GestionListeValeur.ObtenirElement(colCoutGCTotalVU, iDuree));

            colVersementDeBasePourCBRVU.Elements.Add(versementDeBasePourCbr);

            return colVersementDeBasePourCBRVU;
        }

        public IColonne VersementDeBasePourCBRVUCumulAnnuel(IColonne colVersementDeBasePourCBRDansAnneeVU, IProjectionGlobaleContext context)
        {
            IColonne colVersementDeBasePourCBRVUCumulAnnuel = null;

            if (context.ScenarioEnCours == 1)
            {
                colVersementDeBasePourCBRVUCumulAnnuel =
                    CreerColonneSiInexistante(colVersementDeBasePourCBRVUCumulAnnuel, "VersementDeBasePourCBRVUCumulAnnuel", context.ScenarioEnCours);

                var finProjection = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);

                for (var annee = 1; annee <= finProjection; annee++)
                {
                    // Reads the year-end month where VersementDeBasePourCBRDansAnneeVU stored the
                    // year's total. For example, year 2 reads month 24.
                    var resultat = GestionListeValeur.ObtenirElement(colVersementDeBasePourCBRDansAnneeVU, annee * 12);
                    colVersementDeBasePourCBRVUCumulAnnuel.Elements.Add(resultat);
                }
                ((Tableau) context.Tableau).ColonneElements.Add(colVersementDeBasePourCBRVUCumulAnnuel);
            }
            return colVersementDeBasePourCBRVUCumulAnnuel;
        }

        /// <summary>
        /// This is a running total that reads its own previous month. It must therefore be called
        /// every month in order from month 1. It works only for scenario 1; otherwise the incoming
        /// column is returned untouched, which may be null.
        /// </summary>
        public IColonne VersementDeBasePourCBRCumulatifVU(IColonne colVersementDeBasePourCBRCumulatifVU, int iDuree, IColonne colVersementDeBasePourCBRVU,
            IProjectionGlobaleContext context)
        {
            if (context.ScenarioEnCours == 1)
            {
                colVersementDeBasePourCBRCumulatifVU =
                    CreerColonneSiInexistante(colVersementDeBasePourCBRCumulatifVU, "VersementDeBasePourCBRCumulatifVU", context.ScenarioEnCours);

                decimal resultat;

                // Month 1 seeds the running total, because there is no previous element to read.
                if (iDuree == 1)
                {
                    resultat = GestionListeValeur.ObtenirElement(colVersementDeBasePourCBRVU, iDuree);
                }
                else
                {
                    resultat = _formulesGlobale.VersementDeBasePourCBRCumulatifVU(GestionListeValeur.ObtenirElement(colVersementDeBasePourCBRCumulatifVU, iDuree - 1),
                        GestionListeValeur.ObtenirElement(colVersementDeBasePourCBRVU, iDuree));
                }
                colVersementDeBasePourCBRCumulatifVU.Elements.Add(resultat);
            }
            return colVersementDeBasePourCBRCumulatifVU;
        }

        public IColonne VersementDeBasePourCBRCumulatifVUCumulAnnuel(IColonne colVersementDeBasePourCBRCumulatifVU, IProjectionGlobaleContext context)
        {
            IColonne colVersementDeBasePourCBRCumulatifVUCumulAnnuel = null;

            if (context.ScenarioEnCours == 1)
            {
                colVersementDeBasePourCBRCumulatifVUCumulAnnuel = CreerColonneSiInexistante(colVersementDeBasePourCBRCumulatifVUCumulAnnuel,
                    "VersementDeBasePourCBRCumulatifVUCumulAnnuel", context.ScenarioEnCours);

                var finProjection = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);

                for (var annee = 1; annee <= finProjection; annee++)
                {
                    // Because the cumulative column is a running total, its value at the year-end
                    // month gives the total to date. For example, year 3 reads month 36.
                    var resultat = GestionListeValeur.ObtenirElement(colVersementDeBasePourCBRCumulatifVU, 12 * annee);
                    colVersementDeBasePourCBRCumulatifVUCumulAnnuel.Elements.Add(resultat);
                }
                ((Tableau) context.Tableau).ColonneElements.Add(colVersementDeBasePourCBRCumulatifVUCumulAnnuel);
            }
            return colVersementDeBasePourCBRCumulatifVUCumulAnnuel;
        }

        /// <summary>
        /// Appends one element per call. Only year-end months (12, 24, …) hold the sum of that
        /// year. For example, month 24 sums months 13 to 24, and all other months get 0.
        /// </summary>
        public IColonne VersementDeBasePourCBRDansAnneeVU(IColonne colVersementDeBasePourCBRDansAnneeVU, int iDuree, IColonne colVersementDeBasePourCBRVU, IProjectionGlobaleContext context)
        {
            colVersementDeBasePourCBRDansAnneeVU = CreerColonneSiInexistante(colVersementDeBasePourCBRDansAnneeVU, "VersementDeBasePourCBRDansAnneeVU", context.ScenarioEnCours);

            decimal result = 0;

            if (iDuree % 12 == 0)
            {
                var resultat = 0m;

                for (var i = iDuree - 11; i <= iDuree; i++)
                {
                    resultat = resultat + GestionListeValeur.ObtenirElement(colVersementDeBasePourCBRVU, i);
                }
                result = resultat;
            }
            colVersementDeBasePourCBRDansAnneeVU.Elements.Add(result);

            return colVersementDeBasePourCBRDansAnneeVU;
        }

        /// <summary>
        /// Each year's planned total sits in its first month and the other eleven months hold zero.
        /// For example, months 1 to 12 summed are stored at month 1, and months 2 to 12 hold 0. The
        /// column has twelve entries per projected year, up to the earlier of the scenario-1 lapse
        /// and the end of the illustration.
        /// </summary>
        public IColonne VersementDeBasePrevuVU(IColonne colVersementDeBaseVU, IProjectionGlobaleContext context)
        {
            var colVersementDeBasEPrevuVU = CreerColonneSiInexistante((IColonne) null, "VersementDeBasePrevuVU");

            var finProjection = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU) * 12;

            for (var i = 1; i <= finProjection; i++)
            {
                decimal result = 0;

                if (i % 12 == 1)
                {
                    var resultat = 0m;

                    for (var j = i; j <= i + 11; j++)
                    {
                        resultat = resultat + GestionListeValeur.ObtenirElement(colVersementDeBaseVU, j);
                    }

                    result = resultat;
                }
                colVersementDeBasEPrevuVU.Elements.Add(result);
            }
            ((Tableau) context.Tableau).ColonneElements.Add(colVersementDeBasEPrevuVU);

            return colVersementDeBasEPrevuVU;
        }

        /// <summary>
        /// In Max mode, the column runs for the whole illustration, regardless of lapse. In
        /// Specifie mode, it stops at the earlier of dureeFinDepot and the end of the illustration.
        /// Any other mode still adds an empty column to the tableau.
        /// </summary>
        public IColonne VersementDeBaseVU(IColonne colDeductionCOIAComblerTotalVU, IColonne colMontantTaxeSurVersementMinimumAnnuelVU, int modeDepot,
            int dureeFinDepot, decimal montantDepotSpecifieInitial, int frequencePrime, List<decimal> montantDepotSpecifieSubsequent, IProjectionGlobaleContext context)
        {
            var colVersementDeBaseVU = CreerColonneSiInexistante((IColonne) null, "VersementDeBaseVU");

            if (modeDepot == (int) EnumModeDepot.Max)
            {
                var finProjection = context.Durees.FinProjectionIllustrationVU * 12;

                for (var i = 1; i <= finProjection; i++)
                {
                    colVersementDeBaseVU.Elements.Add(_formulesGlobale.VersementDeBaseVU(GestionListeValeur.ObtenirElement(colDeductionCOIAComblerTotalVU, i),
                        GestionListeValeur.ObtenirElement(colMontantTaxeSurVersementMinimumAnnuelVU, i)));
                }
            }
            else if (modeDepot == (int) EnumModeDepot.Specifie)
            {
                var finProjection = Math.Min(dureeFinDepot, context.Durees.FinProjectionIllustrationVU) * 12;

                for (var i = 1; i <= finProjection; i++)
                {
                    decimal result = 0;

                    // A value of -1 means no single initial amount is given, and each year's
                    // amount comes from montantDepotSpecifieSubsequent instead.
                    if (!montantDepotSpecifieInitial.Equals(-1))
                    {
                        // frequencePrime 1 deposits only in the year's first month, while 4
                        // deposits every month. Other values produce zero.
                        if ((frequencePrime == 1 && i % 12 == 1) || frequencePrime == 4)
                        {
                            result = montantDepotSpecifieInitial;
                        }
                    }
                    else
                    {
                        if ((frequencePrime == 1 && i % 12 == 1) || frequencePrime == 4)
                        {
                            // Converts the month to a 1-based year index. For example, months 1 to
                            // 12 give 1 and month 13 gives 2.
                            result = GestionListeValeur.ObtenirElement(montantDepotSpecifieSubsequent, (i - 1) / 12 + 1);
                        }
                    }
                    colVersementDeBaseVU.Elements.Add(result);
                }
            }
            ((Tableau) context.Tableau).ColonneElements.Add(colVersementDeBaseVU);

            return colVersementDeBaseVU;
        }

        public IColonne VersementDeBaseVUCumulAnnuel(IColonne colVersementDeBaseVU, IProjectionGlobaleContext context)
        {
            IColonne colVersementDeBaseVUCumulAnnuel = CreerColonneSiInexistante((IColonne) null, "VersementDeBaseVUCumulAnnuel");

            var finProjection = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);

            for (var annee = 1; annee <= finProjection; annee++)
            {
                decimal resultat = 0;

                for (var mois = 12 * (annee - 1) + 1; mois <= 12 * annee; mois++)
                {
                    resultat = resultat + GestionListeValeur.ObtenirElement(colVersementDeBaseVU, mois);
                }

                colVersementDeBaseVUCumulAnnuel.Elements.Add(resultat);
            }
            ((Tableau) context.Tableau).ColonneElements.Add(colVersementDeBaseVUCumulAnnuel);

            return colVersementDeBaseVUCumulAnnuel;
        }

        /// <summary>
        /// Splits the year's lump sum to the CT side, in step with
        /// VersementForfaitaireDansPoliceVU. It reads that column at the same month, so that method
        /// must run first.
        /// </summary>
        public IColonne VersementForfaitaireDansCTVU(IColonne colVersementForfaitaireDansCTVU, int iDuree, IColonne colTempCompteurEspaceDisponiblePourDepotPoliceAnnuelVU,
            IColonne colVersementForfaitaireVU, IColonne colVersementForfaitaireDansPoliceVU, IColonne colTempBoolAjustementDepotDansPoliceVU, IProjectionGlobaleContext context)
        {
            colVersementForfaitaireDansCTVU = CreerColonneSiInexistante(colVersementForfaitaireDansCTVU, "VersementForfaitaireDansCTVU", context.ScenarioEnCours);

            var result = 0m;

            if (iDuree % 12 == 1)
            {
                var montantVersementForfaitaire = GestionListeValeur.ObtenirElement(colVersementForfaitaireVU, iDuree);
                var compteurVerseDansPoliceVU = GestionListeValeur.ObtenirElement(colTempCompteurEspaceDisponiblePourDepotPoliceAnnuelVU, iDuree);

                // When the flag is 1, the whole lump sum goes to CT, which matches the policy side
                // receiving 0.
                if (GestionListeValeur.ObtenirElement(colTempBoolAjustementDepotDansPoliceVU, iDuree) == 1)
                {
                    result = montantVersementForfaitaire;
                }
                else if (compteurVerseDansPoliceVU > 0)
                {
                    // When the lump sum is below the available room, it fits entirely in the
                    // policy and CT keeps 0.
                    if (montantVersementForfaitaire >= compteurVerseDansPoliceVU)
                    {
                        result = _formulesGlobale.VersementForfaitaireDansCTVU(montantVersementForfaitaire,
                            GestionListeValeur.ObtenirElement(colVersementForfaitaireDansPoliceVU, iDuree));
                    }
                }
                else
                {
                    // When the counter is 0 or less, no room is left, so the whole lump sum goes
                    // to CT.
                    result = montantVersementForfaitaire;
                }
            }
            colVersementForfaitaireDansCTVU.Elements.Add(result);

            return colVersementForfaitaireDansCTVU;
        }

        public IColonne VersementForfaitaireDansCTVUCumulAnnuel(IColonne colVersementForfaitaireDansCTVU, IProjectionGlobaleContext context)
        {
            IColonne colVersementForfaitaireDansCTVUCumulAnnuel = null;

            if (context.ScenarioEnCours == 1)
            {
                colVersementForfaitaireDansCTVUCumulAnnuel = CreerColonneSiInexistante(colVersementForfaitaireDansCTVUCumulAnnuel, "VersementForfaitaireDansCTVUCumulAnnuel",
                    context.ScenarioEnCours);

                var finProjection = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);

                for (var annee = 1; annee <= finProjection; annee++)
                {
                    decimal resultat = 0;

                    for (var mois = 12 * (annee - 1) + 1; mois <= 12 * annee; mois++)
                    {
                        resultat = resultat + GestionListeValeur.ObtenirElement(colVersementForfaitaireDansCTVU, mois);
                    }

                    colVersementForfaitaireDansCTVUCumulAnnuel.Elements.Add(resultat);
                }
                ((Tableau) context.Tableau).ColonneElements.Add(colVersementForfaitaireDansCTVUCumulAnnuel);
            }
            return colVersementForfaitaireDansCTVUCumulAnnuel;
        }

        /// <summary>
        /// When the flag is not 1 and room remains, the amount put in the policy is the lump sum
        /// capped at the counter. For example, a counter of 500 with a lump sum of 800 puts 500 in
        /// the policy, and a lump sum of 300 puts all 300 in. When the flag is 1 or the counter is
        /// 0 or less, the policy gets nothing.
        /// </summary>
        public IColonne VersementForfaitaireDansPoliceVU(IColonne colVersementForfaitaireDansPoliceVU, int iDuree, IColonne colTempBoolAjustementDepotDansPoliceVU,
            IColonne colTempCompteurEspaceDisponiblePourDepotPoliceAnnuelVU, IColonne colVersementForfaitaireVU, IProjectionGlobaleContext context)
        {
            colVersementForfaitaireDansPoliceVU = CreerColonneSiInexistante(colVersementForfaitaireDansPoliceVU, "VersementForfaitaireDansPoliceVU", context.ScenarioEnCours);

            decimal result = 0;

            if ((iDuree % 12 == 1) && (GestionListeValeur.ObtenirElement(colTempBoolAjustementDepotDansPoliceVU, iDuree) != 1))
            {
                var compteurVerseDansPoliceVU = GestionListeValeur.ObtenirElement(colTempCompteurEspaceDisponiblePourDepotPoliceAnnuelVU, iDuree);

                if (compteurVerseDansPoliceVU > 0)
                {
                    var montantVersementForfaitaire = GestionListeValeur.ObtenirElement(colVersementForfaitaireVU, iDuree);

                    if (montantVersementForfaitaire >= compteurVerseDansPoliceVU)
                    {
                        result = compteurVerseDansPoliceVU;
                    }
                    else
                    {
                        result = montantVersementForfaitaire;
                    }
                }
            }
            colVersementForfaitaireDansPoliceVU.Elements.Add(result);

            return colVersementForfaitaireDansPoliceVU;
        }
    }
}
