/*
 * Turns a single edited field from the insured form into an UpdateInsuredCommand and registers how
 * an InsuredFieldChangedNotification becomes a NotificationParam. Configure registers both maps in
 * AutoMapperConfiguration.Store. For the command, member mapping runs first and copies EntityId
 * into both EntityId and InsuredId. The AfterMap step then strips any prefix from the field name,
 * turns the form's field name into the insured property name and builds a new InsuredInformation
 * that holds only the insured id and the one changed value.
 */
using AutoMapper;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Insureds.Commands;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.Insureds.Notifications;
using System;
using System.Globalization;
using System.Reflection;
using UIEnums = FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using LocalizationHelper = FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers.LocalizationHelper;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper
{
    public class UpdateInsuredMapper
    {
        public static void Configure()
        {
            // The notification's Insured becomes the NotificationObject that notification handlers
            // receive.
            CreateMapInsuredFieldChangedNotificationNotificationParam();


            // ModelFieldName and Insured are ignored here because Insured is built from scratch in
            // AfterMap, after the convention-mapped members are set.
            AutoMapperConfiguration.Store.CreateMap<FieldChangeInputModel, UpdateInsuredCommand>()
            .ForMember(dest => dest.ModelFieldName, opt => opt.Ignore())
            .ForMember(dest => dest.Insured, opt => opt.Ignore())
            .ForMember(dest => dest.EntityId, opt => opt.MapFrom(src => src.EntityId))
            // The handler finds the insured by InsuredId (the edited entity).
            .ForMember(dest => dest.InsuredId, opt => opt.MapFrom(src => src.EntityId))
            .AfterMap((src, dest) =>
            {
                // A prefixed form name such as "Assure1__item_Prenom" becomes "item_Prenom". A
                // name without "__" keeps the FieldName value set during member mapping.
                if (src.FieldName.IndexOf("__", StringComparison.Ordinal) > -1)
                    dest.FieldName = src.FieldName.Substring(src.FieldName.IndexOf("__", StringComparison.Ordinal) + 2);

                // Each mapping starts from a fresh InsuredInformation, so only the id and the one
                // edited field are filled. Every other property keeps its default.
                dest.Insured = new InsuredInformation();

                if (src.EntityId.HasValue)
                {
                    dest.Insured.InsuredId = src.EntityId.Value;
                }

                PropertyInfo obj;

                switch (dest.FieldName)
                {
                    case "item_Prenom":
                        dest.FieldName = "FirstName";
                        // The string FieldValue is set through reflection. If the property is not
                        // found, Insured is left without the value.
                        obj = dest.Insured.GetType().GetProperty(dest.FieldName);
                        if (obj != null)
                        {
                            obj.SetValue(dest.Insured,dest.FieldValue);
                        }
                        break;
                    case "item_Initiale":
                        // Only the name is translated here, and Insured gets no middle-name value.
                        dest.FieldName = "MiddleName";
                        break;
                    case "item_Nom":
                        dest.FieldName = "LastName";
                        obj = dest.Insured.GetType().GetProperty(dest.FieldName);
                        if (obj != null)
                        {
                            obj.SetValue(dest.Insured, dest.FieldValue);
                        }
                        break;
                    case "item_Statut":
                        dest.FieldName = "Smoker";
                        // Only "2" means smoker. Any other value gives false, and a null
                        // FieldValue throws at ToLower.
                        dest.Insured.Smoker = src.FieldValue.ToLower() == "2";
                        // The core's SmokerUpdater reads the field value as a boolean.
                        dest.FieldValue = dest.Insured.Smoker.ToString();
                        break;
                    case "item_DateNaissance":
                        dest.FieldName = "BirthDate";
                        // A blank value clears BirthDate to null. Any other value is passed to
                        // AutoMapperHelper.TryParseDate.
                        dest.Insured.BirthDate = !string.IsNullOrWhiteSpace(src.FieldValue) ?
                                AutoMapperHelper.TryParseDate(src.FieldValue) :
                                default(DateTime?);
                        break;
                    case "item_Sexe":
                        dest.FieldName = "Gender";
                        // "M" or "0" gives "M", and "F" or "1" gives "F". Any other value leaves
                        // Gender unset while FieldName still reads "Gender".
                        if (src.FieldValue == UIEnums.Sexe.M.ToString() || src.FieldValue == "0")
                            dest.Insured.Gender = "M";
                        else if (src.FieldValue == UIEnums.Sexe.F.ToString() || src.FieldValue == "1")
                            dest.Insured.Gender = "F";
                        break;
                    case "ClasseSelectionnee":
                        dest.FieldName = "UnderwritingRiskClass";
                        dest.Insured.UnderwritingRiskClass = src.FieldValue;
                        break;
                    case "IncludeRiskRatings":
                        dest.FieldName = "IncludeRiskRatings";
                        // The match is case-insensitive, so "True" and "TRUE" both give true.
                        dest.Insured.IncludeRiskRatings = src.FieldValue.ToLower() == "true";
                        break;
                    case "PermanentRatingPourc":
                        dest.FieldName = "PermanentRatingPourc";
                        // A blank value gives 0. Otherwise the value is parsed with the current UI
                        // culture, and non-numeric text throws FormatException.
                        dest.Insured.PermanentRatingPourc = string.IsNullOrWhiteSpace(src.FieldValue) ? 
                            0 : int.Parse(src.FieldValue, LocalizationHelper.GetCurrentCulture());
                        break;
                    case "PermanentRatingAmount":
                        dest.FieldName = "PermanentRatingAmount";
                        dest.Insured.PermanentRatingAmount = string.IsNullOrWhiteSpace(src.FieldValue) ?
                            0.00M : Convert.ToDecimal(src.FieldValue, CultureInfo.InvariantCulture);
                        break;
                    case "TemporaryRatingAmount":
                        dest.FieldName = "TemporaryRatingAmount";
                        dest.Insured.TemporaryRatingAmount = string.IsNullOrWhiteSpace(src.FieldValue) ? 
                            0.00M : Convert.ToDecimal(src.FieldValue, CultureInfo.InvariantCulture);
                        break;
                    case "TemporaryRatingYears":
                        dest.FieldName = "TemporaryRatingYears";
                        // An out-of-range value such as "99999999999" throws OverflowException and
                        // is stored as 0. FormatException is not caught.
                        try
                        {
                            dest.Insured.TemporaryRatingYears = string.IsNullOrWhiteSpace(src.FieldValue) ?
                            0 : int.Parse(src.FieldValue, LocalizationHelper.GetCurrentCulture());
                        }
                        catch (OverflowException)
                        {
                            dest.Insured.TemporaryRatingYears = 0;
                        }                        
                        break;
                    case "BasedOnSpouseAge":
                        dest.FieldName = "BasedOnSpouseAge";
                        dest.Insured.BasedOnSpouseAge = src.FieldValue.ToLower() == "true";
                        break;
                    default:
                        dest.FieldName = dest.FieldName;
                        // Any other field name is looked up as an InsuredInformation property and
                        // given the raw string. A property that is not a string makes SetValue
                        // throw ArgumentException. An unknown name sets nothing, so only FieldName
                        // and FieldValue carry the change.
                        obj = dest.Insured.GetType().GetProperty(dest.FieldName);
                        if (obj != null)
                        {
                            obj.SetValue(dest.Insured, dest.FieldValue);
                        }
                        break;

                }
                
            });
        }


        private static void CreateMapInsuredFieldChangedNotificationNotificationParam()
        {
            AutoMapperConfiguration.Store.CreateMap<InsuredFieldChangedNotification, NotificationParam>()
                .ForMember(dest => dest.NotificationObject, opt => opt.MapFrom(src => src.Insured));
        }
    }
}
