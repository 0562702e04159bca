/*
 * Declares an assembly-internal contract with a single parameterless Update operation.
 */
namespace FendeVan.Clients.Quanedor.Core.Interfaces
{
    internal interface IRecherche
    {
        void Update();
    }
}
