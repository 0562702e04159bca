/*
 * Graph layout choices: one total graph or a detailed breakdown.
 */
namespace FendeVan.Core.Models.Constants
{
    public enum GraphType
    {
        Total = 1,
        Details = 2
    }
}
