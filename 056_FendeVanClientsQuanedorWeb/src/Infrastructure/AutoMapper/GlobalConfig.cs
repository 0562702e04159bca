/*
 * Registers general-purpose maps on the shared AutoMapperConfiguration store. One map turns a
 * coverage product into a localized label/identifier pair. The other two delegate whole-value enum
 * conversions to helper methods in the mapping helpers.
 */
using AutoMapper;
using FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper.Helpers.Mapping;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Core.Models.Constants;
using IElements = FendeVan.Core.Infrastructure.Types.Enums;
using IpaCore = FendeVan.Clients.Quanedor.Core.Types.Enums;
using UIEnums = FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using FendeVan.Core.Workflows.PolicyProducts.Common;
using System.Collections.Generic;
using System.Resources;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Core.Workflows.Insureds.Queries;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Insureds.Common;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper
{
    public static class GlobalConfig
    {
        public static void Configure()
        {
            #region Create Map
            
            // The pair's value is always the raw CoverageProductIdentifier. The label is looked up
            // in Labels for the current culture, first under the identifier and then under
            // "produit." plus the identifier; if both lookups are null, the identifier itself is
            // used. For an identifier "X" with neither resource defined, the result is ("X", "X").
            // The culture is read each time the map runs.
            AutoMapperConfiguration.Store.CreateMap<CoverageProductInfo, KeyValuePair<string, string>>().ConstructUsing(src => new KeyValuePair<string, string>(
                                                                                Labels.ResourceManager.GetString(src.CoverageProductIdentifier, LocalizationHelper.GetCurrentCulture()) ??
                                                                                Labels.ResourceManager.GetString("produit." + src.CoverageProductIdentifier, LocalizationHelper.GetCurrentCulture()) ??
                                                                                src.CoverageProductIdentifier,
                                                                                src.CoverageProductIdentifier));

            // ConvertUsing hands the entire conversion to the helper, so AutoMapper does no member
            // matching between the two enum types.
            AutoMapperConfiguration.Store.CreateMap<IElements.ValidationMessageType, UIEnums.MessageType>()
                .ConvertUsing(src => Helpers.Mapping.ValidationMapping.GetMessageTypeFromValidationMessageType(src));

            #region IPA Mapping

            // Like the map above, each EntityType value becomes an IPAEntityType only through the
            // helper method.
            AutoMapperConfiguration.Store.CreateMap<FendeVan.Clients.Quanedor.Core.Infrastructure.Types.Enums.EntityType, IpaCore.IPAEntityType>()
                .ConvertUsing(src => Helpers.Mapping.GlobalMapping.GetnIllustrationEntityTypeFromEntityType(src));

            #endregion

            #endregion
        }
    }
}
