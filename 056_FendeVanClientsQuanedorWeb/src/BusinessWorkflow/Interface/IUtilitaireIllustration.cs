/*
 * Reads and sets the EstObsolete flag of a policy, both synchronously.
 */
namespace FendeVan.Clients.Quanedor.Web.BusinessWorkflow.Interface
{
    public interface IUtilitaireIllustration
    {
        bool ObtenirEstObsolete(int policeId);
        void ModifierEstObsolete(int policeId, bool estObsolete);
    }
}
