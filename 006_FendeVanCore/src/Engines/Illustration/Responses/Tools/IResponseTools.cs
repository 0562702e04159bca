/*
 * Converts a calculation response to a byte array and converts a byte array back to a calculation
 * response.
 */
using FendeVan.Core.Models;

namespace FendeVan.Core.Engines.Illustration.Responses.Tools
{
    public interface IResponseTools
    {
        byte[] ConvertCalcResponseToByteArray(CalcResponse calcResponse);
        CalcResponse ConvertByteArrayToCalcResponse(byte[] bytes);
    }
}
