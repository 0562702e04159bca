using System.Globalization;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Propo.Interface.BusinessComponent
{
    /// <summary>
    /// Opérations sur le fichier ZIP de la proposition.
    /// </summary>
    public interface IFichierZip
    {
        Task<string> GenererNomFichierXml(int policeId, CultureInfo currentCulture);
    }
}
