/*
 * Outcome of a request: a success flag, any exception, and the response text.
 */
using System;

namespace FendeVan.Engine.Library.Interface
{
    public interface IIllustrationResponse
    {
        bool IsProcessSuccessful { get; set; }
        Exception ProcessException { get; set; }
        string Response { get; set; }
    }
}
