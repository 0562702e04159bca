/*
 * Maps one FieldChangeInputModel to an UpdateIPAPolicyExCommand for plan-level fields on the
 * shared AutoMapper store. Unlike the other field-change maps, it switches on the raw source field
 * name without stripping a "__" prefix. Each known field sets ModelFieldName and then either
 * stores a converted value on a fresh IPAPolicyExDetailInformation or, for the product platform,
 * rewrites FieldValue. Unknown fields leave ModelFieldName unset and the detail empty.
 */
using System;
using AutoMapper;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Workflows.Policies.Commands;
using FendeVan.Clients.Quanedor.Core.Workflows.Policies.Common;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Filters;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.Constants;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Core.Workflows.Policies;
using FendeVan.Core.Workflows.Policies.Commands;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper.MicroTransactions
{
    public static class UpdatePlanDetailsConfig
    {
        public static void Configure()
        {
            AutoMapperConfiguration.Store.CreateMap<Models.FieldChangeInputModel, UpdateIPAPolicyExCommand>()
                .ForMember(dest => dest.ModelFieldName, opt => opt.Ignore())
                .ForMember(dest => dest.PolicyDetail, opt => opt.Ignore())
                .ForMember(dest => dest.OngletCourant, opt => opt.MapFrom(src => src.OngletCourant))
                .AfterMap((src, dest) =>
                {                    
                    dest.PolicyDetail = new IPAPolicyExDetailInformation();

                    // src.FieldName must match a case exactly, so a prefixed name such as
                    // "x__PeriodicitePrime" matches nothing here.
                    switch (src.FieldName)
                    {
                        case "PeriodicitePrime":
                            dest.ModelFieldName = "PaymentMode";

                            // Lower-casing makes this match case-insensitive, unlike in the
                            // coverage map. A null value throws, and any other text leaves
                            // PaymentMode at its default.
                            switch (src.FieldValue.ToLower())
                            {
                                case "mensuelle":
                                    dest.PolicyDetail.PaymentMode = PaymentMode.Monthly;
                                    break;
                                case "annuelle":
                                    dest.PolicyDetail.PaymentMode = PaymentMode.Annually;
                                    break;
                            }

                            break;
                        case "DateEtablissement":
                            dest.ModelFieldName = "EffectiveDate";

                            if (!string.IsNullOrWhiteSpace(src.FieldValue))
                            {
                                DateTime date;
                                // The exact format in Settings.Culture_DateFieldChangeFormat is
                                // required, read with the invariant culture; a value that does not
                                // match is skipped silently and EffectiveDate keeps its default.
                                var isDate = DateTime.TryParseExact(src.FieldValue, Settings.Culture_DateFieldChangeFormat, System.Globalization.CultureInfo.InvariantCulture,
                                    System.Globalization.DateTimeStyles.None, out date);

                                if (isDate)
                                   dest.PolicyDetail.EffectiveDate = date;
                            }

                            break;

                        case "PlateFormeProduit":
                            dest.ModelFieldName = "PolicyProductGroupCode";

                            PlateFormeProduit plateFormeProduit;
                            // Enum.TryParse accepts a member name, case-sensitively, or a numeric
                            // string. On success FieldValue becomes the member's numeric value as
                            // text; text it cannot parse is passed on unchanged. PolicyDetail gets
                            // nothing for this field.
                            if (Enum.TryParse(dest.FieldValue.ToString(), out plateFormeProduit))
                            {
                                dest.FieldValue = ((uint) plateFormeProduit).ToString();
                            }

                            break;

                        case "CodeProvince":
                            dest.ModelFieldName = "IPA_CodeProvince";

                            Province province;
                            // The province is stored in PolicyDetail as its int value while
                            // FieldValue keeps the text; an unrecognised name leaves
                            // IPA_CodeProvince at its default.
                            if (Enum.TryParse(dest.FieldValue.ToString(), out province))
                            {
                                dest.PolicyDetail.IPA_CodeProvince = (int)province;
                            }
                            break;
                    }
                });
        }
    }
}
