/*
 * Translates report data from the illustration service into the web layer's report view model, and
 * back into typed option information. AssemblerRapport maps the report header, resolves its
 * language and sends each option through AssemblerOptionRapport. That method maps the string key
 * to a UI enum, the field type to the infrastructure FieldType, and the raw value to a boxed bool,
 * decimal, int or string. AssemblerReportOptionInformation goes the other way for a stored option:
 * it picks a generic ReportOptionInformationValue by field type and copies the extended option
 * attributes onto it. Unknown option keys and unsupported value types throw rather than being
 * skipped.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using System;
using System.Linq;
using IPAFieldType = FendeVan.Core.Infrastructure.Types.Enums.FieldType;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Clients.Quanedor.Core.Workflows.Reports.Commands.Common;
using FendeVan.Clients.Quanedor.Core.Workflows.Reports.Common;
using FendeVan.Core.Models;
using FieldType = FendeVan.Clients.Quanedor.Core.Types.Enums.FieldType;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs
{
    public class RapportViewModel : IRapportViewModel
    {
        public Models.RapportViewModel AssemblerRapport(IRapport rapport, int plateforme, string codeProduit)
        {
            return new Models.RapportViewModel
            {
                NoteChoixDuree = (plateforme.ToString() == "1037400003" ? Labels.rapport_choix_duree_note_par : Labels.rapport_choix_duree_note),
                ReportId = rapport.ReportId,
                PolicyId = rapport.policyId,
                CodeProduit = codeProduit,
                LangueRapport = AssemblerLangue(rapport.Langue),
                ReportOptions = rapport.ReportOptions
                                    .Select(x => AssemblerOptionRapport(x))
                                    .OrderBy(x => !string.IsNullOrEmpty(x.IPA_Groupe))
                                    .ThenBy(x => x.SortOrder)
                                    .ToList()
            };
        }

        /// <summary>
        /// Maps one service option to the view model option. An option throws if its key is not in
        /// AssemblerOptionRapportField, or if its type is Date or any other type that
        /// AssemblerOptionRapportValue does not list. Either case aborts the whole AssemblerRapport
        /// call.
        /// </summary>
        public Models.ReportOption AssemblerOptionRapport(IOptionRapport optionRapport)
        {
            return new Models.ReportOption
            {
                ReportOptionID = optionRapport.ReportOptionId,
                ReportOptionField = AssemblerOptionRapportField(optionRapport.ReportOptionKey),
                Editable = optionRapport.IsEditable,
                SortOrder = optionRapport.SortOrder ?? 0,
                Type = AssemblerTypeField(optionRapport.ReportOptionType),
                Value = AssemblerOptionRapportValue(optionRapport),
                IPA_Groupe = optionRapport.Groupe,
                IPA_Rapport = optionRapport.Rapport,
                IPA_TypeGroupe = optionRapport.TypeGroupe
            };
        }

        /// <summary>
        /// Builds typed option information from a stored option and its value. The typed wrapper
        /// comes first from GenererReportInformation, and the shared attributes are then copied
        /// onto it. ReportOption must be an IPAReportOptionEx, since the cast throws
        /// InvalidCastException otherwise. A null display rule becomes 0 and a null user-preference
        /// flag becomes false.
        /// </summary>
        public ReportOptionInformation AssemblerReportOptionInformation(ReportReportOption options)
        {
            // The stored value and the option's default are converted with the same field type, so
            // both must parse. For example, an Int option with an empty default string throws
            // FormatException.
            var reportOptionInformation = GenererReportInformation(options.ReportOption.ReportOptionType, options.Value, options.ReportOption.DefaultValue);
            reportOptionInformation.ReportOptionId = options.ReportOptionId;
            reportOptionInformation.IsEditable = options.ReportOption.IsEditable;
            reportOptionInformation.ReportOptionKey = options.ReportOption.ReportOptionKey;
            reportOptionInformation.ReportOptionType = options.ReportOption.ReportOptionType;
            reportOptionInformation.SortOrder = options.ReportOption.SortOrder;
            reportOptionInformation.IPA_Groupe = ((FendeVan.Clients.Quanedor.Core.Models.IPAReportOptionEx)options.ReportOption).IPA_Groupe;
            reportOptionInformation.IPA_Rapport = ((FendeVan.Clients.Quanedor.Core.Models.IPAReportOptionEx)options.ReportOption).IPA_Rapport;
            reportOptionInformation.IPA_RegleAffichage = ((FendeVan.Clients.Quanedor.Core.Models.IPAReportOptionEx)options.ReportOption).RegleAffichage ?? 0;
            reportOptionInformation.IPA_EnregistreePrefUtil = ((FendeVan.Clients.Quanedor.Core.Models.IPAReportOptionEx)options.ReportOption).EnregistreeDansPreferenceUtilisateur ?? false;
            reportOptionInformation.IPA_TypeGroupe = ((FendeVan.Clients.Quanedor.Core.Models.IPAReportOptionEx)options.ReportOption).IPA_TypeGroupe;
            return reportOptionInformation;
        }

        /// <summary>
        /// Picks the generic wrapper by field type. Boolean gives bool, ByteField and Int give int,
        /// Decimal and Double give decimal, and String, Date or any other type keeps the raw
        /// strings. For the typed cases, Convert turns a null string into false or 0, but text that
        /// does not parse, such as an empty string, throws FormatException. Decimal parsing follows
        /// the current culture.
        /// </summary>
        private ReportOptionInformation GenererReportInformation(IPAFieldType fieldType, string valeur, string valeurDefaut = "")
        {
            ReportOptionInformation newReportOptionInformation = null;
            switch (fieldType)
            {
                case IPAFieldType.Boolean:
                    {
                        newReportOptionInformation = new ReportOptionInformationValue<bool>()
                        {
                            Value = System.Convert.ToBoolean(valeur),
                            DefaultValue = System.Convert.ToBoolean(valeurDefaut)
                        };
                        break;
                    }
                case IPAFieldType.ByteField:
                case IPAFieldType.Int:
                    {
                        newReportOptionInformation = new ReportOptionInformationValue<int>()
                        {
                            Value = System.Convert.ToInt32(valeur),
                            DefaultValue = System.Convert.ToInt32(valeurDefaut)
                        };
                        break;
                    }
                case IPAFieldType.Decimal:
                case IPAFieldType.Double:
                    {
                        newReportOptionInformation = new ReportOptionInformationValue<decimal>()
                        {
                            Value = System.Convert.ToDecimal(valeur),
                            DefaultValue = System.Convert.ToDecimal(valeurDefaut)
                        };
                        break;
                    }
                case IPAFieldType.String:
                    {
                        newReportOptionInformation = new ReportOptionInformationValue<string>()
                        {
                            Value = System.Convert.ToString(valeur),
                            DefaultValue = System.Convert.ToString(valeurDefaut)
                        };
                        break;
                    }
                // Date options land here, so their value stays as text.
                default:
                    {
                        newReportOptionInformation = new ReportOptionInformationValue<string>()
                        {
                            Value = System.Convert.ToString(valeur),
                            DefaultValue = System.Convert.ToString(valeurDefaut)
                        };
                        break;
                    }
            }

            return newReportOptionInformation;
        }

        /// <summary>
        /// Resolves the report language. With no language set, it falls back to the current UI
        /// culture, so en-CA gives Anglais. Every other culture, and any enum value other than the
        /// two listed, gives Francais.
        /// </summary>
        private Types.UIEnums.Langue AssemblerLangue(Core.Types.Enums.Langue? langue)
        {
            if (langue == null)
            {
                // The two-letter name is lowercased before matching, so only the base language
                // counts, not the region.
                switch (System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToLower())
                {
                    case "en":
                        return Types.UIEnums.Langue.Anglais;
                    case "fr":
                        return Types.UIEnums.Langue.Francais;
                    default:
                        return Types.UIEnums.Langue.Francais;
                }
            }

            switch (langue)
            {
                case Core.Types.Enums.Langue.Anglais:
                    {
                        return Types.UIEnums.Langue.Anglais;
                    }
                case Core.Types.Enums.Langue.Francais:
                    {
                        return Types.UIEnums.Langue.Francais;
                    }
                default:
                    {
                        return Types.UIEnums.Langue.Francais;
                    }
            }
        }

        /// <summary>
        /// Maps a report option key to the UI enum by exact, case-sensitive string match, and each
        /// key has the same name as its enum member. A key not listed here throws an Exception that
        /// carries the key; this includes null and a different casing such as coverpage.
        /// </summary>
        private Types.UIEnums.ReportOption AssemblerOptionRapportField(string reportOptionKey)
        {
            switch (reportOptionKey)
            {
                case "CoverPage":
                    {
                        return Types.UIEnums.ReportOption.CoverPage;
                    }
                case "CoverageSummary":
                    {
                        return Types.UIEnums.ReportOption.CoverageSummary;
                    }
                case "CoverageDetails":
                    {
                        return Types.UIEnums.ReportOption.CoverageDetails;
                    }
                case "ProjectionsFinancieres":
                    {
                        return Types.UIEnums.ReportOption.ProjectionsFinancieres;
                    }
                case "ProjectionPersonnalisee":
                    {
                        return Types.UIEnums.ReportOption.ProjectionPersonnalisee;
                    }
                case "ScenarioEvolution":
                    {
                        return Types.UIEnums.ReportOption.ScenarioEvolution;
                    }
                case "AvisDivulgation":
                    {
                        return Types.UIEnums.ReportOption.AvisDivulgation;
                    }
                case "RequisSiegeSocial":
                    {
                        return Types.UIEnums.ReportOption.RequisSiegeSocial;
                    }
                case "IncludeReportNotes":
                    {
                        return Types.UIEnums.ReportOption.IncludeReportNotes;
                    }
                case "DureeToutes":
                    {
                        return Types.UIEnums.ReportOption.DureeToutes;
                    }
                case "Duree10et5":
                    {
                        return Types.UIEnums.ReportOption.Duree10et5;
                    }
                case "Duree5et5":
                    {
                        return Types.UIEnums.ReportOption.Duree5et5;
                    }
                case "Duree5et10":
                    {
                        return Types.UIEnums.ReportOption.Duree5et10;
                    }
                case "Duree10et10":
                    {
                        return Types.UIEnums.ReportOption.Duree10et10;
                    }
                case "CommissionCarriere":
                    {
                        return Types.UIEnums.ReportOption.CommissionCarriere;
                    }
                case "CommissionAcceleree":
                    {
                        return Types.UIEnums.ReportOption.CommissionAcceleree;
                    }
                case "CommissionBoni":
                    {
                        return Types.UIEnums.ReportOption.CommissionBoni;
                    }
                case "NoteRequisSiegeSocial":
                    {
                        return Types.UIEnums.ReportOption.NoteRequisSiegeSocial;
                    }
                case "NoteSommaireProtection":
                    {
                        return Types.UIEnums.ReportOption.NoteSommaireProtection;
                    }
                case "DefMaladiesGraves":
                    {
                        return Types.UIEnums.ReportOption.DefMaladiesGraves;
                    }
                case "ProjectionsGlobales":
                    {
                        return Types.UIEnums.ReportOption.ProjectionsGlobales;
                    }
                case "DonneesFiscales":
                    {
                        return Types.UIEnums.ReportOption.DonneesFiscales;
                    }
                case "ProjectionProtection":
                    {
                        return Types.UIEnums.ReportOption.ProjectionProtection;
                    }
                case "Glossaire":
                    {
                        return Types.UIEnums.ReportOption.Glossaire;
                    }
                case "DeclarationSignature":
                    {
                        return Types.UIEnums.ReportOption.DeclarationSignature;
                    }
                default:
                    throw new Exception($"Unmapped ReportOption key: {reportOptionKey}");
            }
        }

        /// <summary>
        /// Converts the core FieldType to the infrastructure FieldType. Byte becomes ByteField, the
        /// other listed types keep their names, and any type not listed falls back to Date.
        /// </summary>
        private IPAFieldType AssemblerTypeField(FieldType fieldType)
        {
            switch (fieldType)
            {
                case FieldType.Boolean:
                    return IPAFieldType.Boolean;
                case FieldType.Byte:
                    return IPAFieldType.ByteField;
                case FieldType.Decimal:
                    return IPAFieldType.Decimal;
                case FieldType.Double:
                    return IPAFieldType.Double;
                case FieldType.Int:
                    return IPAFieldType.Int;
                case FieldType.String:
                    return IPAFieldType.String;
                case FieldType.Date:
                    return IPAFieldType.Date;
                default:
                    return IPAFieldType.Date;
            }
        }

        /// <summary>
        /// Turns the option's raw value into a boxed value that matches its ReportOptionType. For
        /// example, a string "true" becomes true, and "12" becomes the int 12 for an Int option.
        /// Byte values also come out as int. String values pass through unchanged, while Date and
        /// any other type throw, even though AssemblerTypeField maps Date.
        /// </summary>
        private object AssemblerOptionRapportValue(IOptionRapport optionRapport)
        {
            switch (optionRapport.ReportOptionType)
            {
                case FieldType.Boolean:
                    return System.Convert.ToBoolean(optionRapport.Value);
                case FieldType.Decimal:
                case FieldType.Double:
                    return System.Convert.ToDecimal(optionRapport.Value);
                case FieldType.Byte:
                case FieldType.Int:
                    return System.Convert.ToInt32(optionRapport.Value);
                case FieldType.String:
                    return optionRapport.Value;
                default:
                    throw new Exception("Unmapped ReportOption FieldType");
            }
        }
    }
}
