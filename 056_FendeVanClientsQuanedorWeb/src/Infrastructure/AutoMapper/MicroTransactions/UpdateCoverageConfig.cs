/*
 * Turns one FieldChangeInputModel, a single edited form field, into an UpdateCoverageCommand, and
 * registers that map on the shared AutoMapper store. Convention mapping copies matching members
 * first. The AfterMap then strips any prefix up to the first "__" from the field name and attaches
 * a fresh CoverageInformation. It uses the field name to choose which model field the command
 * names and which coverage property gets the parsed value. Notifications are always requested.
 */
using System;
using System.Web;
using AutoMapper;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Workflows.Coverages.Notifications;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Coverages;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Commands;
using FendeVan.Clients.Quanedor.Core.Workflows.Common;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper.MicroTransactions
{
    public static class UpdateCoverageConfig
    {
        public static void Configure()
        {
            // Coverage and ModelFieldName are left out of member mapping because the AfterMap
            // always fills them, and ActionType is fixed to CreateOrUpdate whatever the input
            // holds.
            AutoMapperConfiguration.Store.CreateMap<Models.FieldChangeInputModel, UpdateCoverageCommand>()
                .ForMember(dest => dest.ActionType, opt => opt.MapFrom(src => CommandActionType.CreateOrUpdate))
                .ForMember(dest => dest.ModelFieldName, opt => opt.Ignore())
                .ForMember(dest => dest.Coverage, opt => opt.Ignore())
                .ForMember(dest => dest.ActionType, opt => opt.MapFrom(src => CommandActionType.CreateOrUpdate))
                .AfterMap((src, dest) =>
                {
                    dest.EffectuerNotifications = true;

                    // Only the text after the first "__" is kept: in "Coverage__Montant" the "__"
                    // is at index 8, so the name becomes "Montant". A name without "__" keeps the
                    // value copied by convention.
                    if (src.FieldName.IndexOf("__", StringComparison.Ordinal) > -1)
                        dest.FieldName = src.FieldName.Substring(src.FieldName.IndexOf("__", StringComparison.Ordinal) + 2);

                    // Created new on every map, so only the one property set below carries a value
                    // and the rest keep their defaults.
                    dest.Coverage = new CoverageInformation();

                    // Field names not listed here leave ModelFieldName unset and the coverage
                    // empty.
                    switch (dest.FieldName)
                    {
                        case "ProtectionSelectionnee":
                            dest.ModelFieldName = "CoverageLivesType";
                            // int.Parse uses the current thread culture here; a blank or
                            // non-numeric value throws rather than falling back to a default.
                            dest.Coverage.CoverageLivesType = (CoverageLivesType)int.Parse(src.FieldValue);
                            break;
                        case "IdSelectionnee":
                            dest.ModelFieldName = "InsuredId";
                            // The ClientId sent with the request is kept as the old insured, while
                            // a blank value leaves the new InsuredId at its default.
                            dest.Coverage.OldInsuredId = src.ClientId;
                            if (!string.IsNullOrWhiteSpace(src.FieldValue))
                                dest.Coverage.InsuredId = int.Parse(src.FieldValue, LocalizationHelper.GetCurrentCulture());
                            break;
                        case "FamilleSelectionnee":
                            // This case and AjouterAssure set only ModelFieldName; the coverage
                            // stays empty and the raw value travels on in FieldValue.
                            dest.ModelFieldName = "PolicyProductCode";
                            break;
                        case "ProduitSelectionne":
                            dest.ModelFieldName = "TermID";
                            dest.Coverage.Coverage = src.FieldValue;
                            break;
                        case "AjouterAssure":
                            dest.ModelFieldName = "AjouterAssure";
                            break;
                        case "SupprimerAssure":
                            dest.ModelFieldName = "SupprimerAssure";
                            // The command's value is replaced by ClientId, so the insured to
                            // remove is identified by the client id rather than by what the form
                            // posted.
                            dest.FieldValue = src.ClientId;
                            break;
                        case "Montant":
                            dest.ModelFieldName = "SolvedAmount";
                            // A blank amount becomes 0; otherwise decimal.Parse uses the current
                            // thread culture, so the decimal separator must match it.
                            dest.Coverage.SolvedAmount = string.IsNullOrWhiteSpace(src.FieldValue) ?
                                0 : decimal.Parse(src.FieldValue);
                            break;
                        case "PeriodicitePrime":
                            dest.ModelFieldName = "PaymentMode";
                            // Matching is exact and case-sensitive, so any other text, such as
                            // "mensuelle", leaves PaymentMode at its default.
                            switch (src.FieldValue)
                            {
                                case "Mensuelle":
                                    dest.Coverage.PaymentMode = PaymentMode.Monthly;
                                    break;
                                case "Annuelle":
                                    dest.Coverage.PaymentMode = PaymentMode.Annually;
                                    break;
                            }

                            break;
                        case "OffrePreferentiel":
                            dest.ModelFieldName = "IPA_OffrePreferentielle";
                            // Convert.ToBoolean accepts "True" or "False" in any case and gives
                            // false for null; other text throws.
                            dest.Coverage.IPA_OffrePreferentielle = Convert.ToBoolean(src.FieldValue);                            
                            break;
                    }
                });
        }
    }
}
