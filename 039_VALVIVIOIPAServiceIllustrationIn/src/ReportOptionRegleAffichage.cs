namespace VALVIVIO.IPA.Service.Illustration.Interface
{
    /// <summary>
    /// Règle d'affichage d'une option de rapport (IPAReportOptionEx.RegleAffichage); les valeurs sont
    /// celles des constantes RegleAffichage de OptionRapport.
    /// </summary>
    public enum ReportOptionRegleAffichage
    {
        Defaut = 1,
        MaladieGrave = 3,
        ProjectionGlobale = 4,
        ProjectionParProtection = 5,
        DonneesFiscales = 6
    }
}
