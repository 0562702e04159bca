/*
 * Registers two maps on the shared AutoMapper store: one turns a FieldChangeInputModel into an
 * UpdateIPAEntrepriseCommand, and the other turns an EntrepriseFieldChangedNotification into a
 * NotificationParam carrying the enterprise. The command map strips any prefix up to the first
 * "__" and renames the three known form fields to their IPA_ property names. It then uses
 * reflection to set the property of that name on a fresh IPAEntreprise, converting the text where
 * the property type needs it. Both maps must be registered before either is used.
 */
using System;
using System.Reflection;
using AutoMapper;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Workflows.Entreprise.Notifications;
using FendeVan.Clients.Quanedor.Core.Workflows.Entreprise.Commands;
using FendeVan.Core.Engines.Notifications;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper.MicroTransactions
{
    public class UpdateEntrepriseConfig
    {
        public static void Configure()
        {
            CreateMapFieldChangeInputModelUpdateIPAEntrepriseCommand();
            CreateMapEntrepriseFieldChangedNotificationNotificationParam();
        }

        private static void CreateMapFieldChangeInputModelUpdateIPAEntrepriseCommand()
        {
            AutoMapperConfiguration.Store.CreateMap<Models.FieldChangeInputModel, UpdateIPAEntrepriseCommand>()
                .ForMember(dest => dest.ModelFieldName, opt => opt.Ignore())
                .ForMember(dest => dest.IPAEntreprise, opt => opt.Ignore())
                .ForMember(dest => dest.EntityId, opt => opt.MapFrom(src => src.EntityId.Value))
                .ForMember(dest => dest.ActionType, opt => opt.Ignore())
                .AfterMap((src, dest) =>
                {
                    // Only the text after the first "__" is kept, so "Entreprise__EstPreneur"
                    // becomes "EstPreneur".
                    if (src.FieldName.IndexOf("__", StringComparison.Ordinal) > -1)
                        dest.FieldName = src.FieldName.Substring(src.FieldName.IndexOf("__", StringComparison.Ordinal) + 2);

                    dest.IPAEntreprise = new IPAEntreprise();

                    // The command's FieldName is rewritten to the property name, so later code
                    // sees, for example, "IPA_EstPreneur" rather than the form name;
                    // ModelFieldName is never set in this map.
                    switch (dest.FieldName)
                    {
                        case "item_TypeRaisonSociale":
                            dest.FieldName = "IPA_TypeRaisonSociale";

                            // The property is looked up by name at run time; if IPAEntreprise has
                            // none by that name, nothing is set and the enterprise stays empty.
                            var propertyInfoTypeRaisonSociale = dest.IPAEntreprise.GetType().GetProperty(dest.FieldName);

                            if (propertyInfoTypeRaisonSociale != null)
                            {
                                // Convert.ToInt32 turns the text into the numeric type code; a
                                // null value gives 0 and non-numeric text throws.
                                propertyInfoTypeRaisonSociale.SetValue(
                                        dest.IPAEntreprise, Convert.ToInt32(dest.FieldValue));
                            }

                            break;
                        case "item_RaisonSocialeNom":
                            dest.FieldName = "IPA_RaisonSocialeNom";

                            var propertyInfoRaisonSocialeNom = dest.IPAEntreprise.GetType().GetProperty(dest.FieldName);

                            if (propertyInfoRaisonSocialeNom != null)
                            {
                                propertyInfoRaisonSocialeNom.SetValue(
                                        dest.IPAEntreprise, dest.FieldValue);
                            }

                            break;                        
                        case "EstPreneur":
                            dest.FieldName = "IPA_EstPreneur";

                            var propertyInfoEstPreneur = dest.IPAEntreprise.GetType().GetProperty(dest.FieldName);

                            if (propertyInfoEstPreneur != null)
                            {
                                // Convert.ToBoolean accepts "true" or "false" in any case, and
                                // null gives false.
                                propertyInfoEstPreneur.SetValue(
                                        dest.IPAEntreprise, Convert.ToBoolean(dest.FieldValue));
                            }

                            break;                        
                            
                        default:
                            dest.FieldName = dest.FieldName;

                            // Any other name is used directly as the property name and receives
                            // the raw string, so the property must accept a string or SetValue
                            // throws.
                            var propertyInfo = dest.IPAEntreprise.GetType().GetProperty(dest.FieldName);

                            if (propertyInfo != null)
                            {
                                propertyInfo.SetValue(
                                        dest.IPAEntreprise, dest.FieldValue);
                            }

                            break;
                    }
                });
        }

        private static void CreateMapEntrepriseFieldChangedNotificationNotificationParam()
        {
            // NotificationObject receives the notification's Entreprise; the other members follow
            // AutoMapper's name convention.
            AutoMapperConfiguration.Store.CreateMap<EntrepriseFieldChangedNotification, NotificationParam>()
                .ForMember(dest => dest.NotificationObject, opt => opt.MapFrom(src => src.Entreprise));
        }
    }
}
