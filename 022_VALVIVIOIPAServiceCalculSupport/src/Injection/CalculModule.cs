/*
 * Registers with Ninject the implementations for the enhanced supplement rate chain and the
 * maximum rent chain: service, workflow, business component, assemblers and access layer. Every
 * binding is a singleton. A single instance is therefore shared by all requests, including the
 * rent workflow's cached tranche tables. The aliases at the top separate interfaces that share a
 * name across namespaces. Going by the bindings, the alias IMontantRenteMaximumBd is the
 * access-layer assembler interface, and IMontantRenteMaximumAccesLayer is the database class.
 */
using VALVIVIO.IPA.Service.Calcul.Support.AccessLayer.DataAccess;
using VALVIVIO.IPA.Service.Calcul.Support.AccessLayer.Assembleurs;
using VALVIVIO.IPA.Service.Calcul.Support.Assemblers;
using VALVIVIO.IPA.Service.Calcul.Support.BusinessComponents;
using VALVIVIO.IPA.Service.Calcul.Support.BusinessWorkflows;
using VALVIVIO.IPA.Service.Calcul.Support.Services;
using Ninject.Modules;
using IMontantRenteMaximum = VALVIVIO.IPA.Service.Calcul.Interfaces.Support.Services.IMontantRenteMaximum;
using IMontantRenteMaximumAssembler = VALVIVIO.IPA.Service.Calcul.Support.Assemblers.IMontantRenteMaximum;
using IMontantRenteMaximumAccesLayer = VALVIVIO.IPA.Service.Calcul.Interfaces.Support.AccessLayers.IMontantRenteMaximumBD;
using IMontantRenteMaximumBd = VALVIVIO.IPA.Service.Calcul.Interfaces.Support.Assembleurs.IMontantRenteMaximum;
using IMontantRenteMaximumBusinessWorkflows = VALVIVIO.IPA.Service.Calcul.Support.BusinessWorkflows.IMontantRenteMaximum;

namespace VALVIVIO.IPA.Service.Calcul.Support.Injection
{
    public class CalculModule:NinjectModule
    {
        public override void Load()
        {
            // The rate chain, from assembler up to service. Each constructor receives the
            // singleton of the layer below.
            Bind<VALVIVIO.IPA.Service.Calcul.Support.Assemblers.ITauxAmelioreSupplementAssurance>().To<VALVIVIO.IPA.Service.Calcul.Support.Assemblers.TauxAmelioreSupplementAssurance>().InSingletonScope();
            Bind<VALVIVIO.IPA.Service.Calcul.Support.BusinessComponents.ITauxAmelioreSupplementAssurance>().To<VALVIVIO.IPA.Service.Calcul.Support.BusinessComponents.TauxAmelioreSupplementAssurance>().InSingletonScope();
            Bind<VALVIVIO.IPA.Service.Calcul.Support.BusinessWorkflows.ITauxAmelioreSupplementAssurance>().To<VALVIVIO.IPA.Service.Calcul.Support.BusinessWorkflows.TauxAmelioreSupplementAssurance>().InSingletonScope();
            Bind<VALVIVIO.IPA.Service.Calcul.Interfaces.Support.Services.ITauxAmelioreSupplementAssurance>().To<VALVIVIO.IPA.Service.Calcul.Support.Services.TauxAmelioreSupplementAssurance>().InSingletonScope();

            // The rent chain. The workflow receives the business component and the database access
            // layer, and the service receives the workflow and the response assembler.
            Bind<IMontantRenteMaximumAccesLayer>().To<MontantRenteMaximumBD>().InSingletonScope();
            Bind<IMontantRenteMaximumBd>().To<VALVIVIO.IPA.Service.Calcul.Support.AccessLayer.Assembleurs.MontantRenteMaximum>().InSingletonScope();
            Bind<IMontantRenteMaximumAssembler>().To<VALVIVIO.IPA.Service.Calcul.Support.Assemblers.MontantRenteMaximum>().InSingletonScope();
            Bind<IMontantRenteMaximumBusinessWorkflows>().To<VALVIVIO.IPA.Service.Calcul.Support.BusinessWorkflows.MontantRenteMaximum>().InSingletonScope();
            Bind<VALVIVIO.IPA.Service.Calcul.Support.BusinessComponents.IMontantRenteMaximum>().To<VALVIVIO.IPA.Service.Calcul.Support.BusinessComponents.MontantRenteMaximum>().InSingletonScope();
            Bind<IMontantRenteMaximum>().To<VALVIVIO.IPA.Service.Calcul.Support.Services.MontantRenteMaximum>().InSingletonScope();
        }
    }
}
