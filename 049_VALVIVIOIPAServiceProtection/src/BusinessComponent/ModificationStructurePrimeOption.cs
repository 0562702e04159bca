/*
 * Brings the option coverages under a protection into line with the options that the option
 * service reports for it once the protection's current state is saved. Each option's protection
 * code is read through the product guarantee service. If that code maps to an applicable product
 * code, the option takes that product code; otherwise the option is set aside. Set-aside options
 * are removed after the loop: at most one FAM_ACCI_I option goes through the endorsement workflow,
 * and the others go through the option service.
 */
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Workflows.CovOptions.Queries;
using FendeVan.Core.Models.Constants;
using Ninject;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IAvenant = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IAvenant;
using IOption = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IOption;

namespace VALVIVIO.IPA.Service.Protection.BusinessComponent
{
    public class ModificationStructurePrimeOption : IModificationStructurePrimeOption
    {
        private readonly IOption _serviceOption;
        private readonly IProduitGarantie _serviceProduitGarantie;
        private readonly IKernel _kernel;
        /// <summary>
        /// Read only through _avenant, which fills it from the kernel on first use; a value set
        /// here beforehand is used instead.
        /// </summary>
        public IAvenant __avenant;

        public ModificationStructurePrimeOption(
            IOption serviceOption,
            IProduitGarantie serviceProduitGarantie,
            IKernel kernel)
        {
            _serviceOption = serviceOption;
            _serviceProduitGarantie = serviceProduitGarantie;
            _kernel = kernel;
        }

        /// <summary>
        /// Resolved on first use, so the kernel is consulted only when a FAM_ACCI_I option must be
        /// removed.
        /// </summary>
        private IAvenant _avenant => __avenant ?? (__avenant = _kernel.Get<IAvenant>());

        public async Task ModifierOption(IPACoverageEx protection,
            string famille,
            bool estPremiereProtection,
            IIPAFendeVanDbContext contexteBD)
        {
            // Sauvegarde de l'etat de la protection pour la requete d'options.
            await contexteBD.SaveChangesAsync();

            // The query runs by CoverageId against the saved state, which is why the save above
            // must come first.
            var reponseObtenirOptions = (await _serviceOption.ObtenirOptions(
                    new ObtenirOptionsRequete
                    {
                        ProtectionId = protection.CoverageId
                    }))
                .Donnees;

            // Maps each applicable option's protection code to its product code; ToDictionary
            // throws if two applicable options share a protection code.
            var productCodeParCodeProtection = reponseObtenirOptions.OptionsApplicables.ToDictionary(
                x => ((IPACovOptionOLifEExtension)(dynamic)x.OLifEExtension).IPAGarantieComp.IPACodeProtection,
                x => x.ProductCode);

            // Only product codes flagged IsApplicable count; a mapped code missing here still
            // leads to deletion.
            var productCodesDisponibles = new HashSet<CoverageProductCode>(reponseObtenirOptions.Options
                .Where(x => x.IsApplicable)
                .Select(x => x.ProductCode));

            var optionsASupprimer = new List<int>();

            // Holds only the first FAM_ACCI_I option met, and only when estPremiereProtection is
            // true.
            int? idOptionGRP = null;

            foreach (IPACoverageEx option in protection.ChildCoverages
                .Where(x => x.CoverageType == CoverageType.Option)
            )
            {
                // The option's current product code, read with the policy's product code and the
                // special-quotation flag, gives its protection code. For example, current code X
                // gives protection code P; if P maps to Y and Y is applicable, the option becomes
                // Y.
                var codeProtection = ((dynamic)_serviceProduitGarantie.ObtenirGarantie(protection.Policy.PolicyProductCode, option.ProductCode, protection.EstCotationSpeciale).Donnees.OLifEExtension
                    ).IPAGarantieComp.IPACodeProtection;

                var doitEtreSupprime = !productCodeParCodeProtection.ContainsKey(codeProtection);

                if (!doitEtreSupprime)
                {
                    var nouveauProductCode = productCodeParCodeProtection[codeProtection];

                    if (productCodesDisponibles.Contains(nouveauProductCode))
                    {
                        option.ProductCode = nouveauProductCode;

                        // Saved after each change rather than once at the end.
                        await contexteBD.SaveChangesAsync();
                    }
                    else
                    {
                        doitEtreSupprime = true;
                    }
                }

                if (doitEtreSupprime)
                {
                    // FAM_ACCI_I options are never queued for the option service; when this is not
                    // the first protection, they are kept unchanged.
                    if ((int)option.ProductCode == (int)CoverageProductCode.FAM_ACCI_I)
                    {
                        if (estPremiereProtection && !idOptionGRP.HasValue)
                        {
                            idOptionGRP = option.CoverageId;
                        }
                    }
                    else
                    {
                        optionsASupprimer.Add(option.CoverageId);
                    }
                }
            }

            // Removals start only after every option has been examined, with the endorsement first
            // and then each queued option, one awaited call at a time.
            if (idOptionGRP.HasValue)
            {
                await _avenant.SupprimerAvenant(
                    new SupprimerAvenantRequete
                    {
                        CoverageId = idOptionGRP.Value
                    }
                );
            }

            foreach (var optionId in optionsASupprimer)
            {
                await _serviceOption.SupprimerOption(
                    new SupprimerOptionRequete
                    {
                        ProtectionId = optionId
                    }
                );
            }
        }
    }
}
