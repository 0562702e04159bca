/*
 * Declares generic conversion of a value into bytes and back.
 */
namespace FendeVan.Clients.Quanedor.Core.Tools
{
    public interface IBinarySerializationHelper
    {
        T Deserialize<T>(byte[] bytes);

        byte[] Serialize<T>(T source);
    }
}
