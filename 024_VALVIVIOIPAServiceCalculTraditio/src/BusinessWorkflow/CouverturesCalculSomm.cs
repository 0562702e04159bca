/*
 * Implementation whose ICouvertures.CalculerProjections call, made through that interface, runs
 * the summary calculation instead.
 */
namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow
{
    using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;

    public class CouverturesCalculSomm : Couvertures, ICouvertures
    {
        void VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessWorkflow.ICouvertures.CalculerProjections()
        {
            this.CalculerSommaire();
        }
    }
}
