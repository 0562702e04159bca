/*
 * Holds the projection end, reached through ICalculContext.Durees.
 */
namespace VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities
{
    public interface IDureesProjTemp
    {
        int FinProjection { set; get; }
    }
}
