using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessWorkflow;
using System.Linq;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.Formules.BusinessWorkflow
{
    public partial class CalculColonneProjGlobale : ICalculColonneProjGlobale
    {
        public IColonne FondsMaxRespectantPTEVU(IColonne colFondsMaxRespectantPTEVU, int iDuree, System.Collections.Generic.List<IColonne> colsTauxReservePTEVU, IColonne colFondsMaxRespectantPTEParCouvTotalVU, IColonne colSommeReservesCouchesFondsSupplementaireVU, IProjectionGlobaleContext context)
        {
            // Each call adds one month to the column, so calls must run in month order starting at
            // 1 for the month index to match the element position.
            colFondsMaxRespectantPTEVU = CreerColonneSiInexistante(colFondsMaxRespectantPTEVU, "FondsMaxRespectantPTEVU", context.ScenarioEnCours);
            decimal fondMaxValeurCalculee = 0m;
            // The maximum is computed only in the first month of each year (1, 13, 25, ...); the
            // other months hold zero, so readers must use the first month of the year.
            if (iDuree % 12 == 1)
            {
                // The rate is read from the first column of the list, for the same month a year
                // later; a value of exactly 1 means no limit applies, and the large sentinel below
                // keeps any fund under the maximum.
                if (GestionListeValeur.ObtenirElement(colsTauxReservePTEVU.First(), iDuree + 12) != 1)
                {
                    fondMaxValeurCalculee = _formulesGlobale.FondsMaxRespectantPTEVU(GestionListeValeur.ObtenirElement(colFondsMaxRespectantPTEParCouvTotalVU, iDuree), GestionListeValeur.ObtenirElement(colSommeReservesCouchesFondsSupplementaireVU, iDuree));
                }
                else
                {
                    // Sentinel meaning no practical limit for the year.
                    fondMaxValeurCalculee = 999999999m;
                }
            }
            // A value is added for every month, zero outside a year's first month, to keep the
            // column aligned with the month.
            colFondsMaxRespectantPTEVU.Elements.Add(fondMaxValeurCalculee);
            return colFondsMaxRespectantPTEVU;
        }

        public IColonne FondsMaxVU(IColonne colFondsMaxVU, int iDuree, IColonne colFondsMaxRespectantPTEVU, IColonne colFondsMaxRespectant8PctVU, IColonne colFondsMaxRespectant250PctVU, IProjectionGlobaleContext context)
        {
            colFondsMaxVU = CreerColonneSiInexistante(colFondsMaxVU, "FondsMaxVU", context.ScenarioEnCours);
            decimal fondVuAnnee = 0m;
            if (iDuree % 12 == 1)
            {
                // Months after 97 add the 250 % limit to the maximum; from month 97 on the month
                // is still in the earlier rule, and only first months of a year (97, 109, ...)
                // reach this test.
                if (iDuree > 97)
                {
                    fondVuAnnee = _formulesGlobale.FondsMaxVUApres97(GestionListeValeur.ObtenirElement(colFondsMaxRespectantPTEVU, iDuree), GestionListeValeur.ObtenirElement(colFondsMaxRespectant8PctVU, iDuree), GestionListeValeur.ObtenirElement(colFondsMaxRespectant250PctVU, iDuree));
                }
                else
                {
                    fondVuAnnee = _formulesGlobale.FondsMaxVUAvant97(GestionListeValeur.ObtenirElement(colFondsMaxRespectantPTEVU, iDuree), GestionListeValeur.ObtenirElement(colFondsMaxRespectant8PctVU, iDuree));
                }
            }
            colFondsMaxVU.Elements.Add(fondVuAnnee);
            return colFondsMaxVU;
        }

        public IColonne FraisRachatApresRetraitAvantTransfertCTVU(IColonne colFraisRachatApresRetraitAvantTransfertCTVU, int iDuree, IColonne colFondsAccumuleApresRetraitAvantTransfertCTVU, System.Collections.Generic.List<decimal> pourcentageFraisRachatFonds, decimal valeurUniteTaux, IProjectionGlobaleContext context)
        {
            colFraisRachatApresRetraitAvantTransfertCTVU = CreerColonneSiInexistante(colFraisRachatApresRetraitAvantTransfertCTVU, "FraisRachatApresRetraitAvantTransfertCTVU", context.ScenarioEnCours);
            decimal fraisRachatFonds = _formulesGlobale.FraisRachatApresRetraitAvantTransfertCTVU(GestionListeValeur.ObtenirElement(colFondsAccumuleApresRetraitAvantTransfertCTVU, iDuree), GestionListeValeur.ObtenirElement(pourcentageFraisRachatFonds, iDuree), valeurUniteTaux);
            colFraisRachatApresRetraitAvantTransfertCTVU.Elements.Add(fraisRachatFonds);
            return colFraisRachatApresRetraitAvantTransfertCTVU;
        }

        public IColonne FraisRachatAvantRetraitAvantTransfertCTVU(IColonne colFraisRachatAvantRetraitAvantTransfertCTVU, int iDuree, IColonne colFondsAccumuleAvantRetraitAvantTransfertCTVU, System.Collections.Generic.List<decimal> pourcentageFraisRachatFonds, decimal valeurUniteTaux, IProjectionGlobaleContext context)
        {
            colFraisRachatAvantRetraitAvantTransfertCTVU = CreerColonneSiInexistante(colFraisRachatAvantRetraitAvantTransfertCTVU, "FraisRachatAvantRetraitAvantTransfertCTVU", context.ScenarioEnCours);
            decimal fraisRachatFonds = _formulesGlobale.FraisRachatAvantRetraitAvantTransfertCTVU(GestionListeValeur.ObtenirElement(colFondsAccumuleAvantRetraitAvantTransfertCTVU, iDuree), GestionListeValeur.ObtenirElement(pourcentageFraisRachatFonds, iDuree), valeurUniteTaux);
            colFraisRachatAvantRetraitAvantTransfertCTVU.Elements.Add(fraisRachatFonds);
            return colFraisRachatAvantRetraitAvantTransfertCTVU;
        }

        public IColonne FraisRachatRetraitVU(IColonne colFraisRachatRetraitVU, int iDuree, IColonne colRetraitVU, IColonne colRetraitBrutVU, System.Collections.Generic.List<decimal> pourcentageFraisRachatFonds, decimal valeurUniteTaux, IColonne colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU, IProjectionGlobaleContext context)
        {
            colFraisRachatRetraitVU = CreerColonneSiInexistante(colFraisRachatRetraitVU, "FraisRachatRetraitVU", context.ScenarioEnCours);
            decimal fraisRachatFinAnneeValeurCalculee = 0m;
            // Charges only in the last month of a year (month 12, 24, ...), and only if a
            // withdrawal was entered in the first month of that year and the fund's surrender
            // value before withdrawal is positive. For month 24, (24 - 1) / 12 * 12 + 1 = 13, the
            // first month of year 2.
            if (iDuree % 12 == 0 && GestionListeValeur.ObtenirElement(colRetraitVU, ((iDuree - 1) / 12 * 12 + 1)) != 0 && GestionListeValeur.ObtenirElement(colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU, iDuree) > 0)
            {
                fraisRachatFinAnneeValeurCalculee = _formulesGlobale.FraisRachatRetraitVU(GestionListeValeur.ObtenirElement(colRetraitBrutVU, iDuree), GestionListeValeur.ObtenirElement(pourcentageFraisRachatFonds, iDuree), valeurUniteTaux);
            }
            // Zero is added for months without a charge so the column keeps one element per month.
            colFraisRachatRetraitVU.Elements.Add(fraisRachatFinAnneeValeurCalculee);
            return colFraisRachatRetraitVU;
        }

        public IColonne FraisRachatRetraitVUCumulAnnuel(IColonne colFraisRachatRetraitVU, IProjectionGlobaleContext context)
        {
            IColonne fraisRachatFinAnneeCumulatifAnnuel = null;
            // The yearly total is built only for scenario 1; other scenarios get null and nothing
            // is added to the table.
            if (context.ScenarioEnCours == 1)
            {
                fraisRachatFinAnneeCumulatifAnnuel = CreerColonneSiInexistante(fraisRachatFinAnneeCumulatifAnnuel, "FraisRachatRetraitVUCumulAnnuel", context.ScenarioEnCours);

                // The yearly row count is capped by the first DureeLapse entry and the projection
                // end, whichever is smaller; years past the current scenario's lapse stay in the
                // column as zeros so rows stay aligned by year.
                for (int i = System.Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU), annee = 1; annee <= i; annee++)
                {
                    decimal fraisRachatFinAnneeCalculee = 0m;
                    if (annee <= ObtenirElement(context.Durees.DureeLapse, context.ScenarioEnCours))
                    {
                        // Month 12 * annee is the last month of year annee, where this charge is
                        // written; the other months of the column hold zero. Year 3 reads month
                        // 36.
                        fraisRachatFinAnneeCalculee = _formulesGlobale.FraisRachatRetraitVUCumulAnnuel(GestionListeValeur.ObtenirElement(colFraisRachatRetraitVU, 12 * annee));
                    }
                    fraisRachatFinAnneeCumulatifAnnuel.Elements.Add(fraisRachatFinAnneeCalculee);
                }
                context.Tableau.ColonneElements.Add(fraisRachatFinAnneeCumulatifAnnuel);
            }
            return fraisRachatFinAnneeCumulatifAnnuel;
        }

        public IColonne FraisRachatVU(IColonne colFraisRachatVU, int iDuree, IColonne colFondsAccumuleFinVU, System.Collections.Generic.List<decimal> pourcentageFraisRachatFonds, decimal valeurUniteTaux, IProjectionGlobaleContext context)
        {
            colFraisRachatVU = CreerColonneSiInexistante(colFraisRachatVU, "FraisRachatVU", context.ScenarioEnCours);
            decimal fraisRachatFonds = _formulesGlobale.FraisRachatVU(GestionListeValeur.ObtenirElement(colFondsAccumuleFinVU, iDuree), GestionListeValeur.ObtenirElement(pourcentageFraisRachatFonds, iDuree), valeurUniteTaux);
            colFraisRachatVU.Elements.Add(fraisRachatFonds);
            return colFraisRachatVU;
        }

        public IColonne FraisRachatVUCumulAnnuel(IColonne colFraisRachatVU, IProjectionGlobaleContext context)
        {
            IColonne fraisRachatCumulatifAnnuel = null;
            if (context.ScenarioEnCours == 1)
            {
                fraisRachatCumulatifAnnuel = CreerColonneSiInexistante(fraisRachatCumulatifAnnuel, "FraisRachatVUCumulAnnuel", context.ScenarioEnCours);

                for (int i = System.Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU), annee = 1; annee <= i; annee++)
                {
                    decimal fraisRachatCalculee = 0m;
                    if (annee <= ObtenirElement(context.Durees.DureeLapse, context.ScenarioEnCours))
                    {
                        fraisRachatCalculee = _formulesGlobale.FraisRachatVUCumulAnnuel(GestionListeValeur.ObtenirElement(colFraisRachatVU, 12 * annee));
                    }
                    fraisRachatCumulatifAnnuel.Elements.Add(fraisRachatCalculee);
                }
                context.Tableau.ColonneElements.Add(fraisRachatCumulatifAnnuel);
            }
            return fraisRachatCumulatifAnnuel;
        }

        public IColonne ImpotSurRetraitEtOuTransfertVersCTVU(IColonne colImpotSurRetraitEtOuTransfertVersCTVU, int iDuree, IColonne colImpotSurRetraitVU, IColonne colImpotSurTransfertCTVU, IProjectionGlobaleContext context)
        {
            // Tax columns exist only for scenario 1; for other scenarios the column passed in is
            // returned unchanged and nothing is added, so later scenarios must not rely on these
            // values.
            if (context.ScenarioEnCours == 1)
            {
                colImpotSurRetraitEtOuTransfertVersCTVU = CreerColonneSiInexistante(colImpotSurRetraitEtOuTransfertVersCTVU, "ImpotSurRetraitEtOuTransfertVersCTVU", context.ScenarioEnCours);
                decimal impotSurRetraitEtOuTransfertVersCTVU = _formulesGlobale.ImpotSurRetraitEtOuTransfertVersCTVU(GestionListeValeur.ObtenirElement(colImpotSurRetraitVU, iDuree), GestionListeValeur.ObtenirElement(colImpotSurTransfertCTVU, iDuree));
                colImpotSurRetraitEtOuTransfertVersCTVU.Elements.Add(impotSurRetraitEtOuTransfertVersCTVU);
            }
            return colImpotSurRetraitEtOuTransfertVersCTVU;
        }

        public IColonne ImpotSurRetraitEtOuTransfertVersCTVUCumulAnnuel(IColonne colImpotSurRetraitEtOuTransfertVersCTVU, IProjectionGlobaleContext context)
        {
            IColonne impostSurRetraitEtOuTransfertVersCTVUCumulAnnuel = null;
            if (context.ScenarioEnCours == 1)
            {
                impostSurRetraitEtOuTransfertVersCTVUCumulAnnuel = CreerColonneSiInexistante(impostSurRetraitEtOuTransfertVersCTVUCumulAnnuel, "ImpotSurRetraitEtOuTransfertVersCTVUCumulAnnuel", context.ScenarioEnCours);

                for (int i = System.Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU), annee = 1; annee <= i; annee++)
                {
                    // Year annee covers months 12 * (annee - 1) + 1 to 12 * annee; year 2 sums
                    // months 13 to 24.
                    var premierePeriode = 12 * (annee - 1) + 1;
                    var dernierePeriode = 12 * annee;
                    decimal valeur = 0m;
                    for (int iDuree = premierePeriode; iDuree <= dernierePeriode; iDuree++)
                    {
                        // Yearly tax is the sum of the twelve monthly values, unlike the surrender
                        // charges, which are read once from the year's last month.
                        valeur += GestionListeValeur.ObtenirElement(colImpotSurRetraitEtOuTransfertVersCTVU, iDuree);
                    }
                    impostSurRetraitEtOuTransfertVersCTVUCumulAnnuel.Elements.Add(valeur);
                }
                // The yearly column is added to the scenario's table each time this runs for
                // scenario 1.
                context.Tableau.ColonneElements.Add(impostSurRetraitEtOuTransfertVersCTVUCumulAnnuel);
            }
            return impostSurRetraitEtOuTransfertVersCTVUCumulAnnuel;
        }

        public IColonne ImpotSurRetraitVU(IColonne colImpotSurRetraitVU, int iDuree, IColonne colRetraitVU, IColonne colMontantImposableSurRetraitVU, IColonne colTauxImpositionVU, IColonne colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU, IProjectionGlobaleContext context)
        {
            if (context.ScenarioEnCours == 1)
            {
                colImpotSurRetraitVU = CreerColonneSiInexistante(colImpotSurRetraitVU, "ImpotSurRetraitVU", context.ScenarioEnCours);
                decimal impotSurRetraitValeur = 0m;
                // Same gate as the withdrawal surrender charge: last month of the year, withdrawal
                // in that year's first month, positive surrender value. The tax rate column is
                // read by year, so month 24 reads rate entry 2.
                if (iDuree % 12 == 0 && GestionListeValeur.ObtenirElement(colRetraitVU, ((iDuree - 1) / 12 * 12 + 1)) != 0 && GestionListeValeur.ObtenirElement(colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU, iDuree) > 0)
                {
                    impotSurRetraitValeur = _formulesGlobale.ImpotSurRetraitVU(GestionListeValeur.ObtenirElement(colMontantImposableSurRetraitVU, iDuree), GestionListeValeur.ObtenirElement(colTauxImpositionVU, iDuree / 12));
                }
                colImpotSurRetraitVU.Elements.Add(impotSurRetraitValeur);
            }
            return colImpotSurRetraitVU;
        }

        public IColonne ImpotSurRevenuInteretCTVU(IColonne colImpotSurRevenuInteretCTVU, int iDuree, IColonne colTauxImpositionVU, IColonne colMontantImposableSurRevenuInteretCTVU, IProjectionGlobaleContext context)
        {
            if (context.ScenarioEnCours == 1)
            {
                colImpotSurRevenuInteretCTVU = CreerColonneSiInexistante(colImpotSurRevenuInteretCTVU, "ImpotSurRevenuInteretCTVU", context.ScenarioEnCours);
                // The tax rate is yearly and interest tax is monthly, so the month is turned into
                // its year: month 1 to 12 read entry 1, month 13 reads entry 2.
                decimal impotSurRevenuInteret = _formulesGlobale.ImpotSurRevenuInteretCTVU(GestionListeValeur.ObtenirElement(colTauxImpositionVU, ((iDuree - 1) / 12 + 1)), GestionListeValeur.ObtenirElement(colMontantImposableSurRevenuInteretCTVU, iDuree));
                colImpotSurRevenuInteretCTVU.Elements.Add(impotSurRevenuInteret);
            }
            return colImpotSurRevenuInteretCTVU;
        }

        public IColonne ImpotSurRevenuInteretCTVUCumulAnnuel(IColonne colImpotSurRevenuInteretCTVU, IProjectionGlobaleContext context)
        {
            IColonne impotSurRevenuInteretCTVUCumulAnnuel = null;
            if (context.ScenarioEnCours == 1)
            {
                impotSurRevenuInteretCTVUCumulAnnuel = CreerColonneSiInexistante(impotSurRevenuInteretCTVUCumulAnnuel, "ImpotSurRevenuInteretCTVUCumulAnnuel", context.ScenarioEnCours);

                for (int i = System.Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU), annee = 1; annee <= i; annee++)
                {
                    var premierePeriode = 12 * (annee - 1) + 1;
                    var dernierePeriode = 12 * annee;
                    decimal valeur = 0m;
                    for (int iDuree = premierePeriode; iDuree <= dernierePeriode; iDuree++)
                    {
                        valeur += GestionListeValeur.ObtenirElement(colImpotSurRevenuInteretCTVU, iDuree);
                    }
                    impotSurRevenuInteretCTVUCumulAnnuel.Elements.Add(valeur);
                }
                context.Tableau.ColonneElements.Add(impotSurRevenuInteretCTVUCumulAnnuel);
            }
            return impotSurRevenuInteretCTVUCumulAnnuel;
        }

        public IColonne ImpotSurTransfertCTVU(IColonne colImpotSurTransfertCTVU, int iDuree, IColonne colFondsAccumuleApresRetraitAvantTransfertCTVU, IColonne colFondsMaxVU, IColonne colMontantImposableSurTransfertCTVU, IColonne colTauxImpositionVU, IProjectionGlobaleContext context)
        {
            if (context.ScenarioEnCours == 1)
            {
                colImpotSurTransfertCTVU = CreerColonneSiInexistante(colImpotSurTransfertCTVU, "ImpotSurTransfertCTVU", context.ScenarioEnCours);
                decimal impotSurTransfertValeurCalculee = 0m;
                // The transfer is taxed in the year's last month when the fund after withdrawal
                // exceeds the maximum fund set in that year's first month; iDuree - 11 maps month
                // 24 to month 13, where FondsMaxVU holds its yearly value.
                if (iDuree % 12 == 0 && GestionListeValeur.ObtenirElement(colFondsAccumuleApresRetraitAvantTransfertCTVU, iDuree) > GestionListeValeur.ObtenirElement(colFondsMaxVU, iDuree - 11))
                {
                    impotSurTransfertValeurCalculee = _formulesGlobale.ImpotSurTransfertCTVU(GestionListeValeur.ObtenirElement(colMontantImposableSurTransfertCTVU, iDuree), GestionListeValeur.ObtenirElement(colTauxImpositionVU, iDuree / 12));
                }
                colImpotSurTransfertCTVU.Elements.Add(impotSurTransfertValeurCalculee);
            }
            return colImpotSurTransfertCTVU;
        }

        public IColonne ImpotTotalVU(IColonne colImpotTotalVU, int iDuree, IColonne colImpotSurRetraitEtOuTransfertVersCTVU, IColonne colImpotSurRevenuInteretCTVU, IProjectionGlobaleContext context)
        {
            if (context.ScenarioEnCours == 1)
            {
                colImpotTotalVU = CreerColonneSiInexistante(colImpotTotalVU, "ImpotTotalVU", context.ScenarioEnCours);
                decimal impotTotal = _formulesGlobale.ImpotTotalVU(GestionListeValeur.ObtenirElement(colImpotSurRetraitEtOuTransfertVersCTVU, iDuree), GestionListeValeur.ObtenirElement(colImpotSurRevenuInteretCTVU, iDuree));
                colImpotTotalVU.Elements.Add(impotTotal);
            }
            return colImpotTotalVU;
        }

        public IColonne ImpotTotalVUCumulAnnuel(IColonne colImpotTotalVU, IProjectionGlobaleContext context)
        {
            IColonne impotTotalVUCumulAnnuel = null;
            if (context.ScenarioEnCours == 1)
            {
                impotTotalVUCumulAnnuel = CreerColonneSiInexistante(impotTotalVUCumulAnnuel, "ImpotTotalVUCumulAnnuel", context.ScenarioEnCours);
               
                for (int i = System.Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU), annee = 1; annee <= i; annee++)
                {
                    var premierePeriode = 12 * (annee - 1) + 1;
                    var dernierePeriode = 12 * annee;
                    decimal valeur = 0m;
                    for (int iDuree = premierePeriode; iDuree <= dernierePeriode; iDuree++)
                    {
                        valeur += GestionListeValeur.ObtenirElement(colImpotTotalVU, iDuree);
                    }
                    impotTotalVUCumulAnnuel.Elements.Add(valeur);
                }
                context.Tableau.ColonneElements.Add(impotTotalVUCumulAnnuel);
            }
            return impotTotalVUCumulAnnuel;
        }

        public IColonne MNARTotalVU(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            // This column spans every month to the end of the projection and is not cut at the
            // lapse, since the coverages supply their own monthly values.
            IColonne mnarTotalVU = CreerColonneSiInexistante(null, "MNARTotalVU");
            var finProjectionEnMois = context.Durees.FinProjectionIllustrationVU * 12;
            // Every column with Id "MNARVU" from every coverage is summed; a coverage with none
            // adds nothing, and with no coverage each month is zero.
            var colonnesMNAR = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "MNARVU").ToArray();
            for (int iDuree = 1; iDuree <= finProjectionEnMois; iDuree++)
            {
                var valeur = colonnesMNAR.Sum(x => (decimal)GestionListeValeur.ObtenirElement(x, iDuree));
                mnarTotalVU.Elements.Add(valeur);

            }
            // Added to the table for every scenario, unlike the tax and surrender charge totals.
            context.Tableau.ColonneElements.Add(mnarTotalVU);
            return mnarTotalVU;
        }

        public IColonne MNARTotalVUCumulAnnuel(IColonne colMNARTotalVU, IProjectionGlobaleContext context)
        {
            IColonne mnarTotalVUCumulAnnuel = CreerColonneSiInexistante(null, "MNARTotalVUCumulAnnuel");
            for (int i = System.Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU), annee = 1; annee <= i; annee++)
            {
                // The yearly value is the first month of each year, not a sum: year 3 reads month
                // 25.
                decimal valeur = GestionListeValeur.ObtenirElement(colMNARTotalVU, 12 * (annee - 1) + 1);
                mnarTotalVUCumulAnnuel.Elements.Add(valeur);
            }
            context.Tableau.ColonneElements.Add(mnarTotalVUCumulAnnuel);
            return mnarTotalVUCumulAnnuel;
        }
    }
}
