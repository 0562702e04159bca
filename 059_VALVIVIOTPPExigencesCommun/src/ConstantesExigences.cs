/*
 * Gathers the names and enumerations shared by requirement processing: a source system name, an
 * XML rules file name, its section names including a checksum section and value name, and enums
 * for categories, error codes and value domains.
 */
namespace VALVIVIO.TPP.Exigences.Commun
{
    public class ConstantesExigences
    {
        public const string NomSystemeSourceInd = "Individuel";
        public const string NomFichierReglesXml = "regles.xml";
        /// <summary>
        /// Each section name mirrors one Obtenir method of IDeterminerExigencesAccesDonnees, so
        /// renaming a section means matching it there.
        /// </summary>
        public const string NomBorneRuleExpressions = "RuleExpressions";
        public const string NomBorneAgeAndAmountView = "AgeAndAmountView";
        public const string NomBorneTableCodes = "TableCodes";
        public const string NomBorneExigencesSelection = "ExigencesSelection";
        public const string NomBorneRelationExigence = "RelationExigence";
        public const string NomBorneChecksum = "Checksum";
        public const string NomValeurChecksum = "Valeur";

        public enum CategoriesAMapper
        {
            Type_Preneur,
            Ind_Preneur,
            Ind_Taux_Pref,
            Type_Demande,
            Plan_Code,
            Couverture_Code,
            Chart_Name
        }

        public enum CategoriesNonAMapper
        {
            Systeme_Appelant,
            Ligne_Affaire,
            Reseau_Distrib,
            Age_Assure,
            Mnt_Couverture_Vie,
            Mnt_Couverture_CI
        }

        /// <summary>
        /// ErreurGenerale is fixed at 17600, and each later member takes the next integer, so
        /// ParamAbsent is 17601 and ExigenceAbsenteListe is 17613; inserting or reordering members
        /// renumbers every code after it.
        /// </summary>
        public enum CodesErreur
        {
            ErreurGenerale = 17600,

            ParamAbsent,
            FichierXmlAbsent,
            AucunAssure,
            ValeurXPertIntrouvable,
            AucunCouverture,
            ChartNmAbsentXPert,
            ValeurNonDansDomaine,
            TestChecksumEchoue,
            ErreurFichierXml,
            AucuneExigences,
            CaseTypCdAbsentXPert,
            ProdCdAbsentXPert,
            ExigenceAbsenteListe

        }

        public enum DomaineIndTauxPref
        {
            O,
            N
        }

        public enum DomaineLigneAffaire
        {
            CA,
            CL,
            AP,
            IN
        }

        public enum DomainePreneur
        {
            E,
            P
        }

        public enum DomaineTypeDemande
        {
            NA,
            MM
        }

        /// <summary>
        /// Values that identify classes implementing IDeterminerExigencesAccesDonnees, with the
        /// default numbering from 0.
        /// </summary>
        public enum IdClassesIDeterminerExigenceAccesDonnees
        {
            AccesDonnees,
            LectXML
        }
    }
}
