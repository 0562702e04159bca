/*
 * Extends the shared Tableau business entity with a nested IdColonne class that holds nothing but
 * public string constants; the outer class adds only a constructor that forwards to its base.
 * Every constant's value is exactly its own identifier, so a key string met at run time can be
 * traced to the constant of the same name. No method, field or state is declared here; callers
 * reference Tableau.IdColonne members wherever one of these keys is needed.
 */
namespace VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities
{
    public class Tableau : VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Tableau
    {
        /// <summary>
        /// Forwards to the base constructor and sets nothing else, since the nested IdColonne holds
        /// no instance data.
        /// </summary>
        public Tableau() : base() { }

        /// <summary>
        /// Holds only const strings, so using a key needs no instance. C# copies a const value into
        /// each assembly that reads it at compile time, so a changed string reaches another
        /// assembly only once that assembly is rebuilt. Because each value repeats its member name,
        /// and C# forbids two members of one class with the same name, no two keys here can
        /// collide; keeping new values equal to their names preserves that.
        /// </summary>
        public class IdColonne
        {
            /// <summary>
            /// The block from here to vVU is listed roughly alphabetically, and none of its keys
            /// contains Illustration or PTE. Declaration order changes no const value, so a new key
            /// can go wherever it reads best.
            /// </summary>
            public const string AgeVU = "AgeVU";
            public const string AgePlusUnVU = "AgePlusUnVU";
            public const string AnneeVU = "AnneeVU";
            /// <summary>
            /// CNAPCumulatifVU and CNAPVU differ only by Cumulatif. The later block mirrors them as
            /// CNAPCumulatifTotalVU and CNAPTotalVU, each with a CumulAnnuel twin, giving four keys
            /// there against two here.
            /// </summary>
            public const string CNAPCumulatifVU = "CNAPCumulatifVU";
            public const string CNAPVU = "CNAPVU";
            public const string CommissionBoniVU = "CommissionBoniVU";
            /// <summary>
            /// Spells Totale inside the name, unlike the Total…VU keys of the later block, so a
            /// search for total keys must match both spellings.
            /// </summary>
            public const string CommissionTotaleCouvertureVU = "CommissionTotaleCouvertureVU";
            public const string CommissionVU = "CommissionVU";
            /// <summary>
            /// Each Cout key in this block has a twin with CumulAnnuelParCouv appended: CoutACVU
            /// becomes CoutACVUCumulAnnuelParCouv, and GAE, GA, MMA and VMI follow suit. The later
            /// block holds the Total form, e.g. CoutACTotalVU and CoutACTotalVUCumulAnnuel, with
            /// CumulAnnuel but no ParCouv.
            /// </summary>
            public const string CoutACVU = "CoutACVU";
            public const string CoutACVUCumulAnnuelParCouv = "CoutACVUCumulAnnuelParCouv";
            public const string CoutAssuranceAnnuelVU = "CoutAssuranceAnnuelVU";
            /// <summary>
            /// CoutGAEVU and CoutGAVU differ by a single letter; swapping one for the other still
            /// compiles but names a different key.
            /// </summary>
            public const string CoutGAEVU = "CoutGAEVU";
            public const string CoutGAEVUCumulAnnuelParCouv = "CoutGAEVUCumulAnnuelParCouv";
            public const string CoutGAVU = "CoutGAVU";
            public const string CoutGAVUCumulAnnuelParCouv = "CoutGAVUCumulAnnuelParCouv";
            public const string CoutMMAVU = "CoutMMAVU";
            public const string CoutMMAVUCumulAnnuelParCouv = "CoutMMAVUCumulAnnuelParCouv";
            public const string CoutVMIVU = "CoutVMIVU";
            public const string CoutVMIVUCumulAnnuelParCouv = "CoutVMIVUCumulAnnuelParCouv";
            public const string DateExpirationVU = "DateExpirationVU";
            public const string DateFinPrimesVU = "DateFinPrimesVU";
            public const string DateProjectionVU = "DateProjectionVU";
            /// <summary>
            /// Its counterpart later is DeductionCOIAComblerTotalVU, and neither has a CumulAnnuel
            /// twin.
            /// </summary>
            public const string DeductionCOIAComblerVU = "DeductionCOIAComblerVU";
            public const string DeductionMensuelleCOIAssVieVU = "DeductionMensuelleCOIAssVieVU";
            /// <summary>
            /// PourCommission variants exist for COICouverture, SurprimeTemp and Surprime, but not
            /// for SurprimePerm, COIAssVie or plain COI; only the COICouverture one has a
            /// CumulAnnuelParCouv twin here.
            /// </summary>
            public const string DeductionMensuelleCOICouverturePourCommissionVU = "DeductionMensuelleCOICouverturePourCommissionVU";
            public const string DeductionMensuelleCOICouverturePourCommissionVUCumulAnnuelParCouv = "DeductionMensuelleCOICouverturePourCommissionVUCumulAnnuelParCouv";
            /// <summary>
            /// Its value is a leading substring of
            /// DeductionMensuelleCOICouvertureVUCumulAnnuelParCouv and of both ParCouvTotal keys at
            /// the end of this class, so prefix or StartsWith matching would catch several keys;
            /// only whole-string comparison tells them apart.
            /// </summary>
            public const string DeductionMensuelleCOICouvertureVU = "DeductionMensuelleCOICouvertureVU";
            public const string DeductionMensuelleCOICouvertureVUCumulAnnuelParCouv = "DeductionMensuelleCOICouvertureVUCumulAnnuelParCouv";
            public const string DeductionMensuelleCOIVU = "DeductionMensuelleCOIVU";
            public const string DeductionMensuelleSurprimePermVU = "DeductionMensuelleSurprimePermVU";
            public const string DeductionMensuelleSurprimeTempPourCommissionVU = "DeductionMensuelleSurprimeTempPourCommissionVU";
            public const string DeductionMensuelleSurprimeTempVU = "DeductionMensuelleSurprimeTempVU";
            /// <summary>
            /// Sits after the SurprimeTemp keys although Pour sorts before Temp; this breaks the
            /// rough ordering but changes no value.
            /// </summary>
            public const string DeductionMensuelleSurprimePourCommissionVU = "DeductionMensuelleSurprimePourCommissionVU";
            public const string DeductionMensuelleSurprimeVU = "DeductionMensuelleSurprimeVU";
            /// <summary>
            /// Its total form in the later block is DeductionMensuelleSurprimeTotaleVU, spelled
            /// Totale, whereas DeductionMensuelleCOICouvertureTotalVU uses Total; both must be
            /// typed exactly.
            /// </summary>
            public const string DeductionMensuelleSurprimeVUCumulAnnuelParCouv = "DeductionMensuelleSurprimeVUCumulAnnuelParCouv";
            public const string DureeVU = "DureeVU";
            /// <summary>
            /// Mirrored later by MNARTotalVU and MNARTotalVUCumulAnnuel.
            /// </summary>
            public const string MNARVU = "MNARVU";
            public const string MomentInterpolationVU = "MomentInterpolationVU";
            /// <summary>
            /// MontantAssuranceVU and MontantAssuranceVieVU each carry a CumulAnnuelParCouv twin,
            /// MontantAssuranceFiscaliteVU has none, and only the Vie form has Total keys later,
            /// MontantAssuranceVieTotalVU and its CumulAnnuel.
            /// </summary>
            public const string MontantAssuranceVU = "MontantAssuranceVU";
            public const string MontantAssuranceVUCumulAnnuelParCouv = "MontantAssuranceVUCumulAnnuelParCouv";
            public const string MontantAssuranceVieVU = "MontantAssuranceVieVU";
            public const string MontantAssuranceVieVUCumulAnnuelParCouv = "MontantAssuranceVieVUCumulAnnuelParCouv";
            public const string MontantAssuranceFiscaliteVU = "MontantAssuranceFiscaliteVU";
            public const string NbrUniteVU = "NbrUniteVU";
            public const string PourcentageAjustementPrimeCouvVU = "PourcentageAjustementPrimeCouvVU";
            /// <summary>
            /// PxVU, QxVU, QxICA8692VU, tPxVU and vVU each reappear in the later block with PTE
            /// inserted before VU, e.g. PxPTEVU and vPTEVU; the digits are literal text of the key.
            /// </summary>
            public const string PxVU = "PxVU";
            public const string QxICA8692VU = "QxICA8692VU";
            public const string QxVU = "QxVU";
            /// <summary>
            /// Has an Interpolation variant here and, later, ReserveTheoriqueTotaleVU with a
            /// CumulAnnuel twin; MomentInterpolationVU likewise has MomentInterpolationPTEVU.
            /// </summary>
            public const string ReserveTheoriqueInterpolationVU = "ReserveTheoriqueInterpolationVU";
            public const string ReserveTheoriqueVU = "ReserveTheoriqueVU";
            public const string SommeVPCashFlowBeneficeVU = "SommeVPCashFlowBeneficeVU";
            public const string SommeVPCashFlowPrimeVU = "SommeVPCashFlowPrimeVU";
            public const string SurprimeAnnuelleTotaleVU = "SurprimeAnnuelleTotaleVU";
            public const string SurprimePermAnVU = "SurprimePermAnVU";
            public const string SurprimeTempAnVU = "SurprimeTempAnVU";            
            public const string TauxDePrimeVU = "TauxDePrimeVU";
            public const string TauxReserveCouvertureVU = "TauxReserveCouvertureVU";
            /// <summary>
            /// TauxDeSurprimeVU has Allege and NonAllege variants inserted before VU, while
            /// TauxSurprimeTemporaireVU drops the De, so the four surprime rate keys share no
            /// single prefix.
            /// </summary>
            public const string TauxDeSurprimeVU = "TauxDeSurprimeVU";
            public const string TauxDeSurprimeAllegeVU = "TauxDeSurprimeAllegeVU";
            public const string TauxDeSurprimeNonAllegeVU = "TauxDeSurprimeNonAllegeVU";
            public const string TauxSurprimeTemporaireVU = "TauxSurprimeTemporaireVU";
            /// <summary>
            /// tPxVU and vVU begin in lowercase and their values keep it; C# string equality is
            /// case-sensitive, so TPxVU would not match.
            /// </summary>
            public const string tPxVU = "tPxVU";
            public const string TXPVU = "TXPVU";
            public const string TXRVU = "TXRVU";
            /// <summary>
            /// These two differ by Annuelle. The later block has only
            /// ValeurCumuleeAnnuelleDeductionCOICouvertureTotaleVUCumulAnnuel, carrying both
            /// Annuelle and CumulAnnuel and the Totale spelling.
            /// </summary>
            public const string ValeurCumuleeDeductionCOICouvertureVU = "ValeurCumuleeDeductionCOICouvertureVU";
            public const string ValeurCumuleeAnnuelleDeductionCOICouvertureVU = "ValeurCumuleeAnnuelleDeductionCOICouvertureVU";
            /// <summary>
            /// In these Cumul forms the word comes before VU, as in VPCashFlowPrimeCumulVU, not
            /// after it as CumulAnnuel does elsewhere; the Somme keys above sit beside this family.
            /// </summary>
            public const string VPCashFlowBeneficeVU = "VPCashFlowBeneficeVU";
            public const string VPCashFlowBeneficeCumulVU = "VPCashFlowBeneficeCumulVU";
            public const string VPCashFlowPrimeVU = "VPCashFlowPrimeVU";
            public const string VPCashFlowPrimeCumulVU = "VPCashFlowPrimeCumulVU";
            public const string vVU = "vVU";

