/*
 * Registers the universal-life data-access classes with Ninject when the module loads. Each
 * binding is a singleton tagged with a name from CalculFactory. This lets one interface map to
 * different classes per product family, and a request must give the name to pick one. Load
 * registers the product data reader first, then the rate, QX matrix and commission readers.
 */
namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.AccessLayer.Injection
{
    using Service.Calcul.Infrastructure;
    using Ninject.Modules;
    using VieUniverselle.AccessLayer.DataAccess;

    public class CalculModule : NinjectModule
    {
        public override void Load()
        {
            // Singleton scope gives one DonneesBdCalcul per kernel, shared by every caller. The
            // shown data-access classes take an ICalculDataReader in their constructors, so the
            // kernel must be able to resolve it.
            Bind<Interfaces.VieUniverselle.AccessLayer.DataAccess.IDonneesBdCalcul>().To<DonneesBdCalcul>()
                                                                                     .InSingletonScope()
                                                                                     .Named(CalculFactory.NomBindingPlateformeVieUniverselle);

            LoadLectureTaux();
            LoadLectureTauxQX();
            LoadLectureTauxCommission();
        }

        private void LoadLectureTaux()
        {
            // The default universal-life name gets the age-based reader, while the temporary
            // family gets TauxBdCalculAgeDuree.
            Bind<Interfaces.VieUniverselle.AccessLayer.DataAccess.ITauxBdCalcul>().To<TauxBdCalculAge>()
                                                                                  .InSingletonScope()
                                                                                  .Named(CalculFactory.NomBindingPlateformeVieUniverselle);

            Bind<Interfaces.VieUniverselle.AccessLayer.DataAccess.ITauxBdCalcul>().To<TauxBdCalculAgeDuree>()
                                                                                   .InSingletonScope()
                                                                                   .Named(CalculFactory.NomBindingPlateformeVieUniverselleFamilleTemporaires);

            // Tax rates and fund surrender fees each have a single binding, under the default
            // universal-life name only.
            Bind<Interfaces.VieUniverselle.AccessLayer.DataAccess.ITauxBdTaxe>().To<TauxBdTaxe>()
                                                                                .InSingletonScope()
                                                                                .Named(CalculFactory.NomBindingPlateformeVieUniverselle);
            
            Bind<Interfaces.VieUniverselle.AccessLayer.DataAccess.IPourcentageFraisRachatFondsBd>().To<PourcentageFraisRachatFondsBd>()
                                                                                .InSingletonScope()
                                                                                .Named(CalculFactory.NomBindingPlateformeVieUniverselle);
        }

        private void LoadLectureTauxQX()
        {
            Bind<Interfaces.VieUniverselle.AccessLayer.DataAccess.IMatriceQXBdCalcul>().To<MatriceQxBdCalculAgeDuree>()
                                                                                       .InSingletonScope()
                                                                                       .Named(CalculFactory.NomBindingPlateformeVieUniverselle);
        }

        /// <summary>
        /// Public, unlike the other helpers. The temporary and complementary-guarantee families
        /// share CommissionBdCalculT100, while permanent products get CommissionBdCalculT1, the
        /// only one that also filters on age. Ninject scopes a singleton per binding, so each
        /// family gets its own instance.
        /// </summary>
        public void LoadLectureTauxCommission()
        {
            // A second ICommissionBdCalcul binding under a name already used here would make a
            // named request match two bindings, and Ninject would fail to resolve it.
            Bind<Interfaces.VieUniverselle.AccessLayer.DataAccess.ICommissionBdCalcul>().To<CommissionBdCalculT100>()
                                                                                  .InSingletonScope()                      
                                                                                  .Named(CalculFactory.NomBindingPlateformeVieUniverselleFamilleTemporaires);
            
            Bind<Interfaces.VieUniverselle.AccessLayer.DataAccess.ICommissionBdCalcul>().To<CommissionBdCalculT1>()
                                                                                  .InSingletonScope()                      
                                                                                  .Named(CalculFactory.NomBindingPlateformeVieUniverselleFamillePermanentes);
            
            Bind<Interfaces.VieUniverselle.AccessLayer.DataAccess.ICommissionBdCalcul>().To<CommissionBdCalculT100>()
                                                                                  .InSingletonScope()                      
                                                                                  .Named(CalculFactory.NomBindingPlateformeVieUniverselleFamilleGarantiesComplementaires);
        }
    }
}
