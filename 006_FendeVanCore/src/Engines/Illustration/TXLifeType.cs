/*
 * Request is 0, so default(TXLifeType) is Request; Response is 1.
 */
namespace FendeVan.Core.Engines.Illustration
{
    public enum TXLifeType
    {
        Request = 0,
        Response = 1
    }
}
