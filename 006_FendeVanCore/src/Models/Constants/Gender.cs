/*
 * Gender codes; Unknown is 0, the default, and Other is int.MaxValue.
 */
namespace FendeVan.Core.Models.Constants
{
    public enum Gender
    {
        Unknown = 0,
        Male = 1,
        Female = 2,
        Unisex = 3,
        Combined = 4,

        Other = int.MaxValue
    }
}
