/*
 * Contract that turns any object into a serialized string form.
 */
namespace FendeVan.Core.Tools.Interfaces
{
    public interface ISerializationTool
    {
        string Serialize(object arguments);
    }
}
