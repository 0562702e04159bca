/*
 * Extends the shared policy detail data with IPA_CodeProvince, an integer province code.
 */
using FluentValidation;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Policies.Common;
using System;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Policies.Common
{
    public class IPAPolicyExDetailInformation : PolicyDetailInformation
    {
        #region Properties
        public Int32 IPA_CodeProvince { get; set; }
        #endregion
    }
}
