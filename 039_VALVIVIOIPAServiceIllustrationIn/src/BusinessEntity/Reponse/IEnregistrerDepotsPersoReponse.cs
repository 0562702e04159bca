namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse
{
    /// <summary>
    /// Result of IEpargne.EnregistrerDepotsPersonnalises: one flag and a decimal initial deposit
    /// amount.
    /// </summary>
    public interface IEnregistrerDepotsPersoReponse
    {
        bool IndicateurDepotPerso { get; set; }

        decimal MontantDepotInitial { get; set; }
    }
}
