/*
 * Builds ACORD objects or object lists by name under a parent, and checks whether such a type or
 * property exists.
 */
namespace FendeVan.Core.Repositories.Factory
{
    public interface IAcordFactory
    {
        object GetObject(object parentObject, string objectName);

        object GetObjectList(object parentObject, string objectName);

        bool TypeExists(string objectName);

        bool PropertyExists(object parentObject, string objectName);
    }
}
