namespace FendeVan.Core.Models.ACORD2.Extensions
{
    using Common;

    /// <summary>
    /// Class <see cref="EconomicScenarioTypeItem"/> represents  <see cref="AttributeValueItem"/>.
    /// List providing the choices of economic scenarios.
    /// </summary>
    public class EconomicScenarioTypeItem : AttributeValueItem
    {
    }
}
