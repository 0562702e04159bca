/*
 * Changes a protection's indemnity period and keeps its PPPH riders in step through the injected
 * option service. When the period becomes "2", the protection's existing PPPH riders are removed.
 * When the protection has none, a rider copied from one elsewhere in the policy is added, plus a
 * matching sub-option if the policy holds one. The result always reports success unless a call
 * throws.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Core.Constants;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models.Constants;
using System.Linq;
using System.Threading.Tasks;
using CoverageProductCode = FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode;
using CoverageType = FendeVan.Core.Models.Constants.CoverageType;

namespace VALVIVIO.IPA.Service.Protection.BusinessWorkflow
{
    public class PeriodeIndemnisation : IPeriodeIndemnisation
    {
        /// <summary>
        /// Option service that removes and adds child coverages; every rider change goes through
        /// it.
        /// </summary>
        private readonly IOption _serviceOption;
        
        public PeriodeIndemnisation(IOption serviceOption)
        {
            _serviceOption = serviceOption;
        }

        public async Task<ReponseService> Modifier(IPACoverageEx protection, string periodeIndemnisation)
        {
            protection.PeriodeIndemnisation = periodeIndemnisation;
            // Lazy query over ChildCoverages, so each Any() and the loop below re-evaluate it
            // against the collection at that moment.
            var avenants = protection.ChildCoverages.Where(x => CoverageProductCode.AvenantsPPPH.Contains(x.ProductCode));
            // For any period other than "2", riders already present are left as they are.
            if (avenants.Any() && periodeIndemnisation == "2")
            {
                foreach (var avenant in avenants)
                {
                    await _serviceOption.SupprimerOption(new SupprimerOptionRequete()
                    {
                        ProtectionId = avenant.CoverageId
                    });
                }
            }
            if (!avenants.Any())
            {
                //On cherche si une autre protection PPPH n'a pas ajouté un avenant
                var premierAvenant = (IPACoverageEx)protection.Policy.Coverages.FirstOrDefault(x => x.CoverageId != protection.CoverageId && CoverageProductCode.AvenantsPPPH.Contains(x.ProductCode));
                // The cast above throws if the match isn't an IPACoverageEx, while a null match
                // stays null. Nothing is copied when the new period is "2".
                if (premierAvenant != null && periodeIndemnisation != "2")
                {
                    // The new rider takes its code, type and extension period from the matched
                    // rider and is parented to this protection. First() throws if there are no
                    // insured coverages.
                    var avenantPPPH = (await _serviceOption.AjouterOption(new AjouterOptionRequete()
                    {
                        PoliceId = protection.PolicyId,
                        ProtectionParentId = protection.CoverageId,
                        CodeProduit = premierAvenant.ProductCode,
                        TypeProduit = premierAvenant.CoverageType,
                        AssureId = protection.InsuredCoverages.First().InsuredId,
                        PeriodeProlongation = premierAvenant.PeriodeProlongation
                    })).Donnees;

                    // Searches the whole policy for the sub-option. If one is found, it is
                    // recreated under the new rider with its PermTableRating passed as
                    // SurprimePerm.
                    var avenantGRP = protection.Policy.Coverages.FirstOrDefault(x => x.ProductCode == CoverageProductCode.PPPHAvec2Ans_AvecIndemnitesVariables && x.CoverageType == CoverageType.SousOption);
                    if (avenantGRP != null)
                    {
                        await _serviceOption.AjouterOption(new AjouterOptionRequete()
                        {
                            PoliceId = avenantGRP.PolicyId,
                            ProtectionParentId = avenantPPPH.CoverageId,
                            CodeProduit = FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode.PPPHAvec2Ans_AvecIndemnitesVariables,
                            TypeProduit = CoverageType.SousOption,
                            AssureId = protection.InsuredCoverages.First().InsuredId,
                            PeriodeProlongation = premierAvenant.PeriodeProlongation, 
                            SurprimePerm = avenantGRP.PermTableRating
                        });
                    }
                }
            }
            // Only Donnees of the first AjouterOption is read; the service responses are otherwise
            // not inspected.
            return new ReponseService()
            {
                EstSucces = true
            };
        }

    }
}
