/*
 * Declares a factory whose single method supplies an IServiceTPP instance.
 */
namespace VALVIVIO.IPA.Service.Exigence.Interface.BusinessComponent
{
    public interface IServiceTPPFactory
    {
        IServiceTPP Obtenir();
    }
}
