/*
 * Declares two yes-or-no checks on a protection, one taking an IPACoverageEx and the other a
 * Coverage.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Clients.Quanedor.Core.Engines.Validation.Helpers
{
    public interface IOffrePreferentielleHelper
    {
        bool EstAdmissible(IPACoverageEx protection);
        bool EstDisponibleAvecSurprime(Coverage protection);
    }
}
