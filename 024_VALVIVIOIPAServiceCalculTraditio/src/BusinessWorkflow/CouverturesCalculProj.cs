/*
 * Implementation whose ICouvertures.CalculerSommaire call, made through that interface, runs the
 * full projection calculation instead.
 */
namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow
{
    using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;

    public class CouverturesCalculProj : Couvertures, ICouvertures
    {
        void VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessWorkflow.ICouvertures.CalculerSommaire()
        {
            this.CalculerProjections();
        }
    }
}
