/*
 * String keys that name report sections and the flags that show or hide them. They are const, so
 * each value is compiled into every caller, and callers must be rebuilt when a value changes. A
 * value is matched as exact text, and changing one changes which entry is looked up.
 */
namespace FendeVan.Clients.Quanedor.Core.Models.Constantes
{
    public class ReportOptions
    {
        public const string CoverPage = "CoverPage";
        public const string CoverageSummary = "CoverageSummary";
        public const string CoverageDetails = "CoverageDetails";
        public const string DefMaladiesGraves = "DefMaladiesGraves";
        public const string ProjectionsFinancieres = "ProjectionsFinancieres";
        /// <summary>
        /// The Duree keys are separate options with no matching show key. Their text repeats the
        /// member name exactly.
        /// </summary>
        public const string DureeToutes = "DureeToutes";
        public const string Duree10et5 = "Duree10et5";
        public const string Duree5et5 = "Duree5et5";
        public const string Duree5et10 = "Duree5et10";
        public const string Duree10et10 = "Duree10et10";
        public const string ProjectionsGlobales = "ProjectionsGlobales";
        public const string DonneesFiscales = "DonneesFiscales";
        public const string ScenarioEvolution = "ScenarioEvolution";
        public const string ProjectionProtection = "ProjectionProtection";
        public const string ProjectionPersonnalisee = "ProjectionPersonnalisee";
        public const string AvisDivulgation = "AvisDivulgation";
        public const string RequisSiegeSocial = "RequisSiegeSocial";
        public const string DeclarationSignature = "DeclarationSignature";
        public const string Glossaire = "Glossaire";
        public const string NoteSommaireProtection = "NoteSommaireProtection";
        public const string NoteRequisSiegeSocial = "NoteRequisSiegeSocial";
        public const string CommissionCarriere = "CommissionCarriere";
        public const string CommissionAcceleree = "CommissionAcceleree";
        public const string CommissionBoni = "CommissionBoni";
        /// <summary>
        /// The show keys begin with a lowercase "show", so they never equal a section key, and an
        /// exact match keeps "CoverPage" and "showCoverPage" apart. Not every section has a show
        /// key: DefMaladiesGraves, the Duree, Note and Commission keys have none.
        /// </summary>
        public const string ShowIllustrationNumber = "showIllustrationNumber";
        public const string ShowCoverPage = "showCoverPage";
        public const string ShowCoverageSummary = "showCoverageSummary";
        public const string ShowCoverageDetails = "showCoverageDetails";
        public const string ShowProjectionsFinancieres = "showProjectionsFinancieres";
        public const string ShowProjectionsGlobales = "showProjectionsGlobales";
        public const string ShowDonneesFiscales = "showDonneesFiscales";
        /// <summary>
        /// This key uses the plural "Scenarios", while the section key is "ScenarioEvolution", so a
        /// show key cannot be built by adding "show" to a section key.
        /// </summary>
        public const string ShowScenariosEvolution = "showScenariosEvolution";
        public const string ShowProjectionProtection = "showProjectionProtection";
        public const string ShowProjectionPersonnalisee = "showProjectionPersonnalisee";
        public const string ShowAvisDivulgation = "showAvisDivulgation";
        public const string ShowRequisSiegeSocial = "showRequisSiegeSocial";
        public const string ShowDeclarationSignature = "showDeclarationSignature";
        public const string ShowGlossaire = "showGlossaire";
        /// <summary>
        /// This key starts with an uppercase letter and has no "show" prefix, unlike the flags
        /// above.
        /// </summary>
        public const string IncludeReportNotes = "IncludeReportNotes";

    }
}
