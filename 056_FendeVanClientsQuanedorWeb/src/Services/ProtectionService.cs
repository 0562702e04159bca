/*
 * Adapts the web layer's IProtection interface to the protection service back end: each method
 * either forwards its request object unchanged or first builds one from plain ids, then awaits and
 * returns the back-end response as is. The three back-end dependencies are resolved once, in the
 * parameterless constructor, from the Ninject kernel returned by NinjectWebCommon.GetKernel, so
 * that kernel must be configured before any Protection is created. All calls but ModifierAssure go
 * to the workflow object; BEModifier carries the input for ModifierProtection, and
 * RetourProtection is a serializable record of coverage figures.
 */
using System;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core;
using FendeVan.Clients.Quanedor.Core.Models;
using Ninject;
using IProtectionBW = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IProtection;
using IAssureBW = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IAssure;
using IAssureBC = VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IAssure;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Protection.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.BusinessEntity.Requete;
using System.Xml.Serialization;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Commands;


using FendeVan.Clients.Quanedor.Web.App_Start;

namespace   FendeVan.Clients.Quanedor.Web.Services
{
    /// <summary>
    /// Input of ModifierProtection, which copies PoliceId, Protection and Command into the back-end
    /// request; marked Serializable so it can be stored or sent with binary serialization.
    /// </summary>
    [Serializable]
    public class BEModifier
    {
        public int PoliceId { get; set; }
        public int ProtectionId { get; set; }
        public VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Protection Protection { get; set; }
        public UpdateCoverageCommand Command { get; set; }
    }

    /// <summary>
    /// Flat serializable record of one coverage's figures; the nullable ints let "no value" be told
    /// apart from zero.
    /// </summary>
    [Serializable]
    public class RetourProtection
    {
        public decimal MontantProtection { get; set; }
        public int? PremiumOptionDuration { get; set; }
        public int? PremiumOptionToAge { get; set; }
        public bool RenewalProtectionBenefit { get; set; }
        public int? ParentCoverageId { get; set; }
        public int? PermTableRating { get; set; }
        public int PolicyId { get; set; }
        public int? InitialGuaranteedPremiumPeriod { get; set; }
        public bool EarlyCoverageTermination { get; set; }
        public int? CoverageDuration { get; set; }
        public int CoverageId { get; set; }
        public bool IPA_OffrePreferentielle { get; set; }
        public DateTime? IPA_DateTarification { get; set; }
    }


    public class Protection : IProtection
    {
        private readonly IProtectionBW protectionWF;
        private readonly IAssureBW assureBW;
        private readonly IAssureBC assureBC;
        /// <summary>
        /// Each dependency is taken from the kernel here and kept in a readonly field, so an
        /// instance uses the same three objects for its whole life; if a binding is missing,
        /// Ninject throws while this constructor runs, not at the first call.
        /// </summary>
        public Protection()
        {
            var kernel = NinjectWebCommon.GetKernel();
            var protectionWF = kernel.Get<IProtectionBW>();
            this.protectionWF = protectionWF;
            var assureBW = kernel.Get<IAssureBW>();
            this.assureBW = assureBW;
            var assureBC = kernel.Get<IAssureBC>();
            this.assureBC = assureBC;

        }
        /// <summary>
        /// Methods are explicit interface implementations, so callers reach them only through an
        /// IProtection reference, never through a variable typed Protection.
        /// </summary>
        async Task<ReponseService> IProtection.AjouterAssure(IAjouterAssureRequete requete)
        {         
            return await protectionWF.AjouterAssure(requete);            
        }

        async Task<ReponseService<IPACoverageEx>> IProtection.CreerProtection(ICreerProtectionRequete requete)
        {
            return await protectionWF.CreerProtection(requete);
        }

        /// <summary>
        /// Wraps the bare policy id in an ObtenirProtectionsRequete whose only field set is
        /// PoliceId.
        /// </summary>
        async Task<ReponseService<IEnumerable<VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Protection>>> IProtection.ObtenirProtections(int police)
        {
            return await protectionWF.ObtenirProtections(new ObtenirProtectionsRequete { PoliceId = police});
        }

        /// <summary>
        /// Note the argument order, assureId then protectionId; both are ints, so swapping them
        /// compiles and sends the wrong ids.
        /// </summary>
        async Task<ReponseService> IProtection.SupprimerAssure(int assureId, int protectionId)
        {
            var marequete = new SupprimerAssureRequete();

            marequete.ProtectionId = protectionId;
            marequete.AssureId = assureId;

            return await protectionWF.SupprimerAssure(marequete);
        }

        async Task<ReponseService> IProtection.SupprimerProtection(SupprimerProtectionRequete requete)
        {
            return await protectionWF.SupprimerProtection(requete);
        }

        /// <summary>
        /// AssureId is taken from the assureId parameter, not from assure.Id. The call goes to the
        /// business component assureBC, not to the workflow like the other methods.
        /// </summary>
        async Task<ReponseService> IProtection.ModifierAssure(int policeId, int protectionId, int assureId, VALVIVIO.IPA.Service.Protection.BusinessEntity.Assure assure)
        {
            var requete = new ModifierAssureRequete()
            {
                Assure = assure,
                AssureId = assureId,
                PoliceId = policeId,
                ProtectionId = protectionId,
            };
            
            return await assureBC.ModifierAssure(requete);
        }

        async Task<ReponseService<IEnumerable<IAssure>>> IProtection.ObtenirAssures(IObtenirAssuresRequete requete)
        {
            return await protectionWF.ObtenirAssures(requete);
        }

        async Task<ReponseService> IProtection.RemplacerAssure(int policeId, int protectionId, int assureRetireId, int assureAjouteId)
        {
            // The two insured ids go to AssureRetireId and AssureAjouteId in that order; as all
            // four arguments are ints, a caller that swaps them is not caught by the compiler.
            var requete = new VALVIVIO.IPA.Service.Protection.BusinessEntity.Requete.RemplacerAssureRequete();
            requete.AssureAjouteId = assureAjouteId;
            requete.AssureRetireId = assureRetireId;
            requete.PoliceId = policeId;
            requete.ProtectionId = protectionId;

            return await protectionWF.RemplacerAssure(requete);
        }

        async Task<ReponseService> IProtection.ModifierProtection(BEModifier requete)
        {

            // Maps BEModifier onto the back-end request: PoliceId, Command and Protection are
            // copied, and the caller's Protection object and command are passed by reference
            // rather than cloned.
            VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.ModifierProtectionRequete requeteModfier = new VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.ModifierProtectionRequete();
            requeteModfier.Protection = requete.Protection;
            requeteModfier.PoliceId = requete.PoliceId;
            requeteModfier.Command = requete.Command;
            requeteModfier.Protection = requete.Protection;

            return await protectionWF.ModifierProtection(requeteModfier);
        }



    }

}
