using System;
using System.Collections.Generic;
using System.Linq;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using Ninject;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Tableau;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.BusinessWorkflow
{
    public partial class CalculColonneProjGlobale : ICalculColonneProjGlobale
    {
        /// <summary>
        /// Sums every coverage's "MontantAssuranceMGLiee" column year by year; returns null and
        /// adds nothing to the table when no coverage has such a column.
        /// </summary>
        public IColonne MontantAssuranceMGLieeTotal(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int findureeProjection = context.Durees.FinProjectionIllustration;

            IColonne colMontantAssuranceMGLieeTotal = null;

            // Matching is by exact Id string; a coverage holding several columns with this Id
            // contributes each of them to the sum.
            IColonne[] colsAssuranceMGLiee = couvertures
                                   .Select(x => (Tableau)x.DonneesCouvCourante.TableauColonne)
                                   .SelectMany(x => ((Tableau)x).ColonneElements)
                                   .Where(x => x.Id == "MontantAssuranceMGLiee")
                                   .ToArray();

            if (colsAssuranceMGLiee.Any())
            {
                colMontantAssuranceMGLieeTotal = Colonne.Creer(findureeProjection, "MontantAssuranceMGLieeTotal");
                {
                    for (int iDuree = 1; iDuree <= findureeProjection; iDuree++)
                    {
                        // Each year adds the value at that duration across all matching columns,
                        // e.g. 10 000 and 5 000 give 15 000.
                        decimal valeur = colsAssuranceMGLiee.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree));
                        colMontantAssuranceMGLieeTotal.Elements.Add(valeur);
                    }
                }

				((Tableau)context.Tableau).ColonneElements.Add(colMontantAssuranceMGLieeTotal);
            }

            return colMontantAssuranceMGLieeTotal;
        }

        /// <summary>
        /// Computes one projection year per call, appending it to the column; callers must pass
        /// iDuree in increasing order starting at 1 so that element positions line up with
        /// durations.
        /// </summary>
        public IColonne PartieImposableAuRachat(IColonne colPartieImposableAuRachat, int iDuree, 
                                                IColonne colValeurRachatTotale, IColonne colCBRApresParticipations,
                                                IColonne colValeurRachatParticipationsCapitalisees, IProjectionGlobaleContext context)
        {
            // The column is created only on the first call (when null) and reused afterwards, so
            // the same instance must be passed back in on every following year.
            colPartieImposableAuRachat = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colPartieImposableAuRachat,
                                            "PartieImposableAuRachat", context.ScenarioEnCours);

            // This value is rounded with CalculHelper.Round, while
            // PartieImposableDesParticipations stores its formula result unrounded.
            decimal valeur = CalculHelper.Round(_formulesGlobale.PartieImposableAuRachat(GestionListeValeur.ObtenirElement(colValeurRachatTotale, iDuree),
                                           GestionListeValeur.ObtenirElement(colCBRApresParticipations, iDuree),
                                           GestionListeValeur.ObtenirElement(colValeurRachatParticipationsCapitalisees, iDuree)));
            colPartieImposableAuRachat.Elements.Add(valeur); 
            return colPartieImposableAuRachat;
        }

        /// <summary>
        /// Same per-year append pattern as PartieImposableAuRachat: one element per call, durations
        /// passed in order from 1.
        /// </summary>
        public IColonne PartieImposableDesParticipations(IColonne colPartieImposableDesParticipations, int iDuree, IColonne colDispositionSurParticipations,
                                                         IColonne colCBRAvantParticipations, IProjectionGlobaleContext context)
        {
            colPartieImposableDesParticipations = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colPartieImposableDesParticipations,
                                                                        "PartieImposableDesParticipations", context.ScenarioEnCours);

            decimal valeur = _formulesGlobale.PartieImposableDesParticipations(GestionListeValeur.ObtenirElement(colDispositionSurParticipations,iDuree),
                                                                               GestionListeValeur.ObtenirElement(colCBRAvantParticipations, iDuree));
            colPartieImposableDesParticipations.Elements.Add(valeur);
            return colPartieImposableDesParticipations;
        }

        /// <summary>
        /// Only the first year is computed; the result is 100 minus the insurer's percentage for
        /// that year, e.g. a company share of 35 leaves 65 for the shareholder.
        /// </summary>
        public IColonne PctDebourseActionnaire(IColonne colPctDebourseCie, IProjectionGlobaleContext context)
        {
            // Fixed at one element, independent of FinProjectionIllustration, so later years are
            // never filled.
            int dureeProjection = 1;
            IColonne colPctDebourseActionnaire = Colonne.Creer(dureeProjection, "PctDebourseActionnaire");

            for (int i = 1; i <= dureeProjection; i++)
            {
                decimal valeur = _gestOpSimple.Soustraire(100m, GestionListeValeur.ObtenirElement(colPctDebourseCie, i));
                colPctDebourseActionnaire.Elements.Add(valeur);
            }
			((Tableau)context.Tableau).ColonneElements.Add(colPctDebourseActionnaire);
			return colPctDebourseActionnaire;
        }

        /// <summary>
        /// Must run before PctDebourseActionnaire, which takes this column as its input.
        /// </summary>
        public IColonne PctDebourseCie(IColonne colDebourseModalCieCumulAnnuel, IColonne colPrimeModaleCumulAnnuel, IProjectionGlobaleContext context)
        {
            // As in PctDebourseActionnaire, only the first year is produced.
            int dureeProjection = 1;
            IColonne colPctDebourseCie = Colonne.Creer(dureeProjection, "PctDebourseCie");

            for (int i = 1; i <= dureeProjection; i++)
            {
                decimal valeur = _formulesGlobale.PctDebourseCie(GestionListeValeur.ObtenirElement(colDebourseModalCieCumulAnnuel, i), 
                                                                 GestionListeValeur.ObtenirElement(colPrimeModaleCumulAnnuel, i));
                colPctDebourseCie.Elements.Add(valeur);
            }
			((Tableau)context.Tableau).ColonneElements.Add(colPctDebourseCie);
			return colPctDebourseCie;
        }

        /// <summary>
        /// Unlike MontantAssuranceMGLieeTotal, this column is always created and added; with no
        /// matching column every year sums to 0.
        /// </summary>
        public IColonne PourcentagePrestationSanteTotal(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int findureeProjection = context.Durees.FinProjectionIllustration;

            IColonne colPourcentagePrestationSanteTotal = Colonne.Creer(findureeProjection, "PourcentagePrestationSanteTotal");

            var colsPourcentagePrestationSante = couvertures.Select(x => (Tableau)x.DonneesCouvCourante.TableauColonne)
                                                   .SelectMany(x => ((Tableau)x).ColonneElements)
                                                   .Where(x => x.Id == "PourcentagePrestationSanteParCouvLiee")
                                                   .ToArray();
            {
                for (int iDuree = 1; iDuree <= findureeProjection; iDuree++)
                    colPourcentagePrestationSanteTotal.Elements.Add(colsPourcentagePrestationSante.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
            }

			((Tableau)context.Tableau).ColonneElements.Add(colPourcentagePrestationSanteTotal);
			return colPourcentagePrestationSanteTotal;
        }

        /// <summary>
        /// Returns null and adds nothing when no coverage carries "RenteMensuelleAutonomie".
        /// </summary>
        public IColonne RenteMensuelleAutonomieTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int findureeProjection = context.Durees.FinProjectionIllustration;
            IColonne colRenteMensuelleAutonomieTotale = null;

            IColonne[] colsRenteMensuelleAutonomie = couvertures.Select(x => (Tableau)x.DonneesCouvCourante.TableauColonne)
                                                    .SelectMany(x => ((Tableau)x).ColonneElements)
                                                    .Where(x => x.Id == "RenteMensuelleAutonomie")
                                                    .ToArray();

            if (colsRenteMensuelleAutonomie.Any())
            {
                // Created without the projection length, unlike the other total columns, but still
                // filled with one element per year up to FinProjectionIllustration.
                colRenteMensuelleAutonomieTotale = Colonne.Creer("RenteMensuelleAutonomieTotale");
                {
                    for (int iDuree = 1; iDuree <= findureeProjection; iDuree++)
                    {
                        colRenteMensuelleAutonomieTotale.Elements.Add(colsRenteMensuelleAutonomie.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
                    }
                }

				((Tableau)context.Tableau).ColonneElements.Add(colRenteMensuelleAutonomieTotale);
			}

            return colRenteMensuelleAutonomieTotale;
        }

        /// <summary>
        /// Always created; with no coverage carrying "PrimeAnnuelle" every year totals 0.
        /// </summary>
        public IColonne PrimeAnnuelleTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int findureeProjection =  context.Durees.FinProjectionIllustration;

            IColonne[] colsPrimeAnnuelleToutes = couvertures.Select(x => (Tableau)x.DonneesCouvCourante.TableauColonne)
                                       .SelectMany(x => ((Tableau)x)
                                       .ColonneElements)
                                       .Where(x => x.Id == "PrimeAnnuelle")
                                       .ToArray();

            IColonne colPrimeAnnuelleTotale = Colonne.Creer(findureeProjection, "PrimeAnnuelleTotale");
            {
                for (int iDuree = 1; iDuree <= findureeProjection; iDuree++)
                {
                    colPrimeAnnuelleTotale.Elements.Add(colsPrimeAnnuelleToutes.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
                }
            }

			((Tableau)context.Tableau).ColonneElements.Add(colPrimeAnnuelleTotale);
			return colPrimeAnnuelleTotale;
        }

        /// <summary>
        /// Builds one premium total column per distinct positive CodeTypeProduit among full-funeral
        /// coverages other than Souveraine and Splendide; the result is empty when none qualifies.
        /// </summary>
        public IEnumerable<IColonne> PrimeAnnuelleTotaleAvenant(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int findureeProjection = context.Durees.FinProjectionIllustration;
            List<IColonne> colsPrimeAnnuelleTotaleAvenant = new List<IColonne>();

            // GroupBy followed by First keeps each CodeTypeProduit once, in the order it first
            // appears among the coverages.
            foreach (var codeTypeProduit in couvertures.Where(x => x.DonneesCouvCourante.FamilleProtection == FamillesProtection.ObsèquesComplètes
                                                             && x.DonneesCouvCourante.CodeProduit != ProduitsDisponible.Souveraine.ToString()
                                                             && x.DonneesCouvCourante.CodeProduit != ProduitsDisponible.Splendide.ToString()
                                                             && x.DonneesCouvCourante.CodeTypeProduit > 0)
                                                            
                                                      .GroupBy(x => x.DonneesCouvCourante.CodeTypeProduit)
                                                      .Select(x => x.First().DonneesCouvCourante.CodeTypeProduit))
            {
                // The product type code is passed with the name so that each rider column can be
                // told apart in the table.
                IColonne colPrimeAnnuelleTotaleAvenant = Colonne.Creer(findureeProjection, "PrimeAnnuelleTotaleAvenant", codeTypeProduit);
                // This second pass filters only by CodeTypeProduit, so any coverage sharing that
                // code is summed, including ones left out by the family or product filter above.
                IColonne[] colsPrimeAnnuelleTotale = couvertures.Select(couv => couv.DonneesCouvCourante)
                                                                .Where(d => d.CodeTypeProduit.Equals(codeTypeProduit))
                                                                .Select(x => (Tableau)x.TableauColonne)
                                                                .SelectMany(x => x.ColonneElements)
                                                                .Where(x => x.Id == "PrimeAnnuelle")                                       
                                                                .ToArray();
                {
                    for (int iDuree = 1; iDuree <= findureeProjection; iDuree++)
                    {
                        colPrimeAnnuelleTotaleAvenant.Elements.Add(colsPrimeAnnuelleTotale.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
                    }
                }

                colsPrimeAnnuelleTotaleAvenant.Add(colPrimeAnnuelleTotaleAvenant);
            }

            // Columns are added to the table only when at least one was built, so an empty result
            // leaves the table unchanged.
            if (colsPrimeAnnuelleTotaleAvenant.Count > 0)
            {
                ((Tableau)context.Tableau).ColonneElements.AddRange(colsPrimeAnnuelleTotaleAvenant);
			}

            return colsPrimeAnnuelleTotaleAvenant;
        }     
    }
}
