/*
 * Charger takes the input XML; three void methods compute the summary, the projections and the
 * commission.
 */
namespace VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessWorkflow
{    
    public interface ICouvertures
    {
        void Charger(string xml111);

        void CalculerSommaire();

        void CalculerProjections();

        void CalculerCommission();
    }
}
