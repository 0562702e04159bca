using VALVIVIO.IPA.Service.Calcul.Interfaces.Support.AccessLayers;
using VALVIVIO.IPA.Service.Calcul.Support.AccessLayer.DataAccess;
using Ninject.Modules;


namespace VALVIVIO.IPA.Service.Calcul.Support.AccessLayer.Injection
{
    /// <summary>
    ///  Configuration d'injection des objets liés à la consultation des éléments de la couche Access Layers du pojet support Calculs
    /// </summary>
    public class CalculModule : NinjectModule
    {
        /// <summary>
        /// Chargement de l'injection des objets liés à la couche Access Layers
        /// </summary>
        public override void Load()
        {
            // One shared instance serves every request; this holds because the class keeps no
            // state between calls and opens a fresh connection on each query.
            Bind<ITauxBdAmelioreSupplementAssurance>().To<TauxBdAmelioreSupplementAssurance>().InSingletonScope();
        }
    }
}
