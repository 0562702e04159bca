/*
 * Enumerates relation roles, each pinned to an explicit integer code.
 */
namespace VALVIVIO.IPA.Service.Propo.BusinessEntity.Enums
{
    public enum RelationRoleCode
    {
        /// <summary>
        /// Explicit values keep integer casts unchanged if members are reordered.
        /// </summary>
        Insured = 32,

        Child = 2
    }
}
