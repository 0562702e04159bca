/*
 * Result of post-calc validation: the checked policy id, overall validity, and whether the results
 * tab may be opened. Validation messages are inherited from the base class.
 */
using FendeVan.Clients.Quanedor.Core.Engines.Validation.Extensions;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Validation.Commands
{
    public class ValidatePolicyPostCalcCommandResponse : IPACommandResponseWithValidation
    {
        public int PolicyId { get; set; }
        public bool IsValid { get; set; }
        public bool PeutNaviguerVersOngletResultat { get; set; }
    }
}
