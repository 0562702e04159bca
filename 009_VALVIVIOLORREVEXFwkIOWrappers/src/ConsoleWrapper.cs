/*
 * Writes one line of text to standard output through Console.WriteLine, behind IConsoleWrapper.
 */
using VALVIVIO.LORREVEX.Fwk.IOWrappers.Interfaces;
using System;

namespace VALVIVIO.LORREVEX.Fwk.IOWrappers
{
    public class ConsoleWrapper : IConsoleWrapper
    {
        public void EcrireLigne(string texte)
        {
            Console.WriteLine(texte);
        }
    }
}
