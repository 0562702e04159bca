/*
 * Contract for writing an object as XML to a file or a string and reading one back from a file.
 */
namespace VALVIVIO.LORREVEX.Fwk.IOWrappers.Interfaces
{
    public interface ISerialisationXml
    {
        void Serialiser(object objet, string cheminFichier);
        string Serialiser(object objet);
        T Deserialiser<T>(string cheminFichier);
    }
}
