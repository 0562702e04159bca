/*
 * Holds a key string equal to its own member name, produced by nameof.
 */
namespace VALVIVIO.IPA.Service.Core.Models.Models.Constantes
{
    public static class DocumentKey
    {
        public const string DateDerniereActualisation = nameof(DateDerniereActualisation);
    }
}
