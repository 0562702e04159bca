/*
 * Declares one parameterless Update method on an interface internal to its assembly.
 */
namespace FendeVan.Clients.Quanedor.Core.Interfaces
{
    interface IRecherche
    {
        void Update();
    }
}
