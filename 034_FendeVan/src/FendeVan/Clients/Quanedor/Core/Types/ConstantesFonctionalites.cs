/*
 * Maps readable names to feature code strings that all share one prefix. The names cover site and
 * local-mode access, illustration actions, network reassignment and changes, proposals, special
 * quotes and IT support. Callers compare against these constants rather than against literal
 * strings.
 */
namespace FendeVan.Clients.Quanedor.Core.Types
{
    public static partial class Constantes
    {
        public static class Fonctionnalites
        {
            public const string AccesSite = "DSIGN_IACCESSITE";
            public const string AccesModeLocal = "DSIGN_IACCMODELOCAL";
            public const string AccesCoordonnees = "DSIGN_IACCCOORD";
            public const string AjouterIllustration = "DSIGN_IAJOUTILLUSTR";
            public const string GererEnVigueur = "DSIGN_IGERERENVIG";
            public const string RechercherIllustration = "DSIGN_IRECHILLUSTR";

            public const string Statistiques = "DSIGN_ISTATISTIQUES";
            public const string ModifierIllustration = "DSIGN_IMODIFILLUSTR";
            public const string SupprimerIllustration = "DSIGN_ISUPPRILLUSTR";
            /// <summary>
            /// The three reassignment codes differ only by suffix. Each is a separate string, so
            /// equality checks treat them independently.
            /// </summary>
            public const string ReattribuerIllustrationMonReseau = "DSIGN_IREATRIBILLUSTR";
            public const string ReattribuerIllustrationTousReseaux = "DSIGN_IREATRIBILLUSTRRES";
            public const string ReattribuerIllustrationSiegeSocial = "DSIGN_IREATRIBILLUSTRSS";
            public const string SauvegarderIllustration = "DSIGN_ISAUVILLUSTR";
            public const string RenommerIllustration = "DSIGN_IRENOMMILLUSTR";
            public const string SauvegarderProposition = "DSIGN_ISAUVPROP";
            /// <summary>
            /// This value uses mixed casing after its prefix, unlike its siblings. Any
            /// case-sensitive comparison must match it exactly as written.
            /// </summary>
            public const string AccesNouvelleProposition = "DSIGN_IStartEApp";
            public const string OutrepasserRegleAntidatage = "DSIGN_IOUTREGLANTIDAT";
            public const string PermettreCotationSpeciale = "DSIGN_IPERMCOTSPEC";
            public const string AccesIlustrationsUnReseau = "DSIGN_IACCILLUSTRRESEAU";
            public const string AccesIlustrationsTousReseau = "DSIGN_IACCILLUSTRTOUSRES";
            public const string ChangerReseau = "DSIGN_ICHANGRESEAU";
            public const string SupportTi = "DSIGN_ISUPPTI";
        }
    }
}
