using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities
{
    /// <summary>
    /// The base type is named with its full namespace because this class has the same simple name,
    /// Tableau. Inside this class, an unqualified "Tableau" would refer to this class itself, not
    /// to the shared calculation table.
    /// </summary>
    public class Tableau : VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Tableau
    {
        /// <summary>
        /// An explicit parameterless constructor, so the type can still be created with no
        /// arguments if other constructors are added later.
        /// </summary>
        public Tableau()
        { }

        /// <summary>
        /// Column keys for the traditional calculation table. Each value is a C# const, so it is
        /// compiled into every calling assembly. Changing a value means rebuilding every caller, or
        /// some will still read and write the old key. Each value spells its own field name (a few
        /// also carry a leading space), so renaming a field without changing its text keeps the
        /// stored column key the same. No two fields may share a value, or they would address the
        /// same column.
        /// </summary>
        public class IdColonne
        {
            /// <summary>
            /// Avertissement d'une colonne Eclipse possible
            /// </summary>
            public const string EclipsePossible = "EclipsePossible";

            /// <summary>
            /// Age de l'assuré pour la tentative
            /// </summary>
            public const string Age = "Age";

            /// <summary>
            /// Age de l'assuré +1 pour la ligne de fin de tentative
            /// </summary>
            public const string AgePlusUn = "AgePlusUn";

            /// <summary>
            /// Année courante dans le calcul (0 à n)
            /// </summary>
            public const string Annee = "Annee";

            /// <summary>
            /// Contribution de la composante au calcul de l'assurance libérée
            /// </summary>
            public const string AssuranceLibereeGarantie = "AssuranceLibereeGarantie";

            /// <summary>
            /// Coût d'Assurance pour la quote-part du décès CNAP à l'année X
            /// </summary>
            public const string CNAP = "CNAP";

            /// <summary>
            /// Coût d'Assurance pour la couverture CNAP à l'année X
            /// </summary>
            public const string CNAPCouverture = "CNAPCouverture";

            /// <summary>
            /// Cumul annuel du travail fait à partir du COI de la composante
            /// </summary>
            public const string COIModalCumulAnnuelParCouv = "COIModalCumulAnnuelParCouv";

            /// <summary>
            /// Montant des commissions à l'année X de validité. 
            /// Commission = PrimeCommissionable*Taux de Commission.
            /// </summary>
            public const string Commission = "Commission";

            /// <summary>
            /// Portion des commissions Boni à l'année X de validité.
            /// CommissionBoni = PrimeCommissionable*Taux de CommissionBoni.
            /// </summary>
            public const string CommissionBoni = "CommissionBoni";

            /// <summary>
            /// Montant de commission totale pour une composante donnee de la police. Somme des postes de la police.
            /// </summary>
            public const string CommissionTotaleCouverture = "CommissionTotaleCouverture";


            /// <summary>
            /// Montant total du coût de l'assurance à l'année X.
            /// Somme des assurances pour toutes les composantes d'une police.
            /// </summary>
            public const string CoutAssurance = "CoutAssurance";

            /// <summary>
            /// Coût d'assurance avec rabais pour une composante d'une police à l'année X
            /// </summary>
            public const string CoutAssuranceBaseAvecGAV = "CoutAssuranceBaseAvecGAV";

            /// <summary>
            /// Cost of insurance per component for the GMGE grouping. It sits beside the GAV
            /// variant above and keeps the same name pattern.
            /// </summary>
            public const string CoutAssuranceBaseAvecGMGE = "CoutAssuranceBaseAvecGMGE";

            /// <summary>
            /// Cost of insurance per component for the GRPD grouping, after the same pattern as the
            /// GAV and GMGE variants.
            /// </summary>
            public const string CoutAssuranceBaseAvecGRPD = "CoutAssuranceBaseAvecGRPD";

            /// <summary>
            /// Coût d'assurance sans rabais pour les garanties monétaires d'une police à l'année X
            /// </summary>
            public const string CoutAssuranceBaseMG = "CoutAssuranceBaseMG";


            /// <summary>
            /// Coût d'assurance pour la composante immédiatement à l'année X
            /// </summary>
            public const string CoutAssuranceCie = "CoutAssuranceCie";

            /// <summary>
            /// Coût d'Assurance pour une composante résultat de modalisation
            /// </summary>
            public const string CoutAssuranceModal = "CoutAssuranceModal";

            /// <summary>
            /// Coût d'Assurance pour une composante modalisée avec rabais résultat de modalisation
            /// </summary>
            public const string CoutAssuranceModalBaseAvecGAV = "CoutAssuranceModalBaseAvecGAV";

            /// <summary>
            /// Modal counterpart of CoutAssuranceBaseAvecGMGE, after the same pattern as the GAV
            /// variant above.
            /// </summary>
            public const string CoutAssuranceModalBaseAvecGMGE = "CoutAssuranceModalBaseAvecGMGE";

            /// <summary>
            /// Modal counterpart of CoutAssuranceBaseAvecGRPD.
            /// </summary>
            public const string CoutAssuranceModalBaseAvecGRPD = "CoutAssuranceModalBaseAvecGRPD";

            /// <summary>
            /// Coût d'Assurance pour les garanties monétaires modalisées résultat de modalisation
            /// </summary>
            public const string CoutAssuranceModalBaseMG = "CoutAssuranceModalBaseMG";

            /// <summary>
            /// Coût d'Assurance pour une composante modalisée immédiatement résultat de modalisation
            /// </summary>
            public const string CoutAssuranceModalCie = "CoutAssuranceModalCie";

            /// <summary>
            /// Montant du coût d'assurance calculé sans rabais censé être versé annuellement.
            /// </summary>
            public const string CoutAssuranceSansRabais = "CoutAssuranceSansRabais";

            /// <summary>
            /// Date column. Its key is plain text like the other ids, so the table stores it under
            /// this name, whatever the cell type.
            /// </summary>
            public const string DateExpiration = "DateExpiration";

            public const string DateFinPrimes = "DateFinPrimes";

            public const string DateProjection = "DateProjection";

            /// <summary>
            /// Montant total des déboursés de l'actionnaire pour une composante d'assurance pendant l'année X
            /// (frais ponction, transition, finance)
            /// </summary>
            public const string DebourseAnnuelActionnaire = "DebourseAnnuelActionnaire";

            /// <summary>
            /// Montant total des déboursés pour la Cie pour une composante d'assurance
            /// </summary>
            public const string DebourseAnnuelCie = "DebourseAnnuelCie";

            /// <summary>
            /// Montant total des déboursés de l'actionnaire pour une composante d'assurance immédiate pendant le mois X
            /// </summary>
            public const string DebourseMensuelActionnaire = "DebourseMensuelActionnaire";

            /// <summary>
            /// Montant total des déboursés pour la Cie pour une composante d'assurance immédiate pendant le mois X
            /// </summary>
            public const string DebourseMensuelCie = "DebourseMensuelCie";

            /// <summary>
            /// Représente le montant modalisé des déboursés de l'actionnaire pour une composante d'assurance soit pour 
            /// chacun des mois pendant l'année courante. Le contenu de cette cellule dépend de la composante.
            /// S'il s'agit d'une composante immédiate versée mensuellement, il s'agira alors de déboursés mensuels. 
            /// </summary>
            public const string DebourseModalActionnaire = "DebourseModalActionnaire";

            /// <summary>
            /// Montant total modalisé des déboursés de l'actionnaire pour une composante d'assurance pendant une année.
            /// </summary>
            public const string DebourseModalActionnaireCumulAnnuelParCouv = "DebourseModalActionnaireCumulAnnuelParCouv";

            /// <summary>
            /// Représente le montant modalisé de la proportion de déboursés Cie pour une composante d'assurance pendant
            /// chacun des mois pour l'année courante. Le contenu de cette cellule dépend de la composante.
            /// S'il s'agit d'une composante immédiate versée mensuellement, il s'agira alors de déboursés mensuels.
            /// </summary>
            public const string DebourseModalCie = "DebourseModalCie";

            /// <summary>
            /// Montant total modalisé des déboursés Cie pour une composante d'assurance pendant une année.
            /// </summary>
            public const string DebourseModalCieCumulAnnuelParCouv = "DebourseModalCieCumulAnnuelParCouv";

            /// <summary>
            /// Durée initiale des garanties de la police.
            /// </summary>
            public const string Duree = "Duree";

            /// <summary>
            /// Flag or amount per linked coverage. The name is kept exactly as it stands because
            /// callers match on the string.
            /// </summary>
            public const string DureeGRPTropEleveeParCouvLiee = "DureeGRPTropEleveeParCouvLiee";

            /// <summary>
            /// Frais versés par l'actionnaire pendant l'année X
            /// </summary>
            public const string FraisCouverture = "FraisCouverture";

            /// <summary>
            /// Frais versés par la Cie pour une composante d'assurance pendant l'année X
            /// </summary>
            public const string FraisCouvertureCie = "FraisCouvertureCie";

            /// <summary>
            /// Frais mensuel versés par l'actionnaire pendant le mois X.
            /// Hypothèse voulant que les frais sont uniquement versés pendant la première année
            /// </summary>
            public const string FraisCouvertureMensuel = "FraisCouvertureMensuel";

            /// <summary>
            /// Frais mensuels versés par la Cie pour une composante d'assurance pendant le mois X. 
            /// Hypothèse voulant que les frais sont uniquement versés pendant l'année 0 seulement.
            /// </summary>
            public const string FraisCouvertureMensuelCie = "FraisCouvertureMensuelCie";

            /// <summary>
            /// Représente le montant modalisé des Frais pour une composante d'assurance soit pour 
            /// chacun des mois entre la date d'effet et la dernière date de l'année courante. 
            /// Le contenu de cette cellule dépend de la composante.
            /// S'il s'agit d'une composante immédiate versée mensuellement, il s'agira alors de frais mensuels. 
            /// </summary>
            public const string FraisCouvertureModal = "FraisCouvertureModal";

            /// <summary>
            /// Montant modalisé des frais d'assurance pour la composante Cie.
            /// </summary>
            public const string FraisCouvertureModalCie = "FraisCouvertureModalCie";

            /// <summary>
            /// Montant total des frais d'assurance de la composante modalisée pendant l'année X.
            /// </summary>
            public const string FraisCouvertureModalCumulAnnuelParCouv = "FraisCouvertureModalCumulAnnuelParCouv";

            /// <summary>
            /// Montant de frais d'assurance pour la police à l'année X.
            /// </summary>
            public const string FraisCouverturePrincipale = "FraisCouverturePrincipale";

            /// <summary>
            /// Modal counterpart of FraisCouverturePrincipale, after the Modal naming used by the
            /// other fee columns.
            /// </summary>
            public const string FraisCouverturePrincipaleModal = "FraisCouverturePrincipaleModal";

            /// <summary>
            /// Indicator column. Like the 120% rule indicators below, it is keyed by name only.
            /// </summary>
            public const string IndicateurGRPAvecGRPD = "IndicateurGRPAvecGRPD";

            /// <summary>
            /// Indicateur test méthode 120% vie avec GRP
            /// </summary>
            public const string IndicateurRegle120PctAvecGRP = "IndicateurRegle120PctAvecGRP";

            /// <summary>
            /// Indicateur test méthode 120% vie sans GRP
            /// </summary>
            public const string IndicateurRegle120PctSansGRP = "IndicateurRegle120PctSansGRP";

            /// <summary>
            /// Mort naturelle
            /// </summary>
            public const string MNAR = "MNAR";

            /// <summary>
            /// Mort Naturelle par Couverture à l'année X
            /// </summary>
            public const string MNARCouverture = "MNARCouverture";

            /// <summary>
            /// Used with the Interpolation reserve columns further down. The key has to match
            /// wherever those columns are read.
            /// </summary>
            public const string MomentInterpolation = "MomentInterpolation";

            /// <summary>
            /// Colonne MontantAssurance faisant référence à la colonne B de l'onglet B4350d
            /// </summary>
            public const string MontantAssurance = "MontantAssurance";

            /// <summary>
            /// Contribution au montant assuré pour la garantie AMELIORATION
            /// </summary>
            public const string MontantAssuranceAmeliore = "MontantAssuranceAmeliore";

            /// <summary>
            /// Contribution au montant assuré pour la garantie EPI
            /// </summary>
            public const string MontantAssuranceEPI = "MontantAssuranceEPI";

            /// <summary>
            /// This key sits among the MontantAssurance columns but does not share their prefix.
            /// Searching by prefix will not find it.
            /// </summary>
            public const string MontantInvaliditePartielle = "MontantInvaliditePartielle";

            /// <summary>
            /// Montant d'assurance pour EPI Cie.
            /// </summary>
            public const string MontantAssuranceEPICie = "MontantAssuranceEPICie";

            /// <summary>
            /// Montant d'assurance sans rabais pour EPI Base.
            /// </summary>
            public const string MontantAssuranceEPISansRabais = "MontantAssuranceEPISansRabais";

            /// <summary>
            /// Sum insured as used for the Fiscalite calculations. It is a separate column from
            /// MontantAssurance.
            /// </summary>
            public const string MontantAssuranceFiscalite = "MontantAssuranceFiscalite";

            /// <summary>
            /// Montant d'assurance à l'année X pour MG non liée.
            /// </summary>
            public const string MontantAssuranceMG = "MontantAssuranceMG";

            /// <summary>
            /// The Liee variant of MontantAssuranceMG. The non-linked MG amount stays in
            /// MontantAssuranceMG.
            /// </summary>
            public const string MontantAssuranceMGLiee = "MontantAssuranceMGLiee";

            /// <summary>
            /// Contribution au montant assuré pour la garantie OÉ
            /// </summary>
            public const string MontantAssuranceOS = "MontantAssuranceOS";

            /// <summary>
            /// The Liee variant of MontantAssuranceOS.
            /// </summary>
            public const string MontantAssuranceOSLiee = "MontantAssuranceOSLiee";

            /// <summary>
            /// Per-linked-coverage column for MG. The suffix CouvLiee follows the pattern of the
            /// other ...ParCouvLiee keys.
            /// </summary>
            public const string MontantAssurancePayableMGCouvLiee = "MontantAssurancePayableMGCouvLiee";

            /// <summary>
            /// Contribution au montant assuré pour la garantie AMCV
            /// </summary>
            public const string MontantAssuranceVie = "MontantAssuranceVie";

            /// <summary>
            /// Guaranteed counterpart of MontantAssuranceVie. MontantAssuranceVieGarantiTotal in
            /// the illustration section carries its total.
            /// </summary>
            public const string MontantAssuranceVieGaranti = "MontantAssuranceVieGaranti";
            /// <summary>
            /// Contribution au montant assuré pour la garantie ASEF
            /// </summary>
            public const string MontantGAV = "MontantGAV";

            /// <summary>
            /// Total annuity amount. It is kept distinct from the monthly RenteMensuelleAutonomie
            /// columns.
            /// </summary>
            public const string MontantRenteTotale = "MontantRenteTotale";

            /// <summary>
            /// Unit count. The Cie and RMC variants below are separate columns, not subsets of this
            /// one.
            /// </summary>
            public const string NbrUnite = "NbrUnite";

            public const string NbrUniteCie = "NbrUniteCie";

            public const string NbrUniteRMC = "NbrUniteRMC";

            /// <summary>
            /// Percentage adjustment applied per coverage. Its key holds the word Pourcentage, not
            /// Pct.
            /// </summary>
            public const string PourcentageAjustementPrimeCouv = "PourcentageAjustementPrimeCouv";

            public const string PourcentagePrestationSanteParCouvLiee = "PourcentagePrestationSanteParCouvLiee";

            public const string PourcentageRemboursementPrimesParCouvLiee = "PourcentageRemboursementPrimesParCouvLiee";

            /// <summary>
            /// Prime totale de la composante annualisée calculée en tant que prime périodique.
            /// </summary>
            public const string PrimeAnnuelle = "PrimeAnnuelle";

            /// <summary>
            /// Annual premium of the grouping with GAV. The Mensuelle and Modale columns repeat the
            /// same three variants: GAV, GMGE and GRPD.
            /// </summary>
            public const string PrimeAnnuelleBaseAvecGAV = "PrimeAnnuelleBaseAvecGAV";

            public const string PrimeAnnuelleBaseAvecGMGE = "PrimeAnnuelleBaseAvecGMGE";

            public const string PrimeAnnuelleBaseAvecGRPD = "PrimeAnnuelleBaseAvecGRPD";


            /// <summary>
            /// Composition de la prime pour la composante des garanties monétaires avec rabais rentes - pour le 
            /// regroupement des primes annuelles correspondant à la partie uniquement liée aux garanties monétaires de la police.
            /// </summary>
            public const string PrimeAnnuelleBaseMG = "PrimeAnnuelleBaseMG";

            /// <summary>
            /// Annual premium of the MG grouping when both options apply. It is kept apart from
            /// PrimeAnnuelleBaseMG.
            /// </summary>
            public const string PrimeAnnuelleBaseMGDeuxOptions = "PrimeAnnuelleBaseMGDeuxOptions";

            /// <summary>
            /// Annual premium of the GAV guarantee itself. This is different from
            /// PrimeAnnuelleBaseAvecGAV, which is the grouping that includes it.
            /// </summary>
            public const string PrimeAnnuelleGAV = "PrimeAnnuelleGAV";

            public const string PrimeAnnuelleGMGE = "PrimeAnnuelleGMGE";

            public const string PrimeAnnuelleGRPD = "PrimeAnnuelleGRPD";

            /// <summary>
            /// Composition de la composante prime annuelle sans son rabais - pour le regroupement des primes annuelles 
            /// correspondant au total de la police avant le rabais.
            /// </summary>
            public const string PrimeAnnuelleSansRabais = "PrimeAnnuelleSansRabais";

            /// <summary>
            /// The base for Commission and CommissionBoni. Each of those equals this premium times
            /// its own rate. For example, 1 000 × 5 % gives 50.
            /// </summary>
            public const string PrimeCommissionable = "PrimeCommissionable";

            /// <summary>
            /// Prime cumulative à l'année X
            /// </summary>
            public const string PrimeCumulative = "PrimeCumulative";

            /// <summary>
            /// Annual cumulative premium per linked coverage.
            /// </summary>
            public const string PrimeCumulativeAnnuelleParCouvLiee = "PrimeCumulativeAnnuelleParCouvLiee";

            /// <summary>
            /// Cumul annuel du travail fait à partir du PrimeCumulative de la composante.
            /// </summary>
            public const string PrimeCumulativeCumulAnnuelParCouv = "PrimeCumulativeCumulAnnuelParCouv";

            /// <summary>
            /// Linked-coverage counterpart of PrimeCumulativeCumulAnnuelParCouv.
            /// </summary>
            public const string PrimeCumulativeCumulAnnuelParCouvLiee = "PrimeCumulativeCumulAnnuelParCouvLiee";

            /// <summary>
            /// Base premium used for the CBR columns. PrimeDeBasePourCBRTotale and the PAR columns
            /// in the illustration section build on it.
            /// </summary>
            public const string PrimeDeBasePourCBR = "PrimeDeBasePourCBR";

            /// <summary>
            /// Prime totale de la composante annualisée calculée en tant que prime périodique.
            /// </summary>
            public const string PrimeMensuelle = "PrimeMensuelle";

            /// <summary>
            /// Monthly counterparts of the annual premium columns. PrimeModale takes its value from
            /// the Annuelle column when the period is one year and from the Mensuelle column when
            /// it is one month.
            /// </summary>
            public const string PrimeMensuelleBaseAvecGAV = "PrimeMensuelleBaseAvecGAV";

            public const string PrimeMensuelleBaseAvecGMGE = "PrimeMensuelleBaseAvecGMGE";

            public const string PrimeMensuelleBaseAvecGRPD = "PrimeMensuelleBaseAvecGRPD";

            /// <summary>
            /// Composition de la prime pour la composante des garanties monétaires avec rabais rentes - pour le 
            /// regroupement des primes mensuelles correspondant à la partie uniquement liée aux garanties monétaires de la police.
            /// </summary>
            public const string PrimeMensuelleBaseMG = "PrimeMensuelleBaseMG";

            public const string PrimeMensuelleBaseMGDeuxOptions = "PrimeMensuelleBaseMGDeuxOptions";

            public const string PrimeMensuelleGAV = "PrimeMensuelleGAV";

            public const string PrimeMensuelleGMGE = "PrimeMensuelleGMGE";

            public const string PrimeMensuelleGRPD = "PrimeMensuelleGRPD";

            /// <summary>
            /// Prime totale d'une composante pour une période donnée. Cette cellule est soit le résultat du montant obtenu
            /// de la cellule PrimeAnnuelle si la période est de 1 an ou de la cellule PrimeMensuelle si la période
            /// est de 1 mois.
            /// </summary>
            public const string PrimeModale = "PrimeModale";

            /// <summary>
            /// Modal premium per guarantee code. Each code has a matching ...CumulAnnuelParCouv key
            /// for the yearly running total and, in the illustration section, a ...CumulAnnuel key
            /// and a Prime...Totale key.
            /// </summary>
            public const string PrimeModaleAC = "PrimeModaleAC";

            public const string PrimeModaleACCumulAnnuelParCouv = "PrimeModaleACCumulAnnuelParCouv";

            public const string PrimeModaleAE = "PrimeModaleAE";

            public const string PrimeModaleAECumulAnnuelParCouv = "PrimeModaleAECumulAnnuelParCouv";

            public const string PrimeModaleAssuranceVie = "PrimeModaleAssuranceVie";

            /// <summary>
            /// Composition de la prime pour la composante des garanties monétaires avec rabais rentes modalisée pour une période donnée.
            /// </summary>
            public const string PrimeModaleBaseAvecGAV = "PrimeModaleBaseAvecGAV";

            public const string PrimeModaleBaseAvecGMGE = "PrimeModaleBaseAvecGMGE";

            public const string PrimeModaleBaseAvecGRPD = "PrimeModaleBaseAvecGRPD";

            public const string PrimeModaleBaseMG = " PrimeModaleBaseMG";

            public const string PrimeModaleBaseMGCumulAnnuelParCouv = "PrimeModaleBaseMGCumulAnnuelParCouv";

            public const string PrimeModaleBaseMGDeuxOptions = " PrimeModaleBaseMGDeuxOptions";

            public const string PrimeModaleBaseMGDeuxOptionsCumulAnnuelParCouv = "PrimeModaleBaseMGDeuxOptionsCumulAnnuelParCouv";

            /// <summary>
            /// Cumulative annual modal premium per linked coverage for the GRP base. The sibling
            /// keys split it by MG, GRP with GRPD, and GRP alone.
            /// </summary>
            public const string PrimeModaleCumulAnnuelBaseGRPParCouvLiee = "PrimeModaleCumulAnnuelBaseGRPParCouvLiee";

            public const string PrimeModaleCumulAnnuelBaseMGParCouvLiee = "PrimeModaleCumulAnnuelBaseMGParCouvLiee";

            public const string PrimeModaleCumulAnnuelGRPGRPDParCouvLiee = "PrimeModaleCumulAnnuelGRPGRPDParCouvLiee";

            public const string PrimeModaleCumulAnnuelGRPParCouvLiee = " PrimeModaleCumulAnnuelGRPParCouvLiee";

            /// <summary>
            /// Cumul annuel du travail fait à partir du PrimeModale de la composante.
            /// </summary>
            public const string PrimeModaleCumulAnnuelParCouv = "PrimeModaleCumulAnnuelParCouv";

            public const string PrimeModaleCumulAnnuelParCouvLiee = "PrimeModaleCumulAnnuelParCouvLiee";

            /// <summary>
            /// Montant cumulatif annuel des primes modales sans rabais pour la composante. Cumul annuel du travail fait 
            /// à partir du PrimeModaleSansRabais 
            /// </summary>
            public const string PrimeModaleCumulAnnuelSansRabaisParCouv = "PrimeModaleCumulAnnuelSansRabaisParCouv";

            public const string PrimeModaleEPI = "PrimeModaleEPI";

            public const string PrimeModaleEPICumulAnnuelParCouv = "PrimeModaleEPICumulAnnuelParCouv";

            public const string PrimeModaleFR = "PrimeModaleFR";

            public const string PrimeModaleFRCumulAnnuelParCouv = "PrimeModaleFRCumulAnnuelParCouv";

            public const string PrimeModaleFRE = "PrimeModaleFRE";

            public const string PrimeModaleFRECumulAnnuelParCouv = "PrimeModaleFRECumulAnnuelParCouv";

            public const string PrimeModaleGA = "PrimeModaleGA";

            public const string PrimeModaleGACumulAnnuelParCouv = "PrimeModaleGACumulAnnuelParCouv";

            public const string PrimeModaleGAE = "PrimeModaleGAE";

            public const string PrimeModaleGAECumulAnnuelParCouv = "PrimeModaleGAECumulAnnuelParCouv";

            public const string PrimeModaleGAV = "PrimeModaleGAV";

            public const string PrimeModaleGAVCumulAnnuelParCouv = "PrimeModaleGAVCumulAnnuelParCouv";

            public const string PrimeModaleGAVGMGE = "PrimeModaleGAVGMGE";

            public const string PrimeModaleGAVGMGECumulAnnuelParCouv = "PrimeModaleGAVGMGECumulAnnuelParCouv";

            public const string PrimeModaleGMGE = "PrimeModaleGMGE";

            public const string PrimeModaleGMGECumulAnnuelParCouv = "PrimeModaleGMGECumulAnnuelParCouv";

            public const string PrimeModaleGRP = "PrimeModaleGRP";

            public const string PrimeModaleGRPD = "PrimeModaleGRPD";

            public const string PrimeModaleGRPDCumulAnnuelParCouv = "PrimeModaleGRPDCumulAnnuelParCouv";

            public const string PrimeModaleGRPDGMGE = "PrimeModaleGRPDGMGE";

            public const string PrimeModaleGRPDGMGECumulAnnuelParCouv = "PrimeModaleGRPDGMGECumulAnnuelParCouv";

            public const string PrimeModaleMMA = "PrimeModaleMMA";

            public const string PrimeModaleMMACumulAnnuelParCouv = "PrimeModaleMMACumulAnnuelParCouv";

            public const string PrimeModaleMU = "PrimeModaleMU";

            public const string PrimeModaleMUCumulAnnuelParCouv = "PrimeModaleMUCumulAnnuelParCouv";

            public const string PrimeModaleOA = "PrimeModaleOA";

            public const string PrimeModaleOS = "PrimeModaleOS";

            /// <summary>
            /// Composition de la prime modale sans son rabais - pour le regroupement des primes modales correspondant 
            /// au total de la police avant le rabais.
            /// </summary>
            public const string PrimeModaleSansRabais = "PrimeModaleSansRabais";

            /// <summary>
            /// Modal premium without surcharge. The Perm and Temp keys split it by permanent and
            /// temporary surcharge.
            /// </summary>
            public const string PrimeModSansSurprime = "PrimeModSansSurprime";

            public const string PrimeModSansSurprimePerm = "PrimeModSansSurprimePerm";

            public const string PrimeModSansSurprimeTemp = "PrimeModSansSurprimeTemp";

            /// <summary>
            /// Px sits next to Qx and tPx. Like them, the key is case-sensitive text, so "px" would
            /// be a different column.
            /// </summary>
            public const string Px = "Px";

            /// <summary>
            /// Taux de mortalité déjà ajustés pour les surprimes avec les tables de mortalité
            /// </summary>
            public const string Qx = "Qx";

            /// <summary>
            /// Qx column kept apart from Qx. Its suffix is used exactly as it stands.
            /// </summary>
            public const string QxICA8692 = "QxICA8692";

            /// <summary>
            /// Premium refund columns per linked coverage. RemboursementDesPrimesTotal and
            /// RemboursementDesPrimesAuDecesTotal in the illustration section hold the totals.
            /// </summary>
            public const string RemboursementDesPrimesAnnuellesParCouvLiee = "RemboursementDesPrimesAnnuellesParCouvLiee";

            public const string RemboursementDesPrimesAuDeces = "RemboursementDesPrimesAuDeces";

            public const string RemboursementDesPrimesAuDecesParCouvLiee = "RemboursementDesPrimesAuDecesParCouvLiee";

            public const string RemboursementDesPrimesParCouvLiee = "RemboursementDesPrimesParCouvLiee";

            /// <summary>
            /// Montant de rente mensuelle fourni par les garanties monétaires C et D.
            /// </summary>
            public const string RenteMensuelleAutonomie = "RenteMensuelleAutonomie";

            /// <summary>
            /// Linked counterpart of RenteMensuelleAutonomie.
            /// </summary>
            public const string RenteMensuelleAutonomieLiee = "RenteMensuelleAutonomieLiee";

            /// <summary>
            /// Réserve mathématique d'une composante de l'année X à l'année X+1
            /// </summary>
            public const string ReserveTheorique = "ReserveTheorique";

            /// <summary>
            /// Per-coverage theoretical reserve. The T1 key holds the value at year X+1, following
            /// the convention of ReserveTheoriqueT1.
            /// </summary>
            public const string ReserveTheoriqueCouverture = "ReserveTheoriqueCouverture";

            public const string ReserveTheoriqueCouvertureT1 = "ReserveTheoriqueCouvertureT1";
            /// <summary>
            /// Réserve mathématique d'une composante de l'année X
            /// </summary>
            public const string ReserveTheoriqueInterpolation = "ReserveTheoriqueInterpolation";

            /// <summary>
            /// Year X+1 counterpart of ReserveTheoriqueInterpolation.
            /// </summary>
            public const string ReserveTheoriqueInterpolationT1 = "ReserveTheoriqueInterpolationT1";
            /// <summary>
            /// Réserve mathématique d'une composante de l'année X+1
            /// </summary>
            public const string ReserveTheoriqueT1 = "ReserveTheoriqueT1";

            /// <summary>
            /// Sums of the VPCashFlow columns listed further down. The T1 key is the year X+1
            /// value.
            /// </summary>
            public const string SommeVPCashFlowBenefice = "SommeVPCashFlowBenefice";

            public const string SommeVPCashFlowPrime = "SommeVPCashFlowPrime";

            public const string SommeVPCashFlowPrimeT1 = "SommeVPCashFlowPrimeT1";

            /// <summary>
            /// Montant de supplément d'assurance lors de l'utilisation des capitaux cumulaires pour payer les prestations.
            /// </summary>
            public const string SupplementAssurance = "SupplementAssurance";

            /// <summary>
            /// Montant de surprime permanente à l'année X
            /// </summary>
            public const string SurprimePermAn = "SurprimePermAn";

            /// <summary>
            /// Permanent surcharge per grouping. These follow the same GAV, GMGE and GRPD pattern
            /// as the premium columns.
            /// </summary>
            public const string SurprimePermAnBaseAvecGAV = "SurprimePermAnBaseAvecGAV";

            public const string SurprimePermAnBaseAvecGMGE = "SurprimePermAnBaseAvecGMGE";

            public const string SurprimePermAnBaseAvecGRPD = "SurprimePermAnBaseAvecGRPD";

            /// <summary>
            /// Montant de surprime permanente pour le regroupement des garanties monétaires avec rabais.
            /// </summary>
            public const string SurprimePermAnBaseMG = "SurprimePermAnBaseMG";

            /// <summary>
            /// Montant de surprime permanente à l'année X pour une composante immédiate (mensuelle)
            /// </summary>
            public const string SurprimePermAnCie = "SurprimePermAnCie";

            /// <summary>
            /// Surprime permanente à l'année X par couverture
            /// </summary>
            public const string SurprimePermAnCouv = "SurprimePermAnCouv";

            /// <summary>
            /// Per-coverage forms of the grouped permanent surcharges above.
            /// </summary>
            public const string SurprimePermAnCouvBaseAvecGAV = "SurprimePermAnCouvBaseAvecGAV";

            public const string SurprimePermAnCouvBaseAvecGMGE = "SurprimePermAnCouvBaseAvecGMGE";

            public const string SurprimePermAnCouvBaseAvecGRPD = "SurprimePermAnCouvBaseAvecGRPD";


            public const string SurprimePermAnCouvBaseMG = "SurprimePermAnCouvBaseMG";

            public const string SurprimePermAnCouvCie = "SurprimePermAnCouvCie";

            /// <summary>
            /// Per-coverage permanent surcharge without discount. SurprimePermAnSansRabais, next to
            /// it, is the non-per-coverage key.
            /// </summary>
            public const string SurprimePermAnCouvSansRabais = "SurprimePermAnCouvSansRabais";

            public const string SurprimePermAnSansRabais = "SurprimePermAnSansRabais";

            /// <summary>
            /// Montant modal d'une surprime permanente pour une composante donnée
            /// </summary>
            public const string SurprimePermMod = "SurprimePermMod";

            /// <summary>
            /// Yearly running total per coverage of SurprimePermMod.
            /// </summary>
            public const string SurprimePermModCumulAnnuelParCouv = "SurprimePermModCumulAnnuelParCouv";

            /// <summary>
            /// Montant de surprime temporaire à l'année X
            /// </summary>
            public const string SurprimeTempAn = "SurprimeTempAn";

            /// <summary>
            /// Surprime temporaire à l'année X par couverture
            /// </summary>
            public const string SurprimeTempAnCouv = "SurprimeTempAnCouv";

            /// <summary>
            /// Temporary surcharge per coverage as counted for commission. It is kept apart from
            /// SurprimeTempAnCouv.
            /// </summary>
            public const string SurprimeTempAnCouvPourCommission = "SurprimeTempAnCouvPourCommission";

            public const string SurprimeTempAnPourCommission = "SurprimeTempAnPourCommission";

            /// <summary>
            /// Montant modal d'une surprime temporaire pour une composante donnée
            /// </summary>
            public const string SurprimeTempMod = "SurprimeTempMod";

            /// <summary>
            /// Yearly running total per coverage of SurprimeTempMod.
            /// </summary>
            public const string SurprimeTempModCumulAnnuelParCouv = "SurprimeTempModCumulAnnuelParCouv";

            /// <summary>
            /// Total surcharge per coverage and year. It takes no part in the Perm/Temp split.
            /// </summary>
            public const string SurprimeTotaleAnCouv = "SurprimeTotaleAnCouv";

            public const string SurprimeTotaleMod = "SurprimeTotaleMod";

            public const string SurprimeTotaleModCumulAnnuelParCouv = "SurprimeTotaleModCumulAnnuelParCouv";

            public const string SurprimeTotaleModCumulAnnuelParCouvLiee = "SurprimeTotaleModCumulAnnuelParCouvLiee";

            /// <summary>
            /// Taux de prime à l'année X par couverture d'une composante d'une police
            /// </summary>
            public const string TauxDePrime = "TauxDePrime";

            /// <summary>
            /// Premium rates per grouping and per coverage. The Couverture keys hold rates at
            /// coverage level, the others at component level.
            /// </summary>
            public const string TauxDePrimeBaseAvecGAV = "TauxDePrimeBaseAvecGAV";

            public const string TauxDePrimeBaseAvecGMGE = "TauxDePrimeBaseAvecGMGE";

            public const string TauxDePrimeBaseAvecGRPD = "TauxDePrimeBaseAvecGRPD";

            public const string TauxDePrimeBaseMG = "TauxDePrimeBaseMG";

            public const string TauxDePrimeCie = "TauxDePrimeCie";

            public const string TauxDePrimeCouverture = "TauxDePrimeCouverture";

            /// <summary>
            /// Coverage premium rate for the disability rider. It is not part of the grouping
            /// pattern.
            /// </summary>
            public const string TauxDePrimeCouvertureAvenantInvalidite = "TauxDePrimeCouvertureAvenantInvalidite";

            public const string TauxDePrimeCouvertureBaseAvecGAV = "TauxDePrimeCouvertureBaseAvecGAV";

            public const string TauxDePrimeCouvertureBaseAvecGMGE = "TauxDePrimeCouvertureBaseAvecGMGE";

            public const string TauxDePrimeCouvertureBaseAvecGRPD = "TauxDePrimeCouvertureBaseAvecGRPD";

            public const string TauxDePrimeCouvertureBaseMG = "TauxDePrimeCouvertureBaseMG";

            public const string TauxDePrimeCouvertureCie = "TauxDePrimeCouvertureCie";

            public const string TauxDePrimeCouvertureSansRabais = "TauxDePrimeCouvertureSansRabais";

            public const string TauxDePrimeSansRabais = "TauxDePrimeSansRabais";

            /// <summary>
            /// Annual net single premium rate. It has no grouping variants.
            /// </summary>
            public const string TauxDePrimeUniqueNetteAnnuel = "TauxDePrimeUniqueNetteAnnuel";

            /// <summary>
            /// Taux de surprime à l'année X par couverture d'une composante d'une police
            /// </summary>
            public const string TauxDeSurprime = "TauxDeSurprime";

            /// <summary>
            /// Reduced and non-reduced surcharge rates. These are separate keys from TauxDeSurprime
            /// and from each other, including for the MG, Cie and SansRabais variants.
            /// </summary>
            public const string TauxDeSurprimeAllege = "TauxDeSurprimeAllege";

            public const string TauxDeSurprimeAllegeBaseAvecGAV = "TauxDeSurprimeAllegeBaseAvecGAV";

            public const string TauxDeSurprimeAllegeBaseAvecGMGE = "TauxDeSurprimeAllegeBaseAvecGMGE";

            public const string TauxDeSurprimeAllegeBaseAvecGRPD = "TauxDeSurprimeAllegeBaseAvecGRPD";

            public const string TauxDeSurprimeAllegeBaseMG = "TauxDeSurprimeAllegeBaseMG";

            public const string TauxDeSurprimeBaseAvecGAV = "TauxDeSurprimeBaseAvecGAV";

            public const string TauxDeSurprimeBaseAvecGMGE = "TauxDeSurprimeBaseAvecGMGE";

            public const string TauxDeSurprimeBaseAvecGRPD = "TauxDeSurprimeBaseAvecGRPD";

            public const string TauxDeSurprimeBaseMG = "TauxDeSurprimeBaseMG";

            public const string TauxDeSurprimeCie = "TauxDeSurprimeCie";

            public const string TauxDeSurprimeNonAllege = "TauxDeSurprimeNonAllege";

            public const string TauxDeSurprimeNonAllegeBaseMG = "TauxDeSurprimeNonAllegeBaseMG";

            public const string TauxDeSurprimeNonAllegeCie = "TauxDeSurprimeNonAllegeCie";

            public const string TauxDeSurprimeNonAllegeSansRabais = "TauxDeSurprimeNonAllegeSansRabais";

            public const string TauxDeSurprimeSansRabais = "TauxDeSurprimeSansRabais";

            /// <summary>
            /// Annual surrender value rate.
            /// </summary>
            public const string TauxDeValeurRachatAnnuel = "TauxDeValeurRachatAnnuel";

            /// <summary>
            /// Taux d'intérêt à l'année X
            /// </summary>
            public const string TauxInteret = "TauxInteret";

            /// <summary>
            /// Temporary surcharge rate. It is kept apart from TauxDeSurprime.
            /// </summary>
            public const string TauxSurprimeTemporaire = "TauxSurprimeTemporaire";

            /// <summary>
            /// Taux de mortalité non ajustés pour les surprimes avec les tables de mortalité
            /// </summary>
            public const string tPx = "tPx";

            /// <summary>
            /// The T1 suffix marks the year X+1 value, as it does for the reserve keys.
            /// </summary>
            public const string TXP = "TXP";

            public const string TXPT1 = "TXPT1";

            public const string TXR = "TXR";

            /// <summary>
            /// Facteur d'actualisation à l'année X
            /// </summary>
            public const string v = "v";

            /// <summary>
            /// Surrender value expressed as a percentage of PrimeCumulative. The Liee key is the
            /// linked-coverage form.
            /// </summary>
            public const string ValeurRachatEnPctPrimeCumulative = "ValeurRachatEnPctPrimeCumulative";

            public const string ValeurRachatEnPctPrimeCumulativeLiee = "ValeurRachatEnPctPrimeCumulativeLiee";

            /// <summary>
            /// Montant de la valeur de rachat pour une composante de l'année X
            /// </summary>
            public const string ValeurRachatGarantie = "ValeurRachatGarantie";

            /// <summary>
            /// Surrender value for display. It is a separate column from ValeurRachatGarantie.
            /// </summary>
            public const string ValeurRachatGarantieAffichage = "ValeurRachatGarantieAffichage";

            public const string ValeurRachatGarantieAffichageLiee = "ValeurRachatGarantieAffichageLiee";

            /// <summary>
            /// Present-value cash flows. Cumul keys hold running totals, and T1 keys hold year X+1
            /// values.
            /// </summary>
            public const string VPCashFlowBenefice = "VPCashFlowBenefice";

            public const string VPCashFlowBeneficeCumul = "VPCashFlowBeneficeCumul";

            public const string VPCashFlowPrime = "VPCashFlowPrime";

            public const string VPCashFlowPrimeCumul = "VPCashFlowPrimeCumul";

            public const string VPCashFlowPrimeCumulT1 = "VPCashFlowPrimeCumulT1";

            public const string VPCashFlowPrimeT1 = "VPCashFlowPrimeT1";


            ////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
            ////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
            // RÉSULTATS de la tentative d'ILLUSTRATION par la méthode DichotomieSimple (aucune colonne de moments de principe)
            //////////////////////////////////////////////////////////////////////////////////////////////////////////////////// 
            //////////////////////////////////////////////////////////////////////////////////////////////////////////////////// 
            /// <summary>
            /// Âge de l'assuré pour la tentative illustration
            /// </summary>
            public const string AgeIllustration = "AgeIllustration";
            /// <summary>
            /// Âge de l'assuré +1 pour la ligne de fin de tentative illustration
            /// </summary>
            public const string AgeIllustrationPlusUn = "AgeIllustrationPlusUn";
            /// <summary>
            /// Adjustment for the attempt. Together with ChangementDirection and the DerniereBorne
            /// keys, it holds the attempt's search state.
            /// </summary>
            public const string AjustementTentative = "AjustementTentative";
            /// <summary>
            /// Année courante dans le calcul (0 à n) pour la tentative 
            /// </summary>
            public const string AnneeIllustration = "AnneeIllustration";
            /// <summary>
            /// Total of AssuranceLibereeGarantie across components.
            /// </summary>
            public const string AssuranceLibereeGarantieTotale = "AssuranceLibereeGarantieTotale";
            public const string BAL = "BAL";
            public const string BeneficePayableAuDeces = "BeneficePayableAuDeces";
            public const string CBRApresParticipations = "CBRApresParticipations";
            public const string CBRAvantParticipations = "CBRAvantParticipations";
            public const string CBRPAR = "CBRPAR";
            public const string CBRTotal = "CBRTotal";
            public const string CBRTRAD = "CBRTRAD";
            /// <summary>
            /// Direction of the last attempt. It is read together with the lower and upper bound
            /// keys below.
            /// </summary>
            public const string ChangementDirection = "ChangementDirection";
            public const string CNAPCumulatifPAR = "CNAPCumulatifPAR";
            public const string CNAPCumulatifTotal = "CNAPCumulatifTotal";
            public const string CNAPPAR = "CNAPPAR";
            public const string CNAPTotal = "CNAPTotal";
            public const string COIModalCumulAnnuel = "COIModalCumulAnnuel";
            public const string CoutAssuranceModalTotal = "CoutAssuranceModalTotal";
            /// <summary>
            /// Date de projection des primes à l'année X
            /// </summary>
            public const string DateProjectionIllustration = "DateProjectionIllustration";
            public const string DebourseActionnaireTotal = "DebourseActionnaireTotal";
            public const string DebourseAnnuelActionnaireTotal = "DebourseAnnuelActionnaireTotal";
            public const string DebourseAnnuelCieTotal = "DebourseAnnuelCieTotal";
            public const string DebourseCieTotal = "DebourseCieTotal";
            public const string DebourseMensuelActionnaireTotal = "DebourseMensuelActionnaireTotal";
            public const string DebourseMensuelCieTotal = "DebourseMensuelCieTotal";
            public const string DebourseModalActionnaireCumulAnnuel = "DebourseModalActionnaireCumulAnnuel";
            public const string DebourseModalCieCumulAnnuel = "DebourseModalCieCumulAnnuel";
            /// <summary>
            /// The lower and upper bounds kept from the last attempt.
            /// </summary>
            public const string DerniereBorneInferieure = "DerniereBorneInferieure";
            public const string DerniereBorneSuperieure = "DerniereBorneSuperieure";
            public const string DispositionSurParticipations = "DispositionSurParticipations";
            public const string DividendeNetEclipseT1 = "DividendeNetEclipseT1";
            public const string DureeIllustration = "DureeIllustration";
            public const string DureeTentative = "DureeTentative";
            /// <summary>
            /// Premium eclipse result of the attempt. ProblemeEclipse and EclipsePossible are
            /// separate keys.
            /// </summary>
            public const string EclipseDePrimes = "EclipseDePrimes";
            public const string FraisCouvertureModalCumulAnnuel = "FraisCouvertureModalCumulAnnuel";
            public const string FraisDeCouverturePrincipaleTotal = "FraisDeCouverturePrincipaleTotal";
            public const string FraisDeCouvertureTotal = "FraisDeCouvertureTotal";
            public const string ImpotPayableAuRachat = "ImpotPayableAuRachat";
            public const string ImpotSurInteretDesParticipationsCapitalisees = "ImpotSurInteretDesParticipationsCapitalisees";
            public const string ImpotSurParticipations = "ImpotSurParticipations";
            public const string IndicateurRachatBAL = "IndicateurRachatBAL";
            public const string InteretSurParticipationsCapitalisees = "InteretSurParticipationsCapitalisees";
            public const string MNARPAR = "MNARPAR";
            public const string MNARTotal = "MNARTotal";
            public const string MontantAssuranceEPITotal = "MontantAssuranceEPITotal";
            public const string MontantAssuranceMGLieeTotal = "MontantAssuranceMGLieeTotal";
            public const string MontantAssuranceOSTotal = "MontantAssuranceOSTotal";
            public const string MontantAssuranceVieGarantiTotal = "MontantAssuranceVieGarantiTotal";
            public const string MontantAssuranceVieTotal = "MontantAssuranceVieTotal";
            public const string MontantGAVTotal = "MontantGAVTotal";
            public const string NouveauDepot = "NouveauDepot";
            public const string ParticipationsAnnuelles = "ParticipationsAnnuelles";
            public const string ParticipationsCapitalisees = "ParticipationsCapitalisees";
            public const string ParticipationsVerseesEnEspece = "ParticipationsVerseesEnEspece";
            public const string PartieImposableAuRachat = "PartieImposableAuRachat";
            public const string PartieImposableDesParticipations = "PartieImposableDesParticipations";
            /// <summary>
            /// Percentage shares of the shareholder and Cie disbursements. They relate to
            /// DebourseActionnaireTotal and DebourseCieTotal.
            /// </summary>
            public const string PctDebourseActionnaire = "PctDebourseActionnaire";
            public const string PctDebourseCie = "PctDebourseCie";
            public const string PrimeACTotale = "PrimeACTotale";
            public const string PrimeAETotale = "PrimeAETotale";
            public const string PrimeAnnuelleTotale = "PrimeAnnuelleTotale";
            public const string PrimeAnnuelleTotaleAvenant = "PrimeAnnuelleTotaleAvenant";
            public const string PrimeAnnuelleTotaleBaseSante = "PrimeAnnuelleTotaleBaseSante";
            public const string PrimeAnnuelleVerseePAR = "PrimeAnnuelleVerseePAR";
            public const string PrimeAssuranceVieTotale = "PrimeAssuranceVieTotale";
            public const string PrimeBaseMGTotale = "PrimeBaseMGTotale";

            /// <summary>
            /// Yearly running total of PrimeCumulative.
            /// </summary>
            public const string PrimeCumulativeCumulAnnuel = "PrimeCumulativeCumulAnnuel";

            public const string PrimeCumulativeTotale = "PrimeCumulativeTotale";

            /// <summary>
            /// PAR and total forms of PrimeDeBasePourCBR, with their cumulative keys.
            /// </summary>
            public const string PrimeDeBasePourCBRCumulativePAR = "PrimeDeBasePourCBRCumulativePAR";
            public const string PrimeDeBasePourCBRCumulativeTotale = "PrimeDeBasePourCBRCumulativeTotale";
            public const string PrimeDeBasePourCBRPAR = "PrimeDeBasePourCBRPAR";
            public const string PrimeDeBasePourCBRTotale = "PrimeDeBasePourCBRTotale";
            public const string PrimeEPITotale = "PrimeEPITotale";
            public const string PrimeFRETotale = "PrimeFRETotale";
            public const string PrimeFRTotale = "PrimeFRTotale";
            public const string PrimeGAETotale = "PrimeGAETotale";
            public const string PrimeGATotale = "PrimeGATotale";
            public const string PrimeGAVTotale = "PrimeGAVTotale";
            /// <summary>
            /// GC has no per-coverage modal key among the component columns above. It appears only
            /// here and in PrimeModaleGCCumulAnnuel.
            /// </summary>
            public const string PrimeGCTotale = "PrimeGCTotale";
            public const string PrimeGMGETotale = "PrimeGMGETotale";
            public const string PrimeGRPDTotale = "PrimeGRPDTotale";
            public const string PrimeGRPTotale = "PrimeGRPTotale";
            public const string PrimeMensuelleTotale = "PrimeMensuelleTotale";
            public const string PrimeMensuelleTotaleAvenant = "PrimeMensuelleTotaleAvenant";
            public const string PrimeMensuelleTotaleBaseSante = "PrimeMensuelleTotaleBaseSante";
            public const string PrimeMMATotale = "PrimeMMATotale";
            public const string PrimeModaleACCumulAnnuel = "PrimeModaleACCumulAnnuel";
            public const string PrimeModaleAECumulAnnuel = "PrimeModaleAECumulAnnuel";
            public const string PrimeModaleAssuranceVieCumulAnnuel = "PrimeModaleAssuranceVieCumulAnnuel";
            public const string PrimeModaleBaseMGCumulAnnuel = "PrimeModaleBaseMGCumulAnnuel";
            public const string PrimeModaleCumulAnnuel = "PrimeModaleCumulAnnuel";
            public const string PrimeModaleEPICumulAnnuel = "PrimeModaleEPICumulAnnuel";
            public const string PrimeModaleFRCumulAnnuel = "PrimeModaleFRCumulAnnuel";
            public const string PrimeModaleFRECumulAnnuel = "PrimeModaleFRECumulAnnuel";
            public const string PrimeModaleGACumulAnnuel = "PrimeModaleGACumulAnnuel";
            public const string PrimeModaleGAECumulAnnuel = "PrimeModaleGAECumulAnnuel";
            public const string PrimeModaleGAVCumulAnnuel = "PrimeModaleGAVCumulAnnuel";
            public const string PrimeModaleGCCumulAnnuel = "PrimeModaleGCCumulAnnuel";
            public const string PrimeModaleGMGECumulAnnuel = "PrimeModaleGMGECumulAnnuel";
            public const string PrimeModaleGRPCumulAnnuel = "PrimeModaleGRPCumulAnnuel";
            public const string PrimeModaleGRPDCumulAnnuel = "PrimeModaleGRPDCumulAnnuel";
            public const string PrimeModaleMMACumulAnnuel = "PrimeModaleMMACumulAnnuel";
            public const string PrimeModaleMUCumulAnnuel = "PrimeModaleMUCumulAnnuel";
            public const string PrimeModaleOACumulAnnuel = "PrimeModaleOACumulAnnuel";
            public const string PrimeModaleOSCumulAnnuel = "PrimeModaleOSCumulAnnuel";
            public const string PrimeModaleSansRabaisCumulAnnuel = "PrimeModaleSansRabaisCumulAnnuel";
            public const string PrimeMUTotale = "PrimeMUTotale";
            public const string PrimeOATotale = "PrimeOATotale";
            public const string PrimeOSTotale = "PrimeOSTotale";
            public const string PrimeOuvrantDroitAuxParticipations = "PrimeOuvrantDroitAuxParticipations";
            public const string PrimePayableClient = "PrimePayableClient";
            public const string PrimePayableClientCumulative = "PrimePayableClientCumulative";
            /// <summary>
            /// Premium paid out of participations. The split is by source: BAL deposit, reduction,
            /// and total.
            /// </summary>
            public const string PrimePayeeParParticipationsArgentBALT1Depot = "PrimePayeeParParticipationsArgentBALT1Depot";
            public const string PrimePayeeParParticipationsReduction = "PrimePayeeParParticipationsReduction";
            public const string PrimePayeeParParticipationsTotale = "PrimePayeeParParticipationsTotale";
            public const string PrimeTotale = "PrimeTotale";
            public const string PrimeTotaleSansRabais = "PrimeTotaleSansRabais";
            public const string ProblemeEclipse = "ProblemeEclipse";
            public const string RabaisCumulatifCumulAnnuel = "RabaisCumulatifCumulAnnuel";
            public const string RabaisFraisModalCumulAnnuel = "RabaisFraisModalCumulAnnuel";
            public const string RabaisFraisModalTotal = "RabaisFraisModalTotal";
            public const string RabaisModalCumulAnnuel = "RabaisModalCumulAnnuel";
            /// <summary>
            /// Modal discount running total over ten years. It is kept apart from
            /// RabaisModalCumulAnnuel.
            /// </summary>
            public const string RabaisModalCumulAnnuelDixAns = "RabaisModalCumulAnnuelDixAns";
            public const string RabaisModalTotal = "RabaisModalTotal";
            public const string RemboursementDesPrimesAuDecesTotal = "RemboursementDesPrimesAuDecesTotal";
            public const string RemboursementDesPrimesTotal = "RemboursementDesPrimesTotal";
            /// <summary>
            /// This key breaks the alphabetical order of its neighbours. Look it up by name, not by
            /// position.
            /// </summary>
            public const string PourcentagePrestationSanteTotal = "PourcentagePrestationSanteTotal";
            public const string RenteMensuelleAutonomieTotale = "RenteMensuelleAutonomieTotale";
            public const string ReserveBAL = "ReserveBAL";
            public const string ReserveT1 = "ReserveT1";
            public const string ReserveTheoriqueTotale = "ReserveTheoriqueTotale";
            public const string ReserveTheoriqueTotalePAR = "ReserveTheoriqueTotalePAR";
            public const string SurprimeAnnuelleTotale = "SurprimeAnnuelleTotale";
            public const string SurprimePermCumulAnnuel = "SurprimePermCumulAnnuel";
            public const string SurprimePermTotale = "SurprimePermTotale";
            public const string SurprimeTempCumulAnnuel = "SurprimeTempCumulAnnuel";
            public const string SurprimeTempTotale = "SurprimeTempTotale";
            public const string SurprimeTotale = "SurprimeTotale";
            public const string SurprimeTotaleCumulAnnuel = "SurprimeTotaleCumulAnnuel";
            public const string SurprimeTotalePAR = "SurprimeTotalePAR";
            /// <summary>
            /// The bare T1 key. The other keys use T1 only as a suffix.
            /// </summary>
            public const string T1 = "T1";
            public const string TauxImposition = "TauxImposition";
            /// <summary>
            /// Rates at death and on surrender, each with a PAR form.
            /// </summary>
            public const string TriAuDeces = "TriAuDeces";
            public const string TriAuDecesPAR = "TriAuDecesPAR";
            public const string TriAuRachat = "TriAuRachat";
            public const string TriAuRachatPAR = "TriAuRachatPAR";
            public const string ValeurRachatBAL = "ValeurRachatBAL";
            public const string ValeurRachatGarantieTotale = "ValeurRachatGarantieTotale";
            public const string ValeurRachatParticipationsCapitalisees = "ValeurRachatParticipationsCapitalisees";
            public const string ValeurRachatTotale = "ValeurRachatTotale";
            public const string ValeurRachatTotaleApresImpot = "ValeurRachatTotaleApresImpot";
            public const string ValeurRachatTotaleEnPctPrimeCumulative = "ValeurRachatTotaleEnPctPrimeCumulative";

            /// <summary>
            /// T1 rate vectors for BAL and for the BAL surrender value.
            /// </summary>
            public const string VecteurTauxT1BAL = "VecteurTauxT1BAL";
            public const string VecteurTauxT1ValeurRachatBAL = "VecteurTauxT1ValeurRachatBAL";

            /// <summary>
            /// Policy totals. CommissionTotale is the total across components, and
            /// CommissionTotaleCouverture above is the total per component.
            /// </summary>
            public const string CommissionTotale = "CommissionTotale";
            public const string PrimeModaleTotaleAss = "PrimeModaleTotaleAss";
            public const string PrimeAnnuelleTotaleAss = "PrimeAnnuelleTotaleAss";
        }
    }

}
