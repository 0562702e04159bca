using System.Globalization;

namespace VALVIVIO.IPA.Service.Propo.Interface.BusinessComponent
{
    /// <summary>
    /// Traduit les clés DSign dans la culture courante.
    /// </summary>
    public interface IDSignTranslator
    {
        string Translate(string key);

        void DefinirCultureCourante(CultureInfo currentCulture);
    }
}
