/*
 * Contract for writing one line of text to a console.
 */
namespace VALVIVIO.LORREVEX.Fwk.IOWrappers.Interfaces
{
    public interface IConsoleWrapper
    {
        void EcrireLigne(string texte);
    }
}
