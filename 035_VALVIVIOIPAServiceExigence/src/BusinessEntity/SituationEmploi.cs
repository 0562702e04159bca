namespace VALVIVIO.IPA.Service.Exigence.BusinessEntity
{
    /// <summary>
    /// Valeurs des situations d'emploi des renseignements professionnels (drapeaux 1, 2, 4, ... additionnés)
    /// </summary>
    public static class SituationEmploi
    {
        /// <summary>
        /// Aucune situation d'emploi (le libellé "situation.emploi.0", la seule valeur qui n'est pas un drapeau)
        /// </summary>
        public const int Aucune = 0;
    }
}
