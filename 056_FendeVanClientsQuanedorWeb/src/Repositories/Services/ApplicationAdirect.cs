namespace FendeVan.Clients.Quanedor.Web.Repositories.Services
{
    /// <summary>
    /// Fonctionnalités (DSIGN_...) de l'application que les profils d'utilisateur accordent; le
    /// nom de chaque membre est le code de la fonctionnalité.
    /// </summary>
    public enum ApplicationAdirect
    {
        DSIGN_IACCCOORD,
        DSIGN_IACCESSITE,
        DSIGN_IACCILLUSTRRESEAU,
        DSIGN_IACCILLUSTRTOUSRES,
        DSIGN_IACCMODELOCAL,
        DSIGN_IAJOUTILLUSTR,
        DSIGN_ICHANGRESEAU,
        DSIGN_IGERERENVIG,
        DSIGN_IMODIFILLUSTR,
        DSIGN_IOUTREGLANTIDAT,
        DSIGN_IPERMCOTSPEC,
        DSIGN_IREATRIBILLUSTR,
        DSIGN_IREATRIBILLUSTRRES,
        DSIGN_IREATRIBILLUSTRSS,
        DSIGN_IRECHILLUSTR,
        DSIGN_IRENOMMILLUSTR,
        DSIGN_ISAUVILLUSTR,
        DSIGN_ISAUVPROP,
        DSIGN_IStartEApp,
        DSIGN_ISTATISTIQUES,
        DSIGN_ISUPPRILLUSTR,
        DSIGN_ISUPPTI
    }
}
