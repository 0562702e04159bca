/*
 * Ninject module that binds each Propo interface to its concrete class. This lets the kernel build
 * AssemblerXML, CreerFichierZIP and the other workflows with their constructor dependencies. No
 * scope is set, so Ninject's default transient scope applies and each resolution creates a new
 * instance.
 */
using VALVIVIO.IPA.Service.Propo.Interface;
using VALVIVIO.IPA.Service.Propo.BusinessComponent;

namespace VALVIVIO.IPA.Service.Propo.Injection
{
    public class NinjectModule : Ninject.Modules.NinjectModule
    {
        public override void Load()
        {
            Bind<Interface.BusinessEntity.IAcordXML>().To<BusinessEntity.AcordXML>();
            Bind<Interface.BusinessEntity.ICorrespondances>().To<BusinessEntity.Correspondances>();
            Bind<Interface.BusinessEntity.IDsignPValue>().To<BusinessEntity.DsignPValue>();
            Bind<Interface.BusinessEntity.IPDFRapport>().To<BusinessEntity.PDFRapport>();
            Bind<Interface.BusinessComponent.IDSignTranslator>().To<DSignTranslator>();
            // Because the binding is transient, each CreerXMLAcord receives its own builder, and
            // that builder's loaded state is never shared between instances.
            Bind<Interface.BusinessComponent.IXMLAcordBuilder>().To<XMLAcordBuilder>();
            Bind<Interface.BusinessComponent.IPDFBuilder>().To<PDFBuilder>();
            Bind<Interface.BusinessComponent.IFichierZip>().To<FichierZip>();
            Bind<Interface.BusinessWorkflow.ICreerXMLAcord>().To<BusinessWorkflow.CreerXMLAcord>();
            Bind<Interface.BusinessWorkflow.ICreerFichierZIP>().To<BusinessWorkflow.CreerFichierZIP>();
            Bind<Interface.BusinessWorkflow.IAssemblerXML>().To<BusinessWorkflow.AssemblerXML>();
            Bind<Interface.BusinessWorkflow.IExporterDonneesIllustration>().To<BusinessWorkflow.ExporterDonneesIllustration>();
        }
    }

}
