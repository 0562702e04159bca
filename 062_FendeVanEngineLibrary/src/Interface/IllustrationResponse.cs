/*
 * Holds an illustration run's outcome: a success flag, an exception and response text.
 */
using System;

namespace FendeVan.Engine.Library.Interface
{
    public class IllustrationResponse : IIllustrationResponse
    {

        public bool IsProcessSuccessful { get; set; }
        public Exception ProcessException { get; set; }
        public string Response { get; set; }

    }
}
