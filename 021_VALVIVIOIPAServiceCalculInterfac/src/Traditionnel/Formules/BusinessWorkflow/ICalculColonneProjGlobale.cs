/*
 * Declares the calculation contract for the global projection columns of a traditional contract,
 * where every method returns an IColonne built from coverages, earlier columns, rate lists and an
 * IProjectionGlobaleContext. Methods that take only couvertures and the context produce a column
 * straight from the coverage set. Methods that take a target column and an int iDuree receive the
 * column they fill together with the columns it depends on. Cumulative and modal methods take a
 * total column that must already exist, plus a frequency factor. The eclipse methods share an
 * iteration number with the bound, direction and adjustment columns, so they are called together
 * on each trial.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow
{
    /// <summary>
    /// Callers must order their calls by the inputs each signature asks for. For example,
    /// PrimeDeBasePourCBRPAR needs the PrimePayeeParParticipationsTotale column, which is itself
    /// built from the BALT1Depot and Reduction columns, and CBRTRAD relies on CBRTotal having
    /// already run. Some inputs point at each other: CBRAvantParticipations takes the
    /// CBRApresParticipations column and CBRApresParticipations takes the CBRAvantParticipations
    /// column, so both must exist before either call. Rate arguments are List&lt;decimal&gt;, or
    /// nested lists for dividend rates, and come with a valeurUniteTaux value. Only
    /// PrimeAnnuelleTotaleAvenant and PrimeMensuelleTotaleAvenant return a sequence of columns
    /// instead of a single column.
    /// </summary>
    public interface ICalculColonneProjGlobale
    {
        /// <summary>
        /// Ajustement de la tentaive
        /// </summary>
        /// <param name="colAjustementTentative"></param>
        /// <param name="iteration"></param>
        /// <param name="colChangementDirection"></param>
        /// <param name="colDerniereBorneSuperieure"></param>
        /// <param name="colDerniereBorneInferieure"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne AjustementTentative(IColonne colAjustementTentative, int iteration, IColonne colChangementDirection, IColonne colDerniereBorneSuperieure, IColonne colDerniereBorneInferieure, IProjectionGlobaleContext context);
        
        /// <summary>
        /// Age de l'assuré pour les besoins du rapport d'illustration
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne AgeIllustration(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Age de l'assuré car une clause spécial que l'incrément de l'age est fait par 'MOIS_2'
        /// </summary>
        /// <param name="colAgeIllustration"></param>
        /// <param name="contexte"></param>
        /// <returns></returns>
        IColonne AgeIllustrationPlusUn(IColonne colAgeIllustration, IProjectionGlobaleContext contexte);

        /// <summary>
        /// Montant de capital du fonds d'investissement
        /// </summary>
        /// <param name="colBal"></param>
        /// <param name="iDuree"></param>
        /// <param name="colDividendeNetEclipseT1"></param>
        /// <param name="tauxCoutBAL"></param>
        /// <param name="tauxDeValeurRachatBAL"></param>
        /// <param name="valeurUniteTaux"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne BAL(IColonne colBal, int iDuree, IColonne colDividendeNetEclipseT1, System.Collections.Generic.List<decimal> tauxCoutBAL, System.Collections.Generic.List<decimal> tauxDeValeurRachatBAL, decimal valeurUniteTaux, IProjectionGlobaleContext context);

        /// <summary>
        /// Bénéfice payable au décès (Moindre valeur entre les bénéfices)
        /// </summary>
        ///  <param name="colBeneficePayableAuDeces"></param>
        ///  <param name="iDuree"></param>
        ///  <param name="colMontantAssuranceCouv1"></param>
        ///  <param name="colParticipationsCapitalisees"></param>
        ///  <param name="colBal"></param>
        ///  <param name="colT1"></param>
        ///  <param name="context"></param>
        /// <returns></returns>
        IColonne BeneficePayableAuDeces(IColonne colBeneficePayableAuDeces, int iDuree, IColonne colMontantAssuranceCouv1, IColonne colParticipationsCapitalisees, IColonne colBal,
            IColonne colT1, IProjectionGlobaleContext context);

        /// <param name="ignorerEclipse"></param>
        /// <param name="codePaiementAbrege"></param>
        /// <param name="dureeEclipse"></param>
        /// <param name="dureeEclipseSpecifie"></param>
        /// <param name="dureeTentative"></param>
        IColonne EclipseDePrimes(int ignorerEclipse, int codePaiementAbrege, int dureeEclipse, int dureeEclipseSpecifie, decimal dureeTentative, IProjectionGlobaleContext context);

        /// <param name="colProblemeEclipse"></param>
        /// <param name="iDuree"></param>
        /// <param name="colBeneficePayableAuDeces"></param>
        /// <param name="colMontantAssuranceAmelioreCouv1"></param>
        /// <param name="colBAL"></param>
        /// <param name="colParticipationsAnnuelles"></param>
        /// <param name="tauxDeValeurRachatBALCouv1"></param>
        /// <param name="valeurUniteTaux"></param>
        /// <param name="colParticipationsCapitalisees"></param>
        /// <param name="colPrimeAnnuelleTotale"></param>
        /// <param name="colEclipseDePrimes"></param>
        IColonne ProblemeEclipse(IColonne colProblemeEclipse, int iDuree, IColonne colBeneficePayableAuDeces, IColonne colMontantAssuranceAmelioreCouv1,
            IColonne colBAL, IColonne colParticipationsAnnuelles, System.Collections.Generic.List<decimal> tauxDeValeurRachatBALCouv1, decimal valeurUniteTaux,
            IColonne colParticipationsCapitalisees, IColonne colPrimeAnnuelleTotale, IColonne colEclipseDePrimes, IProjectionGlobaleContext context);

        /// <summary>
        /// Indicateur de rachat des fonds d'investissements (BAL)
        /// </summary>
        /// <param name="colIndicateurRachatBAL"></param>
        /// <param name="iDuree"></param>
        /// <param name="colSupplementAssuranceCouv1"></param>
        /// <param name="colBAL"></param>
        /// <param name="colParticipationsCapitalisees"></param>
        /// <param name="tauxCoutT1Couv1"></param>
        /// <param name="colPrimePayeeParParticipationsTotale"></param>
        /// <param name="valeurUniteTaux"></param>
        /// <param name="colParticipationsAnnuelles"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne IndicateurRachatBAL(IColonne colIndicateurRachatBAL, int iDuree, IColonne colSupplementAssuranceCouv1, IColonne colBAL,
            IColonne colParticipationsCapitalisees, System.Collections.Generic.List<decimal> tauxCoutT1Couv1, IColonne colPrimePayeeParParticipationsTotale,
            decimal valeurUniteTaux, IColonne colParticipationsAnnuelles, IProjectionGlobaleContext context);

        /// <summary>
        /// Date de l'année en cours projection (utilisé pour le rapport d'illustration)
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne DateProjectionIllustration(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Débours annuel gou/patron
        /// </summary>
        IColonne DebourseAnnuelActionnaireTotal(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Débours annuel de la compagnie
        /// </summary>
        IColonne DebourseAnnuelCieTotal(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Déboursé total par l'actionnaire (Patron/Syndicat)
        /// </summary>
        IColonne DebourseActionnaireTotal(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Déboursé total par la CIE
        /// </summary>
        IColonne DebourseCieTotal(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);
        /// <summary>
        /// Débours mensuel gou/patron
        /// </summary>
        IColonne DebourseMensuelActionnaireTotal(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Débours  mensuel de la compagnie
        /// </summary>
        IColonne DebourseMensuelCieTotal(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Débours annuel cumulatif des actionnaires (PATRON)
        /// </summary>
        /// <param name="colDebourseActionnaireTotal"></param>
        /// <param name="facteurFrequence"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne DebourseModalActionnaireCumulAnnuel(IColonne colDebourseActionnaireTotal, decimal facteurFrequence, IProjectionGlobaleContext context);

        /// <summary>
        /// Débours annuel cumulatif par la compagnie
        /// </summary>
        /// <param name="colDebourseCieTotal"></param>
        /// <param name="facteurFrequence"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne DebourseModalCieCumulAnnuel(IColonne colDebourseCieTotal, decimal facteurFrequence, IProjectionGlobaleContext context);

        /// <summary>
        /// Trouve la borne inférieure pour la tentative en cours pour l'éclipse des primes
        /// </summary>
        /// <param name="colDerniereBorneInferieure"></param>
        /// <param name="iteration"></param>
        /// <param name="colEclipsePossible"></param>
        /// <param name="colDureeTentative"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne DerniereBorneInferieure(IColonne colDerniereBorneInferieure, int iteration, IColonne colEclipsePossible, IColonne colDureeTentative, IProjectionGlobaleContext context);

        /// <summary>
        /// Trouve la borne supérieure pour la tentative en cours pour l'éclipse des primes
        /// </summary>
        /// <param name="colDerniereBorneSuperieure"></param>
        /// <param name="iteration"></param>
        /// <param name="colEclipsePossible"></param>
        /// <param name="colDureeTentative"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne DerniereBorneSuperieure(IColonne colDerniereBorneSuperieure, int iteration, IColonne colEclipsePossible, IColonne colDureeTentative, IProjectionGlobaleContext context);

        /// <summary>
        /// Année de projection (pour le rapport d'illustration)
        /// </summary>
        /// <param name="colDateProjectionIllustration"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne AnneeIllustration(IColonne colDateProjectionIllustration, IProjectionGlobaleContext context);

        /// <summary>
        /// CBR après participations
        /// </summary>
        /// <param name="colCBRApresParticipations"></param>
        /// <param name="iDuree"></param>
        /// <param name="colCBRAvantParticipations"></param>
        /// <param name="colDispositionSurParticipations"></param>
        /// <param name="colPartieImposableDesParticipations"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne CBRApresParticipations(IColonne colCBRApresParticipations, int iDuree, IColonne colCBRAvantParticipations, 
            IColonne colDispositionSurParticipations, IColonne colPartieImposableDesParticipations, IProjectionGlobaleContext context);

        /// <summary>
        /// CBR avant participations
        /// </summary>
        /// <param name="colCBRAvantParticipations"></param>
        /// <param name="iDuree"></param>
        /// <param name="colPrimeDeBasePourCBRPAR"></param>
        /// <param name="colCNAPPAR"></param>
        /// <param name="colCBRApresParticipations"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne CBRAvantParticipations(IColonne colCBRAvantParticipations, int iDuree, IColonne colPrimeDeBasePourCBRPAR, IColonne colCNAPPAR, 
            IColonne colCBRApresParticipations, IProjectionGlobaleContext context);

        /// <summary>
        /// Le montant de base en cas de résiliation
        /// </summary>
        /// <param name="colCBRPAR"></param>
        /// <param name="iDuree"></param>
        /// <param name="colCBRApresParticipations"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne CBRPAR(IColonne colCBRPAR, int iDuree, IColonne colCBRApresParticipations, IProjectionGlobaleContext context);

        /// <summary>
        /// CNAP (Solde non amorti d'acquisition) cumulatif (Frais pour acheter les titres)
        /// </summary>
        /// <param name="colCNAPCumulatifPAR"></param>
        /// <param name="iDuree"></param>
        /// <param name="colCNAPPAR"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne CNAPCumulatifPAR(IColonne colCNAPCumulatifPAR, int iDuree, IColonne colCNAPPAR, IProjectionGlobaleContext context);

        /// <summary>
        /// CNAP (Solde non amorti d'acquisition) du contrat PAR (Frais pour acheter les titres)
        /// </summary>
        /// <param name="colCNAPPAR"></param>
        /// <param name="iDuree"></param>
        /// <param name="colQX"></param>
        /// <param name="colMNARPAR"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne CNAPPAR(IColonne colCNAPPAR, int iDuree, IColonne colQX, IColonne colMNARPAR, IProjectionGlobaleContext context);

        /// <summary>
        /// Dividende net avant T1
        /// </summary>
        /// <param name="colDividendeNetEclipseT1"></param>
        /// <param name="iDuree"></param>
        /// <param name="colParticipationsAnnuelles"></param>
        /// <param name="colPrimePayeeParParticipationsTotale"></param>
        /// <param name="tauxCoutT1"></param>
        /// <param name="valeurUniteTaux"></param>
        /// <param name="colT1"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne DividendeNetEclipseT1(IColonne colDividendeNetEclipseT1, int iDuree, IColonne colParticipationsAnnuelles,
            IColonne colPrimePayeeParParticipationsTotale, System.Collections.Generic.List<decimal> tauxCoutT1, decimal valeurUniteTaux, IColonne colT1, IProjectionGlobaleContext context);

        /// <summary>
        /// Projecte la durée de l'illustration des rapports
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne DureeIllustration(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Projete la durée attribuée à la tentative en cours (suite à la méthode DerniereBorneInferieure et DerniereBornéeSuperieure)
        /// </summary>
        /// <param name="colDureeTentative"></param>
        /// <param name="iteration"></param>
        /// <param name="codeTypeLiberation"></param>
        /// <param name="finPmtDesPrimesIllustration"></param>
        /// <param name="ageMaximumCouv1"></param>
        /// <param name="colAjustementTentative"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne DureeTentative(IColonne colDureeTentative, int iteration, string codeTypeLiberation, int finPmtDesPrimesIllustration, int ageMaximumCouv1,
            IColonne colAjustementTentative, IProjectionGlobaleContext context);

        /// <summary>
        /// Coût assurance modal des couvertures
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne CoutAssuranceModalTotal(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Frais de couverture totaux
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne FraisDeCouvertureTotal(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Frais de couverture principale
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne FraisDeCouverturePrincipaleTotal(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Impôt payable au rachat
        /// </summary>
        /// <param name="colImpotPayableAuRachat"></param>
        /// <param name="iDuree"></param>
        /// <param name="colTauxImposition"></param>
        /// <param name="colPartieImposableAuRachat"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne ImpotPayableAuRachat(IColonne colImpotPayableAuRachat, int iDuree, IColonne colTauxImposition, IColonne colPartieImposableAuRachat, IProjectionGlobaleContext context);

        /// <summary>
        /// Impôt sur les intérêts des participations capitalisées
        /// </summary>
        /// <param name="colImpotSurInteretDesParticipationsCapitalisees"></param>
        /// <param name="iDuree"></param>
        /// <param name="colTauxImposition"></param>
        /// <param name="colInteretSurParticipationsCapitalisees"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne ImpotSurInteretDesParticipationsCapitalisees(IColonne colImpotSurInteretDesParticipationsCapitalisees, int iDuree, 
            IColonne colTauxImposition, IColonne colInteretSurParticipationsCapitalisees, IProjectionGlobaleContext context);

        /// <summary>
        /// Impôt sur les participations
        /// </summary>
        /// <param name="colImpotSurParticipations"></param>
        /// <param name="iDuree"></param>
        /// <param name="colTauxImposition"></param>
        /// <param name="colPartieImposableDesParticipations"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne ImpotSurParticipations(IColonne colImpotSurParticipations, int iDuree, IColonne colTauxImposition, 
            IColonne colPartieImposableDesParticipations, IProjectionGlobaleContext context);

        /// <summary>
        /// Intéret sur les participations capitalisées
        /// </summary>
        /// <param name="colInteretSurParticipationsCapitalisees"></param>
        /// <param name="iDuree"></param>
        /// <param name="colParticipationsCapitalisees"></param>
        /// <param name="tauxInteretSurCapitalisation"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne InteretSurParticipationsCapitalisees(IColonne colInteretSurParticipationsCapitalisees, int iDuree, IColonne colParticipationsCapitalisees,
            System.Collections.Generic.List<decimal> tauxInteretSurCapitalisation, IProjectionGlobaleContext context);

        /// <summary>
        /// Montant total assurance vie (excluant le bénéfice de l'assurance vie) 
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne MontantAssuranceVieTotal(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Montant de GAV totale
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne MontantGAVTotal(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Montant total de rente
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne MontantRenteTotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Prime GAV totale de toutes les couvertures
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeGAVTotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Prime GMG-E totale de toutes les couvertures
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeGMGETotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Prime GRP-D totale de toutes les couvertures
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeGRPDTotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Prime GRP totale de toutes les couvertures
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeGRPTotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Remboursement des prime total de toutes les couvertures
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne RemboursementDesPrimesTotal(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Montant total de l'assurance individuelle - Option survie
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne MontantAssuranceOSTotal(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Montant total de l'assurance individuelle - Épargne individuelle
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne MontantAssuranceEPITotal(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Montant total de l'assurance individuelle - MG liée
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne MontantAssuranceMGLieeTotal(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Montant de l'assurance vie, avec ou sans garantie de participation
        /// </summary>
        /// <param name="colMontantAssuranceVieGaranti"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne MontantAssuranceVieGarantiTotal(IColonne colMontantAssuranceVieGaranti, IProjectionGlobaleContext context);

        /// <summary>
        /// Montant de rente mensuelle en autonomie (bénéfice de l'assurance vie la nuit) total
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne RenteMensuelleAutonomieTotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Prime totale annuelle (de toute les couvertures)
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeAnnuelleTotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Prime totale annuelle (de toute les couvertures) qui sont des avenants
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        System.Collections.Generic.IEnumerable<IColonne> PrimeAnnuelleTotaleAvenant(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Prime totale annuelle (de toute les couvertures) qui sont de la base santé
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeAnnuelleTotaleBaseSante(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Prime totale cumulative annuelle de toutes les couvertures
        /// </summary>
        /// <param name="colPrimeTotal"></param>
        /// <param name="context"></param>
        IColonne PrimeCumulativeTotale(IColonne colPrimeTotal, IProjectionGlobaleContext context);

        /// <summary>
        /// Prime totale mensuelle de toutes les couvertures
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeMensuelleTotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Prime totale mensuelle de toutes les couvertures qui sont des avenants
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        System.Collections.Generic.IEnumerable<IColonne> PrimeMensuelleTotaleAvenant(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Prime totale mensuelle de toutes les couvertures qui sont de la base santé
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeMensuelleTotaleBaseSante(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Réserve théorique totale d'assurance (excluant le bénéfice de l'assurance vie) 
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne ReserveTheoriqueTotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);
        
        /// <summary>
        /// Prime totale de surprime annuelle
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne SurprimeAnnuelleTotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Montant net amorti au rachat sur la garantie principale
        /// </summary>
        /// <param name="colMNARPAR"></param>
        /// <param name="iDuree"></param>
        /// <param name="colMontantAssuranceFiscalite"></param>
        /// <param name="colBAL"></param>
        /// <param name="colT1"></param>
        /// <param name="colReserveTheoriqueTotalePAR"></param>
        /// <param name="colSupplementAssurance"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne MNARPAR(IColonne colMNARPAR, int iDuree, IColonne colMontantAssuranceFiscalite, IColonne colBAL,
            IColonne colT1, IColonne colReserveTheoriqueTotalePAR, IColonne colSupplementAssurance, IProjectionGlobaleContext context);

        /// <summary>
        /// Montant net amorti au rachat total
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne MNARTotal(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Solde non amorti d'acquisition (Frais pour acheter les titres)
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne CNAPTotal(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Solde non amorti d'acquisition cumulatif total (Frais pour acheter les titres)
        /// </summary>
        /// <param name="colCNAPTotal"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne CNAPCumulatifTotal(IColonne colCNAPTotal, IProjectionGlobaleContext context);

        /// <summary>
        /// Montant total de prime de base pour CBR
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeDeBasePourCBRTotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Montant total cumulatif de prime de base pour CBR (PAR)
        /// </summary>
        /// <param name="colPrimeDeBasePourCBRCumulativePAR"></param>
        /// <param name="iDuree"></param>
        /// <param name="colPrimeDeBasePourCBRPAR"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeDeBasePourCBRCumulativePAR(IColonne colPrimeDeBasePourCBRCumulativePAR, int iDuree, IColonne colPrimeDeBasePourCBRPAR, 
            IProjectionGlobaleContext context);

        /// <summary>
        /// Montant total cumulatif de prime de base pour CBR 
        /// </summary>
        /// <param name="colPrimeDeBasePourCBRTotale"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeDeBasePourCBRCumulativeTotale(IColonne colPrimeDeBasePourCBRTotale, IProjectionGlobaleContext context);

        /// <summary>
        /// Prime de base pour CBR du PAR
        /// </summary>
        /// <param name="colPrimeDeBasePourCBRPAR"></param>
        /// <param name="iDuree"></param>
        /// <param name="colPrimeOuvrantDroitAuxParticipations"></param>
        /// <param name="colPrimePayeeParParticipationsTotale"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeDeBasePourCBRPAR(IColonne colPrimeDeBasePourCBRPAR, int iDuree, IColonne colPrimeOuvrantDroitAuxParticipations, IColonne colPrimePayeeParParticipationsTotale, IProjectionGlobaleContext context);

        /// <summary>
        /// Total de CNAP + la prime de base pour CBR (Pour le PAR)
        /// </summary>
        /// <param name="colPrimeDeBasePourCBRTotale"></param>
        /// <param name="colCNAPTotal"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne CBRTotal(IColonne colPrimeDeBasePourCBRTotale, IColonne colCNAPTotal, IProjectionGlobaleContext context);

        /// <summary>
        /// Prime de base du PAR + CNAP du PAR + CBR total
        /// S'agit de la base utilisé pour le calcul de CBR dans les formules TRAD
        /// </summary>
        /// <remarks>
        /// Suppose que la méthode CBRTotal a été invoqué car elle est directement utilisé dans la fonction
        /// </remarks>
        /// <param name="colCBRTotal"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne CBRTRAD(IColonne colCBRTotal, IProjectionGlobaleContext context);

        /// <summary>
        /// Changement de direction de l'éclipse des primes
        /// </summary>
        /// <param name="colChangementDirection"></param>
        /// <param name="iteration"></param>
        /// <param name="colBoolEclipsePossible"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne ChangementDirection(IColonne colChangementDirection, int iteration, IColonne colBoolEclipsePossible, IProjectionGlobaleContext context);

        /// <summary>
        /// Montant total de prime annuelle
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeTotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Montant total de prime annuelle (sans rabais) pour toutes les couvertures
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeTotaleSansRabais(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Montant total de rabais de frais modal
        /// </summary>
        /// <param name="colFraisDeCouvertureTotal"></param>
        /// <param name="colFraisDeCouverturePrincipaleTotal"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne RabaisFraisModalTotal(IColonne colFraisDeCouverturePrincipaleTotal, IColonne colFraisDeCouvertureTotal, IProjectionGlobaleContext context);

        /// <summary>
        /// Montant total de rabais de prime annuelle pour toutes les couvertures
        /// </summary>
        /// <param name="colPrimeTotaleSansRabais"></param>
        /// <param name="colPrimeTotal"></param>
        /// <param name="colRabaisFraisModalTotal"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne RabaisModalTotal(IColonne colPrimeTotaleSansRabais, IColonne colPrimeTotal, IColonne colRabaisFraisModalTotal, IProjectionGlobaleContext context);

        /// <summary>
        /// Valeur de rachat de la garantie
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne ValeurRachatGarantieTotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Montant d'assurance libérée de la garantie
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne AssuranceLibereeGarantieTotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// La participation annuelle au contrat (en fonction du nombre d'assuré)
        /// </summary>
        /// <param name="colParticipationsAnnuelles"></param>
        /// <param name="iDuree"></param>
        /// <param name="tauxDividende"></param>
        /// <param name="valeurUniteTaux"></param>
        /// <param name="colMontantAssuranceCouv1"></param>
        /// <param name="tauxDividendeBAL"></param>
        /// <param name="colBAL"></param>
        /// <param name="tauxDeValeurRachatBAL"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne ParticipationsAnnuelles(IColonne colParticipationsAnnuelles, int iDuree, System.Collections.Generic.List<System.Collections.Generic.List<decimal>> tauxDividende,
            decimal valeurUniteTaux, IColonne colMontantAssuranceCouv1, System.Collections.Generic.List<System.Collections.Generic.List<decimal>> tauxDividendeBAL, IColonne colBAL,
            System.Collections.Generic.List<decimal> tauxDeValeurRachatBAL, IProjectionGlobaleContext context);

        /// <summary>
        /// Valeur des participations capitalisées
        /// </summary>
        /// <param name="colParticipationsCapitalisees"></param>
        /// <param name="iDuree"></param>
        /// <param name="colNouveauDepot"></param>
        /// <param name="colInteretSurParticipationsCapitalisees"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne ParticipationsCapitalisees(IColonne colParticipationsCapitalisees, int iDuree, IColonne colNouveauDepot, IColonne colInteretSurParticipationsCapitalisees, IProjectionGlobaleContext context);

        /// <summary>
        /// Les participations versées en espèce
        /// </summary>
        /// <param name="colParticipationsVerseesEnEspece"></param>
        /// <param name="iDuree"></param>
        /// <param name="colParticipationsAnnuelles"></param>
        /// <param name="colPrimePayeeParParticipationsTotale"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne ParticipationsVerseesEnEspece(IColonne colParticipationsVerseesEnEspece, int iDuree, IColonne colParticipationsAnnuelles, IColonne colPrimePayeeParParticipationsTotale, IProjectionGlobaleContext context);

        /// <summary>
        /// Projection de la partie imposable de valeur de rachat total lorsque l'on résilie le contrat
        /// </summary>
        /// <param name="colPartieImposableAuRachat"></param>
        /// <param name="iDuree"></param>
        /// <param name="colValeurRachatTotale"></param>
        /// <param name="colCBRApresParticipations"></param>
        /// <param name="colValeurRachatParticipationsCapitalisees"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PartieImposableAuRachat(IColonne colPartieImposableAuRachat, int iDuree, IColonne colValeurRachatTotale, IColonne colCBRApresParticipations,
            IColonne colValeurRachatParticipationsCapitalisees, IProjectionGlobaleContext context);

        /// <summary>
        /// Projection de la partie imposable des participations
        /// </summary>
        /// <param name="colPartieImposableDesParticipations"></param>
        /// <param name="iDuree"></param>
        /// <param name="colDispositionSurParticipations"></param>
        /// <param name="colCBRAvantParticipations"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PartieImposableDesParticipations(IColonne colPartieImposableDesParticipations, int iDuree, IColonne colDispositionSurParticipations, IColonne colCBRAvantParticipations, IProjectionGlobaleContext context);

        /// <summary>
        /// Ajustement du pourcentage de coût de la compagnie tentative suivante
        /// </summary>
        /// <param name="colPctDebourseCie"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PctDebourseActionnaire(IColonne colPctDebourseCie, IProjectionGlobaleContext context);

        /// <summary>
        /// Ajustement du pourcentage de cout de la compagnie prochaine tentative
        /// </summary>
        /// <param name="colDebourseModalCieCumulAnnuel"></param>
        /// <param name="colPrimeModaleCumulAnnuel"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PctDebourseCie(IColonne colDebourseModalCieCumulAnnuel, IColonne colPrimeModaleCumulAnnuel, IProjectionGlobaleContext context);

        /// <summary>
        /// Pourcentage en incident de santé sur la prestation de santé (Base-Pension)
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PourcentagePrestationSanteTotal(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Montant total de prime d'assurance crédit, avec réversion affaiblie
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeACTotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Montant de prime des frais de rachats (FR)
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeFRTotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Montant de prime des frais de retrait excessifs (FRET)
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeFRETotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Montant total de prime d'assurance crédit, avec réversion non affaiblie
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeGATotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Montant total de prime d'assurance crédit - garantie additionnelle
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeGAETotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Montant total de prime - Assurance individuelle - Épargne Individuelle
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeEPITotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Montant total de prime protection
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeAETotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Montant total de prime - Maladies graves Mixte Annuelle
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeMMATotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Montant total de prime d'assurance vie, option terme 100 ans
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeMUTotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// La prime payé après les éclipses dans le cumultatif
        /// </summary>
        /// <param name="colPrimeOuvrantDroitAuxParticipations"></param>
        /// <param name="iDuree"></param>
        /// <param name="ignorerEclipse"></param>
        /// <param name="colPrimeModaleCumulAnnuelParCouvCouv1"></param>
        /// <param name="dureeEclipse"></param>
        /// <param name="dureeTentative"></param>
        /// <param name="frequencePrime"></param>
        /// <param name="colPrimeAnnuelleCouv1"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeOuvrantDroitAuxParticipations(IColonne colPrimeOuvrantDroitAuxParticipations, int iDuree, int ignorerEclipse, IColonne colPrimeModaleCumulAnnuelParCouvCouv1,
            int dureeEclipse, decimal dureeTentative, int frequencePrime, IColonne colPrimeAnnuelleCouv1, IProjectionGlobaleContext context);

        /// <summary>
        /// Montant total de prime - Assurance vie décroissante à capital variable (option général + PMSD)
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeGCTotale(IProjectionGlobaleContext context);

        /// <summary>
        /// Prime de surprime permanente totale des couvertures
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne SurprimePermTotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Prime de surprime temporaire totale des couvertures
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne SurprimeTempTotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Surprime totale d'assurance de toutes les couvertures
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne SurprimeTotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Coût assurance modal cumulatif
        /// </summary>
        /// <param name="colCoutAssuranceModalTotal"></param>
        /// <param name="facteurFrequence"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne COIModalCumulAnnuel(IColonne colCoutAssuranceModalTotal, decimal facteurFrequence, IProjectionGlobaleContext context);

        /// <summary>
        /// Frais de couvertures modale cumulatif
        /// </summary>
        /// <param name="colFraisDeCouvertureTotal"></param>
        /// <param name="facteurFrequence"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne FraisCouvertureModalCumulAnnuel(IColonne colFraisDeCouvertureTotal, decimal facteurFrequence, IProjectionGlobaleContext context);

        /// <summary>
        /// Surpirme permanente modal cumulatif
        /// </summary>
        /// <param name="colSurprimePermTotale"></param>
        /// <param name="facteurFrequence"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne SurprimePermCumulAnnuel(IColonne colSurprimePermTotale, decimal facteurFrequence, IProjectionGlobaleContext context);

        /// <summary>
        /// Surprime temporaire modale cumulatif
        /// </summary>
        /// <param name="colSurprimeTempTotale"></param>
        /// <param name="facteurFrequence"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne SurprimeTempCumulAnnuel(IColonne colSurprimeTempTotale, decimal facteurFrequence, IProjectionGlobaleContext context);

        /// <summary>
        /// Surprime totale modale cumulatif
        /// </summary>
        /// <param name="colSurprimeTotale"></param>
        /// <param name="facteurFrequence"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne SurprimeTotaleCumulAnnuel(IColonne colSurprimeTotale, decimal facteurFrequence, IProjectionGlobaleContext context);

        /// <summary>
        /// Surprime annuelle utilisant les durées d'éclipse (option payé #, payé * ou ignore les éclipses)
        /// </summary>
        /// <param name="ignorerEclipse"></param>
        /// <param name="colSurprimeTotaleCumulAnnuel"></param>
        /// <param name="dureeEclipse"></param>
        /// <param name="dureeTentative"></param>
        /// <param name="frequencePrime"></param>
        /// <param name="colSurprimeAnnuelleTotale"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne SurprimeTotalePAR(int ignorerEclipse, IColonne colSurprimeTotaleCumulAnnuel, int dureeEclipse, decimal dureeTentative,
            int frequencePrime, IColonne colSurprimeAnnuelleTotale, IProjectionGlobaleContext context);

        /// <summary>
        /// Prime modale cumulatif
        /// </summary>
        /// <param name="colPrimeTotale"></param>
        /// <param name="facteurFrequence"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeModaleCumulAnnuel(IColonne colPrimeTotale, decimal facteurFrequence, IProjectionGlobaleContext context);

        /// <summary>
        /// Prime modale sans rabais cumulatif
        /// </summary>
        /// <param name="colPrimeTotaleSansRabais"></param>
        /// <param name="facteurFrequence"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeModaleSansRabaisCumulAnnuel(IColonne colPrimeTotaleSansRabais, decimal facteurFrequence, IProjectionGlobaleContext context);

        /// <summary>
        /// Rabais frais modal cumulatif
        /// </summary>
        /// <param name="colRabaisFraisModalTotal"></param>
        /// <param name="facteurFrequence"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne RabaisFraisModalCumulAnnuel(IColonne colRabaisFraisModalTotal, decimal facteurFrequence, IProjectionGlobaleContext context);

        /// <summary>
        /// Rabais modal cumulatif
        /// </summary>
        /// <param name="colRabaisModalTotal"></param>
        /// <param name="facteurFrequence"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne RabaisModalCumulAnnuel(IColonne colRabaisModalTotal, decimal facteurFrequence, IProjectionGlobaleContext context);

        /// <summary>
        /// Rabais modal cumulatif sur 10 ans
        /// </summary>
        /// <param name="colRabaisModalCumulAnnuel"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne RabaisModalCumulAnnuelDixAns(IColonne colRabaisModalCumulAnnuel, IProjectionGlobaleContext context);

        /// <summary>
        /// Prime modale cumulatif des frais de rachat (FR)
        /// </summary>
        /// <param name="colPrimeFRTotale"></param>
        /// <param name="facteurFrequence"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeModaleFRCumulAnnuel(IColonne colPrimeFRTotale, decimal facteurFrequence, IProjectionGlobaleContext context);

        /// <summary>
        /// Prime modale cumulatif des frais de retrait excessifs (FRET)
        /// </summary>
        /// <param name="colPrimeFRETotale"></param>
        /// <param name="facteurFrequence"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeModaleFRECumulAnnuel(IColonne colPrimeFRETotale, decimal facteurFrequence, IProjectionGlobaleContext context);

        /// <summary>
        /// Prime modale cumulatif garantie additionnelle
        /// </summary>
        /// <param name="colPrimeGATotale"></param>
        /// <param name="facteurFrequence"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeModaleGACumulAnnuel(IColonne colPrimeGATotale, decimal facteurFrequence, IProjectionGlobaleContext context);

        /// <summary>
        /// Prime modale cumulatif garantie additionnelle essentielle
        /// </summary>
        /// <param name="colPrimeGAETotale"></param>
        /// <param name="facteurFrequence"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeModaleGAECumulAnnuel(IColonne colPrimeGAETotale, decimal facteurFrequence, IProjectionGlobaleContext context);

        /// <summary>
        /// Prime modale cumulatif assurance crédit
        /// </summary>
        /// <param name="colPrimeACTotale"></param>
        /// <param name="facteurFrequence"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeModaleACCumulAnnuel(IColonne colPrimeACTotale, decimal facteurFrequence, IProjectionGlobaleContext context);

        /// <summary>
        /// Prime modale cumulatif assurance crédit essentielle
        /// </summary>
        /// <param name="colPrimeAETotale"></param>
        /// <param name="facteurFrequence"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeModaleAECumulAnnuel(IColonne colPrimeAETotale, decimal facteurFrequence, IProjectionGlobaleContext context);

        /// <summary>
        /// Prime modale cumulatif assurance vie
        /// </summary>
        /// <param name="colPrimeAssuranceVieTotale"></param>
        /// <param name="facteurFrequence"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeModaleAssuranceVieCumulAnnuel(IColonne colPrimeAssuranceVieTotale, decimal facteurFrequence, IProjectionGlobaleContext context);

        /// <summary>
        /// Prime modale cumulatif base assurance prêt maladie grave
        /// </summary>
        /// <param name="colPrimeBaseMGTotale"></param>
        /// <param name="facteurFrequence"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeModaleBaseMGCumulAnnuel(IColonne colPrimeBaseMGTotale, decimal facteurFrequence, IProjectionGlobaleContext context);

        /// <summary>
        /// Prime modale cumulatif GAV
        /// </summary>
        /// <param name="colPrimeGAVTotale"></param>
        /// <param name="facteurFrequence"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeModaleGAVCumulAnnuel(IColonne colPrimeGAVTotale, decimal facteurFrequence, IProjectionGlobaleContext context);

        /// <summary>
        /// Prime modale cumulatif GMGE
        /// </summary>
        /// <param name="colPrimeGMGETotale"></param>
        /// <param name="facteurFrequence"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeModaleGMGECumulAnnuel(IColonne colPrimeGMGETotale, decimal facteurFrequence, IProjectionGlobaleContext context);

        /// <summary>
        /// Prime modale cumulatif GRP
        /// </summary>
        /// <param name="colPrimeGRPTotale"></param>
        /// <param name="facteurFrequence"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeModaleGRPCumulAnnuel(IColonne colPrimeGRPTotale, decimal facteurFrequence, IProjectionGlobaleContext context);

        /// <summary>
        /// Prime modale cumulatif GRPD
        /// </summary>
        /// <param name="colPrimeGRPDTotale"></param>
        /// <param name="facteurFrequence"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeModaleGRPDCumulAnnuel(IColonne colPrimeGRPDTotale, decimal facteurFrequence, IProjectionGlobaleContext context);

        /// <summary>
        /// Prime modale cumulatif épargne individuelle
        /// </summary>
        /// <param name="colPrimeEPITotale"></param>
        /// <param name="facteurFrequence"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeModaleEPICumulAnnuel(IColonne colPrimeEPITotale, decimal facteurFrequence, IProjectionGlobaleContext context);

        /// <summary>
        /// Prime modale cumulatif maladies graves mixte annuelle
        /// </summary>
        /// <param name="colPrimeMMATotale"></param>
        /// <param name="facteurFrequence"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeModaleMMACumulAnnuel(IColonne colPrimeMMATotale, decimal facteurFrequence, IProjectionGlobaleContext context);

        /// <summary>
        /// Prime modale cumulatif assurance vie universelle
        /// </summary>
        /// <param name="colPrimeMMATotale"></param>
        /// <param name="facteurFrequence"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeModaleMUCumulAnnuel(IColonne colPrimeMMATotale, decimal facteurFrequence, IProjectionGlobaleContext context);

        /// <summary>
        /// Prime modale cumulatif assurance vie option ressources (individuelle)
        /// </summary>
        /// <param name="colPrimeOATotale"></param>
        /// <param name="facteurFrequence"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeModaleOACumulAnnuel(IColonne colPrimeOATotale, decimal facteurFrequence, IProjectionGlobaleContext context);

        /// <summary>
        /// Prime modale cumulatif assurance individuel option survie
        /// </summary>
        /// <param name="colPrimeOSTotale"></param>
        /// <param name="facteurFrequence"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeModaleOSCumulAnnuel(IColonne colPrimeOSTotale, decimal facteurFrequence, IProjectionGlobaleContext context);

        /// <summary>
        /// Prime totale annuel de l'option individuelle ressources (non modale)
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeOATotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Prime totale annuel de l'option individuelle survie (non modale)
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeOSTotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Prime modale cumulatif de toute les garanties assurance compa crédit
        /// </summary>
        /// <param name="colPrimeFRTotale"></param>
        /// <param name="facteurFrequence"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeModaleGCCumulAnnuel(IColonne colPrimeFRTotale, decimal facteurFrequence, IProjectionGlobaleContext context);

        /// <summary>
        /// La prime payé après les éclipses
        /// </summary>
        /// <param name="ignorerEclipse"></param>
        /// <param name="colPrimeModaleCumulAnnuel"></param>
        /// <param name="dureeEclipse"></param>
        /// <param name="dureeTentative"></param>
        /// <param name="frequencePrime"></param>
        /// <param name="colPrimeAnnuelleTotale"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeAnnuelleVerseePAR(int ignorerEclipse, IColonne colPrimeModaleCumulAnnuel, int dureeEclipse,
            decimal dureeTentative, int frequencePrime, IColonne colPrimeAnnuelleTotale, IProjectionGlobaleContext context);

        /// <summary>
        /// Montant total de prime d'assurance vie
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeAssuranceVieTotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Montant total de prime d'assurance de base totale
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeBaseMGTotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Remboursement des primes au décès total de toutes les couvertures
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne RemboursementDesPrimesAuDecesTotal(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Prime totale cumulative annuelle
        /// </summary>
        /// <param name="colPrimeModaleCumulAnnuel"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimeCumulativeCumulAnnuel(IColonne colPrimeModaleCumulAnnuel, IProjectionGlobaleContext context);

        /// <summary>
        /// Prime payée par le client (prime annuelle payable après un incident de santé sur la prestation de santé)
        /// </summary>
        /// <param name="colPrimePayableClient"></param>
        /// <param name="iDuree"></param>
        /// <param name="colPrimeAnnuelleVerseePAR"></param>
        /// <param name="colPrimePayeeParParticipationsTotale"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimePayableClient(IColonne colPrimePayableClient, int iDuree, IColonne colPrimeAnnuelleVerseePAR, 
            IColonne colPrimePayeeParParticipationsTotale, IProjectionGlobaleContext context);

        /// <summary>
        /// Prime payable client cumulative
        /// </summary>
        /// <param name="colPrimePayableClientCumulative"></param>
        /// <param name="iDuree"></param>
        /// <param name="colPrimePayableClient"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimePayableClientCumulative(IColonne colPrimePayableClientCumulative, int iDuree, IColonne colPrimePayableClient, IProjectionGlobaleContext context);

        /// <summary>
        /// La prime payée par les participations (argent provenant du compte FI)
        /// </summary>
        /// <param name="colPrimeModaleCumulAnnuel"></param>
        /// <param name="colEclipseDePrimes"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimePayeeParParticipationsArgentBALT1Depot(IColonne colPrimeModaleCumulAnnuel, IColonne colEclipseDePrimes, IProjectionGlobaleContext context);

        /// <summary>
        /// La prime payée par les participations (réduction)
        /// </summary>
        /// <param name="colPrimePayeeParParticipationsReduction"></param>
        /// <param name="iDuree"></param>
        /// <param name="colParticipationsAnnuelles"></param>
        /// <param name="colPrimeAnnuelleVerseePAR"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimePayeeParParticipationsReduction(IColonne colPrimePayeeParParticipationsReduction, int iDuree, IColonne colParticipationsAnnuelles, IColonne colPrimeAnnuelleVerseePAR, IProjectionGlobaleContext context);

        /// <summary>
        /// Le champ est la prime payée et réduite des participations annuels
        /// </summary>
        /// <param name="colPrimePayeeParParticipationsTotale"></param>
        /// <param name="iDuree"></param>
        /// <param name="colPrimePayeeParParticipationsArgentBALT1Depot"></param>
        /// <param name="colPrimePayeeParParticipationsReduction"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne PrimePayeeParParticipationsTotale(IColonne colPrimePayeeParParticipationsTotale, int iDuree,IColonne colPrimePayeeParParticipationsArgentBALT1Depot, 
            IColonne colPrimePayeeParParticipationsReduction, IProjectionGlobaleContext context);

        /// <summary>
        /// Rabais cumulatif cumulatif annuel
        /// </summary>
        /// <param name="colRabaisModaleCumulAnnuel"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne RabaisCumulatifCumulAnnuel(IColonne colRabaisModaleCumulAnnuel, IProjectionGlobaleContext context);

        /// <summary>
        /// Réserve du FI (BAL) - Valeur de rachat
        /// </summary>
        /// <param name="colReserveBAL"></param>
        /// <param name="iDuree"></param>
        /// <param name="colBAL"></param>
        /// <param name="valeurUnitaireFiscalite"></param>
        /// <param name="colTXR"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne ReserveBAL(IColonne colReserveBAL, int iDuree, IColonne colBAL, decimal valeurUnitaireFiscalite, IColonne colTXR, IProjectionGlobaleContext context);

        /// <summary>
        /// Réserve du fond T1 - Valeur de rachat
        /// </summary>
        /// <param name="colReserveT1"></param>
        /// <param name="iDuree"></param>
        /// <param name="colT1"></param>
        /// <param name="valeurUnitaireFiscalite"></param>
        /// <param name="colReserveTheoriqueCouvertureT1"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne ReserveT1(IColonne colReserveT1, int iDuree, IColonne colT1, decimal valeurUnitaireFiscalite, IColonne colReserveTheoriqueCouvertureT1, IProjectionGlobaleContext context);

        /// <summary>
        /// Réserve théorique totale des PAR
        /// </summary>
        /// <param name="colReserveTheoriqueTotalePAR"></param>
        /// <param name="iDuree"></param>
        /// <param name="colReserveTheoriqueCouverture"></param>
        /// <param name="colReserveBAL"></param>
        /// <param name="colReserveT1"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne ReserveTheoriqueTotalePAR(IColonne colReserveTheoriqueTotalePAR, int iDuree, IColonne colReserveTheoriqueCouverture, IColonne colReserveBAL, IColonne colReserveT1, IProjectionGlobaleContext context);

        /// <summary>
        /// Taux d'imposition en rachat des PAR
        /// </summary>
        /// <param name="colTauxImposition"></param>
        /// <param name="iDuree"></param>
        /// <param name="tauxImpot"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne TauxImposition(IColonne colTauxImposition, int iDuree, decimal tauxImpot, IProjectionGlobaleContext context);

        /// <summary>
        /// Calcul du TRI au rachat
        /// </summary>
        /// <param name="calculerTriRachat"></param>
        /// <param name="colPrimeModaleCumulAnnuel"></param>
        /// <param name="colValeurRachatGarantieTotale"></param>
        /// <param name="frequencePrime"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne TriAuRachat(bool calculerTriRachat, IColonne colPrimeModaleCumulAnnuel, IColonne colValeurRachatGarantieTotale, int frequencePrime, IProjectionGlobaleContext context);

        /// <summary>
        /// Calcul du TRI au rachat pour le PAR
        /// </summary>
        /// <param name="calculerTriRachat"></param>
        /// <param name="colPrimePayableClient"></param>
        /// <param name="colParticipationsVerseesEnEspece"></param>
        /// <param name="colValeurRachatTotale"></param>
        /// <param name="frequencePrime"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne TriAuRachatPAR(bool calculerTriRachat, IColonne colPrimePayableClient, IColonne colParticipationsVerseesEnEspece, IColonne colValeurRachatTotale, int frequencePrime, IProjectionGlobaleContext context);

        /// <summary>
        /// Calcul du TRI au décès pour chaque diminution projetée du montant d'assurance vie
        /// </summary>
        /// <param name="calculerTriDeces"></param>
        /// <param name="colPrimeModaleCumulAnnuel"></param>
        /// <param name="colMontantAssuranceVieTotal"></param>
        /// <param name="frequencePrime"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne TriAuDeces(bool calculerTriDeces, IColonne colPrimeModaleCumulAnnuel, IColonne colMontantAssuranceVieTotal, int frequencePrime, IProjectionGlobaleContext context);

        /// <summary>
        /// Calcul du TRI au décès pour chaque diminution projetée du montant d'assurance vie
        /// </summary>
        /// <param name="calculerTriDeces"></param>
        /// <param name="colPrimePayableClient"></param>
        /// <param name="colParticipationsVerseesEnEspece"></param>
        /// <param name="colBeneficePayableAuDeces"></param>
        /// <param name="frequencePrime"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne TriAuDecesPAR(bool calculerTriDeces, IColonne colPrimePayableClient, IColonne colParticipationsVerseesEnEspece,
            IColonne colBeneficePayableAuDeces, int frequencePrime, IProjectionGlobaleContext context);

        /// <summary>
        /// Vecteur T1 peu importe le fonds choisi
        /// </summary>
        /// <param name="colT1"></param>
        /// <param name="iDuree"></param>
        /// <param name="colSupplementAssuranceCouv1"></param>
        /// <param name="colMontantAssuranceVieGarantiCouv1"></param>
        /// <param name="colMontantAssuranceCouv1"></param>
        /// <param name="colParticipationsAnnuelles"></param>
        /// <param name="colPrimePayeeParParticipationsTotale"></param>
        /// <param name="colBAL"></param>
        /// <param name="tauxDeValeurRachatBAL"></param>
        /// <param name="valeurUniteTaux"></param>
        /// <param name="tauxCoutT1"></param>
        /// <param name="colParticipationsCapitalisees"></param>
        /// <param name="colVecteurTauxT1BAL"></param>
        /// <param name="colIndicateurRachatBAL"></param>
        /// <param name="colVecteurTauxT1ValeurRachatBAL"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne T1(IColonne colT1, int iDuree, IColonne colSupplementAssuranceCouv1, IColonne colMontantAssuranceVieGarantiCouv1, IColonne colMontantAssuranceCouv1,
            IColonne colParticipationsAnnuelles, IColonne colPrimePayeeParParticipationsTotale, IColonne colBAL, System.Collections.Generic.List<decimal> tauxDeValeurRachatBAL,
            decimal valeurUniteTaux, System.Collections.Generic.List<decimal> tauxCoutT1, IColonne colParticipationsCapitalisees, IColonne colVecteurTauxT1BAL,
            IColonne colIndicateurRachatBAL, IColonne colVecteurTauxT1ValeurRachatBAL, IProjectionGlobaleContext context);

        /// <summary>
        /// Valeur de rachat des participations capitalisées
        /// </summary>
        /// <param name="colValeurRachatParticipationsCapitalisees"></param>
        /// <param name="iDuree"></param>
        /// <param name="colParticipationsCapitalisees"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne ValeurRachatParticipationsCapitalisees(IColonne colValeurRachatParticipationsCapitalisees, int iDuree, IColonne colParticipationsCapitalisees, IProjectionGlobaleContext context);

        /// <summary>
        /// Valeur de rachat total
        /// </summary>
        /// <param name="colValeurRachatGarantieTotale"></param>
        /// <param name="colValeurRachatParticipationsCapitalisees"></param>
        /// <param name="colValeurRachatBAL"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne ValeurRachatTotale(IColonne colValeurRachatGarantieTotale, IColonne colValeurRachatParticipationsCapitalisees, IColonne colValeurRachatBAL, IProjectionGlobaleContext context);

        /// <param name="colValeurRachatTotaleApresImpot"></param>
        /// <param name="iDuree"></param>
        /// <param name="colValeurRachatTotale"></param>
        /// <param name="colImpotPayableAuRachat"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne ValeurRachatTotaleApresImpot(IColonne colValeurRachatTotaleApresImpot, int iDuree, IColonne colValeurRachatTotale, IColonne colImpotPayableAuRachat, IProjectionGlobaleContext context);

        /// <param name="colValeurRachatTotale"></param>
        /// <param name="colPrimePayableClientCumulative"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne ValeurRachatTotaleEnPctPrimeCumulative(IColonne colValeurRachatTotale, IColonne colPrimePayableClientCumulative, IProjectionGlobaleContext context);

        /// <param name="tauxCoutBAL"></param>
        /// <param name="valeurUniteTaux"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne VecteurTauxT1BAL(System.Collections.Generic.List<decimal> tauxCoutBAL, decimal valeurUniteTaux, IProjectionGlobaleContext context);

        /// <summary>
        /// Nouveau dépôt au fond d'indexation
        /// </summary>
        /// <param name="colNouveauDepot"></param>
        /// <param name="iDuree"></param>
        /// <param name="colParticipationsAnnuelles"></param>
        /// <param name="colPrimePayeeParParticipationsTotale"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne NouveauDepot(IColonne colNouveauDepot, int iDuree, IColonne colParticipationsAnnuelles, IColonne colPrimePayeeParParticipationsTotale, IProjectionGlobaleContext context);

        /// <summary>
        /// Disposition du solde de compte de participations en espèce
        /// </summary>
        /// <param name="colDispositionSurParticipations"></param>
        /// <param name="iDuree"></param>
        /// <param name="colNouveauDepot"></param>
        /// <param name="colParticipationVerseeEnEspece"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne DispositionSurParticipations(IColonne colDispositionSurParticipations, int iDuree, IColonne colNouveauDepot, IColonne colParticipationVerseeEnEspece, IProjectionGlobaleContext context);

        /// <summary>
        /// BAL au rachat (Balance au rachat)
        /// </summary>
        /// <param name="colValeurRachatBAL"></param>
        /// <param name="iDuree"></param>
        /// <param name="tauxDeValeurRachatBAL"></param>
        /// <param name="valeurUniteTaux"></param>
        /// <param name="colBAL"></param>
        /// <param name="colDividendeNetEclipseT1"></param>
        /// <param name="tauxCoutBal"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne ValeurRachatBAL(IColonne colValeurRachatBAL, int iDuree,
            System.Collections.Generic.List<decimal> tauxDeValeurRachatBAL, decimal valeurUniteTaux,
            IColonne colBAL, IColonne colDividendeNetEclipseT1, System.Collections.Generic.List<decimal> tauxCoutBal, IProjectionGlobaleContext context);

        /// <summary>
        /// Vecteur T1 valeur de rachat de la BAL
        /// </summary>
        /// <param name="tauxDeValeurRachatBALCouv1"></param>
        /// <param name="valeurUniteTaux"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IColonne VecteurTauxT1ValeurRachatBAL(System.Collections.Generic.List<decimal> tauxDeValeurRachatBALCouv1, decimal valeurUniteTaux, IProjectionGlobaleContext context);
    }
}
