/*
 * English has value 0 and is therefore the default for an unset Language; French is 1.
 */
namespace FendeVan.Core.Models.Constants
{
    public enum Language
    {
        English,
        French,
    }
}
