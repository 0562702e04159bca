/*
 * Plan field type that adds nothing to its base.
 */
namespace FendeVan.Engine.Library.Dcl
{
    public class PlanFieldDcl : BasePlanFieldDcl
    {
    }
}
