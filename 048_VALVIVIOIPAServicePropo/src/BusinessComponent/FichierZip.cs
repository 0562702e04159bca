/*
 * Builds a file name for a policy from its primary insured's names, a localized case name and the
 * current time. GenererNomFichierXml loads the policy's first coverage with its insureds,
 * participants and policy. It then resolves the case name through the resource tool, using a key
 * built from the product code, and passes the parts to GenererNomFichierBase for formatting.
 */
using VALVIVIO.IPA.Service.Propo.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Core.Models.Tools;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using System;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Clients.Quanedor.Core.Models;

namespace VALVIVIO.IPA.Service.Propo.BusinessComponent
{
    public class FichierZip : IFichierZip
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        private readonly IResourceTool _ressourceTool;

        public FichierZip(IFendeVanDbContextFactory dbContextFactory, IResourceTool ressourceTool)
        {
            _dbContextFactory = dbContextFactory;
            _ressourceTool = ressourceTool;
        }

        public async Task<string> GenererNomFichierXml(int policeId, CultureInfo currentCulture)
        {
            var nomFichier = string.Empty;

            using (IPAFendeVanDbContext contexteBD = (IPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.FendeVan))
            {
                // With proxies and lazy loading off, only the navigation properties named in the
                // Include calls are filled, so both participant and policy must be included here
                // to be readable below.
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                var protectionsEF = await contexteBD.IPACoverageEx.AsNoTracking()
                    .Include(c => c.InsuredCoverages.Select(ic => ic.Insured).Select(i => i.Participant))
                    .Include(c => c.Policy)
                    .Where(c => c.PolicyId == policeId && c.CoverageType == CoverageType.Coverage)
                    .OrderBy(c => c.CoverageId)
                    .FirstOrDefaultAsync();

                // Takes the participant of the first insured marked Primary; the as cast yields
                // null if that participant is not an IPAParticipantEx.
                var participant = protectionsEF.InsuredCoverages
                    .Where(x => x.InsuredType == InsuredType.Primary)
                    .FirstOrDefault().Insured.Participant as IPAParticipantEx;

                var nomCas = _ressourceTool.GetStringByCulture(string.Format("policy.platform.value.{0}.dsignp", protectionsEF.Policy.PolicyProductCode), currentCulture, null);

                nomFichier = GenererNomFichierBase(participant, nomCas, DateTimeIPA.Now);
            }

            return nomFichier;
        }

        private string GenererNomFichierBase(IPAParticipantEx participant, string nomCas, DateTime dateActuel)
        {
            // Example: last name A, first name B and case name C give A_B_C_ followed by 14 digits
            // running from year to second, with hours in 24-hour form.
            return $"{participant.LastName}_{participant.FirstName}_{nomCas}_{dateActuel.ToString("yyyyMMddHHmmss")}";
        }
    }
}