            /// <summary>
            /// The block from here to VPCashFlowDotationPourReservePTEVU is again roughly
            /// alphabetical. Several keys mirror ones above with Illustration inserted: AgeVU and
            /// AgeIllustrationVU, AgePlusUnVU and AgeIllustrationPlusUnVU, AnneeVU and
            /// AnneeIllustrationVU, DureeVU and DureeIllustrationVU, DateProjectionVU and
            /// DateProjectionIllustrationVU.
            /// </summary>
            public const string AgeIllustrationVU = "AgeIllustrationVU";
            public const string AgeIllustrationPlusUnVU = "AgeIllustrationPlusUnVU";
            public const string AnneeIllustrationVU = "AnneeIllustrationVU";
            /// <summary>
            /// Many keys here come as a key plus the same text followed by CumulAnnuel, as in this
            /// pair, but some have no twin, such as CBRRachatTotalVU and RetraitVU, and
            /// PrimeMaximaleMensuelleVUCumulAnnuel exists only in its CumulAnnuel form, so confirm
            /// both before relying on either.
            /// </summary>
            public const string BeneficePayableAuDecesVU = "BeneficePayableAuDecesVU";
            public const string BeneficePayableAuDecesVUCumulAnnuel = "BeneficePayableAuDecesVUCumulAnnuel";
            /// <summary>
            /// Four families share the ApresRetraitAvantTransfertCT and
            /// AvantRetraitAvantTransfertCT endings: CBR, FondsAccumule, FraisRachat and
            /// ValeurDeRachatDuFonds. In each, Apres is listed first.
            /// </summary>
            public const string CBRApresRetraitAvantTransfertCTVU = "CBRApresRetraitAvantTransfertCTVU";
            public const string CBRAvantRetraitAvantTransfertCTVU = "CBRAvantRetraitAvantTransfertCTVU";
            /// <summary>
            /// Both Disposition keys carry the CBR prefix, while DispositionRetraitVU further down
            /// has none.
            /// </summary>
            public const string CBRDispositionRetraitVU = "CBRDispositionRetraitVU";
            public const string CBRDispositionTransfertCTVU = "CBRDispositionTransfertCTVU";
            public const string CBRRachatTotalVU = "CBRRachatTotalVU";
            public const string CBRVU = "CBRVU";
            public const string CBRVUCumulAnnuel = "CBRVUCumulAnnuel";
            public const string CNAPCumulatifTotalVU = "CNAPCumulatifTotalVU";
            /// <summary>
            /// The DepotPolice keys stand beside CommissionTotaleAvecDepotVU and
            /// CommissionTotaleVU; CommissionBoniVU above has no DepotPolice form.
            /// </summary>
            public const string CommissionBoniDepotPoliceVU = "CommissionBoniDepotPoliceVU";
            public const string CommissionDepotPoliceVU = "CommissionDepotPoliceVU";
            public const string CommissionTotaleAvecDepotVU = "CommissionTotaleAvecDepotVU";
            public const string CommissionTotaleDepotPoliceVU = "CommissionTotaleDepotPoliceVU";
            public const string CommissionTotaleVU = "CommissionTotaleVU";
            public const string CoucheFondsVU = "CoucheFondsVU";
            /// <summary>
            /// Sits apart from CNAPCumulatifTotalVU, after CoucheFondsVU, so renaming that pair
            /// means editing both places.
            /// </summary>
            public const string CNAPCumulatifTotalVUCumulAnnuel = "CNAPCumulatifTotalVUCumulAnnuel";
            public const string CNAPTotalVU = "CNAPTotalVU";
            public const string CNAPTotalVUCumulAnnuel = "CNAPTotalVUCumulAnnuel";
            /// <summary>
            /// The Cout total family covers AC, GA, GAE, GC, MMA and VMI, each with a CumulAnnuel
            /// twin; GC alone has no per-ParCouv Cout key in the block above.
            /// </summary>
            public const string CoutACTotalVU = "CoutACTotalVU";
            public const string CoutACTotalVUCumulAnnuel = "CoutACTotalVUCumulAnnuel";
            public const string CoutGATotalVU = "CoutGATotalVU";
            public const string CoutGATotalVUCumulAnnuel = "CoutGATotalVUCumulAnnuel";
            public const string CoutGAETotalVU = "CoutGAETotalVU";
            public const string CoutGAETotalVUCumulAnnuel = "CoutGAETotalVUCumulAnnuel";
            public const string CoutGCTotalVU = "CoutGCTotalVU";
            public const string CoutGCTotalVUCumulAnnuel = "CoutGCTotalVUCumulAnnuel";
            public const string CoutMMATotalVU = "CoutMMATotalVU";
            public const string CoutMMATotalVUCumulAnnuel = "CoutMMATotalVUCumulAnnuel";
            public const string CoutVMITotalVU = "CoutVMITotalVU";
            public const string CoutVMITotalVUCumulAnnuel = "CoutVMITotalVUCumulAnnuel";
            public const string DateProjectionIllustrationVU = "DateProjectionIllustrationVU";
            public const string DeductionCOIAComblerTotalVU = "DeductionCOIAComblerTotalVU";
            public const string DeductionMensuelleCOICouvertureTotalVU = "DeductionMensuelleCOICouvertureTotalVU";
            public const string DeductionMensuelleCOICouvertureTotalVUCumulAnnuel = "DeductionMensuelleCOICouvertureTotalVUCumulAnnuel";
            public const string DeductionMensuelleCOIAssVieTotalVU = "DeductionMensuelleCOIAssVieTotalVU";
            public const string DeductionMensuelleCOIAssVieTotalVUCumulAnnuel = "DeductionMensuelleCOIAssVieTotalVUCumulAnnuel";
            /// <summary>
            /// Exists only in its CumulAnnuel form; there is no
            /// DeductionMensuelleCOICouverturePourCommissionTotalVU key.
            /// </summary>
            public const string DeductionMensuelleCOICouverturePourCommissionTotalVUCumulAnnuel = "DeductionMensuelleCOICouverturePourCommissionTotalVUCumulAnnuel";
            public const string DeductionMensuelleSurprimeTotaleVU = "DeductionMensuelleSurprimeTotaleVU";
            public const string DeductionMensuelleSurprimeTotaleVUCumulAnnuel = "DeductionMensuelleSurprimeTotaleVUCumulAnnuel";
            public const string DispositionRetraitVU = "DispositionRetraitVU";
            public const string DureeDotationPTEVU = "DureeDotationPTEVU";
            public const string DureeIllustrationVU = "DureeIllustrationVU";
            public const string DureePaiementDotationPTEVU = "DureePaiementDotationPTEVU";
            public const string Espace8PctDebutVU = "Espace8PctDebutVU";
            public const string EpargneVU = "EpargneVU";
            public const string EpargneVUCumulAnnuel = "EpargneVUCumulAnnuel";
            public const string EspaceFiscalDisponibleVU = "EspaceFiscalDisponibleVU";
            public const string EspaceFiscalDisponibleVUCumulAnnuel = "EspaceFiscalDisponibleVUCumulAnnuel";
            /// <summary>
            /// FondsAccumuleCTVU, FondsAccumuleFinVU and FondsAccumulePolicePreTestVU have
            /// CumulAnnuel twins, but FondsAccumulePoliceApresTestVU and
            /// VariationFondsAccumuleFinVU do not.
            /// </summary>
            public const string FondsAccumuleApresRetraitAvantTransfertCTVU = "FondsAccumuleApresRetraitAvantTransfertCTVU";
            public const string FondsAccumuleAvantRetraitAvantTransfertCTVU = "FondsAccumuleAvantRetraitAvantTransfertCTVU";
            public const string FondsAccumuleCTVU = "FondsAccumuleCTVU";
            public const string FondsAccumuleCTVUCumulAnnuel = "FondsAccumuleCTVUCumulAnnuel";
            public const string FondsAccumuleFinVU = "FondsAccumuleFinVU";
            public const string FondsAccumuleFinVUCumulAnnuel = "FondsAccumuleFinVUCumulAnnuel";
            public const string FondsAccumulePolicePreTestVU = "FondsAccumulePolicePreTestVU";
            public const string FondsAccumulePolicePreTestVUCumulAnnuel = "FondsAccumulePolicePreTestVUCumulAnnuel";
            public const string FondsAccumulePoliceApresTestVU = "FondsAccumulePoliceApresTestVU";
            /// <summary>
            /// Digits in these keys are literal text. FondsMaxRespectantPTEParCouvTotalVU puts
            /// Total after ParCouv and before VU, unlike the ParCouvTotal keys at the end of the
            /// class.
            /// </summary>
            public const string FondsMaxRespectant250PctVU = "FondsMaxRespectant250PctVU";
            public const string FondsMaxRespectant8PctVU = "FondsMaxRespectant8PctVU";
            public const string FondsMaxRespectantPTEParCouvTotalVU = "FondsMaxRespectantPTEParCouvTotalVU";
            public const string FondsMaxRespectantPTEParCouvVU = "FondsMaxRespectantPTEParCouvVU";
            public const string FondsMaxRespectantPTEVU = "FondsMaxRespectantPTEVU";
            public const string FondsMaxVU = "FondsMaxVU";
            public const string FraisRachatApresRetraitAvantTransfertCTVU = "FraisRachatApresRetraitAvantTransfertCTVU";
            public const string FraisRachatAvantRetraitAvantTransfertCTVU = "FraisRachatAvantRetraitAvantTransfertCTVU";
            public const string FraisRachatRetraitVU = "FraisRachatRetraitVU";
            public const string FraisRachatRetraitVUCumulAnnuel = "FraisRachatRetraitVUCumulAnnuel";
            public const string FraisRachatVU = "FraisRachatVU";
            public const string FraisRachatVUCumulAnnuel = "FraisRachatVUCumulAnnuel";
            /// <summary>
            /// Each Impot key has a MontantImposable key with the same tail, e.g. ImpotSurRetraitVU
            /// and MontantImposableSurRetraitVU, and each such pair agrees on whether a CumulAnnuel
            /// twin exists. ImpotTotalVU and MontantImposableFondsSiRachatTotalVU have no such
            /// partner.
            /// </summary>
            public const string ImpotSurRetraitEtOuTransfertVersCTVU = "ImpotSurRetraitEtOuTransfertVersCTVU";
            public const string ImpotSurRetraitEtOuTransfertVersCTVUCumulAnnuel = "ImpotSurRetraitEtOuTransfertVersCTVUCumulAnnuel";
            public const string ImpotSurRetraitVU = "ImpotSurRetraitVU";
            public const string ImpotSurRevenuInteretCTVU = "ImpotSurRevenuInteretCTVU";
            public const string ImpotSurRevenuInteretCTVUCumulAnnuel = "ImpotSurRevenuInteretCTVUCumulAnnuel";
            public const string ImpotSurTransfertCTVU = "ImpotSurTransfertCTVU";
            public const string ImpotTotalVU = "ImpotTotalVU";
            public const string ImpotTotalVUCumulAnnuel = "ImpotTotalVUCumulAnnuel";
            public const string MNARTotalVU = "MNARTotalVU";
            public const string MNARTotalVUCumulAnnuel = "MNARTotalVUCumulAnnuel";
            public const string MomentInterpolationPTEVU = "MomentInterpolationPTEVU";
            public const string MontantAssuranceVieTotalVU = "MontantAssuranceVieTotalVU";
            public const string MontantAssuranceVieTotalVUCumulAnnuel = "MontantAssuranceVieTotalVUCumulAnnuel";
            public const string MontantImposableFondsSiRachatTotalVU = "MontantImposableFondsSiRachatTotalVU";
            public const string MontantImposableFondsSiRachatTotalVUCumulAnnuel = "MontantImposableFondsSiRachatTotalVUCumulAnnuel";
            public const string MontantImposableSurRetraitEtOuTransfertVersCTVU = "MontantImposableSurRetraitEtOuTransfertVersCTVU";
            public const string MontantImposableSurRetraitEtOuTransfertVersCTVUCumulAnnuel = "MontantImposableSurRetraitEtOuTransfertVersCTVUCumulAnnuel";
            public const string MontantImposableSurRetraitVU = "MontantImposableSurRetraitVU";
            public const string MontantImposableSurRevenuInteretCTVU = "MontantImposableSurRevenuInteretCTVU";
            public const string MontantImposableSurRevenuInteretCTVUCumulAnnuel = "MontantImposableSurRevenuInteretCTVUCumulAnnuel";
            public const string MontantImposableSurTransfertCTVU = "MontantImposableSurTransfertCTVU";
            /// <summary>
            /// These four tax keys omit the Dans used by the matching Versement keys, as in
            /// MontantTaxeSurVersementDeBasePoliceVU against VersementDeBaseDansPoliceVU, so they
            /// cannot be built from Versement keys by simple text replacement.
            /// </summary>
            public const string MontantTaxeSurVersementCTVersPoliceVU = "MontantTaxeSurVersementCTVersPoliceVU";
            public const string MontantTaxeSurVersementDeBasePoliceVU = "MontantTaxeSurVersementDeBasePoliceVU";
            public const string MontantTaxeSurVersementForfaitairePoliceVU = "MontantTaxeSurVersementForfaitairePoliceVU";
            public const string MontantTaxeSurVersementMinimumAnnuelVU = "MontantTaxeSurVersementMinimumAnnuelVU";
            public const string MontantTaxeTotalVU = "MontantTaxeTotalVU";
            public const string MontantTaxeTotalVUCumulAnnuel = "MontantTaxeTotalVUCumulAnnuel";
            /// <summary>
            /// Numbered Portion keys one to three share the FMax250 text; the digits are literal.
            /// </summary>
            public const string Portion1FMax250VU = "Portion1FMax250VU";
            public const string Portion2FMax250VU = "Portion2FMax250VU";
            public const string Portion3FMax250VU = "Portion3FMax250VU";
            /// <summary>
            /// PrimeMaximaleAnnuelleVU has a CumulAnnuel twin, while the Mensuelle form exists only
            /// as PrimeMaximaleMensuelleVUCumulAnnuel and PrimeCommissionableVU has no twin.
            /// </summary>
            public const string PrimeCommissionableVU = "PrimeCommissionableVU";
            public const string PrimeMaximaleAnnuelleVU = "PrimeMaximaleAnnuelleVU";
            public const string PrimeMaximaleAnnuelleVUCumulAnnuel = "PrimeMaximaleAnnuelleVUCumulAnnuel";
            public const string PrimeMaximaleMensuelleVUCumulAnnuel = "PrimeMaximaleMensuelleVUCumulAnnuel";
            public const string PTEMaxVU = "PTEMaxVU";
            public const string PTEMaxVUCumulAnnuel = "PTEMaxVUCumulAnnuel";            
            public const string PxPTEVU = "PxPTEVU";
            public const string QxICA8692PTEVU = "QxICA8692PTEVU";
            public const string QxPTEVU = "QxPTEVU";
            public const string ReserveTheoriqueTotaleVU = "ReserveTheoriqueTotaleVU";
            public const string ReserveTheoriqueTotaleVUCumulAnnuel = "ReserveTheoriqueTotaleVUCumulAnnuel";
            /// <summary>
            /// RetraitBrutVU and RetraitNetVU have CumulAnnuel twins; RetraitVU has none.
            /// </summary>
            public const string RetraitBrutVU = "RetraitBrutVU";
            public const string RetraitBrutVUCumulAnnuel = "RetraitBrutVUCumulAnnuel";
            public const string RetraitNetVU = "RetraitNetVU";
            public const string RetraitNetVUCumulAnnuel = "RetraitNetVUCumulAnnuel";
            public const string RetraitVU = "RetraitVU";
            public const string RevenuInvestissementVU = "RevenuInvestissementVU";
            public const string RevenuInvestissementVUCumulAnnuel = "RevenuInvestissementVUCumulAnnuel";
            public const string SommeReservesCouchesFondsSupplementaireVU = "SommeReservesCouchesFondsSupplementaireVU";
            public const string SommeVPCashFlowBeneficeTotalPourReservePTEVU = "SommeVPCashFlowBeneficeTotalPourReservePTEVU";            
            /// <summary>
            /// Annuel sits in different places: TauxRendementCTAnnuelVU ends with it before VU,
            /// whereas TauxRendementAnnuelIllustVU puts it before Illust.
            /// </summary>
            public const string TauxImpositionVU = "TauxImpositionVU";
            public const string TauxRendementAnnuelIllustVU = "TauxRendementAnnuelIllustVU";
            public const string TauxRendementCTAnnuelVU = "TauxRendementCTAnnuelVU";
            public const string TauxRendementCTVU = "TauxRendementCTVU";
            public const string TauxRendementIllustVU = "TauxRendementIllustVU";
            public const string TauxReservePTEVU = "TauxReservePTEVU";
            public const string tPxPTEVU = "tPxPTEVU";
            public const string TransfertPoliceVersCTVU = "TransfertPoliceVersCTVU";
            public const string TransfertPoliceVersCTVUCumulAnnuel = "TransfertPoliceVersCTVUCumulAnnuel";
            public const string TriAuRachatVU = "TriAuRachatVU";
            public const string TriAuDecesVU = "TriAuDecesVU";            
            public const string ValeurCumuleeAnnuelleDeductionCOICouvertureTotaleVUCumulAnnuel = "ValeurCumuleeAnnuelleDeductionCOICouvertureTotaleVUCumulAnnuel";            
            public const string ValeurDeRachatDuFondsApresRetraitAvantTransfertCTVU = "ValeurDeRachatDuFondsApresRetraitAvantTransfertCTVU";
            public const string ValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU = "ValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU";
            /// <summary>
            /// ValeurDeRachatDuFondsVU and ValeurDeRachatDuFondsPlusCTVU each have a CumulAnnuel
            /// twin; the Avant and Apres retrait forms above do not.
            /// </summary>
            public const string ValeurDeRachatDuFondsVU = "ValeurDeRachatDuFondsVU";
            public const string ValeurDeRachatDuFondsVUCumulAnnuel = "ValeurDeRachatDuFondsVUCumulAnnuel";
            public const string ValeurDeRachatDuFondsPlusCTVU = "ValeurDeRachatDuFondsPlusCTVU";
            public const string ValeurDeRachatDuFondsPlusCTVUCumulAnnuel = "ValeurDeRachatDuFondsPlusCTVUCumulAnnuel";
            public const string VariationFondsAccumuleFinVU = "VariationFondsAccumuleFinVU";
            /// <summary>
            /// Versement keys vary by target (DansCT, DansPolice or none) and by kind (DeBase,
            /// Forfaitaire, Minimum, Total); VersementAnnuelDansCTVU is the only Annuel form and
            /// has no CumulAnnuel twin.
            /// </summary>
            public const string VersementAnnuelDansCTVU = "VersementAnnuelDansCTVU";
            public const string VersementCTVersPoliceVU = "VersementCTVersPoliceVU";
            public const string VersementCTVersPoliceVUCumulAnnuel = "VersementCTVersPoliceVUCumulAnnuel";
            public const string VersementDeBaseDansCTVU = "VersementDeBaseDansCTVU";
            public const string VersementDeBaseDansCTVUCumulAnnuel = "VersementDeBaseDansCTVUCumulAnnuel";
            public const string VersementDeBaseDansPoliceAjusteVU = "VersementDeBaseDansPoliceAjusteVU";
            public const string VersementDeBaseDansPoliceDansAnneeVU = "VersementDeBaseDansPoliceDansAnneeVU";
            public const string VersementDeBaseDansPoliceVU = "VersementDeBaseDansPoliceVU";
            public const string VersementDeBaseDansPoliceVUCumulAnnuel = "VersementDeBaseDansPoliceVUCumulAnnuel";
            public const string VersementDeBasePourCBRVU = "VersementDeBasePourCBRVU";
            public const string VersementDeBasePourCBRVUCumulAnnuel = "VersementDeBasePourCBRVUCumulAnnuel";
            /// <summary>
            /// VersementDeBasePourCBRCumulatifVUCumulAnnuel holds both Cumulatif and CumulAnnuel;
            /// it is a separate key from VersementDeBasePourCBRVUCumulAnnuel.
            /// </summary>
            public const string VersementDeBasePourCBRCumulatifVU = "VersementDeBasePourCBRCumulatifVU";
            public const string VersementDeBasePourCBRCumulatifVUCumulAnnuel = "VersementDeBasePourCBRCumulatifVUCumulAnnuel";
            public const string VersementDeBasePourCBRDansAnneeVU = "VersementDeBasePourCBRDansAnneeVU";
            public const string VersementDeBasePrevuVU = "VersementDeBasePrevuVU";
            public const string VersementDeBaseVU = "VersementDeBaseVU";
            public const string VersementDeBaseVUCumulAnnuel = "VersementDeBaseVUCumulAnnuel";
            public const string VersementForfaitaireDansCTVU = "VersementForfaitaireDansCTVU";
            public const string VersementForfaitaireDansCTVUCumulAnnuel = "VersementForfaitaireDansCTVUCumulAnnuel";
            public const string VersementForfaitaireDansPoliceVU = "VersementForfaitaireDansPoliceVU";
            public const string VersementForfaitaireDansPoliceVUCumulAnnuel = "VersementForfaitaireDansPoliceVUCumulAnnuel";
            public const string VersementForfaitaireVU = "VersementForfaitaireVU";
            public const string VersementForfaitaireVUCumulAnnuel = "VersementForfaitaireVUCumulAnnuel";
            public const string VersementMinimumVU = "VersementMinimumVU";
            public const string VersementMinimumVUCumulAnnuel = "VersementMinimumVUCumulAnnuel";
            public const string VersementTotalCumulatifDansPoliceVU = "VersementTotalCumulatifDansPoliceVU";
            public const string VersementTotalCumulatifDansPoliceVUCumulAnnuel = "VersementTotalCumulatifDansPoliceVUCumulAnnuel";
            public const string VersementTotalDansCTVU = "VersementTotalDansCTVU";
            public const string VersementTotalDansCTVUCumulAnnuel = "VersementTotalDansCTVUCumulAnnuel";
            public const string VersementTotalDansPoliceVU = "VersementTotalDansPoliceVU";
            public const string VersementTotalDansPoliceVUCumulAnnuel = "VersementTotalDansPoliceVUCumulAnnuel";
            public const string VersementTotalVU = "VersementTotalVU";
            public const string VersementTotalVUCumulAnnuel = "VersementTotalVUCumulAnnuel";
            /// <summary>
            /// vPTEVU starts with a lowercase v, while the VPCashFlow keys that follow use
            /// uppercase VP; the two spellings are distinct keys.
            /// </summary>
            public const string vPTEVU = "vPTEVU";
            public const string VPCashFlowBeneficePourReservePTEVU = "VPCashFlowBeneficePourReservePTEVU";
            /// <summary>
            /// Puts Cumul before VU, as the VPCashFlow keys of the block above do, and pairs with
            /// SommeVPCashFlowBeneficeTotalPourReservePTEVU.
            /// </summary>
            public const string VPCashFlowBeneficeTotalPourReservePTECumulVU = "VPCashFlowBeneficeTotalPourReservePTECumulVU";
            public const string VPCashFlowBeneficeTotalPourReservePTEVU = "VPCashFlowBeneficeTotalPourReservePTEVU";
            public const string VPCashFlowDotationPourReservePTEVU = "VPCashFlowDotationPourReservePTEVU";

            // total couverture
            public const string DeductionMensuelleCOICouvertureVUCumulAnnuelParCouvTotal = "DeductionMensuelleCOICouvertureVUCumulAnnuelParCouvTotal";
            /// <summary>
            /// This key and the one just above end in ParCouvTotal and differ only by CumulMensuel
            /// against CumulAnnuel; CumulMensuel appears in no other key of this class.
            /// </summary>
            public const string DeductionMensuelleCOICouvertureVUCumulMensuelParCouvTotal = "DeductionMensuelleCOICouvertureVUCumulMensuelParCouvTotal";
        }
    }
}
