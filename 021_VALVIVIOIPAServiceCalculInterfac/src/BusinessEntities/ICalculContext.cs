/*
 * Pairs the projection durations with the result Tableau shared by one calculation.
 */
namespace VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities
{
    public interface ICalculContext
    {
        IDureesProjTemp Durees { get; set; }

        Tableau Tableau { get; set; }
    }
}
