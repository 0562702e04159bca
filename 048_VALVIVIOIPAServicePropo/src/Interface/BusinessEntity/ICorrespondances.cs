namespace VALVIVIO.IPA.Service.Propo.Interface.BusinessEntity
{
    /// <summary>
    /// Correspondance entre un assuré et sa partie DSign.
    /// </summary>
    public interface ICorrespondances
    {
        string assureId { get; set; }

        string partyId { get; set; }

        bool IndicateurAssure { get; set; }

        bool IndicateurEnfant { get; set; }
    }
}
