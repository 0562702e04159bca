/*
 * Declares checks and toggles of an obsolete state, each keyed by an integer policeId.
 */
namespace FendeVan.Clients.Quanedor.Core.Interfaces
{
    public interface IOutilsEstObsolete
    {
        bool EstObsolete(int policeId);

        bool PlateformeEstObsolete(int policeId);

        void RendreNonObsolete(int policeId);

        void RendreObsolete(int policeId);
    }
}
