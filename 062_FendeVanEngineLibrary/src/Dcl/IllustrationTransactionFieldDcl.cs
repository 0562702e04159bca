/*
 * Illustration transaction field type that adds nothing to its base.
 */
namespace FendeVan.Engine.Library.Dcl
{
    public class IllustrationTransactionFieldDcl : BaseIllustrationTransactionFieldDcl
    {
    }
}
