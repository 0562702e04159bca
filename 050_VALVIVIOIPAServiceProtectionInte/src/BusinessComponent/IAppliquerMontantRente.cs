/*
 * Declares asynchronous operations that load a policy's coverages through a supplied database
 * context and then adjust them, such as trimming protections and changing rente amounts and
 * waiting periods. It also declares a synchronous lookup that returns three named string settings,
 * chosen by product family and a nullable employment-insurance flag.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Types.Enums;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent
{
    public interface IAppliquerMontantRente
    {
        Task<IEnumerable<IPACoverageEx>> ObtenirCouvertures(int policeId, FendeVan.Clients.Quanedor.Core.Models.DatabaseContext.IIPAFendeVanDbContext contexteBD);
        Task GererPresencePPPH(IEnumerable<IPACoverageEx> couvertures);
        Task SupprimerProtectionsSaufPremiere(IEnumerable<IPACoverageEx> couvertures);
        (string BasedOn, string CriticalIllnessPeriod, string CriticalIllnessPeriodForHospital) ObtenirInfosSelonCouvertAssuranceEmploi(PolicyProductType famille, bool? couvertAssuranceEmploi);

        Task ModifierMontantRente(IPACoverageEx protection, int renteMax);
        Task ModifierPeriodeAttente(IPACoverageEx protection, string periodeAttente);
    }
}
