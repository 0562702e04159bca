/*
 * Builds resource keys from enum values and turns them into display text. Most methods use the
 * value's integer in a dotted key and resolve it through ResourceHelper, falling back to the key
 * itself when no label is found. Two methods read the member's DisplayAttribute by reflection
 * instead: the tooltip lookup returns null when no label exists, and GetDisplayValue uses the
 * attribute's own name or resource.
 */
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Extensions
{
    public static class EnumExtensions
    {
        public static string ToLocalizedStringOptParticipationVS(this Enum enumValue)
        {
            // The key keeps its case, unlike the other integer keys: a value of 2 gives
            // "OptionParticipation.2.vs".
            string key = string.Format("OptionParticipation.{0}.vs", Convert.ToInt32(enumValue));
            return ResourceHelper.GetLabel(key) ?? key;
        }

        public static string ToLocalizedStringGarantie(this Enum enumValue)
        {
            // Lowercasing only changes the fixed prefix, since the number has no letters; value 5
            // gives "garantie.5".
            string key = string.Format("garantie.{0}", Convert.ToInt32(enumValue)).ToLower();
            return ResourceHelper.GetLabel(key) ?? key;
        }

        public static string ToLocalizedStringAvenant(this Enum enumValue)
        {
            string key = string.Format("avenant.{0}", Convert.ToInt32(enumValue)).ToLower();
            return ResourceHelper.GetLabel(key) ?? key;
        }

        public static string ToLocalizedStringReportOptionInfoBulle(this Enum enumValue)
        {
            Type type = enumValue.GetType();
            string memberName = Enum.GetName(type, enumValue);

            // The value must be a defined member carrying a DisplayAttribute, because both the
            // member array and the attribute array are read at index 0.
            MemberInfo memberInfo = type.GetMember(memberName)[0];
            object[] attributes = memberInfo.GetCustomAttributes(typeof(DisplayAttribute), false);

            string key = string.Format("{0}_infobulle", ((DisplayAttribute)attributes[0]).Name);
            // Only the first underscore becomes a dot. Name "rapport" gives "rapport_infobulle"
            // and then "rapport.infobulle", while "opt_a" gives "opt.a_infobulle".
            int index = key.IndexOf("_");
            key = key.Remove(index, 1).Insert(index, ".");

            return ResourceHelper.GetLabelOrNull(key);
        }

        public static string ToLocalizedAbridgedStringOption(this Enum enumValue, bool estCpp)
        {
            // With estCpp the key gains a ".cpp" segment: value 3 gives "option.3.cpp.abrg",
            // otherwise "option.3.abrg".
            string key = (estCpp) ? 
                string.Format("option.{0}.cpp.abrg", Convert.ToInt32(enumValue)).ToLower() :
                string.Format("option.{0}.abrg", Convert.ToInt32(enumValue)).ToLower();
            return ResourceHelper.GetLabel(key) ?? key;
        }

        public static string GetDisplayValue(this Enum enumValue)
        {
            Type type = enumValue.GetType();
            string memberNameDefaultParticipationStatus = Enum.GetName(type, enumValue);

            MemberInfo memberInfoDefaultParticipationStatus = type.GetMember(memberNameDefaultParticipationStatus)[0];
            object[] attributesDefaultParticipationStatus = memberInfoDefaultParticipationStatus.GetCustomAttributes(typeof(DisplayAttribute), false);

            // Without a ResourceType the Name text is shown as is; with one, GetName looks Name up
            // as a key in that resource type.
            string display = ((DisplayAttribute)attributesDefaultParticipationStatus[0]).Name;
            if (((DisplayAttribute)attributesDefaultParticipationStatus[0]).ResourceType != null)
                display = ((DisplayAttribute)attributesDefaultParticipationStatus[0]).GetName();

            return display;
        }
    }
}
